/*
 * Runs the coin store. Each of six buttons records its pack code in buyItem, then either grants
 * gold and lucky coins straight from GameConfig.inAppPurchaseMoneys when purchases are disabled,
 * or starts a payment. The payment reply arrives later through PaymentUtil.paySuccess, and
 * OnBuyResult uses the stored buyItem to pick which config entry to credit, so buyItem must be set
 * before Pay is called. A seventh button opens the gift pack panel instead of paying.
 */
using UnityEngine;

public class MoneyStorePanel : MonoBehaviour
{

	/// <summary>
	/// Set in OnEnable, so it refers to the most recently enabled store.
	/// </summary>
	public static MoneyStorePanel self;
	
	public GameObject giftPackPanel;
	public GameObject giftPackItem;
	
	public GameObject money30;
	
	public UILabel money01desc;
	public UILabel money02desc;
	public UILabel money03desc;
	public UILabel money04desc;
	public UILabel money05desc;
	public UILabel money06desc;

	/// <summary>
	/// Pack code, 001 to 007, of the last button pressed. OnBuyResult reads it to match an
	/// asynchronous payment reply to its reward.
	/// </summary>
	private string buyItem;

	void Awake(){
	}

	void Update(){
		// Hides the gift pack entry once the purchase flag is set; this is checked every frame.
		giftPackItem.SetActive(!Data.Self.GetBool("GiftPackBuyed"));
	}

	void OnEnable(){
		self = this;
		// Subscribed only while enabled. Destroy in OnBack disables the object first, so the
		// handler is removed along with the panel.
		PaymentUtil.paySuccess += OnBuyResult;
	}

	void OnDisable(){
		PaymentUtil.paySuccess -= OnBuyResult;
	}

	public void OnBack(){
		// Resumes gameplay before the store is removed.
		MainUIManager.self.ResumeGame();
		Destroy(gameObject);
	}

	public void OnBuyMoney01(){
		buyItem = "001";
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(gameConfig.inAppPurchaseDisable){
			// With purchases disabled the pack is granted at once and no analytics call is made.
			// Index 0 corresponds to pack 001, and so on up to index 5 for 006.
			Data.Self.Money += gameConfig.inAppPurchaseMoneys[0].gold;
			Data.Self.LuckyCoin += gameConfig.inAppPurchaseMoneys[0].luckyCoin;
		}else{
			PaymentUtil.self.Pay("moneystore.money1", true);
		}
	}
	
	public void OnBuyMoney02(){
		buyItem = "002";
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(gameConfig.inAppPurchaseDisable){
			Data.Self.Money += gameConfig.inAppPurchaseMoneys[1].gold;
			Data.Self.LuckyCoin += gameConfig.inAppPurchaseMoneys[1].luckyCoin;
		}else{
			PaymentUtil.self.Pay("moneystore.money2", true);
		}
	}
	
	public void OnBuyMoney03(){
		buyItem = "003";
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(gameConfig.inAppPurchaseDisable){
			Data.Self.Money += gameConfig.inAppPurchaseMoneys[2].gold;
			Data.Self.LuckyCoin += gameConfig.inAppPurchaseMoneys[2].luckyCoin;
		}else{
			PaymentUtil.self.Pay("moneystore.money3", true);
		}
	}
	
	public void OnBuyMoney04(){
		buyItem = "004";
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(gameConfig.inAppPurchaseDisable){
			Data.Self.Money += gameConfig.inAppPurchaseMoneys[3].gold;
			Data.Self.LuckyCoin += gameConfig.inAppPurchaseMoneys[3].luckyCoin;
		}else{
			PaymentUtil.self.Pay("moneystore.money4", true);
		}
	}
	
	public void OnBuyMoney05(){
		buyItem = "005";
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(gameConfig.inAppPurchaseDisable){
			Data.Self.Money += gameConfig.inAppPurchaseMoneys[4].gold;
			Data.Self.LuckyCoin += gameConfig.inAppPurchaseMoneys[4].luckyCoin;
		}else{
			PaymentUtil.self.Pay("moneystore.money5", true);
		}
	}
	
