// Stand-ins for the engine add-ons that the scripts call: EVP's vehicle camera, bl_CameraOrbit,
// the standard assets' CrossPlatformInput, GooglePlayDownloader (expansion files exist only on
// Android, which this machine is not) and SmartLocalization (only its namespace is used).
using System;
using UnityEngine;

namespace EVP
{
    public class VehicleCameraController : MonoBehaviour
    {
        public enum Mode { AttachTo, SmoothFollow, MouseOrbit, LookAt, Free }
        public Transform target;
        public Mode mode;
    }
}

public class bl_CameraOrbit : MonoBehaviour { }

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        // No virtual buttons on this machine: a button is the key of the same name.
        public static bool GetButtonUp(string name) => Enum.TryParse(name, out KeyCode key) && Input.GetKeyUp(key);
    }
}

public static class GooglePlayDownloader
{
    public static bool RunningOnAndroid() => OperatingSystem.IsAndroid();
    public static string GetExpansionFilePath() => null;
    public static string GetMainOBBPath(string expansionFilePath) => null;
    public static string GetPatchOBBPath(string expansionFilePath) => null;
    public static void FetchOBB() { }
}

namespace SmartLocalization
{
    // Only the namespace is used.
    static class NamespaceMarker { }
}
