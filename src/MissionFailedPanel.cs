/*
 * Handles the mission-failed screen. Retry reloads the scene of Data.Self.CurrentMission and main
 * returns to the main scene. When ads are enabled, the banner is removed and, on the way to the
 * main scene, a cached interstitial is shown before another is cached.
 */
using UnityEngine;

public class MissionFailedPanel : MonoBehaviour {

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
	
	/// <summary>
	/// Removes the banner as soon as the panel appears, not only when leaving it.
	/// </summary>
	void OnEnable(){
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(AdMobController.self && gameConfig.showAd){
			AdMobController.self.DestroyAd();
		}
	}
}
