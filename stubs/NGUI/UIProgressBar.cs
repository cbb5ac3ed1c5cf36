// Stand-in for NGUI's UIProgressBar: a value 0..1; `current` is the bar whose change is being handled.
using UnityEngine;

public class UIProgressBar : MonoBehaviour {
	public static UIProgressBar current;
	float mValue = 1f;

	public float value {
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
