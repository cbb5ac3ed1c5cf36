/*
 * Runs one second from a loading-scene object, then checks the loaded level name and the start-up
 * calls found in the log.
 */
using UnityEngine;
using Xunit;

public class BootTest : GameTest
{
	[Fact]
	public void BootLoadsTheLoadingSceneStartsAdsAndAnalytics()
	{
		new GameObject("LoadingScene").AddComponent<LoadingScene>();
		EngineHost.Run(1);
		Assert.Equal("loading scene", Application.loadedLevelName);
		Assert.True(Logged("ChartboostController.cache"));
		Assert.True(Logged("LeadboltAndroid.showAd"));
		Assert.True(Logged(".setWrapper(Unity, 1.1)"));
	}
}
