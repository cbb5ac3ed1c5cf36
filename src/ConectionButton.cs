/*
 * Draws a centered Find Match button that is a fifth of the screen width and a tenth of its
 * height.
 */
using UnityEngine;

public class ConectionButton : MonoBehaviour {

	private float w;
	private float h;
	private Rect r;
	
	void Start () {


		w = Screen.width * (0.2F);
		h = Screen.height * (0.1F);

		// Example: on a 1000x500 screen, w=200 and h=50, so x=400 and y=225.
		r.x = (Screen.width - w)  / 2;
		r.y = (Screen.height -  h) / 2;
		r.width = w;
		r.height = h;

	}
	
	void OnGUI () {
	
		if (GUI.Button(r, "Find Match")) {
			
			
			GameCenterMultiplayer.instance.FindMatch(2,2);
			
		}
		
	}
	
}
