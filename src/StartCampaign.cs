/*
 * On click, shows the loading panel and starts loading the current mission's scene asynchronously.
 * Activation is held back until AllowSceneActivation is called.
 */
using UnityEngine;

public class StartCampaign : MonoBehaviour {
	public static StartCampaign self;

	private AsyncOperation async;

	void Awake(){
		self = this;
	}

	void OnClick(){
		LoadingPanel.self.Show(true);

		MissionAttribute missions = Data.Self["mission"] as MissionAttribute;
		// MissionAttribute clamps the index, so a mission number past the end loads the last
		// mission.
		Mission mission = missions[Data.Self.CurrentMission];
		async = Application.LoadLevelAsync(mission.missionKey);
		async.allowSceneActivation = false;
	}

	public void AllowSceneActivation(){
		async.allowSceneActivation = true;
	}
}
