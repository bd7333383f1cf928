/*
 * Serializable record tying a currency item ID to its UI panel and amount text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class RewardViewItem {
    public CurrencyItemID itemID;
    public GameObject panel;
    public Text amountText;
}
