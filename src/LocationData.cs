/*
 * Serializable data for a location: unlock cost and level, reward multipliers, hopping bet limits,
 * and a preview image loaded by its ID.
 */
using UnityEngine;
using System;

[Serializable]
public class LocationData
{

    public int goldCost;
    public int levelForOpen;
    public string locationName;
    public string locationID;
    public float locationMultiplerMoney;
    public float locationMultiplerExperience;

    //hopping
    public int HoppingMinBet;
    public int HoppingMaxBet;

    public Texture2D GetImagePreview()
    {
        // Resources.Load returns null when LocationImages has no texture with this ID.
        return Resources.Load<Texture2D>($"LocationImages/{locationID}");
    }

}
