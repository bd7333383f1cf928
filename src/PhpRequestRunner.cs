using UnityEngine;

/// <summary>
/// A short-lived object that runs one PhpRequest over the frames.
/// </summary>
public class PhpRequestRunner : MonoBehaviour {
}
