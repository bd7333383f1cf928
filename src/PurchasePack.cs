/*
 * Plain data types describing a purchasable pack: an identifier, a price and a list of item
 * entries, each with an amount and a discount flag.
 */
using System.Collections.Generic;
using UnityEngine.Networking;

public class PurchaseItem
{
    public string ItemId;
    public int Amount;
    public bool IsDiscount;

    public PurchaseItem(string itemId, int amount,bool isDiscount)
    {
        ItemId = itemId;
        Amount = amount;
        IsDiscount = isDiscount;
    }
    
}
public class PurchasePack
{
    public float Price;
    /// <summary>
    /// The constructor doesn't set this, so it stays null until something assigns it.
    /// </summary>
    public string PriceText;
    public string CoinsPackId;
    public List<PurchaseItem> Items;

    public PurchasePack(string packId,List<PurchaseItem> items,float price)
    {
       CoinsPackId  = packId;
        Items = items;
        Price = price;
    }

}
