// Stand-in for NGUI's NGUITools: sound, activation, child creation and parent search helpers.
using UnityEngine;

public static class NGUITools {
	public static void PlaySound(AudioClip clip) {
		// This only logs, whereas NGUI's PlaySound plays the clip.
		Debug.Log("NGUITools.PlaySound " + (clip != null ? clip.name : "null"));
	}

	public static void SetActive(GameObject go, bool state) {
		go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		return go;
	}

	public static T FindInParents<T>(GameObject go) where T : Component {
		Transform t = go.transform;
		while (t != null) {
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
			t = t.parent;
		}
		return null;
	}
}
