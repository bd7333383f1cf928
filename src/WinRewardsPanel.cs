/*
 * Shows won rewards by activating the view whose itemID matches each reward and writing its amount
 * there. Rewards with no matching view are skipped, and views are never hidden here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class WinRewardsPanel : MonoBehaviour
{
    public List<RewardViewItem> rewardViewItems;

    public void UpdateUI(List<EventReward> rewards,bool multiplyReward = false)
    {
        foreach (var reward in rewards)
        {
            var view = rewardViewItems.FirstOrDefault(f => f.itemID.Equals(reward.itemID));
            if (view != null)
            {
                // When multiplied, every item but RESPECT shows double, so an amount of 50 reads
                // 100.
                if (multiplyReward && reward.itemID != CurrencyItemID.RESPECT)
                {
                    view.panel.SetActive(true);
                    view.amountText.text = (reward.amount * 2).ToString();
                }
                else
                {
                    view.panel.SetActive(true);
                    view.amountText.text = reward.amount.ToString();
                }
            }
        }
    }
}
