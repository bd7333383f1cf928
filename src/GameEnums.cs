using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; the enums below are declared at file level.
/// </summary>
public class GameEnums : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// EventInfoDialog.GetNameGametype names these, and FREE_RIDE gets an empty string there.
/// </summary>
public enum GameTypes { DANCING, HOPPING, RACE, FREE_RIDE }

public enum DanceControl { NONE, SHOW, CLASSIC, RENEWAL }

public enum CurrencyItemID { Coins, RESPECT }

public enum Languages { English, Russian }

public enum ColorType { GLOSSY, MATTE, METALLIC, CHROME }

public enum CarPartType { BODY, WHEELS, TIRES }

/// <summary>The order counts: MainCameraManager cycles through the values and wraps STATIC to ORBIT.</summary>
public enum FreeRideCameraState { ORBIT, FOLLOW, HOOD, STATIC }
