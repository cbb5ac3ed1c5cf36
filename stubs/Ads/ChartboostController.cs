// Stand-in for the Chartboost plugin's controller: an interstitial is ready after a cache until it is shown.
using UnityEngine;

public class ChartboostController {
	static bool cached;

	public static void init() {
		Debug.Log("ChartboostController.init");
	}

	public static void cache() {
		Debug.Log("ChartboostController.cache");
		cached = true;
	}

	public static bool isReady() {
		return cached;
	}

	public static void show() {
		Debug.Log("ChartboostController.show");
		cached = false;
	}
}
