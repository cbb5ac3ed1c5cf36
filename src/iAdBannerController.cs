/*
 * Controls an iOS banner through native calls and is reached through a lazily created singleton.
 * Every call does nothing unless the app runs as the iPhone player. initAndShowBanner must run
 * before showBanner, and a static flag tracks whether it has run. Banner callbacks are passed on
 * to listeners as dispatched event strings.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class iAdBannerController : EventDispatcher {

	public const string FAIL_TO_RECEIVE_AD = "fail_to_receive_ad";		
	public const string AD_LOADED = "ad_loaded";
	public const string AD_VIEW_LOADED = "ad_view_loaded";
	public const string AD_VIEW_FINISHED = "ad_view_finished";

	private static iAdBannerController _instance = null;
	/// <summary>
	/// Looks for an existing controller in the scene first and creates a new GameObject only if
	/// none is found; the result is cached, so later accesses reuse it.
	/// </summary>
	public static iAdBannerController instance	{			
		get {

			if (_instance == null)  {
				_instance = FindObjectOfType(typeof(iAdBannerController)) as iAdBannerController;
				
				if (_instance == null) {
					_instance = new GameObject("iAdBannerController").AddComponent<iAdBannerController>();
				}

			}

			return _instance;
		}
		
		
	}



	[DllImport ("__Internal")] private static extern void _initAndShowBanner(int x, int y, int width, int height);
	[DllImport ("__Internal")] private static extern void _showBanner();
	[DllImport ("__Internal")] private static extern void _hideBanner();

	/// <summary>
	/// Static, so the flag is shared by all instances; only initAndShowBanner sets it and nothing
	/// resets it, so hideBanner leaves it true.
	/// </summary>
	private static bool _IsInied = false;

	public void initAndShowBanner(int x, int y, int width, int height) {	
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			_IsInied = true;
			_initAndShowBanner(x, y, width, height);
		}
	}
	
	public void showBanner() {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			if(_IsInied) {
				_showBanner();
			} else  {
				Debug.LogWarning("iAdBanne not initialized, call initAndShowBanner first");
			}
		}
	}

	public void hideBanner() {
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			_hideBanner();
		}
	}


	private static bool IsInied  {
			get {
				return _IsInied;
			}
		}


	//--------------------------------------
	// EVENTS
	//--------------------------------------

	private void didFailToReceiveAdWithError(string data) {
		// The data string is ignored; each handler only forwards its own event constant.
		dispatch(FAIL_TO_RECEIVE_AD);
	}	

	private void bannerViewDidLoadAd(string data) {
		dispatch(AD_LOADED);
	}	
	
	private void bannerViewWillLoadAd(string data) {
		dispatch(AD_VIEW_LOADED);
	}	
	
	private void bannerViewActionDidFinish(string data) {
		dispatch(AD_VIEW_FINISHED);
	}	
}
