// Stand-in for NGUI's UITweener: runs a factor 0..1 over `duration`, eased by `method`.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Method {
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;
	public float tweenFactor;
	bool mForward = true;

	public void Play(bool forward) {
		mForward = forward;
		// Unlike NGUI, which continues from the current factor, this stub restarts the tween from
		// its start.
		tweenFactor = forward ? 0f : 1f;
		enabled = true;
	}

	protected virtual void Update() {
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor = Mathf.Clamp01(tweenFactor + (mForward ? step : -step));
		Sample(tweenFactor);
		if (tweenFactor == (mForward ? 1f : 0f)) enabled = false;
	}

	void Sample(float factor) {
		float val = factor;
		if (method == Method.EaseIn) val = 1f - (float)System.Math.Sin(0.5 * System.Math.PI * (1f - factor));
		else if (method == Method.EaseOut) val = (float)System.Math.Sin(0.5 * System.Math.PI * factor);
		else if (method == Method.EaseInOut) val = factor - (float)(System.Math.Sin(factor * 2 * System.Math.PI) / (2 * System.Math.PI));
		OnUpdate(val);
	}

	protected abstract void OnUpdate(float factor);
}
