/*
 * Runs the in-mission HUD. Update polls GameControl, Player and GameState every frame to refresh
 * the ammo, wave, health, energy and prop displays. It also counts down the timers that show the
 * blood overlay and the more-money dialog. The ability and item buttons spend energy first, then a
 * stored prop, and otherwise pause and open the item panel keyed by Data.Self.CurrentChooseProps.
 * The panel hides itself on Escape, on mission end or when opening the gift pack, and other panels
 * reach it through the static self.
 */
using UnityEngine;

public class PlayPanel : MonoBehaviour {
	public static PlayPanel self;
	
	public GameObject completePanel;
	public GameObject failedPanel;
	public GameObject readyPanel;
	public GameObject losePanel;
	public GameObject winPanel;
	public GameObject pausePanel;
	public GameObject itemPanel;
	public GameObject giftPackPanel;
	
	public UILabel bulletStateLabel;
	public UILabel totalBulletLabel;
	public UILabel currentWaveLabel;
	public UILabel totalWaveLabel;
	public GameObject waveWarning;
	public GameObject headShootFlash;
	public UILabel headComboLabel;
	
	public UISlider bloodSlider;
	
	public UISprite bulletTimeBg;
	public UISprite invincibleBg;
	public UISprite furiousBg;
	
	public UISprite bulletTimeSlider;
	public UISprite invincibleSlider;
	public UISprite furiousSlider;
	
	public UISprite bulletTimeCDSlider;
	public UISprite invincibleCDSlider;
	public UISprite furiousCDSlider;
	
	
	public UILabel medicineCountLabel;
	public UILabel grenadeCountLabel;
	public UILabel bulletTimeCountLabel;
	public UILabel invincibleCountLabel;
	public UILabel furiousCountLabel;
	
	public GameObject bloodFx;
	private float bloodFxTime = 0;
	public float bloodFxLastTime = 2;
	
	public GameObject reloadNormal;
	public GameObject reloadBuy;
	public UILabel buyBulletPriceLabel;
	
	public GameObject moreMoneyDialog;
	private float moreMoneyShowTime;
	
	/// <summary>
	/// Prop records are looked up once in Awake, using the same keys that are later written to
	/// CurrentChooseProps.
	/// </summary>
	private PropsAttribute medicineAtt;
	private PropsAttribute grenadeAtt;
	private PropsAttribute bulletTimeAtt;
	private PropsAttribute invincibleAtt;
	private PropsAttribute furiousAtt;
	
	public UIPlayTween headComboTween;
	
	void Awake(){
		self = this;
		
		waveWarning.SetActive(false);
		headShootFlash.SetActive(false);
		bloodFx.SetActive(false);
		
		reloadBuy.SetActive(false);
		reloadNormal.SetActive(true);
		
		moreMoneyDialog.SetActive(false);
		moreMoneyShowTime = -1;
		
		medicineAtt = Data.Self["medicine"] as PropsAttribute;
		grenadeAtt = Data.Self["grenade"] as PropsAttribute;
		bulletTimeAtt = Data.Self["bullet time"] as PropsAttribute;
		invincibleAtt = Data.Self["invincible"] as PropsAttribute;
		furiousAtt = Data.Self["furious shooting"] as PropsAttribute;
		
		GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
		buyBulletPriceLabel.text = "" + config.buyBulletPrice;
	}
	
	void Update(){
		// Escape is ignored while the teach panel is showing.
		if(Input.GetKeyDown(KeyCode.Escape) && !UIManager.self.teachPanel.activeSelf){
			gameObject.SetActive(false);
			pausePanel.SetActive(true);
			Pause();
		}
		
		bulletStateLabel.text = "" + GameControl.self.currentBullets;
		totalBulletLabel.text = "" + GameControl.self.remainBullets;
		currentWaveLabel.text = "" + GameControl.self.currentWaveIndex;
		totalWaveLabel.text = "" + GameControl.self.totalWaveCount;
		bloodSlider.value = Player.self.HpRate;
		
		// The three bars receive energy shifted by 0, 10 and 20, each with a span of 10. For
		// example, Energy 25 gives 25, 15 and 5.
		bulletTimeSlider.FillSprite(Player.self.Energy, 10);
		invincibleSlider.FillSprite(Player.self.Energy - 10, 10);
		furiousSlider.FillSprite(Player.self.Energy - 20, 10);
		
		bulletTimeCDSlider.fillAmount = GameState.self.BulletTimeCD;
		invincibleCDSlider.fillAmount = GameState.self.InvincibleTimeCD;
		furiousCDSlider.fillAmount = GameState.self.FuriousShootingCD;
		
		
		medicineCountLabel.text = "" + medicineAtt.Count;
		grenadeCountLabel.text = "" + grenadeAtt.Count;
		// Each count adds one free use when energy reaches that ability's cost. For example, two
		// bullet-time props and Energy 12 show 3.
		bulletTimeCountLabel.text = "" + (bulletTimeAtt.Count + (Player.self.Energy >= 10 ? 1 : 0));
		invincibleCountLabel.text = "" + (invincibleAtt.Count + (Player.self.Energy >= 20 ? 1 : 0));
		furiousCountLabel.text = "" + (furiousAtt.Count + (Player.self.Energy >= 30 ? 1 : 0));
		// An icon is dimmed to 0.12 alpha when neither a prop nor enough energy is available for
		// it.
		bulletTimeBg.alpha = (bulletTimeAtt.Count + (Player.self.Energy >= 10 ? 1 : 0)) > 0 ? 1 : 0.12f;
		invincibleBg.alpha = (invincibleAtt.Count + (Player.self.Energy >= 20 ? 1 : 0)) > 0 ? 1 : 0.12f;
		furiousBg.alpha = (furiousAtt.Count + (Player.self.Energy >= 30 ? 1 : 0)) > 0 ? 1 : 0.12f;
		
		// The buy-bullets button replaces the reload button only when both the magazine and the
		// reserve are empty.
		if(GameControl.self.remainBullets <= 0 && GameControl.self.currentBullets <= 0){
			reloadBuy.SetActive(true);
			reloadNormal.SetActive(false);
		}else{
			reloadBuy.SetActive(false);
			reloadNormal.SetActive(true);
		}
		
		// The dialog stays visible while this countdown is positive. It starts at -1, so the
		// dialog begins hidden.
		moreMoneyShowTime -= Time.deltaTime;
		moreMoneyDialog.SetActive(moreMoneyShowTime > 0);
		
		bloodFxTime -= Time.deltaTime;
		bloodFx.SetActive(bloodFxTime > 0);
	}
	
