// Stand-in for the Soomla store: no store here, so every purchase answers unpaid; only tests may switch it to paid.
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace Soomla {
	public static class Store {
		internal static bool answerPaid;

		public static BuyResult Buy(string itemId, bool consumable) {
			BuyResult result = answerPaid ? BuyResult.success : BuyResult.fail;
			Debug.Log("Soomla.Store.Buy " + itemId + " consumable " + consumable + ": " + result);
			return result;
		}
	}
}
