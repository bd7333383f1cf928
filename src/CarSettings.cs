using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On each car prefab: its hood camera point, its body material and the decals put on it.
/// </summary>
public class CarSettings : MonoBehaviour {

    public Transform camHoodView;
    public Material bodyMaterial;
    public List<CarDecal> decalTransforms = new List<CarDecal>();
    public CarData carData;
}
