/*
 * Draws a button near the top-left corner that calls disconnect on GameCenterMultiplayer.
 */
using UnityEngine;

public class DisconnectButton : MonoBehaviour {


	private float w;
	private float h;
	private Rect r;

	void Start () {
		
		
		w = Screen.width * (0.2F);
		h = Screen.height * (0.1F);
		
		// The offset is a tenth of the button's own size, so w=200 gives x=20.
		r.x = w * 0.1F;
		r.y = h * 0.1F;
		r.width = w;
		r.height = h;
		
	}
	
	void OnGUI () {
		
		if (GUI.Button(r, "Disonnect")) {
			
			GameCenterMultiplayer.instance.disconnect();
			
		}
		
	}
	


}
