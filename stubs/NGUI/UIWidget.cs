// Stand-in for NGUI's UIWidget: the colour and size shared by labels and sprites.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;
	public int height = 100;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}

	public virtual void MakePixelPerfect() {
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), Mathf.RoundToInt(pos.z));
	}
}
