// Stand-in for the Game Center plugin's multiplayer: a match has one stand-in peer that echoes what it is sent.
using System.Collections.Generic;
using UnityEngine;

public class GameCenterMultiplayer : EventDispatcher {
	public const string DATA_RECEIVED = "data_recived";
	public const string PEER_ID = "peer";

	private static GameCenterMultiplayer _instance = null;
	public static GameCenterMultiplayer instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(GameCenterMultiplayer)) as GameCenterMultiplayer;
				if (_instance == null) {
					_instance = new GameObject("GameCenterMultiplayer").AddComponent<GameCenterMultiplayer>();
				}
			}
			return _instance;
		}
	}

	private bool inMatch = false;
	private List<string> inFlight = new List<string>();
	private List<int> sentFrames = new List<int>();

	public void FindMatch(int minPlayers, int maxPlayers) {
		Debug.Log("GameCenterMultiplayer.FindMatch " + minPlayers + " " + maxPlayers + ": matched with " + PEER_ID);
		inMatch = true;
	}

	public void SendDataToAll(byte[] data, int mode) {
		Debug.Log("GameCenterMultiplayer.SendDataToAll " + data.Length + " bytes, mode " + (GameCenter.GCMultiplayerDataReceiveMode)mode);
		if (inMatch) {
			inFlight.Add(string.Join(",", data));
			sentFrames.Add(Time.frameCount);
		}
	}

	public void disconnect() {
		Debug.Log("GameCenterMultiplayer.disconnect");
		inMatch = false;
		inFlight.Clear();
		sentFrames.Clear();
	}

	void Update() {
		while (inFlight.Count > 0 && sentFrames[0] < Time.frameCount) {
			string data = inFlight[0];
			inFlight.RemoveAt(0);
			sentFrames.RemoveAt(0);
			dispatch(DATA_RECEIVED, new GameCenterDataPackage(PEER_ID, data));
		}
	}
}
