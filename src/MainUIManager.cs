/*
 * Scene-wide helper reached through the static self. It adds the need-coin, need-money,
 * money-store and illustrate panels as new children of this object. Resume and gift-pack close
 * reach gameplay objects only when isPlayUI is set.
 */
using UnityEngine;

public class MainUIManager : MonoBehaviour
{
    public static MainUIManager self;

    public GameObject moreMoneyPanel;
    public GameObject moreCoinPanel;
    public GameObject moneyStorePanel;
    public GameObject illustratePanel;

    /// <summary>
    /// When false, ResumeGame and OnGiftPackClose do nothing.
    /// </summary>
    public bool isPlayUI;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
    }

    public void NeedMoreMoney(bool isCoin)
    {
        if (isCoin)
        {
            GameObject needCoin = NGUITools.AddChild(gameObject, moreCoinPanel);
            // Each call adds a fresh instance and offsets it to local z -500; the money store uses
            // -600.
            needCoin.transform.localPosition = Vector3.back * 500;
        }
        else
        {
            GameObject needMoney = NGUITools.AddChild(gameObject, moreMoneyPanel);
            needMoney.transform.localPosition = Vector3.back * 500;
        }
    }

    public void BuyMoney()
    {
        GameObject gemObj = NGUITools.AddChild(gameObject, moneyStorePanel);
        gemObj.transform.localPosition = Vector3.back * 600;
    }

    public void ShowIllustratePanel()
    {
        NGUITools.AddChild(gameObject, illustratePanel);
    }

    public void ResumeGame()
    {
        if (isPlayUI)
        {
            GameState.self.Resume();
        }
    }

    public void OnGiftPackClose()
    {
        if (isPlayUI)
        {
            UIManager.self.completePanel.SetActive(true);
        }
    }
}
