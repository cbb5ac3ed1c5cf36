/*
 * Drives the end-of-mission results screen. On enable it decides whether to offer the gift pack,
 * removes the banner ad and fills every label from Player.self's mission stats. A coroutine
 * animates the level bar by adding the earned experience over roughly one second, raising the
 * level each time a threshold in the player config is crossed. The buttons then load the main
 * scene, reload the current mission, or advance Data.Self.CurrentMission and load the next one.
 */
using UnityEngine;
using System.Collections;

public class MissionCompletePanel : MonoBehaviour {
	public GameObject playPanel;
	
	public UILabel hitRatePercentLabel;
	public UILabel headShootPercentLabel;
	public UILabel hpRemainPercentLabel;
	public UILabel hitRateExpLabel;
	public UILabel headShootExpLabel;
	public UILabel hpRemainExpLabel;
	public GameObject []rankLabels;
	
	public UILabel expLabel;
	public UILabel moneyLabel;
	public UILabel levelLabel;
	
	public UISprite levelSlider;
	public GameObject levelBar;

	public GameObject giftPackButton;

	public GameObject chestButton;

	public GameObject Rankvalue;
	/// <summary>
	/// Checked every frame, so the gift pack button disappears as soon as the purchase flag is set
	/// while this panel is open.
	/// </summary>
	void Update(){
		if(Data.Self.GetBool("GiftPackBuyed")){
			giftPackButton.SetActive(false);
		}
	}

	void OnEnable(){
		chestButton.SetActive(false);

		// Offers the gift pack after every fifth mission (CurrentMission 4, 9, 14 ...). It shows
		// at most once per mission, because a per-mission flag is stored, and never after the pack
		// has been bought.
		if((Data.Self.CurrentMission+1) % 5 == 0 && !Data.Self.GetBool("mission" + Data.Self.CurrentMission + "_gift_showed") && !Data.Self.GetBool("GiftPackBuyed")){
			Data.Self.SetBool("mission" + Data.Self.CurrentMission + "_gift_showed", true);
			giftPackButton.SetActive(true);
		}else{
			giftPackButton.SetActive(false);
		}
		
		chestButton.SetActive(true);

		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(AdMobController.self && gameConfig.showAd){
			AdMobController.self.DestroyAd();
		}

		OnUpdate();
	}
	
	void OnDisable(){
	
	}
	
	public void OnUpdate(){
		hitRatePercentLabel.text = string.Format("{0:0%}", Player.self.HitRate);
		headShootPercentLabel.text = string.Format("{0:0%}", Player.self.HeadShootRate);
		hpRemainPercentLabel.text = string.Format("{0:0%}", Player.self.HpRate);
		
		hitRateExpLabel.text = "" + (int)Player.self.HitRateExp;
		headShootExpLabel.text = "" + (int)Player.self.HeadShootExp;
		hpRemainExpLabel.text = "" + (int)Player.self.HpExp;
		
		expLabel.text = "" + (int)Player.self.Exp;
		moneyLabel.text = "" + Player.self.Money;
		
		// Animates from the experience held before the mission (PreExp at PreLevel) by the Exp
		// earned in it.
		StartCoroutine(TweenLevelSlider(Player.self.PreExp, Player.self.PreLevel, Player.self.Exp));
		
		for(int i=0; i<rankLabels.Length; i++){
			// Only the rank object whose GameObject name equals Player.self.Rank stays visible.
			rankLabels[i].SetActive(rankLabels[i].name == Player.self.Rank);
		}
	}
	
	IEnumerator TweenLevelSlider(float preValue, int preLevel, float exp){
		PlayerAttribute att = Player.self.Config;
		levelLabel.text = string.Format("{0:D2}", preLevel);
		if(CheckLevel(preLevel, att.levelExps.Length-1))
			yield break;
			
		float timer = 0;
		float preserveExp = 0;
		while(timer < 1){
			// Example: PreExp 80, levelExps[preLevel] 100 and Exp 50. At timer 0.5 the bar reads
			// 105/100, so the check below fires and preserveExp becomes 100. Later frames then
			// fill against the next level's requirement, starting from 5.
			levelSlider.fillAmount = (preValue + timer*exp-preserveExp)/att.levelExps[preLevel];
			if(preValue + timer*exp > att.levelExps[preLevel] + preserveExp){
				preserveExp += att.levelExps[preLevel];
				preLevel++;
				if(CheckLevel(preLevel, att.levelExps.Length - 1))
					yield break;
					
				preLevel = Mathf.Clamp(preLevel, 0, att.levelExps.Length - 1);
				LevelUpPanel.self.Show(preLevel);
				levelLabel.text = string.Format("{0:D2}", preLevel);
			}
			
			timer += Time.deltaTime;
			yield return 0;
		}
	}
	
	bool CheckLevel(int level, int maxLevel){
		// A level at or above the last index of levelExps counts as max. The label shows MAX, the
		// bar is hidden and the coroutine stops before it would index past the array.
		if(level >= maxLevel){
			levelLabel.text = "MAX";
			levelBar.SetActive(false);
			return true;
		}
		return false;	
	}
	
	public void OnMain(){
		LoadingPanel.self.Show(false);
		Application.LoadLevelAsync("main");
		
		GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(config.showAd){
			if(AdMobController.self){
				AdMobController.self.DestroyAd();
			}
			
			if(ChartboostController.isReady()){
				ChartboostController.show();
			}
			
			ChartboostController.cache();
			

		}
	}
	
	public void OnRetry(){
		LoadingPanel.self.Show(false);
		MissionAttribute missions = Data.Self["mission"] as MissionAttribute;
		Mission mission = missions[Data.Self.CurrentMission];
		Application.LoadLevelAsync(mission.missionKey);


		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(AdMobController.self && gameConfig.showAd){
			AdMobController.self.DestroyAd();
		}

	}
	
	public void OnNext(){
		int nextMission = Data.Self.CurrentMission + 1;
		MissionAttribute missions = Data.Self["mission"] as MissionAttribute;
		// On the last mission this button does nothing: with 20 missions, CurrentMission 19 gives
		// 20, which returns before any scene load.
		if(nextMission >= missions.missions.Length)
			return;
		// Stored before the load so that the next scene reads the new mission index.
		Data.Self.CurrentMission = nextMission;
		LoadingPanel.self.Show(false);
		Mission mission = missions[nextMission];
		Application.LoadLevelAsync(mission.missionKey);
		
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(AdMobController.self && gameConfig.showAd){
			AdMobController.self.DestroyAd();
		}
	}

	public void OnGiftPack(){
		PlayPanel.self.ShowGiftPack();

	}
}
