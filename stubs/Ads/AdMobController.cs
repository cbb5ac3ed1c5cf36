// Stand-in for the AdMob plugin's controller: the banner, logged.
using UnityEngine;

public class AdMobController : MonoBehaviour {
	public static AdMobController self;

	void Awake() {
		self = this;
	}

	public void DestroyAd() {
		Debug.Log("AdMobController.DestroyAd");
	}
}
