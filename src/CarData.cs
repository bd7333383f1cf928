using System;
using System.Collections.Generic;

/// <summary>
/// A car of the player's garage: which shop car it is, its paint type and its decals.
/// </summary>
[Serializable]
public class CarData {
    public string CarID;
    public string CarGarageID;
    public ColorType colorType;
    public List<DecalData> decals = new List<DecalData>();
}