	/// <summary>
	/// With reserve ammo it reloads. With both magazine and reserve empty, it buys 100 bullets if
	/// affordable, and otherwise pauses and asks for more money. With rounds in the magazine but
	/// none in reserve, it does nothing.
	/// </summary>
	public void Reload(){
		if(GameControl.self.remainBullets > 0){
			GunControl.self.Reload();
		}else if(GameControl.self.currentBullets <= 0){
			GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
			if(Data.Self.Money >= config.buyBulletPrice){
				Data.Self.Money -= config.buyBulletPrice;
				GameControl.self.remainBullets += 100;
				GunControl.self.Reload();
				Umeng.GA.Buy("bullet", 1, config.buyBulletPrice);
			}else{
				Pause();
				MainUIManager.self.NeedMoreMoney(false);
			}
		}
	}
	
	public void Heal(){
		// Uses a stored medicine. With none left, it pauses and opens the item panel preselected
		// to medicine.
		if(medicineAtt.Count > 0){
			medicineAtt.Count --;
			Player.self.Heal();
			Umeng.GA.Use(medicineAtt.key, 1,  medicineAtt.buy1Price.price);
		}else{
			Pause();
			Data.Self.CurrentChooseProps = "medicine";
			itemPanel.SetActive(true);
		}
	}
	
	public void Grenade(){
		if(grenadeAtt.Count > 0){
			grenadeAtt.Count --;
			GrenadeControl.self.UseGrenade();
			Umeng.GA.Use(grenadeAtt.key, 1, grenadeAtt.buy1Price.price);
		}else{
			Pause();
			Data.Self.CurrentChooseProps = "grenade";
			itemPanel.SetActive(true);
		}
	}
	
	public void BulletTime(){
		// Energy is spent before any stored prop, and only the prop path is reported to analytics;
		// the same order applies to the other two abilities.
		if(Player.self.Energy >= 10){
			Player.self.Energy -= 10;
			GameState.self.EnterBulletTime();
		}else if(bulletTimeAtt.Count > 0){
			bulletTimeAtt.Count --;
			GameState.self.EnterBulletTime();
			Umeng.GA.Use(bulletTimeAtt.key, 1, bulletTimeAtt.buy1Price.price);
		}else{
			Pause();
			Data.Self.CurrentChooseProps = "bullet time";
			itemPanel.SetActive(true);
		}
	}
	
	public void InvincibleMode(){
		if(Player.self.Energy >= 20){
			Player.self.Energy -= 20;
			GameState.self.EnterInvincibleMode();
		}else if(invincibleAtt.Count > 0){
			invincibleAtt.Count --;
			GameState.self.EnterInvincibleMode();
			Umeng.GA.Use(invincibleAtt.key, 1, invincibleAtt.buy1Price.price);
		}else{
			Pause();
			Data.Self.CurrentChooseProps = "invincible";
			itemPanel.SetActive(true);
		}
	}
	
	public void FuriousMode(){
		if(Player.self.Energy >= 30){
			Player.self.Energy -= 30;
			GameState.self.EnterFuriousMode();
		}else if(furiousAtt.Count > 0){
			furiousAtt.Count --;
			GameState.self.EnterFuriousMode();
			Umeng.GA.Use(furiousAtt.key, 1, furiousAtt.buy1Price.price);
		}else{
			Pause();
			Data.Self.CurrentChooseProps = "furious shooting";
			itemPanel.SetActive(true);
		}
	}
	
	public void HeadShoot(int count){
		headComboLabel.text = "" + count;
		headShootFlash.SetActive(true);
		headComboTween.Play(true);
	}
	
	public void Hurt(){
		// Restarts the overlay timer that Update counts down, two seconds by default.
		bloodFxTime = bloodFxLastTime;
	}
	
	public void ShowWaveWarning(){
		// WaveWarningOver clears this flag on GameControl again and hides the warning.
		GameControl.self.waveWarning = true;
		waveWarning.SetActive(true);
	}
	
	private void WaveWarningOver(){
		GameControl.self.waveWarning = false;
		waveWarning.SetActive(false);
	}

	public void ShowGiftPack(){
		// Hides the HUD and spawns the gift pack panel under the same parent at z -800.
		gameObject.SetActive(false);

		GameObject child = NGUITools.AddChild(transform.parent.gameObject, giftPackPanel);
		child.transform.localPosition = Vector3.back * 800;
	}
	
	/// <summary>
	/// Swaps the HUD for the win panel before GameState records the result; MissionFailed does the
	/// same with the lose panel.
	/// </summary>
	public void MissionComplete(){
		gameObject.SetActive(false);
		winPanel.SetActive(true);
		GameState.self.MissionComplete();
	}
	
	public void MissionFailed(){
		gameObject.SetActive(false);
		losePanel.SetActive(true);
		GameState.self.MissionFailed();
	}
	
	public void Pause(){
		GameState.self.Pause();
	}
}
