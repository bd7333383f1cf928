using UnityEngine;

/// <summary>
/// The dance camera: moves along the points (children) of the location's danceCameraPatch, one
/// stretch every pointDuration seconds, and starts again at the end.
/// </summary>
public class ClapCamera : MonoBehaviour {

    public float pointDuration = 2f;
    private Transform path;
    private int point;
    private float elapsed;

    public void Play(LocationParams locationParams) {
        path = locationParams.danceCameraPatch;
        point = 0;
        elapsed = 0;
    }

    void Update() {
        if (path == null || path.childCount == 0) {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= pointDuration) {
            elapsed = 0;
            point = (point + 1) % path.childCount;
        }
        Transform from = path.GetChild(point);
        Transform to = path.GetChild((point + 1) % path.childCount);
        transform.position = Vector3.LerpUnclamped(from.position, to.position, elapsed / pointDuration);
        transform.rotation = to.rotation;
    }
}
