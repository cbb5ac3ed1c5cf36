/*
 * Wraps a list of player IDs; the constructor keeps the caller's list reference, so changes
 * through either side are shared.
 */
using UnityEngine;

public class GameCenterMatchData {

	
	private System.Collections.Generic.List<string> _playerIDs = new System.Collections.Generic.List<string>();
	public GameCenterMatchData(System.Collections.Generic.List<string> ids) {
		_playerIDs = ids;
	}

	public System.Collections.Generic.List<string>  playerIDs {
		get {
			return _playerIDs;
		}
	}

}
