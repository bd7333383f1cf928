using UnityEngine;

public class FixedFlare : MonoBehaviour {

    LensFlare flare;
    Transform cam;
    public float size = 3f;

	// Use this for initialization
	void Start () {
        flare = GetComponent<LensFlare>();
        // The camera is taken once. Without a main camera the flare is never updated.
        if (Camera.main != null)
            cam = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {

        if(cam==null)
        return;

        // Brightness falls with the square root of distance. For example, size 3 at 9 units gives
        // 3 / 3 = 1. At zero distance the result is infinite.
        float dist = Mathf.Sqrt(Vector3.Distance(transform.position, cam.position));

        flare.brightness = size / dist;


	}
}
