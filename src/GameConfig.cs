/*
 * Game-wide settings component, plus a serializable gold and lucky-coin pair held in an array.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour {
    public bool showAd;
    public bool inAppPurchaseDisable;
    public int[] dailyRewardMoney;
    public int buyBulletPrice;
    public InAppPurchaseMoney[] inAppPurchaseMoneys;
}

[System.Serializable]
public class InAppPurchaseMoney {
    public int gold;
    public int luckyCoin;
}
