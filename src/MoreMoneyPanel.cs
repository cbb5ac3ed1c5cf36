/*
 * A prompt that either replaces itself with a money store panel placed 200 units lower on z than
 * itself, or resumes the game and closes.
 */
using UnityEngine;

public class MoreMoneyPanel : MonoBehaviour {
	public static MoreMoneyPanel self;
	
	public GameObject moneyStorePanel;
	
	void Awake(){
		self = this;
	}

	public void BuyMoney(){
		GameObject child = NGUITools.AddChild(transform.parent.gameObject, moneyStorePanel);
		child.transform.localPosition = transform.localPosition + Vector3.back * 200;
		Destroy(gameObject);
	}
	
	public void Back(){
		MainUIManager.self.ResumeGame();
		Destroy(gameObject);
	}
}
