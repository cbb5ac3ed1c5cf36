/*
 * Drives the menu screens by building each component in code, calling its handlers and checking
 * Data.Self and which objects are active. Components are made on inactive objects, given
 * placeholders and any children they need, and only then activated, so their start-up code sees
 * complete references. A single EngineHost.Frame is run where the result needs one, such as a
 * queued level load or the daily check.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// The three tips are parented under the tutorial object before activation; the campaign test
	/// expects exactly one tutorial among them to be shown.
	/// </summary>
	static LoadingPanel Loading()
	{
		GameObject go = new GameObject("Loading");
		go.SetActive(false);
		LoadingPanel p = EngineHost.Fill(go.AddComponent<LoadingPanel>());
		for (int i = 0; i < 3; i++) new GameObject("tip").transform.parent = p.tutorial;
		go.SetActive(true);
		return p;
	}

	[Fact]
	public void MainPanelStartShowsLoadingAndLoadsMain()
	{
		LoadingPanel loading = Loading();
		Make<MainPanel>().TapOnStart();
		Assert.True(loading.loadingPanel.activeSelf);
		Assert.False(loading.okButton.activeSelf);
		// The level load is queued and only takes effect on the next frame.
		EngineHost.Frame();
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void StartCampaignHoldsTheMissionUntilTheTutorialIsDone()
	{
		LoadingPanel loading = Loading();
		// Mission index 2 must load the level mission3, but only after Ok closes the tutorial, not
		// within the first second.
		Data.Self.CurrentMission = 2;
		Make<StartCampaign>().SendMessage("OnClick");
		EngineHost.Run(1);
		Assert.Equal("", Application.loadedLevelName);
		Assert.True(loading.okButton.activeSelf);
		Assert.Single(loading.tutorials, t => t.activeSelf);
		loading.Ok();
		Assert.DoesNotContain(loading.tutorials, t => t.activeSelf);
		EngineHost.Frame();
		Assert.Equal("mission3", Application.loadedLevelName);
	}

	/// <summary>
	/// daysAgo sets the last play day that many days before today, and a negative value leaves it
	/// unset; seven icons are supplied so the streak day can pick one, and one frame lets the panel
	/// decide.
	/// </summary>
	static DailyRewardPanel Daily(int daysAgo, int streak)
	{
		if (daysAgo >= 0) Data.Self.LastPlayDay = DateTime.Today.AddDays(-daysAgo).ToShortDateString();
		Data.Self.ContinuousDay = streak;
		Data.Self.ChestCount = 1;
		DailyRewardPanel d = Make<DailyRewardPanel>();
		d.dailyPanel.SetActive(false);
		d.rewardIcons = new GameObject[7];
		for (int i = 0; i < 7; i++) d.rewardIcons[i] = new GameObject("icon");
		EngineHost.Frame();
		return d;
	}

	[Fact]
	public void DailyRewardCountsUpAndPaysTheDayOnce()
	{
		// Played yesterday with streak 2: the streak becomes 3, the chest count drops from 1 to 0,
		// icon index 2 is the only one shown, and the reward brings money to 300. Played today,
		// the panel stays hidden and the streak stays 3.
		DailyRewardPanel d = Daily(1, 2);
		Assert.Equal(3, Data.Self.ContinuousDay);
		Assert.Equal(0, Data.Self.ChestCount);
		Assert.True(d.dailyPanel.activeSelf && d.rewardIcons[2].activeSelf);
		Assert.Single(d.rewardIcons, i => i.activeSelf);
		d.OnReward();
		Assert.Equal(300, Data.Self.Money);
		Assert.False(Daily(0, 3).dailyPanel.activeSelf);
		Assert.Equal(3, Data.Self.ContinuousDay);
	}

	[Fact]
	public void DailyStreakRestartsAfterAGapAndCapsAtTheLastReward()
	{
		// A two-day gap resets streak 5 to 1; streak 9 after yesterday shows the last of the seven
		// icons and the reward gives money 700. With prefs cleared there is no last play day, so
		// the streak is 1 at the first icon although 4 was set.
		Daily(2, 5);
		Assert.Equal(1, Data.Self.ContinuousDay);
		DailyRewardPanel d = Daily(1, 9);
		Assert.True(d.rewardIcons[6].activeSelf);
		d.OnReward();
		Assert.Equal(700, Data.Self.Money);
		PlayerPrefs.DeleteAll();
		Assert.True(Daily(-1, 4).rewardIcons[0].activeSelf);
		Assert.Equal(1, Data.Self.ContinuousDay);
	}

	[Fact]
	public void MapShowsTabsLevelExperienceAndMoney()
	{
		Data.Self.PlayerLevel = 1;
		Data.Self.Experience = 75;
		Data.Self.Money = 50;
		MapPanel m = Make<MapPanel>();
		Assert.Equal("lv 01", m.levelLabel.text);
		// At level 1, 75 experience fills half the bar; the money label follows Data.Self.Money
		// without a frame.
		Assert.Equal(0.5f, m.expSprite.fillAmount);
		Data.Self.Money = 80;
		Assert.Equal("80", m.moneyLabel.text);
		m.ShowGunPanel();
		Assert.True(m.gunPanel.activeSelf && m.gunChooseIcon.activeSelf && !m.mapPanel.activeSelf && !m.mapChooseIcon.activeSelf);
		m.ShowStorePanel();
		Assert.True(m.storePanel.activeSelf && m.storeChooseIcon.activeSelf && !m.gunPanel.activeSelf);
		Data.Self.PlayerLevel = 4;
		// Re-enabling refreshes the label, level 4 showing MAX, and returns to the map tab.
		m.gameObject.SetActive(false);
		m.gameObject.SetActive(true);
		Assert.Equal("lv MAX", m.levelLabel.text);
		Assert.True(m.mapPanel.activeSelf && !m.storePanel.activeSelf);
		MapPage page = Make<MapPage>();
		page.ShowItemView();
		Assert.True(page.itemView.activeSelf && !page.mapView.activeSelf);
		page.ShowGunView();
		Assert.True(page.gunView.activeSelf && !page.itemView.activeSelf);
	}

	/// <summary>
	/// The chosen marker of the ActiveSwitch starts hidden, and level and colour are set before
	/// LevelItem wakes.
	/// </summary>
	static LevelItem Item(int level, Transform map)
	{
		GameObject go = new GameObject("level");
		go.SetActive(false);
		go.transform.parent = map;
		go.AddComponent<ActiveSwitch>().activate.Add(new GameObject("chosen"));
		go.GetComponent<ActiveSwitch>().activate[0].SetActive(false);
		LevelItem item = EngineHost.Fill(go.AddComponent<LevelItem>());
		item.level = level;
		item.defalutColor = Color.white;
		go.SetActive(true);
		return item;
	}

	[Fact]
	public void LevelItemsShowLocksAndRankAndChooseUnlockedMissions()
	{
		// Mission 0 ranked A, mission 1 highlighted and unlocked, mission 2 locked: the locked
		// item draws grey and ignores SetCurrentLevel, the selected sprite sits under the
		// highlighted item's mark, and choosing mission 1 shows its marker.
		Data.Self.SetRankOfLevel(0, "A");
		Data.Self.HighlightMission = 1;
		Data.Self.GetConfig<MissionAttribute>("mission")[1].Unlocked = true;
		Transform map = new GameObject("map").transform;
		LevelItem first = Item(0, map), second = Item(1, map), third = Item(2, map);
		Assert.Equal("A", first.rankLabel.text);
		Assert.Equal(Color.white, first.markSprite.color);
		Assert.Equal(Color.white, second.levelLabel.color);
		Assert.Equal(Color.gray, third.markSprite.color);
		Assert.Equal(second.markSprite.transform, second.selectedSprite.transform.parent);
		third.SetCurrentLevel();
		Assert.Equal(0, Data.Self.CurrentMission);
		Assert.False(third.GetComponent<ActiveSwitch>().activate[0].activeSelf);
		second.SetCurrentLevel();
		Assert.Equal(1, Data.Self.CurrentMission);
		Assert.True(second.GetComponent<ActiveSwitch>().activate[0].activeSelf);
		Assert.True(Data.Self.GetConfig<MissionAttribute>("mission")[0].Unlocked);
	}
}
