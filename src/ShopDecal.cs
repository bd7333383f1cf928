/*
 * Serializable shop entry pairing a decal id with its sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopDecal {
    public string id;
    public Sprite sprite;
}
