using UnityEngine;

public class AboutPanel : MonoBehaviour {

	public UILabel AboutInfo;
	void Awake () {
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
