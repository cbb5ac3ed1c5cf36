/*
 * When clicked, passes this item's index and stats to the nearest parent IllustratePanel so it can
 * display that model.
 */
using UnityEngine;

public class MonsterItem : MonoBehaviour {
	public int index;
	public int attack;
	public int attackSpeed;
	public int moveSpeed;
	public int hp;
	
	public void OnClick(){
		IllustratePanel panel = NGUITools.FindInParents<IllustratePanel>(gameObject);
		panel.ShowModel(index, attack,  attackSpeed, moveSpeed, hp);
	}
}
