// Stand-in for NGUI's UISprite: a widget naming an atlas sprite, with a fill amount.
using UnityEngine;

public class UISprite : UIWidget {
	public string spriteName;
	float mFillAmount = 1f;

	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
