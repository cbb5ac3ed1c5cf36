/*
 * Keeps a UILabel showing either Data.Self.Money or LuckyCoin. It refreshes on enable and on every
 * moneyUpdateEvent while enabled.
 */
using UnityEngine;

public class MoneyLabel : MonoBehaviour
{
	private UILabel	label;
	public bool	isLuckyCoin = false;

	void Awake(){
		label = GetComponent<UILabel>();
	}

	void OnEnable(){
		OnMoneyUpdate();
		Data.moneyUpdateEvent += OnMoneyUpdate;
	}

	void OnDisable(){
		Data.moneyUpdateEvent -= OnMoneyUpdate;
	}

	void OnMoneyUpdate(){
		if (isLuckyCoin)
		{
			label.text = "" + Data.Self.LuckyCoin;
		}
		else
		{
			label.text = "" + Data.Self.Money;
		}
	}

}