	public void OnBuyMoney06(){
		buyItem = "006";
		GameConfig gameConfig = Data.Self.GetConfig<GameConfig>("GameConfig");
		if(gameConfig.inAppPurchaseDisable){
			Data.Self.Money += gameConfig.inAppPurchaseMoneys[5].gold;
			Data.Self.LuckyCoin += gameConfig.inAppPurchaseMoneys[5].luckyCoin;
		}else{
			PaymentUtil.self.Pay("moneystore.money6", true);
		}
	}

	public void OnBuyMoney07(){
		buyItem = "007";
		// Pack 007 spawns the gift pack panel under the same parent, 800 units along negative z,
		// and makes no payment call here.
		GameObject child = NGUITools.AddChild(transform.parent.gameObject, giftPackPanel);
		child.transform.localPosition = Vector3.forward * -800;
	}
	 
	public void OnBuyResult(BuyResult result){
		// Cancel and fail only show a toast. Any other result is treated as success and is
		// credited from the config entry that matches buyItem.
		if(result == BuyResult.cancel){
			Toast.MakeToast(Localization.Get("PAY_CANCEL"), ToastTime.Short);
		}else if(result == BuyResult.fail){
			Toast.MakeToast(Localization.Get("PAY_FAIL"), ToastTime.Short);
		}else{
			Toast.MakeToast(Localization.Get("PAY_SUCCESS"), ToastTime.Short);

			GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");

	
			// Each case adds the same config entry as its disabled-purchase path and reports the
			// gold amount to analytics. An unset buyItem matches no case, and 007 credits nothing
			// here.
			switch(buyItem){
				case "001":
					Data.Self.Money += config.inAppPurchaseMoneys[0].gold;
					Data.Self.LuckyCoin += config.inAppPurchaseMoneys[0].luckyCoin;
					// umengAnalytics
					Umeng.GA.Pay(1, Umeng.GA.PaySource.Source10, config.inAppPurchaseMoneys[0].gold);
						break;
				case "002":
					Data.Self.Money += config.inAppPurchaseMoneys[1].gold;
					Data.Self.LuckyCoin += config.inAppPurchaseMoneys[1].luckyCoin;
					// umengAnalytics
					Umeng.GA.Pay(2, Umeng.GA.PaySource.Source10, config.inAppPurchaseMoneys[1].gold);
						break;
				case "003":
					Data.Self.Money += config.inAppPurchaseMoneys[2].gold;
					Data.Self.LuckyCoin += config.inAppPurchaseMoneys[2].luckyCoin;
					// umengAnalytics
					Umeng.GA.Pay(5, Umeng.GA.PaySource.Source10, config.inAppPurchaseMoneys[2].gold);
						break;
				case "004":
					Data.Self.Money += config.inAppPurchaseMoneys[3].gold;
					Data.Self.LuckyCoin += config.inAppPurchaseMoneys[3].luckyCoin;
					// umengAnalytics
					Umeng.GA.Pay(10, Umeng.GA.PaySource.Source10, config.inAppPurchaseMoneys[3].gold);
						break;
				case "005":
					Data.Self.Money += config.inAppPurchaseMoneys[4].gold;
					Data.Self.LuckyCoin += config.inAppPurchaseMoneys[4].luckyCoin;
					// umengAnalytics
					Umeng.GA.Pay(20, Umeng.GA.PaySource.Source10, config.inAppPurchaseMoneys[4].gold);
						break;
				case "006":
					Data.Self.Money += config.inAppPurchaseMoneys[5].gold;
					Data.Self.LuckyCoin += config.inAppPurchaseMoneys[5].luckyCoin;
					// umengAnalytics
					Umeng.GA.Pay(30, Umeng.GA.PaySource.Source10, config.inAppPurchaseMoneys[5].gold);
						break;
				case "007":
						break;
			}
		}
	}
}
