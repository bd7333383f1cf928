using System;
using UnityEngine;

[Serializable]
public class DecalData {
    public string uID;
    public string spriteID;
    public Color color = Color.white;
    public bool mirrored;
    public bool inversed;
}
