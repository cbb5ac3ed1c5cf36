/*
 * Holds a sender's player ID and a byte buffer built from comma-separated numbers.
 */
using UnityEngine;

public class GameCenterDataPackage {

	private string _playerID;
	private byte[] _buffer;

	public GameCenterDataPackage(string player, string recivedData) {
		_playerID = player;


		// Each item must parse as a decimal byte, for example "12,255" gives {12, 255}; items
		// outside 0 to 255, non-numeric items or empty items make Convert.ToByte throw.
		string[] arrayData = recivedData.Split(","[0]);


		System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();

		foreach (string s in arrayData) {
			bytes.Add(System.Convert.ToByte(s));
		}

		_buffer =  bytes.ToArray();
	}


	public string playerID {
		get {
			return _playerID;
		}
	}

	public byte[] buffer {
		get {
			return _buffer;
		}
	}
}
