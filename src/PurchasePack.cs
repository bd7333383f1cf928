using System.Collections.Generic;
using UnityEngine.Networking;

public class PurchaseItem
{
    public string ItemId;
    public int Amount;
    public bool IsDiscount;

    /// <summary>
    /// Spelling of the flag parameter is kept as it stands.
    /// </summary>
    public PurchaseItem(string itemId, int amount,bool isDicount)
    {
        ItemId = itemId;
        Amount = amount;
        IsDiscount = isDicount;
    }
    
}
public class PurchasePack
{
    public float Price;
    public string PriceText;
    public string CoinsPackId;
    public List<PurchaseItem> Items;

    /// <summary>
    /// PriceText is not set here and stays null until assigned.
    /// </summary>
    public PurchasePack(string packId,List<PurchaseItem> items,float price)
    {
       CoinsPackId  = packId;
        Items = items;
        Price = price;
    }

}
