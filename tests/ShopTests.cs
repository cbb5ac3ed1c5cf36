/*
 * Checks the shop and mission flow: the gun list and detail page, store purchases through a Soomla
 * mock whose answer each test sets, and the more-money, gift-pack and lucky-chest panels. It also
 * covers mission complete and failed screens. Helpers build scenes with inactive roots so fields
 * are filled before the components activate. Outcomes are read back from Data.Self, labels, active
 * flags, spawned "(Clone)" children and the host log.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Each test starts with the store refusing payment, and tests opt into paying by setting
	/// answerPaid.
	/// </summary>
	public ShopTests() { Soomla.Store.answerPaid = false; }

	static GunListItem Gun(string key, Transform list, float x)
	{
		GameObject go = new GameObject(key);
		// The object stays inactive until it is filled and keyed, so code that runs on activation
		// already sees the key.
		go.SetActive(false);
		go.transform.parent = list;
		go.transform.localPosition = new Vector3(x, 0, 0);
		go.AddComponent<UICenterOnClick>();
		GunListItem item = EngineHost.Fill(go.AddComponent<GunListItem>());
		item.key = key;
		go.SetActive(true);
		return item;
	}

	[Fact]
	public void GunListShowsLocksAndSelectsByCentring()
	{
		Transform list = new GameObject("list").transform;
		GunListItem p2000 = Gun("P2000", list, 0), mp5k = Gun("MP5K", list, 100);
		EngineHost.Run(0.2f);
		Assert.True(p2000.selectedFlag.activeSelf && !p2000.lockObject.activeSelf);
		Assert.True(mp5k.lockObject.activeSelf);
		// Centring moves the item to the origin and makes it the chosen gun. A locked gun is not
		// equipped until it is unlocked and centred again.
		mp5k.GetComponent<UICenterOnClick>().OnClick();
		Assert.Equal(Vector3.zero, mp5k.transform.position);
		Assert.Equal("MP5K", Data.Self.CurrentChooseGun);
		Assert.Equal("P2000", Data.Self.CurrentGun);
		Data.Self.UnlockGun("MP5K");
		Assert.False(mp5k.lockObject.activeSelf);
		mp5k.GetComponent<UICenterOnClick>().OnClick();
		Assert.Equal("MP5K", Data.Self.CurrentGun);
	}

	static GunDetail Detail(string gun, int money)
	{
		// Money and the chosen gun are set before GunDetail is made, so it starts from those
		// values.
		Make<MainUIManager>();
		Data.Self.Money = money;
		Data.Self.CurrentChooseGun = gun;
		return Make<GunDetail>();
	}

	[Fact]
	public void GunDetailShowsBuysAndUpgrades()
	{
		GunDetail d = Detail("P2000", 1500);
		Transform list = new GameObject("list").transform;
		GunListItem mp5k = Gun("MP5K", list, 100), m82a1 = Gun("M82A1", list, 200);
		mp5k.GetComponent<UICenterOnClick>().OnClick();
		Assert.Equal("8", d.damageLabel.text);
		Assert.Equal("1000", d.priceLabel.text);
		Assert.True(d.buyButton.activeSelf && d.goldIcon.activeSelf && !d.upgradeButton.activeSelf);
		d.OnBuy();
		// With 1500 money and a price of 1000, 500 is left. The price label then shows the upgrade
		// cost of 200, and one upgrade raises damage from 8 to 10 and fills a fifth of the star.
		Assert.Equal(500, Data.Self.Money);
		Assert.Equal("200", d.priceLabel.text);
		d.OnUpgrade();
		Assert.Equal("10", d.damageLabel.text);
		Assert.Equal(0.2f, d.levelStar.fillAmount);
		m82a1.GetComponent<UICenterOnClick>().OnClick();
		// M82A1 has a real-money price, with the gold icon hidden, so buying it depends on the
		// store mock answering paid.
		Assert.Equal("￥6", d.priceLabel.text);
		Assert.False(d.goldIcon.activeSelf);
		Soomla.Store.answerPaid = true;
		d.OnBuy();
		Assert.True(Data.Self.CheckGun("M82A1"));
		Assert.True(Logged("Toast: " + Localization.Get("PAY_SUCCESS")));
	}

	[Fact]
	public void GunPriceAndUpgradeBranches()
	{
		GunDetail d = Detail("MP5K", 999);
		// 999 is one short of MP5K's 1000, so the purchase is refused, money is unchanged and a
		// more-money panel is spawned.
		d.OnBuy();
		Assert.False(Data.Self.CheckGun("MP5K"));
		Assert.Equal(999, Data.Self.Money);
		Assert.NotNull(MainUIManager.self.transform.Find("moreMoneyPanel(Clone)"));
		Data.Self.CurrentChooseGun = "M82A1";
		d.OnBuy();
		Assert.False(Data.Self.CheckGun("M82A1"));
		Assert.True(Logged("Toast: " + Localization.Get("PAY_FAIL")));
		Soomla.Store.answerPaid = true;
		// Buying pack 02 adds only pack index 1's gold and does not complete the refused gun
		// purchase.
		Make<MoneyStorePanel>().OnBuyMoney02();
		Assert.False(Data.Self.CheckGun("M82A1"));
		Assert.Equal(999 + Data.Self.GetConfig<GameConfig>("GameConfig").inAppPurchaseMoneys[1].gold, Data.Self.Money);
		Data.Self.CurrentChooseGun = "P90";
		Assert.True(d.p90Des.activeSelf && !d.buyButton.activeSelf);
		Data.Self.CurrentChooseGun = "P2000";
		// Eight upgrades from the P2000's starting level are expected to reach damage 22.
		for (int i = 0; i < 8; i++) d.OnUpgrade();
		Assert.Equal("22", d.damageLabel.text);
	}

	// The mission scene: its UI root, the player, waves held by a warning, and the complete panel, still hidden.
	static MissionCompletePanel Mission()
	{
		Data.Self.GetConfig<PlayerAttribute>("Player").gameUI = EngineHost.Asset("gameUI");
		EngineHost.RegisterResource("P2000", EngineHost.Asset("P2000"));
		Transform ui = new GameObject("ui").transform;
		Make<LoadingPanel>(ui);
		Make<LevelUpPanel>(ui).Hide();
		Make<GameState>();
		GameControl waves = Make<GameControl>();
		waves.waves = new Wave[1];
		waves.totalWaveCount = 1;
		Make<Player>();
		Make<PlayPanel>(ui).giftPackPanel = GiftAsset();
		GameObject go = new GameObject("complete");
		// The panel is added while inactive so Fill and rankLabels are in place before it
		// activates.
		go.SetActive(false);
		go.transform.parent = ui;
		MissionCompletePanel done = EngineHost.Fill(go.AddComponent<MissionCompletePanel>());
		done.rankLabels = new GameObject[] { new GameObject("S"), new GameObject("A"), new GameObject("B") };
		Make<UIManager>(ui).completePanel = go;
		Make<MainUIManager>(ui).isPlayUI = true;
		// One frame lets the new components start before the test uses them.
		EngineHost.Frame();
		return done;
	}

	static GameObject GiftAsset()
	{
		GameObject gift = EngineHost.Asset("gift");
		// The component is added to the asset itself, so every instance spawned from it is named
		// "gift(Clone)" and carries a GiftPackPanel.
		gift.AddComponent<GiftPackPanel>();
		return gift;
	}

	[Fact]
	public void MoneyStoreGivesEachPackOnlyWhenPaidAndBackResumes()
	{
		Mission();
		GameState.self.Pause();
		MoneyStorePanel store = Make<MoneyStorePanel>();
		GameConfig c = Data.Self.GetConfig<GameConfig>("GameConfig");
		for (int i = 1; i <= 6; i++) store.SendMessage("OnBuyMoney0" + i);
		// With payment refused, none of the six packs grants anything.
		Assert.Equal(0, Data.Self.Money + Data.Self.LuckyCoin);
		Soomla.Store.answerPaid = true;
		for (int i = 1; i <= 6; i++)
		{
			int money = Data.Self.Money, coins = Data.Self.LuckyCoin;
			store.SendMessage("OnBuyMoney0" + i);
			// Pack i grants the gold and lucky coins of inAppPurchaseMoneys[i - 1].
			Assert.Equal(money + c.inAppPurchaseMoneys[i - 1].gold, Data.Self.Money);
			Assert.Equal(coins + c.inAppPurchaseMoneys[i - 1].luckyCoin, Data.Self.LuckyCoin);
		}
		// Back resumes time and destroys the store after the frame, and the play panel is shown
		// again.
		store.OnBack();
		EngineHost.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(store == null && PlayPanel.self.gameObject.activeSelf);
	}

	[Fact]
	public void MoreMoneyAndMainUIManagerOpenCloseAndResume()
	{
		MissionCompletePanel done = Mission();
		MainUIManager m = MainUIManager.self;
		m.NeedMoreMoney(false);
		m.NeedMoreMoney(true);
		m.ShowIllustratePanel();
		// Each of the three calls is expected to spawn its panel as a "(Clone)" child of the
		// manager.
		foreach (string n in new[] { "moreMoneyPanel", "moreCoinPanel", "illustratePanel" }) Assert.NotNull(m.transform.Find(n + "(Clone)"));
		MoreMoneyPanel toStore = Make<MoreMoneyPanel>(m.transform), back = Make<MoreMoneyPanel>(m.transform);
		toStore.BuyMoney();
		m.BuyMoney();
		GameState.self.Pause();
		back.Back();
		Assert.Equal(1, Time.timeScale);
		m.OnGiftPackClose();
		Assert.True(done.gameObject.activeSelf);
		EngineHost.Frame();
		// Both more-money panels are gone after the frame, and a money store instance has been
		// spawned.
		Assert.True(toStore == null && back == null);
		Assert.NotNull(m.transform.Find("moneyStorePanel(Clone)"));
	}

	[Fact]
	public void GiftPackFromTheStoreGivesItsItemsOnlyWhenPaid()
	{
		Make<MainUIManager>();
		Transform shop = new GameObject("shop").transform;
		MoneyStorePanel store = Make<MoneyStorePanel>(shop);
		store.giftPackPanel = GiftAsset();
		store.OnBuyMoney07();
		GiftPackPanel gift = shop.Find("gift(Clone)").GetComponent<GiftPackPanel>();
		// With payment refused, buying the gift grants nothing, and cancel destroys its panel.
		gift.OnBuy();
		Assert.False(Data.Self.CheckGun("P90"));
		gift.OnCancel();
		EngineHost.Frame();
		Assert.True(gift == null);
		Soomla.Store.answerPaid = true;
		store.OnBuyMoney01();
		store.OnBuyMoney07();
		shop.Find("gift(Clone)").GetComponent<GiftPackPanel>().OnBuy();
		EngineHost.Frame();
		// Once paid, the gift grants P90 and ten medicine, hides the store's gift item and removes
		// its own panel.
		Assert.True(Data.Self.CheckGun("P90") && !store.giftPackItem.activeSelf && shop.Find("gift(Clone)") == null);
		Assert.Equal(10, Data.Self.GetConfig<PropsAttribute>("medicine").Count);
		Assert.Equal(1000, Data.Self.Money);
	}

	// A chest whose weights are all zero except the given entry's.
	static ChestControl Chest(string only)
	{
		Weigh(only);
		GameObject go = new GameObject("chest");
		go.SetActive(false);
		go.AddComponent<Animation>();
		ChestControl chest = EngineHost.Fill(go.AddComponent<ChestControl>());
		// Ten placeholder reward objects.
		for (int i = 0; i < 10; i++) chest.objs.Add(new GameObject("item"));
		go.SetActive(true);
		return chest;
	}

	static void Weigh(params string[] ids)
	{
		// Listed ids get weight 1 and all others 0, so only listed entries can be picked.
		foreach (ChestItem c in Data.Self.GetConfig<ChestConfig>("ChestConfig").contents) c.probability = System.Array.IndexOf(ids, c.id) >= 0 ? 1 : 0;
	}

	[Fact]
	public void LuckyChestOpensFreeThenForACoinElseAsksForMoney()
	{
		Make<MainUIManager>();
		ChestOpenButton open = new GameObject("open").AddComponent<ChestOpenButton>();
		open.chest = Chest("gold");
		open.SendMessage("OnClick");
		// The first open is free: the button hides while the chest opens and returns after 2.5 s
		// with 200 gold added.
		Assert.False(open.chest.button.activeSelf);
		EngineHost.Run(2.5f);
		Assert.Equal(200, Data.Self.Money);
		Assert.True(open.chest.button.activeSelf);
		Data.Self.LuckyCoin = 1;
		// The second open spends the single lucky coin. The third, with no coins left, opens no
		// chest and spawns a coin panel, leaving ChestCount at 2.
		open.SendMessage("OnClick");
		EngineHost.Run(2.5f);
		Assert.Equal(400, Data.Self.Money);
		Assert.Equal(0, Data.Self.LuckyCoin);
		open.SendMessage("OnClick");
		Assert.Equal(2, Data.Self.ChestCount);
		Assert.NotNull(MainUIManager.self.transform.Find("moreCoinPanel(Clone)"));
	}

	[Fact]
	public void ChestPicksByWeightAndDropsOwnedGuns()
	{
		ChestControl chest = Chest("MP5K");
		GameObject shown = chest.objs[0];
		chest.OpenChest();
		EngineHost.Run(2.5f);
		Assert.True(Data.Self.CheckGun("MP5K"));
		// Once MP5K is owned, its entry is dropped from objs (10 to 9), and the shown object is
		// hidden with its scale reset.
		Assert.Equal(9, chest.objs.Count);
		Assert.True(!shown.activeSelf && shown.transform.localScale == Vector3.one && !chest.objs[0].activeSelf);
		// MP5K and medicine both have weight, but MP5K is already owned, so this open is expected
		// to give one medicine.
		Weigh("MP5K", "medicine");
		chest.OpenChest();
		EngineHost.Run(2.5f);
		Assert.Equal(1, Data.Self.GetConfig<PropsAttribute>("medicine").Count);
	}

	[Fact]
	public void MissionCompleteShowsStatisticsRewardsAndLevelUp()
	{
		Data.Self.CurrentMission = 4;
		Data.Self.Experience = 90;
		MissionCompletePanel done = Mission();
		// Three head shots and one miss give 75% hit rate, 75% head shots and full HP, for rank S.
		for (int i = 0; i < 3; i++) Player.self.OnHeadShoot();
		Player.self.OnMiss();
		PlayPanel.self.MissionComplete();
		Assert.Equal("75% 75% 100% 37 3 50 96 200", string.Join(" ", done.hitRatePercentLabel.text, done.headShootPercentLabel.text, done.hpRemainPercentLabel.text,
			done.hitRateExpLabel.text, done.headShootExpLabel.text, done.hpRemainExpLabel.text, done.expLabel.text, done.moneyLabel.text));
		Assert.True(done.rankLabels[0].activeSelf && !done.rankLabels[1].activeSelf);
		Assert.Equal(200, Data.Self.Money);
		Assert.Equal(1, Data.Self.PlayerLevel);
		// Starting from 90 experience, the reward levels the player up to 1 and leaves 86.5
		// experience.
		Assert.Equal(86.5f, Data.Self.Experience);
		Assert.True(Data.Self.GetConfig<MissionAttribute>("mission")[5].Unlocked);
		EngineHost.Run(1.2f);
		Assert.True(LevelUpPanel.self.levelUpPanel.activeSelf);
		// After 1.2 s the level-up panel is showing and the level label reads "01".
		Assert.Equal("01", done.levelLabel.text);
		Assert.True(done.giftPackButton.activeSelf);
		done.OnGiftPack();
		Assert.NotNull(done.transform.parent.Find("gift(Clone)"));
		done.OnRetry();
		done.OnMain();
		done.OnNext();
		// Scene names run one ahead of CurrentMission. From 4, retry loads mission5 and next loads
		// mission6, setting CurrentMission to 5.
		Assert.True(Logged("LoadLevelAsync: mission5") && Logged("LoadLevelAsync: main") && Logged("LoadLevelAsync: mission6"));
		Assert.Equal(5, Data.Self.CurrentMission);
		done.gameObject.SetActive(false);
		done.gameObject.SetActive(true);
		// Re-activating the panel hides the gift-pack button again.
		Assert.False(done.giftPackButton.activeSelf);
	}

	[Fact]
	public void MissionFailedRetriesOrGoesToMain()
	{
		Make<LoadingPanel>();
		Data.Self.CurrentMission = 2;
		MissionFailedPanel failed = Make<MissionFailedPanel>();
		failed.OnRetry();
		failed.OnMain();
		// From CurrentMission 2, retry loads mission3, one ahead as on the complete panel.
		Assert.True(Logged("LoadLevelAsync: mission3") && Logged("LoadLevelAsync: main"));
	}
}
