// Plays Unity's part for the boot scene: the scene's one object carries LoadingScene, then the player
// loop runs for a few seconds of game time and the log prints as it goes.
using UnityEngine;

class Program
{
	static void Main()
	{
		new GameObject("LoadingScene").AddComponent<LoadingScene>();
		EngineHost.Run(3);
	}
}
