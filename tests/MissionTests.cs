/*
 * Builds a mission scene in code and plays it through the engine host to check shooting, zombie
 * damage and death, waves, reloads, items and skills, pausing, the player's death, joystick
 * turning, wandering zombies and the end-of-mission sums. Scene puts the UI, gun, zombie prefab,
 * game control, camera and player in place; most tests then run for set times, aim by moving or
 * turning the main camera, and read results from the static self objects and Data.Self.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	/// <summary>
	/// Set by Scene: the zombie prefab, the main camera object and the crosshair, which the tests
	/// steer and read.
	/// </summary>
	GameObject zombie, cam;
	CrossControl cross;

	// The mission scene as it would hold its objects; one zombie per wave comes in 10 m ahead.
	void Scene(int waves = 1)
	{
		GameObject ui = EngineHost.Asset("UI"), panel = new GameObject("PlayPanel");
		panel.transform.parent = ui.transform;
		PlayPanel p = EngineHost.Fill(panel.AddComponent<PlayPanel>());
		UIManager u = EngineHost.Fill(ui.AddComponent<UIManager>());
		EngineHost.Fill(ui.AddComponent<MainUIManager>()).isPlayUI = true;
		// Every panel a test later expects to appear is hidden first, so finding it active shows
		// the game switched it on.
		foreach (GameObject g in new[] { p.pausePanel, p.itemPanel, p.failedPanel, p.losePanel, p.winPanel, u.teachPanel, u.completePanel }) g.SetActive(false);
		// The wave warning is set to play a clip named warning when enabled and to message
		// WaveWarningOver to the play panel; a stub clip lasts 1 s by default.
		PlayAnimation warn = p.waveWarning.AddComponent<PlayAnimation>();
		warn.ani = p.waveWarning.AddComponent<Animation>();
		warn.clipName = "warning"; warn.receiver = panel; warn.message = "WaveWarningOver"; warn.playOnEnable = true;
		// The player config is pointed at this UI object before its other unset references are
		// filled.
		PlayerAttribute config = Data.Self["Player"] as PlayerAttribute;
		config.gameUI = ui;
		EngineHost.Fill(config);

		GameObject gun = EngineHost.Asset("P2000");
		GunControl gc = gun.AddComponent<GunControl>();
		gc.gunKey = "P2000"; gc.shootSpeedMultiplier = gc.reloadSpeedMultiplier = 1;
		gc.ani = gun.AddComponent<Animation>();
		gun.AddComponent<AudioSource>();
		EngineHost.Fill(gc); EngineHost.Fill(gun.AddComponent<Muzzle>());
		// Registered under P2000 so Resources.Load returns this object; the stub checks host
		// registrations before the Resources folder.
		EngineHost.RegisterResource("P2000", gun);

		zombie = EngineHost.Asset("Zombie");
		zombie.AddComponent<Animation>();
		EngineHost.Fill(zombie.AddComponent<Zombie>());
		// Body at the zombie's origin and Head 1 up, each a 0.4-radius sphere; with the zombie at
		// the 10 m entry, a camera at height 1 looking forward meets the head and one at height 0
		// the body.
		foreach (string part in new[] { "Body", "Head" })
		{
			GameObject go = new GameObject(part);
			go.transform.parent = zombie.transform;
			go.transform.localPosition = part == "Head" ? Vector3.up : Vector3.zero;
			go.AddComponent<SphereCollider>().radius = 0.4f;
			ZombieBody b = part == "Head" ? go.AddComponent<ZombieHead>() : go.AddComponent<ZombieBody>();
			b.zombie = zombie.GetComponent<Zombie>();
			// The body is filled first, then the effect it now refers to.
			EngineHost.Fill(EngineHost.Fill(b).effect);
		}

		GameObject control = new GameObject("GameControl");
		// Inactive while its reserve and waves are set, so it wakes with 100 bullets in reserve
		// and one wave per count, each holding the one zombie prefab.
		control.SetActive(false);
		GameControl c = control.AddComponent<GameControl>();
		c.remainBullets = 100;
		c.waves = Enumerable.Range(0, waves).Select(i => new Wave { zombies = new[] { zombie } }).ToArray();
		control.SetActive(true);

		// Tagged MainCamera so the stub's Camera.main finds it.
		cam = new GameObject("Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>(); cam.AddComponent<Animation>(); cam.AddComponent<CameraRotate>();
		Make<GameState>(); Make<FrontSight>(); Make<Joystick>(); Make<FireButton>(); Make<GrenadeControl>();
		cross = Make<CrossControl>();
		cross.minDimens = Vector2.one * 10; cross.maxDimens = Vector2.one * 50;
		GameObject bar = EngineHost.Asset("Bar");
		bar.AddComponent<UISlider>();
		Make<BarManager>().barPrefab = bar;
		UICamera.currentCamera = new GameObject("UICamera").AddComponent<Camera>();
		Transform entry = new GameObject("entry").transform;
		entry.position = Vector3.forward * 10;
		Make<ZombieEntry>().entries.Add(entry);
		new GameObject("Player").AddComponent<Player>();
	}

	[Fact]
	public void HoldingFireShootsHeadBodyOrNothingWhileBulletsLast()
	{
		Scene();
		zombie.GetComponent<Zombie>().attribute.hp = 1000;
		// 1.5 s covers the 1 s warning, so the zombie, at 1000 hp so it survives, stands at the
		// entry before firing starts.
		EngineHost.Run(1.5f);
		cam.transform.position = Vector3.up;
		Input.SetKey(KeyCode.Space, true);
		EngineHost.Run(0.1f);
		Assert.True(Muzzle.self.muzzleFlash.activeSelf);
		Assert.True(cross.crossSprite.width > 10);
		EngineHost.Run(2.5f);
		// Three head shots give energy 1.5, 0.5 each.
		Assert.Equal(3, Player.self.HeadCombo);
		Assert.Equal(1.5f, Player.self.Energy);
		cam.transform.position = Vector3.zero;
		EngineHost.Run(1);
		cam.transform.rotation = Quaternion.Euler(0, 90, 0);
		EngineHost.Run(1);
		// One body shot adds 0.25 and the miss nothing; 4 hits in 5 shots give the hit rate 0.8.
		Assert.Equal(0, Player.self.HeadCombo);
		Assert.Equal(1.75f, Player.self.Energy);
		Assert.Equal(0.8f, Player.self.HitRate);
		Assert.Equal(10, cross.crossSprite.width);
		Assert.False(Muzzle.self.muzzleFlash.activeSelf);
		// With no reserve there is no reload, so the 7 rounds left in the magazine all miss: 4
		// hits in 12 shots.
		GameControl.self.remainBullets = 0;
		EngineHost.Run(10);
		Assert.Equal(0, GameControl.self.currentBullets);
		Assert.Equal(4 / 12f, Player.self.HitRate);
	}

	[Fact]
	public void ZombiesTakeHitsBiteTheirBarFollowsAndTheyDie()
	{
		Scene();
		zombie.GetComponent<Zombie>().attribute.hp = 50;
		EngineHost.Run(1.5f);
		Zombie z = (Zombie)Object.FindObjectOfType(typeof(Zombie));
		// From the origin the first shot hits the body; after a frame the second, from height 1,
		// hits the head.
		FrontSight.self.Shoot();
		EngineHost.Frame();
		cam.transform.position = Vector3.up;
		FrontSight.self.Shoot();
		UISlider bar = BarManager.self.GetComponentInChildren<UISlider>();
		// The two hits take 40 of 50 hp, and the bar shows 10 / 50 = 0.2.
		Assert.Equal(10, z.attribute.hp);
		Assert.Equal(0.2f, bar.value, 3);
		Vector3 at = bar.transform.localPosition;
		// Turning the camera 5 degrees to the right should move the zombie's bar left; the 10 s
		// run also lets the zombie bite.
		cam.transform.rotation = Quaternion.Euler(0, 5, 0);
		EngineHost.Run(10);
		Assert.True(bar.transform.localPosition.x < at.x);
		Assert.True(Player.self.HpRate < 1);
		float hp = Player.self.HpRate;
		// During 3 s of invincibility the bites take no hp.
		GameState.self.EnterInvincibleMode();
		EngineHost.Run(3);
		Assert.Equal(hp, Player.self.HpRate);
		cam.transform.rotation = Quaternion.identity;
		// Facing forward again at height 1, the next head shot kills the zombie.
		FrontSight.self.Shoot();
		Assert.Equal(0, GameControl.self.ZombieCount);
		EngineHost.Run(3.1f);
		// After 3.1 s both are destroyed and must read as false.
		Assert.False(bar);
		Assert.False(z);
	}

	[Fact]
	public void WavesComeAfterTheirWarningAndTheMissionCompletesOnce()
	{
		Scene(2);
		// One frame shows the warning before any zombie exists; after 1.1 s, past the warning
		// clip, the first wave's zombie is in.
		EngineHost.Frame();
		Assert.True(PlayPanel.self.waveWarning.activeSelf);
		Assert.Null(Object.FindObjectOfType(typeof(Zombie)));
		EngineHost.Run(1.1f);
		Assert.False(PlayPanel.self.waveWarning.activeSelf);
		Assert.Equal(1, GameControl.self.ZombieCount);
		Input.SetKey(KeyCode.Space, true);
		// Holding fire for 8 s clears both waves, so the wave index ends at 2, past the last wave,
		// and FinishLevel is logged exactly once.
		EngineHost.Run(8);
		Assert.Equal(2, GameControl.self.currentWaveIndex);
		Assert.True(PlayPanel.self.winPanel.activeSelf);
		Assert.True(UIManager.self.completePanel.activeSelf);
		Assert.Single(EngineHost.Log, l => l.Contains("FinishLevel"));
	}

	[Fact]
	public void ReloadTakesTheReserveOrBuysBulletsOrAsksForMoney()
	{
		Scene();
		EngineHost.Run(0.1f);
		GameControl g = GameControl.self;
		// 100 in reserve less two magazines of 12 leaves 76.
		g.currentBullets = 0;
		PlayPanel.self.Reload();
		Assert.Equal(76, g.remainBullets);
		EngineHost.Run(1.1f);
		g.currentBullets = g.remainBullets = 0;
		// With no reserve and 150 money, a reload spends 100 and leaves 88 after filling the
		// magazine; each 1.1 s run lets the previous reload finish.
		Data.Self.Money = 150;
		PlayPanel.self.Reload();
		Assert.Equal(50, Data.Self.Money);
		Assert.Equal(88, g.remainBullets);
		EngineHost.Run(1.1f);
		g.currentBullets = g.remainBullets = 0;
		// With only 50 money left, the game pauses and a copy of the more-money panel is put under
		// the main UI.
		PlayPanel.self.Reload();
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(MainUIManager.self.transform.Find("moreMoneyPanel(Clone)"));
	}

	[Fact]
	public void ItemsAndSkillsWorkFromStockOrEnergyElseOfferTheItem()
	{
		Scene();
		zombie.GetComponent<Zombie>().attribute.hp = 25;
		EngineHost.Run(1.5f);
		// The near zombie stands 1 m beside the entry, the far one 30 m out; the grenade takes 10
		// hp from the near one only.
		Zombie near = ((GameObject)Object.Instantiate(zombie, new Vector3(1, 0, 10), Quaternion.identity)).GetComponent<Zombie>();
		Zombie far = ((GameObject)Object.Instantiate(zombie, Vector3.forward * 30, Quaternion.identity)).GetComponent<Zombie>();
		// Damage first, so Heal has something to restore and HpRate returns to 1.
		Player.self.BeAttack(50);
		(Data.Self["medicine"] as PropsAttribute).Count = 1;
		(Data.Self["grenade"] as PropsAttribute).Count = 1;
		(Data.Self["invincible"] as PropsAttribute).Count = 1;
		PlayPanel.self.Heal();
		PlayPanel.self.Grenade();
		// Energy 10 pays for bullet time, halving timeScale; invincibility comes from the stock of
		// 1; energy 30 pays for furious shooting, which doubles the shot speed and leaves energy
		// 0.
		Player.self.Energy = 10;
		PlayPanel.self.BulletTime();
		PlayPanel.self.InvincibleMode();
		Player.self.Energy = 30;
		PlayPanel.self.FuriousMode();
		Assert.Equal(1, Player.self.HpRate);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Equal(2, GunControl.self.shootSpeedMultiplier);
		Assert.Equal(0, Player.self.Energy);
		EngineHost.Run(3);
		Assert.Equal(15, near.attribute.hp);
		Assert.Equal(25, far.attribute.hp);
		Assert.InRange(GameState.self.InvincibleTimeCD, 0.8f, 0.99f);
		// After 20 s every skill has ended and all cooldowns are 0; then furious shooting with no
		// energy and no stock pauses the game and offers that item.
		EngineHost.Run(20);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, GunControl.self.shootSpeedMultiplier);
		Assert.Equal(0, GameState.self.InvincibleTimeCD + GameState.self.BulletTimeCD + GameState.self.FuriousShootingCD);
		PlayPanel.self.FuriousMode();
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayPanel.self.itemPanel.activeSelf);
		Assert.Equal("furious shooting", Data.Self.CurrentChooseProps);
	}

	[Fact]
	public void EscapePausesAndResumeBringsTheGameBack()
	{
		Scene();
		// A few frames of Escape pause the game: timeScale 0, pause panel up, play panel hidden;
		// Resume undoes all three.
		Input.SetKey(KeyCode.Escape, true);
		EngineHost.Run(0.1f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayPanel.self.pausePanel.activeSelf);
		Assert.False(PlayPanel.self.gameObject.activeSelf);
		GameState.self.Resume();
		Assert.Equal(1, Time.timeScale);
		Assert.False(PlayPanel.self.pausePanel.activeSelf);
		Assert.True(PlayPanel.self.gameObject.activeSelf);
	}

	[Fact]
	public void ThePlayerDiesOnceAndTheFailedPanelShows()
	{
		Scene();
		// At 100 damage a bite kills the player within 15 s; FailLevel must be logged once, and
		// the camera's death clip shows in the log because the stub logs every Play.
		zombie.GetComponent<Zombie>().attribute.damage = 100;
		EngineHost.Run(15);
		Assert.Single(EngineHost.Log, l => l.Contains("FailLevel"));
		Assert.True(PlayPanel.self.failedPanel.activeSelf);
		Assert.True(Logged("Animation Camera: play deadAnimationClip"));
	}

	[Fact]
	public void DraggingTheJoystickTurnsTheViewBySensitivity()
	{
		Scene();
		// A press at (100, 100) with the same finger then held at (160, 100), 60 px to the right,
		// for 1 s must turn the camera about 30 degrees.
		UICamera.currentTouchID = 1;
		UICamera.currentTouch.pos = new Vector2(100, 100);
		Joystick.self.SendMessage("OnPress", true);
		Input.SetTouches(new Touch { fingerId = 1, position = new Vector2(160, 100) });
		EngineHost.Run(1);
		Assert.InRange(cam.transform.localEulerAngles.y, 29, 30);
	}

	[Fact]
	public void WanderingZombiesComeAndGo()
	{
		ZombieWandering w = Make<ZombieWandering>();
		GameObject prefab = EngineHost.Asset("Wander");
		prefab.AddComponent<WanderZombie>();
		w.wanderZombies = new[] { prefab };
		w.entrys = new[] { new GameObject("entry").transform };
		w.destinations = new[] { new GameObject("destination").transform };
		w.destinations[0].position = Vector3.forward * 2;
		// The long interval keeps it to the zombie spawned in the first frame, which is gone
		// within 2.1 s of heading for a destination 2 m away.
		w.interval = 100;
		EngineHost.Frame();
		Assert.Single(w.GetComponentsInChildren<WanderZombie>());
		EngineHost.Run(2.1f);
		Assert.Empty(w.GetComponentsInChildren<WanderZombie>());
	}

	[Fact]
	public void RankMoneyAndExperienceFollowTheRulesUpToTheLastMission()
	{
		// Mission index 9 with 30 experience already saved.
		Data.Self.Experience = 30;
		Data.Self.CurrentMission = 9;
		Scene();
		EngineHost.Frame();
		Player p = Player.self;
		Assert.Equal(0, p.HitRate + p.HeadShootRate);
		Assert.Equal(110, p.Money);
		for (int i = 0; i < 15; i++) p.OnHeadShoot();
		for (int i = 0; i < 5; i++) p.OnKill();
		// 15 head shots and 5 kills give 240 experience.
		Assert.Equal(240, p.Exp);
		// 30 + 240 = 270 must end at level 2 with 20 left, rank S for mission 9, and mission 10
		// unlocked.
		p.GameStatistic();
		Assert.Equal(2, Data.Self.PlayerLevel);
		Assert.Equal(20, Data.Self.Experience);
		Assert.Equal(200, Data.Self.Money);
		Assert.Equal("S", Data.Self.GetRankOfLevel(9));
		Assert.Equal(9, Data.Self.HighlightMission);
		Assert.True(Data.Self.GetBool("mission10Unlocked"));
		for (int i = 0; i < 57; i++) p.OnHeadShoot();
		for (int i = 0; i < 3; i++) p.OnBodyShoot();
		for (int i = 0; i < 25; i++) p.OnMiss();
		p.Heal();
		p.BeAttack(24);
		// Hits 15 + 57 + 3 = 75 against 25 misses: 75 of 100 shots, 0.75.
		Assert.Equal(0.75f, p.HitRate);
		Assert.Equal("A", p.Rank);
		// After the further 40 damage the money reward must read 130.
		p.BeAttack(40);
		Assert.Equal(130, p.Money);
		// From level 2 the thresholds 200 and 250 reach the top level; the rest is kept.
		float kept = p.PreExp + p.Exp - 450;
		p.GameStatistic();
		Assert.Equal(4, Data.Self.PlayerLevel);
		Assert.Equal(kept, Data.Self.Experience, 2);
	}

	[Fact]
	public void AReloadMovesWhatFitsInTheMagazineOncePerClip()
	{
		Scene();
		EngineHost.Run(0.1f);
		GameControl g = GameControl.self;
		// After 0.1 s the 12 P2000 rounds are loaded; switching to MP5K, a reload fills the
		// magazine to 30, moving 18 and leaving 82 of 100.
		GunControl.self.gunAttribute = Data.Self["MP5K"] as GunAttribute;
		g.remainBullets = 100;
		GunControl.self.Reload();
		Assert.Equal(30, g.currentBullets);
		Assert.Equal(82, g.remainBullets);
		g.currentBullets = 25;
		g.remainBullets = 3;
		// With 25 loaded and 3 spare, a reload at once does nothing while the first one runs;
		// after 1.1 s, past a stub clip's default 1 s, all 3 move in: 28 and 0.
		GunControl.self.Reload();
		Assert.Equal(25, g.currentBullets);
		EngineHost.Run(1.1f);
		GunControl.self.Reload();
		Assert.Equal(28, g.currentBullets);
		Assert.Equal(0, g.remainBullets);
	}
}
