// Stand-in for the Umeng analytics plugin's Analytics: starting it logs and hands its Java agent to ZalriFen.
using UnityEngine;

namespace Umeng {
	public static class Analytics {
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) {
			Debug.Log("Umeng.Analytics.StartWithAppKeyAndChannelId " + appKey + " " + channelId);
			WelraZo.ZalriFen.Init(new AndroidJavaClass("com.umeng.analytics.MobclickAgent"));
		}
	}
}
