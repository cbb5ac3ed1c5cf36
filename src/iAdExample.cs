/*
 * Demo screen for the iAd banner: Awake subscribes log handlers to the controller's fail, loaded,
 * view-loaded and finished events, and OnGUI draws four buttons that create a banner at the top or
 * bottom, or show or hide it.
 */
using UnityEngine;

/// <summary>
/// iAd example.
/// </summary>
public class iAdExample : MonoBehaviour {

	void Awake() {
		
		iAdBannerController.instance.addEventListener(iAdBannerController.FAIL_TO_RECEIVE_AD, OnFail);
		iAdBannerController.instance.addEventListener(iAdBannerController.AD_LOADED, OnLoaded);
		iAdBannerController.instance.addEventListener(iAdBannerController.AD_VIEW_LOADED, OnViewLoaded);
		iAdBannerController.instance.addEventListener(iAdBannerController.AD_VIEW_FINISHED, OnFinished);
		
	}
	
	private void OnGUI() {
		
		// The button rects are fixed pixel positions at x=650, spaced 60 pixels apart, so they do
		// not scale with screen size.
		if(GUI.Button(new Rect(650, 10, 150, 50), "Show iAd Banner Top")) {
			// The top banner spans the full width and a tenth of the screen height, rounded up.
			iAdBannerController.instance.initAndShowBanner(0, 0, Screen.width, Mathf.CeilToInt(Screen.height * 0.1F));
		}
		
		if(GUI.Button(new Rect(650, 70, 150, 50), "Show iAd Banner Bottom")) {
			// Example: a Screen.height of 768 gives ceil(47.616)=48, so the banner sits at y=720,
			// flush with the bottom edge.
			int height = Mathf.CeilToInt(Screen.height * 0.062F);
			iAdBannerController.instance.initAndShowBanner(0, Screen.height - height, Screen.width, height);
		}
		 
		if(GUI.Button(new Rect(650, 130, 150, 50), "Show iAd Banner")) {
			iAdBannerController.instance.showBanner();
		}
		
		if(GUI.Button(new Rect(650, 190, 150, 50), "Hide iAd Banner")) {
			iAdBannerController.instance.hideBanner();
		}
		 
	}

	
	private void OnFail() {
		Debug.Log("Error loading");
	}
	
	private void OnLoaded() {
		Debug.Log("Ad loaded");
	}
	
	private void OnViewLoaded() {
		Debug.Log("Ad will load");
	}
	
	private void OnFinished() {
		Debug.Log("Ad did finish");
	}
	
}
