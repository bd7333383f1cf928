/*
 * Switches the main camera between follow, orbit, hood and clap modes by enabling one controller
 * at a time. Pressing C, on the keyboard or as a cross-platform button, advances
 * freerideCameraState, and ChangeCamState then applies the new state. Each mode method calls
 * DisableAllCams first, so the modes never overlap. In hood mode no controller is active, and
 * Update copies the hood transform onto the camera every frame.
 */
using EVP;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MainCameraManager : MonoBehaviour
{
    public VehicleCameraController followCam;
    public bl_CameraOrbit cameraOrbit;
    public FreeRideCameraState freerideCameraState = FreeRideCameraState.FOLLOW;
    public ClapCamera clapCamera;

    public Transform CameraTarget;
    /// <summary>
    /// The first instance becomes the singleton and duplicates destroy themselves; unlike
    /// AudioManager, it is not kept across scene loads.
    /// </summary>
    public static MainCameraManager ins;

    private void Awake()
    {
        if (ins == null)
        {
            ins = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    public void Update()
    {
        if (CrossPlatformInputManager.GetButtonUp(KeyCode.C.ToString()) || Input.GetKeyUp(KeyCode.C))
        {
            // Moves to the next value in the enum's declared order; ChangeCamState turns STATIC
            // back into ORBIT.
            freerideCameraState++;
            ChangeCamState();
        }
        if (freerideCameraState == FreeRideCameraState.HOOD)
        {
            // Hood view needs this every frame because EnableCamFollowTarget only stores the
            // target and leaves all controllers disabled.
            transform.position = CameraTarget.transform.position;
            transform.rotation = CameraTarget.transform.rotation;
        }
    }
    public void EnableCamFollowTarget(Transform target)
    {
        DisableAllCams();
        CameraTarget = target;


    }
    public void ChangeCamState()
    {
        switch (freerideCameraState)
        {
            case FreeRideCameraState.ORBIT:
                EnableOrbitCam();
                break;
            case FreeRideCameraState.FOLLOW:
                EnableVehicleCamera();
                break;
            case FreeRideCameraState.HOOD:
                EnableCamFollowTarget(CarManager.ins.lastSpawnedCar.camHoodView);
                break;
            default:
                break;
        }

        if (freerideCameraState == FreeRideCameraState.STATIC)
        {
            freerideCameraState = FreeRideCameraState.ORBIT;
            // Runs once more with ORBIT, which enables the orbit camera.
            ChangeCamState();
        }
    }
    public void EnableOrbitCam()
    {
        if (CameraTarget == null)
        {
            // If no target has been set, the orbit camera falls back to the last spawned car.
            CameraTarget = CarManager.ins.lastSpawnedCar.transform;
        }
        DisableAllCams();
        cameraOrbit.enabled = true;

    }
    public void DisableAllCams()
    {
        followCam.enabled = false;
        cameraOrbit.enabled = false;
        clapCamera.enabled = false;
    }

    internal void EnableDanceMode(LocationParams locationParams)
    {
        DisableAllCams();
        clapCamera.enabled = true;
        clapCamera.Play(locationParams);
    }

    /// <summary>
    /// Places the camera at camPos once; with every controller disabled, nothing moves it
    /// afterwards.
    /// </summary>
    internal void EnableStaticCamera(Transform camPos)
    {
        DisableAllCams();
        transform.position = camPos.position;
        transform.rotation = camPos.rotation;
    }

    public void EnableVehicleCamera()
    {
        DisableAllCams();
        followCam.enabled = true;
        // Follows whatever CameraTarget holds at this moment, which is the target set by the last
        // call that assigned it.
        followCam.target = CameraTarget;
        followCam.mode = VehicleCameraController.Mode.SmoothFollow;
    }


}
