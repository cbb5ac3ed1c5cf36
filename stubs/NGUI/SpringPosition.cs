// Stand-in for NGUI's SpringPosition: springs localPosition towards `target`.
using UnityEngine;

public class SpringPosition : MonoBehaviour {
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	void Update() {
		// This uses scaled time and freezes while paused, unlike NGUI's real-time default.
		float t = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, t);
		if (Vector3.Distance(pos, target) < 0.01f) {
			pos = target;
			enabled = false;
		}
		transform.localPosition = pos;
	}

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength) {
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}
