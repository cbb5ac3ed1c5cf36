// Stand-in for NGUI's UIPlayTween: plays the tweens on its target (its own object if none is set).
using UnityEngine;

public class UIPlayTween : MonoBehaviour {
	public GameObject tweenTarget;

	public void Play(bool forward) {
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		bool played = false;
		foreach (UITweener tw in go.GetComponentsInChildren<UITweener>()) {
			if (tw.gameObject != go) continue;
			tw.Play(forward);
			played = true;
		}
		if (!played) Debug.Log("UIPlayTween.Play(" + forward + ") on " + go.name + ": no tween");
	}
}
