using UnityEngine;

public class BaseCarController : MonoBehaviour {

    public bool engineActive = true;

    public void ActiveCarEngine(bool active) {
        engineActive = active;
    }
}
