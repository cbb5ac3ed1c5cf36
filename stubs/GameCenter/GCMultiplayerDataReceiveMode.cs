// Stand-in for the Game Center plugin's data send modes.
namespace GameCenter {
	public enum GCMultiplayerDataReceiveMode {
		Reliable,
		Unreliable,
	}
}
