using UnityEngine;

/// <summary>
/// A decal put on a car: its own transform under the car, and its data.
/// </summary>
public class CarDecal : MonoBehaviour {

    public DecalData data;
}
