/*
 * Sells the gift pack. When GameConfig disables in-app purchase, OnBuy grants the contents at
 * once. Otherwise it starts a store payment whose result arrives later through
 * PaymentUtil.paySuccess. The handler is subscribed only while the panel is enabled. Both the
 * direct path and a successful payment add props, unlock the P90 and set the GiftPackBuyed flag,
 * then close through OnCancel.
 */
using UnityEngine;

public class GiftPackPanel : MonoBehaviour
{
    private string buyItem;

    void OnEnable()
    {
        PaymentUtil.paySuccess += OnBuyResult;
    }

    void OnDisable()
    {
        PaymentUtil.paySuccess -= OnBuyResult;
    }

    public void OnCancel()
    {
        MainUIManager.self.OnGiftPackClose();
        // MainUIManager is told first, so during play the level-complete panel is shown again
        // before this panel is destroyed.
        Destroy(gameObject);
    }

    public void OnBuy()
    {
        buyItem = "007";

        GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
        if (config.inAppPurchaseDisable)
        {
            // Grants 10 medicine, 10 grenade, 10 bullet time and 1 furious shooting. The paid path
            // in OnBuyResult grants the same contents, and the two must stay in step.
            PropsAttribute medicine = Data.Self["medicine"] as PropsAttribute;
            PropsAttribute grenade = Data.Self["grenade"] as PropsAttribute;
            PropsAttribute bulletTime = Data.Self["bullet time"] as PropsAttribute;
            PropsAttribute furiousShooting = Data.Self["furious shooting"] as PropsAttribute;
            medicine.Count += 10;
            grenade.Count += 10;
            bulletTime.Count += 10;
            furiousShooting.Count += 1;

            Data.Self.UnlockGun("P90");

            Data.Self.SetBool("GiftPackBuyed", true);

            OnCancel();
        }
        else
        {
            // Nothing is granted here; the outcome is handled in OnBuyResult once the payment
            // reports back.
            PaymentUtil.self.Pay("moneystore.giftpack.x1", true);
        }
    }

    public void OnBuyResult(BuyResult result)
    {
        // Cancel and fail only show a toast and leave the panel open; any other result counts as
        // success.
        if (result == BuyResult.cancel)
        {
            Toast.MakeToast(Localization.Get("PAY_CANCEL"), ToastTime.Short);
        }
        else if (result == BuyResult.fail)
        {
            Toast.MakeToast(Localization.Get("PAY_FAIL"), ToastTime.Short);
        }
        else
        {
            Toast.MakeToast(Localization.Get("PAY_SUCCESS"), ToastTime.Short);

            PropsAttribute medicine = Data.Self["medicine"] as PropsAttribute;
            PropsAttribute grenade = Data.Self["grenade"] as PropsAttribute;
            PropsAttribute bulletTime = Data.Self["bullet time"] as PropsAttribute;
            PropsAttribute furiousShooting = Data.Self["furious shooting"] as PropsAttribute;
            medicine.Count += 10;
            grenade.Count += 10;
            bulletTime.Count += 10;
            furiousShooting.Count += 1;

            Data.Self.UnlockGun("P90");

            Data.Self.SetBool("GiftPackBuyed", true);

            // Reports the purchase to Umeng analytics with fixed figures rather than values read
            // from the store price.
            Umeng.GA.Pay(30, Umeng.GA.PaySource.Source10, "gift_packs", 1, 179999);
            OnCancel();
        }
    }
}
