/*
 * Serializable shop entry giving a car's id, display name and price.
 */
using System;

[Serializable]
public class ShopCarData {
    public string id;
    public string name;
    public int price;
}
