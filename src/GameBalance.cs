/*
 * Serializable set of reward tuning values, grouped in the Inspector into dance, hopping and
 * repeator sections. The fields cover money, experience and gold per play time or score, plus
 * default rewards for hopping and repeated dance moves.
 */
using UnityEngine;

[System.Serializable]
public class GameBalance  {

    public int id = 0;
    [Header("DANCE PARAMS")]
    [Tooltip("Money per minute play dance mode")]
    public int moneyForPlayMinutes;
    public int moneyForHundredScore;
    [Tooltip("Experience per minute play dance mode")]
    public int expForPlayMinutes;
    [Tooltip("Experience amount for 100 score")]
    public int expForHundredScore;
    [Tooltip("через сколько минут игры давать золото")]
    public int goldForMinutes = 2;
    [Tooltip("сколько авать золота в танцах в конце при выполнении определенных условий")]
    public int goldWinCount = 1;

    [Header("HOPPING PARAMS")]
    public int expForHopping = 350;

    [Header("REPEATOR PARAMS")]
    public int expForDanceRepeatMove = 350;
    public int moneyForDanceRepeatMove = 350;
}
