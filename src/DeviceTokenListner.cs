/*
 * Creates a GameObject with this component, which Awake keeps alive across scene loads.
 */
using UnityEngine;

public class DeviceTokenListner : MonoBehaviour {


	public static void Create() {
		GameObject sender = new GameObject("DeviceTockenListner");
		sender.AddComponent<DeviceTokenListner>();
	}

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}


	void FixedUpdate() {
	
	}
}
