using UnityEngine;

/// <summary>
/// Empty component with no fields; any JSON work goes through the ISerializer implementations.
/// </summary>
public class JsonHelper : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
