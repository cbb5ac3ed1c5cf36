/*
 * Broadcasts a package's raw bytes to all match peers in reliable mode.
 */
using UnityEngine;

public class NetwrokManager {


	public static void send( BasePackage pack ) {


		GameCenterMultiplayer.instance.SendDataToAll(pack.getBytes(), (int)GameCenter.GCMultiplayerDataReceiveMode.Reliable);



	}
	

}
