/*
 * Pause menu. The slider edits CameraRotate.self.sensitive live, is synced from it on enable and
 * is saved to Data.Self.MoveSensitive on disable. Back loads the main scene and, with ads on,
 * drops the banner and shows a cached interstitial.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {
	public UISlider sensitiveSlider;
	
	public GameObject exitPanel;
	
	public void SetSensitive(){
		// UIProgressBar.current is the slider that fired this callback.
		CameraRotate.self.sensitive = UIProgressBar.current.value;
	}
	
	void OnEnable(){
		sensitiveSlider.value = CameraRotate.self.sensitive;
	}
	
	void OnDisable(){
		Data.Self.MoveSensitive = CameraRotate.self.sensitive;
	}
	
	public void Resume(){
		GameState.self.Resume();
	}
	
	public void ShowExit(){
		exitPanel.SetActive(true);
	}
	
	public void HideExit(){
		exitPanel.SetActive(false);
	}
	
	public void Back(){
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
}
