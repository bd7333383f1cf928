using UnityEngine;

/// <summary>
/// Sets the car's centre of mass to this transform's place in the car.
/// </summary>
public class CenterOfMassPosition : MonoBehaviour {

    public void ResetCom() {
        GetComponentInParent<Rigidbody>().centerOfMass = transform.localPosition;
    }
}
