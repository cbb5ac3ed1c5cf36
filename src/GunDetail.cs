/*
 * Shows the stats and buy or upgrade state of the gun picked in the list,
 * Data.Self.CurrentChooseGun, and handles unlocking it. The display is rebuilt on enable and
 * whenever Data raises gunUpdateEvent. A gold price is charged straight from Money. An RMB price
 * unlocks for free when in-app purchase is disabled; otherwise OnBuy subscribes OnBuyResult for a
 * single store result. The extension method computes a fill ratio the same way as the private
 * FillSprite.
 */
using UnityEngine;
using System;
using Soomla;

/// <summary>
/// Fill is current divided by full; a full of zero gives an infinite or NaN fill under float
/// division.
/// </summary>
public static class UISpriteExtensions
{
    public static void FillSprite(this UISprite sprite, float current, float full)
    {
        sprite.fillAmount = current / full;
    }
}

public class GunDetail : MonoBehaviour
{
    public UILabel nameLabel;
    public UISprite icon;
    public UISprite levelStar;
    public UILabel powerLabel;
    public UILabel damageLabel;
    public UILabel rateLabel;
    public UILabel cartridgeLabel;
    public UILabel reloadLabel;
    public UISprite damageSlider;
    public UISprite rateSlider;
    public UISprite cartridgeSlider;
    public UISprite reloadSlider;
    public GameObject upgradeButton;
    public GameObject buyButton;
    public GameObject p90Des;
    public GameObject readyButton;

    public UILabel priceLabel;
    public GameObject goldIcon;

    void OnEnable()
    {
        Data.gunUpdateEvent += OnGunUpdate;
        OnGunUpdate();
    }

    void OnDisable()
    {
        Data.gunUpdateEvent -= OnGunUpdate;
        // Also drops the payment handler in case a store purchase started in OnBuy has not
        // reported back yet.
        PaymentUtil.paySuccess -= OnBuyResult;
    }

    public void OnBuy()
    {
        GunAttribute gunAttribute = Data.Self[Data.Self.CurrentChooseGun] as GunAttribute;
        Price price = gunAttribute.unlockPrice2;

        // RMB prices go through the store or a free unlock; every other price type is paid in gold
        // below.
        if (price.type == PriceType.RMB)
        {
            GameConfig config = Data.Self.GetConfig<GameConfig>("GameConfig");
            if (config.inAppPurchaseDisable)
            {
                gunAttribute.Unlock();
            }
            else
            {
                // Subscribed just before paying. OnBuyResult removes itself on any outcome, so one
                // Pay call gets one result.
                PaymentUtil.paySuccess += OnBuyResult;
                PaymentUtil.self.Pay(price.payNum, true);
            }
        }
        else
        {
            // Gold is deducted only when the balance covers the whole price; otherwise the
            // more-money panel opens and nothing changes.
            if (Data.Self.Money >= price.price)
            {
                Data.Self.Money -= price.price;
                gunAttribute.Unlock();
                // The analytics item name turns spaces in the gun key into underscores, so "a b"
                // is reported as "a_b".
                Umeng.GA.Buy(gunAttribute.gunKey.Replace(" ", "_"), 1, price.price);
            }
            else
            {
                MainUIManager.self.NeedMoreMoney(false);
            }
        }
    }

    public void OnUpgrade()
    {
        GunAttribute gunAttribute = Data.Self[Data.Self.CurrentChooseGun] as GunAttribute;
        // Raises the level by one until it reaches 6; no money is deducted in this method.
        if (gunAttribute.Level < 6)
        {
            gunAttribute.Level++;
        }
    }

    public void OnGunUpdate()
    {
        GunAttribute gunAttribute = Data.Self[Data.Self.CurrentChooseGun] as GunAttribute;

        nameLabel.text = gunAttribute.gunKey;
        icon.spriteName = gunAttribute.iconName;
        icon.MakePixelPerfect();

        // Each level fills one fifth of the star bar, so level 3 shows 0.6 and level 5 a full bar.
        levelStar.fillAmount = 0.2f * gunAttribute.Level;

        // Concatenating with an empty string turns the number into label text.
        powerLabel.text = string.Empty + gunAttribute.Power;

        damageLabel.text = string.Empty + gunAttribute.Damage;
        rateLabel.text = string.Empty + gunAttribute.Rate;
        cartridgeLabel.text = string.Empty + gunAttribute.Magazine;
        reloadLabel.text = string.Empty + gunAttribute.ReloadSpeed;

        // Each bar is the current stat divided by entry 5 of its growth table; for example damage
        // 40 against 80 fills half. The growth tables need at least six entries. These calls bind
        // to the private FillSprite, not the extension.
        FillSprite(damageSlider, gunAttribute.Damage, gunAttribute.damageLevelGrowth[5]);
        FillSprite(rateSlider, gunAttribute.Rate, gunAttribute.rateLevelGrowth[5]);
        FillSprite(cartridgeSlider, gunAttribute.Magazine, gunAttribute.magazineLevelGrowth[5]);
        FillSprite(reloadSlider, gunAttribute.ReloadSpeed, gunAttribute.reloadSpeedLevelGrowth[5]);

        if (!gunAttribute.Unlocked)
        {
            upgradeButton.SetActive(false);

            // The P90 is unlocked through GiftPackPanel, so here it shows its description instead
            // of a buy button.
            if (gunAttribute.gunKey == "P90")
            {
                // 礼物包枪的购买界面
                buyButton.SetActive(false);
                p90Des.SetActive(true);
            }
            else
            {
                buyButton.SetActive(true);
                p90Des.SetActive(false);

                Price price = gunAttribute.unlockPrice2;
                // Gold prices show a bare number next to the gold icon; every other type shows a
                // yuan sign with no icon.
                if (price.type == PriceType.Gold)
                {
                    priceLabel.text = price.price + string.Empty;
                    goldIcon.SetActive(true);
                }
                else
                {
                    priceLabel.text = "￥" + price.price;
                    goldIcon.SetActive(false);
                }
            }

            readyButton.SetActive(false);
        }
        else
        {
            upgradeButton.SetActive(true);
            buyButton.SetActive(false);
            p90Des.SetActive(false);
            // Unlocked guns show the upgrade price in the same label that locked guns use for the
            // unlock price.
            Price price = gunAttribute.UpgradePrice;
            priceLabel.text = string.Empty + price.price;
            readyButton.SetActive(true);
        }
    }

    private void FillSprite(UISprite sprite, float current, float full)
    {
        sprite.fillAmount = current / full;
    }

    public void OnBuyResult(BuyResult result)
    {
        // Unsubscribes first, so this handler runs only once per Pay call, whatever the outcome.
        PaymentUtil.paySuccess -= OnBuyResult;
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

            // Unlocks the gun that is chosen at the moment the result arrives.
            GunAttribute gunAttribute = Data.Self[Data.Self.CurrentChooseGun] as GunAttribute;
            gunAttribute.Unlock();

            // Reports the unlock price as both the amount and the price argument to Umeng.
            Umeng.GA.Pay(gunAttribute.unlockPrice2.price, Umeng.GA.PaySource.Source10, gunAttribute.gunKey.Replace(" ", "_"), 1, gunAttribute.unlockPrice2.price);
        }
    }
}
