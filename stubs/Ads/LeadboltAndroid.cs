// Stand-in for the Leadbolt plugin: showing an ad is logged.
using UnityEngine;

public class LeadboltAndroid {
	public static void showAd() {
		Debug.Log("LeadboltAndroid.showAd");
	}
}
