/*
 * Scene component grouping a location's identifier and name with the transforms, environments and
 * skybox used to place the player, bot and camera in its dance, hopping and repeator modes.
 */
using UnityEngine;

public class LocationParams : MonoBehaviour {

    [Header("Event INFO")]
    public string ID;
	public string locationName;

    [Header("Dance")]
    public Transform locationPosition;
	public Transform danceCameraPatch;
	public Transform dancingEnvironment;

    [Header("Hopping")]
    public Transform hoppingPlayerPosition;
	public Transform hoppingBotPosition;
	public Transform hoppingCameraPosition;
	public Transform hoppingEnvironment;
	public Material skybox;

    [Header("Repeator")]
    public Transform repeatorModePlayerPosition;
    public Transform repeatorModeBotPosition;
    public Transform repeatorModeCameraPosition;
}
