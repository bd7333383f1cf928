using UnityEngine;

/// <summary>
/// Marks the player's car, so triggers can tell it from the bots.
/// </summary>
public class PlayerCar : MonoBehaviour {
}
