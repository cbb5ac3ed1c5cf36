/*
 * A level marker on the mission map. On enable it shows the level's rank and tints the mark, label
 * and line by whether the mission is unlocked. If it is the highlighted mission, it carries the
 * shared selection sprite and scrolls the map to itself. SetCurrentLevel selects the level only
 * when the mission is unlocked.
 */
using UnityEngine;
using Soomla;

public class LevelItem : MonoBehaviour
{
    public int level;
    public UILabel rankLabel;
    public UILabel levelLabel;
    public GameObject line;
    public UISprite lineSprite;
    public UISprite markSprite;
    public Color defalutColor;
    public Color lockedColor = Color.gray;
    public GameObject selectedSprite;

    public void SetCurrentLevel()
    {
        MissionAttribute missionAttribute = Data.Self.GetConfig<MissionAttribute>("mission");
        Mission mission = missionAttribute[level];
        if (mission.Unlocked)
        {
            Data.Self.CurrentMission = level;
            // The ActiveSwitch toggle runs only after an unlocked mission has been made current.
            GetComponent<ActiveSwitch>().Toggle();
        }
    }

    void OnEnable()
    {
        OnUpdateUI();
    }

    void OnUpdateUI()
    {
        rankLabel.text = string.Empty + Data.Self.GetRankOfLevel(level);

        MissionAttribute missionAttribute = Data.Self.GetConfig<MissionAttribute>("mission");
        Mission mission = missionAttribute[level];
        // Level 0 is marked unlocked on every refresh, so it never shows the locked color.
        if (level == 0)
        {
            mission.Unlocked = true;
        }

        if (mission.Unlocked)
        {
            markSprite.color = defalutColor;
            // levelLabel and lineSprite may be left unassigned; the Unity object check skips them.
            if (levelLabel)
            {
                levelLabel.color = defalutColor;
            }

            if (lineSprite)
            {
                lineSprite.color = defalutColor;
            }
        }
        else
        {
            markSprite.color = lockedColor;

            if (levelLabel)
            {
                levelLabel.color = lockedColor;
            }

            if (lineSprite)
            {
                lineSprite.color = lockedColor;
            }
        }

        if (Data.Self.HighlightMission == level)
        {
            // 选中任务，显示标识
            selectedSprite.transform.parent = markSprite.transform;
            selectedSprite.transform.localPosition = Vector3.zero;
            selectedSprite.SetActive(true);

            // 滚动到当前
            SpringPosition.Begin(transform.parent.gameObject, -transform.localPosition * transform.parent.localScale.x, 8);
        }
        else
        {
            // Levels that are not highlighted stop any TweenScale on the mark and return it to
            // unit scale.
            TweenScale tweenScale = markSprite.GetComponent<TweenScale>();
            if (tweenScale)
            {
                tweenScale.enabled = false;
                markSprite.transform.localScale = Vector3.one;
            }
        }
    }
}
