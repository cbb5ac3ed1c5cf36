// Stand-in for the billing plugin's PaymentUtil: passes a purchase to the store and raises paySuccess with its result.
using UnityEngine;
using Soomla;

public class PaymentUtil : MonoBehaviour {
	public delegate void PayHandler(BuyResult result);
	public static event PayHandler paySuccess;

	private static PaymentUtil _self = null;
	public static PaymentUtil self {
		get {
			if (_self == null) {
				_self = FindObjectOfType(typeof(PaymentUtil)) as PaymentUtil;
				if (_self == null) {
					_self = new GameObject("PaymentUtil").AddComponent<PaymentUtil>();
				}
			}
			return _self;
		}
	}

	public void Pay(string payCode, bool consumable) {
		BuyResult result = Store.Buy(payCode, consumable);
		if (paySuccess != null) {
			paySuccess(result);
		}
	}
}
