/*
 * Runs the daily login check and pays the daily reward. Start compares today with the saved
 * last-play date. On a new day it stores today's date and resets ChestCount. It also extends or
 * restarts the consecutive-day streak and opens the reward panel with one icon for the streak.
 * OnReward later pays the amount for that streak from GameConfig and closes the panel.
 */
using UnityEngine;
using System;

public class DailyRewardPanel : MonoBehaviour
{
    public GameObject dailyPanel;
    public GameObject[] rewardIcons;

    private void Start()
    {
        DateTime current = DateTime.Today;
        DateTime lastPlayDay = DateTime.Parse(Data.Self.LastPlayDay);
        if (current != lastPlayDay)
        {
            Data.Self.LastPlayDay = current.ToShortDateString();
            Data.Self.ChestCount = 0;

            // The streak grows only when the gap is exactly one day. Any other gap resets it to 1,
            // including a saved date later than today.
            if ((current - lastPlayDay).Days == 1)
            {
                // 连续奖励
                Data.Self.ContinuousDay++;
            }
            else
            {
                Data.Self.ContinuousDay = 1;
            }


            // 奖励界面
            {
                GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
                // For example, streak day 9 with 7 reward amounts gives index 6. The second clamp
                // also keeps it inside the icon array.
                int index = Mathf.Clamp(Data.Self.ContinuousDay - 1, 0, config.dailyRewardMoney.Length - 1);

                index = Mathf.Clamp(index, 0, rewardIcons.Length - 1);

                for (int i = 0; i < rewardIcons.Length; i++)
                {
                    rewardIcons[i].SetActive(i == index);
                }

                dailyPanel.SetActive(true);
            }
        }
    }

    public void OnReward()
    {
        GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
        // Recomputes the same index as Start, clamped only to the reward table, so day 9 with 7
        // amounts pays entry 6.
        int index = Mathf.Clamp(Data.Self.ContinuousDay - 1, 0, config.dailyRewardMoney.Length - 1);
        Data.Self.Money += config.dailyRewardMoney[index];
        Umeng.GA.Bonus(config.dailyRewardMoney[index], Umeng.GA.BonusSource.Source10);
        dailyPanel.SetActive(false);
    }
}
