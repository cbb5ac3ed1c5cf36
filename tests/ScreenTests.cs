/*
 * Checks the menu and in-game screens: language switching, help paging, the monster gallery and
 * its gestures, and the exit and pause panels. It also covers the FPS label, activation helpers,
 * forwarded click messages, animation-end messages, money labels and a listener that persists
 * across levels. Scenes are built with Make and Kids, input is injected through Input, and frames
 * or time are advanced through EngineHost before the asserts.
 */
using System;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
	static GameObject[] Kids(Component parent, params string[] names)
	{
		// Creates one new GameObject per name, in order, each parented under the given component's
		// transform.
		return Array.ConvertAll(names, n => { GameObject g = new GameObject(n); g.transform.parent = parent.transform; return g; });
	}

	static void Fingers(params float[] xs)
	{
		// fingerId is the first index of x in the array, so the x values must be distinct for each
		// touch to get its own id.
		Input.SetTouches(Array.ConvertAll(xs, x => new Touch { fingerId = Array.IndexOf(xs, x), position = new Vector2(x, 0) }));
		EngineHost.Frame();
	}

	[Fact]
	public void SwitchButtonSavesLanguageAndControllersShowItsChild()
	{
		Make<LanguageManager>();
		LanguageSwitchButton cn = Make<LanguageSwitchButton>(), en = Make<LanguageSwitchButton>();
		cn.language = Language.CN;
		en.language = Language.EN;
		LanguageController shown = Make<LanguageController>(), none = Make<LanguageController>();
		GameObject[] lans = Kids(shown, "CN", "EN"), others = Kids(none, "A", "B");
		EngineHost.Frame();
		cn.SendMessage("OnClick");
		// After choosing CN, CN's choose icon and the first child ("CN") are on and "EN" is off.
		Assert.True(cn.chooseIcon.activeSelf && lans[0].activeSelf && !lans[1].activeSelf);
		en.SendMessage("OnClick");
		Assert.True(en.chooseIcon.activeSelf && !cn.chooseIcon.activeSelf && lans[1].activeSelf && !lans[0].activeSelf);
		// The controller whose children match no language keeps its first child active and its
		// second inactive.
		Assert.True(others[0].activeSelf && !others[1].activeSelf);
		Assert.Equal("EN", PlayerPrefs.GetString("DefaultLanguage"));
		// With EN chosen, lookups return English text.
		Assert.Equal("Payment failed", Localization.Get("PAY_FAIL"));

		shown.findLanguage = true;
		shown.SendMessage("OnDrawGizmos");
		// With findLanguage set, a gizmo pass is expected to leave seven children, five more than
		// the two created.
		Assert.Equal(7, shown.transform.childCount);
	}

	[Fact]
	public void HelpPagesStayWithinThePages()
	{
		HelpPanel help = Make<HelpPanel>();
		help.pages = Kids(help, "1", "2", "3");
		// Going back from page 0 stays on page 0. Three Next calls from 0 stop at index 2, the
		// last of three pages.
		help.Previous();
		Assert.True(help.currentIndex == 0 && help.pages[0].activeSelf && !help.pages[1].activeSelf);
		help.Next(); help.Next(); help.Next();
		Assert.True(help.currentIndex == 2 && help.pages[2].activeSelf && !help.pages[0].activeSelf);
	}

	[Fact]
	public void GalleryShowsClickedModelGesturesMoveItBackShowsMap()
	{
		Transform ui = new GameObject("UI").transform;
		GameObject map = Kids(ui, "Panel MAP")[0];
		map.SetActive(false);
		new GameObject("Gestures").AddComponent<FingerGestures>();
		IllustratePanel gallery = Make<IllustratePanel>(ui);
		gallery.monsters = Kids(gallery, "0", "1", "2");
		gallery.step = 0.1f; gallery.minScale = 0.5f; gallery.maxScale = 2; gallery.scaleSpeed = 0.01f; gallery.rotateSpeed = 1;
		MonsterItem item = Make<MonsterItem>(gallery.listPage.transform);
		item.index = 1; item.attack = 5; item.hp = 10;
		item.SendMessage("OnClick");
		Assert.True(gallery.modelPage.activeSelf && !gallery.listPage.activeSelf && gallery.monsters[1].activeSelf && !gallery.monsters[0].activeSelf);
		Assert.Equal(Localization.Get("MONSTER1_NAME"), gallery.nameLabel.text);
		Assert.True(gallery.attackSprite.fillAmount == 0.5f && gallery.hpSprite.fillAmount == 1);
		gallery.Next();
		Assert.Equal("monster 2's name not exists", gallery.nameLabel.text);

		Transform model = gallery.monsters[2].transform;
		// Two fingers spreading from 100 to 150 pixels apart are expected to give scale 1.5.
		// Spreading to 400 stops at maxScale 2.
		Fingers(0, 100); Fingers(0, 150);
		Assert.Equal(1.5f, model.localScale.x, 3);
		Fingers(0, 400);
		Assert.Equal(2f, model.localScale.x);
		// One finger moving 30 pixels at rotateSpeed 1 gives y 330, which is −30 wrapped into
		// 0–360 by localEulerAngles.
		Fingers(0); Fingers(30);
		Assert.Equal(330f, model.localEulerAngles.y, 1);

		gallery.Back();
		EngineHost.Frame();
		// Destruction takes effect after the frame, and Unity's overloaded == then reports the
		// destroyed panel as null.
		Assert.True(map.activeSelf && gallery == null);
	}

	[Fact]
	public void EscapeTogglesExitPanelBackHidesConfirmQuits()
	{
		ExitGamePanel exit = Make<ExitGamePanel>();
		exit.exitPanel.SetActive(false);
		// Escape is pressed and released in separate frames, so exactly one toggle happens.
		Input.SetKey(KeyCode.Escape, true); EngineHost.Frame();
		Input.SetKey(KeyCode.Escape, false); EngineHost.Frame();
		Assert.True(exit.exitPanel.activeSelf);
		exit.Back();
		Assert.False(exit.exitPanel.activeSelf);
		exit.ConfirmExit();
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void PausePanelSetsSensitivityResumesAndGoesBackToMain()
	{
		Data.Self.MoveSensitive = 0.3f;
		CameraRotate view = Make<CameraRotate>();
		GameState state = Make<GameState>();
		PlayPanel play = Make<PlayPanel>();
		Make<LoadingPanel>();
		PausePanel pause = Make<PausePanel>();
		play.pausePanel = pause.gameObject;
		play.gameObject.SetActive(false);
		state.Pause();
		Assert.Equal(0.3f, pause.sensitiveSlider.value);
		// NGUI slider callbacks read the triggering control from UIProgressBar.current, so it is
		// set before SetSensitive.
		UIProgressBar.current = pause.sensitiveSlider;
		pause.sensitiveSlider.value = 0.8f;
		pause.SetSensitive();
		Assert.Equal(0.8f, view.sensitive);
		pause.ShowExit();
		Assert.True(pause.exitPanel.activeSelf);
		pause.HideExit();
		Assert.False(pause.exitPanel.activeSelf);
		pause.Resume();
		// Resume restores timeScale 1, re-shows the play panel, hides itself and stores 0.8 in
		// Data.
		Assert.True(Time.timeScale == 1 && play.gameObject.activeSelf && !pause.gameObject.activeSelf);
		Assert.Equal(0.8f, Data.Self.MoveSensitive);

		pause.gameObject.SetActive(true);
		state.Pause();
		// Back shows the loading panel at once. The "main" level is loaded after the next frame,
		// with timeScale back at 1.
		pause.Back();
		Assert.True(LoadingPanel.self.loadingPanel.activeSelf);
		EngineHost.Frame();
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FpsCounterShowsFramesPerSecond()
	{
		FPSCounter counter = Make<FPSCounter>();
		EngineHost.Run(1);
		// After one simulated second, the label reads 30 fps.
		Assert.Equal("30 fps", counter.label.text);
	}

	[Fact]
	public void ActivationHelpersSetTheirObjects()
	{
		ActiveBinding binding = Make<ActiveBinding>();
		binding.bindings = Kids(binding, "bound");
		binding.enabled = false;
		// Disabling the binding deactivates its objects, and re-enabling activates them again.
		Assert.False(binding.bindings[0].activeSelf);
		binding.enabled = true;
		Assert.True(binding.bindings[0].activeSelf);

		ActiveSwitch toggle = Make<ActiveSwitch>();
		GameObject[] both = Kids(toggle, "on", "off");
		both[0].SetActive(false);
		toggle.activate.Add(both[0]);
		toggle.deactivate.Add(both[1]);
		// runOnEnable makes the deactivate/activate cycle below apply both lists.
		toggle.runOnEnable = true;
		toggle.gameObject.SetActive(false);
		toggle.gameObject.SetActive(true);
		Assert.True(both[0].activeSelf && !both[1].activeSelf);

		DestroyToggle destroy = Make<DestroyToggle>();
		GameObject doomed = destroy.destroyObj;
		destroy.OnToggle();
		EngineHost.Frame();
		Assert.True(doomed == null);
	}

	[Fact]
	public void ClickAndCenterMessagesReachTheirTargets()
	{
		GunPage page = Make<GunPage>();
		ButtonClickMessage click = Make<ButtonClickMessage>();
		click.target = page.gameObject; click.functionName = "SwitchGun"; click.message = "MP5K";
		click.SendMessage("OnClick");
		// The forwarded "MP5K" reaches SwitchGun, and MP5K's damage is 8.
		Assert.Equal("8", page.damageLabel.text);

		Transform grid = new GameObject("Grid").transform;
		CenterFinishedMessage centered = Make<CenterFinishedMessage>(grid);
		centered.target = page.gameObject; centered.functionName = "SwitchGun"; centered.message = "P90";
		// The message object is a child of the grid, and centring it on click is expected to
		// forward "P90".
		centered.gameObject.AddComponent<UICenterOnClick>().OnClick();
		Assert.Equal("12", page.damageLabel.text);

		GiftPackItem gift = Make<GiftPackItem>(grid);
		gift.gameObject.AddComponent<UICenterOnClick>().OnClick();
		Assert.True(gift.giftPage.activeSelf && !gift.gunPage.activeSelf);
	}

	[Fact]
	public void PlayAnimationMessagesWhenClipEnds()
	{
		ExitGamePanel receiver = Make<ExitGamePanel>();
		PlayAnimation play = Make<PlayAnimation>();
		play.clipName = "show"; play.receiver = receiver.gameObject; play.message = "Back";
		play.Play();
		EngineHost.Run(0.5f);
		// Half a second in, the clip is still playing and Back has not run. After a further second
		// it has run.
		Assert.True(receiver.exitPanel.activeSelf);
		EngineHost.Run(1);
		Assert.False(receiver.exitPanel.activeSelf);
	}

	[Fact]
	public void MoneyLabelsFollowMoneyOrLuckyCoins()
	{
		Data.Self.LuckyCoin = 7;
		UILabel money = Make<UILabel>(), coins = Make<UILabel>();
		money.gameObject.AddComponent<MoneyLabel>();
		coins.gameObject.AddComponent<MoneyLabel>().isLuckyCoin = true;
		Data.Self.Money = 55;
		Assert.Equal("55", money.text);
		// The money label follows the later Money change, and the coin label shows the LuckyCoin
		// value set before it existed.
		Assert.Equal("7", coins.text);
	}

	[Fact]
	public void DeviceTokenListnerIsKeptAcrossLevels()
	{
		DeviceTokenListner.Create();
		Application.LoadLevelAsync("main");
		EngineHost.Frame();
		Assert.True(UnityEngine.Object.FindObjectOfType(typeof(DeviceTokenListner)) != null);
	}
}
