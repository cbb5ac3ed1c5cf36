// Stand-in for NGUI's UICamera: the touch and camera of the event being sent, set by the host.
using UnityEngine;

public class UICamera : MonoBehaviour {
	public class MouseOrTouch {
		public Vector2 pos;
	}

	public static int currentTouchID;
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static Camera currentCamera;
}
