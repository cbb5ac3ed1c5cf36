/*
 * Keeps this object alive across scene loads and starts loading the loading scene asynchronously.
 * When GameConfig allows it, ads are shown and cached. It then starts Umeng analytics with the
 * "default" channel.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {
    void Awake() {
		string channel = "default";	
        
        DontDestroyOnLoad(gameObject);
        Application.LoadLevelAsync("loading scene");

        GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
        if (config.showAd)
        {
            LeadboltAndroid.showAd();
            ChartboostController.init();

            ChartboostController.cache();
        }
		
		Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", channel);
    }
}
