// Stand-in for NGUI's UICenterOnClick: moves the parent so that this object sits at the centre.
using UnityEngine;

public class UICenterOnClick : MonoBehaviour {
	public void OnClick() {
		Transform p = transform.parent;
		Vector3 offset = p.parent != null ? p.parent.InverseTransformPoint(transform.position) : transform.position;
		p.localPosition = p.localPosition - offset;
		gameObject.SendMessage("OnCenterFinished", SendMessageOptions.DontRequireReceiver);
	}
}
