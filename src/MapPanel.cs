/*
 * Main-menu hub. Each enable re-shows the chest button, opens the map tab and shows player level
 * and experience progress. While enabled, it keeps the money label in sync through
 * Data.moneyUpdateEvent. Each of the three Show methods activates one panel together with its tab
 * icon and deactivates the other two pairs.
 */
using UnityEngine;

public class MapPanel : MonoBehaviour 
{
    public GameObject mapPanel;
    public GameObject gunPanel;
    public GameObject storePanel;
    public GameObject ExitPanel;
    public GameObject MoreGameButton;
    public GameObject mapChooseIcon;
    public GameObject gunChooseIcon;
    public GameObject storeChooseIcon;
    public GameObject chestButton;
    public UILabel moneyLabel;
    
    public UILabel levelLabel;
    public UISprite expSprite;

    void OnEnable()
    {
        //if hide chest show it
        chestButton.SetActive(false);
        // Turning the button off and then on runs its disable and enable callbacks, refreshing it
        // even when it was already active.
        chestButton.SetActive(true);

        ShowMapPanel();

        PlayerAttribute playerAttribute = Data.Self.GetConfig<PlayerAttribute>("Player");

        // Levels below the last index of levelExps show progress; the last index shows MAX, so 10
        // entries make level 9 MAX.
        if (playerAttribute.Level < playerAttribute.levelExps.Length - 1)
        {
            levelLabel.text = "lv " + string.Format("{0:D2}", Data.Self.PlayerLevel);
            // Fill is Experience divided by the levelExps entry for the current level.
            expSprite.fillAmount = Data.Self.Experience / playerAttribute.levelExps[Data.Self.PlayerLevel];
        }
        else
        {
            levelLabel.text = "lv MAX";
            expSprite.fillAmount = 0;
        }

        // Fills the label now, since the event only reports later changes.
        OnUpdateMoney();
        Data.moneyUpdateEvent += OnUpdateMoney;
    }

    void OnDisable()
    {
        Data.moneyUpdateEvent -= OnUpdateMoney;
    }

    void OnUpdateMoney()
    {
        moneyLabel.text = string.Empty + Data.Self.Money;
    }

    public void ShowMapPanel()
    {
        // Activating an already active object does not call OnEnable again, so the message forces
        // the map to refresh.
        if (mapPanel.activeSelf)
        {
            // 如果地图已经显示，需要重新刷新地图的显示状态
            mapPanel.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
        }

        mapPanel.SetActive(true);
        gunPanel.SetActive(false);
        storePanel.SetActive(false);
        mapChooseIcon.SetActive(true);
        gunChooseIcon.SetActive(false);
        storeChooseIcon.SetActive(false);
    }

    public void ShowGunPanel()
    {
        mapPanel.SetActive(false);
        gunPanel.SetActive(true);
        storePanel.SetActive(false);
        mapChooseIcon.SetActive(false);
        gunChooseIcon.SetActive(true);
        storeChooseIcon.SetActive(false);
    }

    public void ShowStorePanel()
    {
        mapPanel.SetActive(false);
        gunPanel.SetActive(false);
        storePanel.SetActive(true);
        mapChooseIcon.SetActive(false);
        gunChooseIcon.SetActive(false);
        storeChooseIcon.SetActive(true);
    }

    public void OnExitButton()
    {
        // Only shows the exit panel; hiding it is left to that panel's own buttons.
        ExitPanel.SetActive(true);
    }

    public void OnMoreGames()
    {
    }
}
