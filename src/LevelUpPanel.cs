/*
 * Shows the level-up popup with the new level as two digits and the HP gained over the previous
 * level.
 */
using UnityEngine;
using Soomla;

public class LevelUpPanel : MonoBehaviour
{
    public static LevelUpPanel self;
    public GameObject levelUpPanel;

    public UILabel hpGrowthLabel;
    public UILabel levelLabel;

    void Awake()
    {
        self = this;
    }

    public void Show(int level)
    {
        PlayerAttribute playerAttribute = Data.Self.GetConfig<PlayerAttribute>("Player");
        if (level >= 1)
        {
            // The gain is hpOnLevel[level] minus hpOnLevel[level - 1], so 150 and 120 give 30.
            // Level 0 skips this and keeps the old text.
            hpGrowthLabel.text = string.Empty + (playerAttribute.hpOnLevel[level] - playerAttribute.hpOnLevel[level - 1]);
        }
        // D2 pads to two digits, so level 7 shows as "07".
        levelLabel.text = string.Format("{0:D2}", level);
        
        levelUpPanel.SetActive(true);
    }

    public void Hide()
    {
        levelUpPanel.SetActive(false);
    }
}
