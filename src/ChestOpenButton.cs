/*
 * Opens the chest for free when the chest count is zero, otherwise for one lucky coin, and asks
 * for more money when the player has none.
 */
using UnityEngine;

public class ChestOpenButton : MonoBehaviour {

	public ChestControl chest;

	void OnClick(){
	    if (Data.Self.ChestCount == 0) {
            Data.Self.ChestCount += 1;
            chest.OpenChest();
		}else if (Data.Self.LuckyCoin >= 1) {
            Data.Self.LuckyCoin -= 1;
            Data.Self.ChestCount += 1;
            chest.OpenChest();
        }else{
            //需要幸运币
            MainUIManager.self.NeedMoreMoney(true);
        }
	}
}
