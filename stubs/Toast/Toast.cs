// Stand-in for the Android toast plugin: the text is logged.
using UnityEngine;

public enum ToastTime {
	Short,
	Long,
}

public class Toast {
	public static void MakeToast(string text, ToastTime time) {
		Debug.Log("Toast: " + text);
	}
}
