/*
 * A scene singleton that gives other scripts the teach and complete panels.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	public static UIManager self;

	public GameObject teachPanel;
	public GameObject completePanel;

	void Awake(){
		self = this;
	}
}
