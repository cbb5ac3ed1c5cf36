/*
 * Holds one gun's per-level stat tables and prices, indexed by the gun's level, which Data stores
 * under gunKey plus "Level". The current values read index Level and the Next values read Level +
 * 1, so the two can be compared. Unlock and Unlocked defer to Data's gun records.
 */
using UnityEngine;

public class GunAttribute : MonoBehaviour {
    public string gunKey;
    public Price unlockPrice2;
    public int level;
    public Price[] levelPrice2;
    public string iconName = "UI_gun_p2000";

    public float[] damageLevelGrowth = new float[] { 1, 2, 3, 4, 5 };
    public float[] rateLevelGrowth = new float[] { 1, 1, 1, 1, 1 };
    public int[] magazineLevelGrowth = new int[] { 10, 20, 30, 40, 50 };
    public float[] reloadSpeedLevelGrowth = new float[] { 1, 1, 1, 1, 1 };
    public int[] headAttacks = new int[5];
    // Use this for initialization
    void Awake() {
    }

    public float Damage {
        get {
            return damageLevelGrowth[Level];
        }
    }
    /// <summary>
    /// The Next properties read Level + 1, so they need Level to be below the last index of the
    /// array they read.
    /// </summary>
    public float NextDamage {
        get {
            return damageLevelGrowth[Level + 1];
        }
    }
    public float Rate {
        get {
            return rateLevelGrowth[Level];
        }
    }

    public int HeadAttack {
        get {
            return headAttacks[Level];
        }
    }

    public float NextRate {
        get {
            return rateLevelGrowth[Level + 1];
        }
    }

    public int Magazine {
        get {
            return magazineLevelGrowth[Level];
        }
    }
    public int NextMagazine {
        get {
            return magazineLevelGrowth[Level + 1];
        }
    }
    public float ReloadSpeed {
        get {
            return reloadSpeedLevelGrowth[Level];
        }
    }
    public float NextReloadSpeed {
        get {
            return reloadSpeedLevelGrowth[Level + 1];
        }
    }

    /// <summary>
    /// Power multiplies damage by rate; with the default tables at level 2 that is 3 × 1 = 3.
    /// </summary>
    public float Power {
        get {
            return Damage * Rate;
        }
    }

    public float NextPower {
        get {
            return NextDamage * NextRate;
        }
    }

    public Price UpgradePrice {
        get {
            return levelPrice2[Level];
        }
    }

    public bool Unlocked {
        get {
            return Data.Self.CheckGun(gunKey);
        }
    }

    public void Unlock() {
        Data.Self.UnlockGun(gunKey);
    }

    public int Level {
        get {
            return Data.Self.GetInt(gunKey + "Level");
        }
        // Saves the level first and then fires Data.OnGunUpdate, so any listener reads the new
        // value.
        set {
            Data.Self.SetInt(gunKey + "Level", value);
            Data.OnGunUpdate();
        }
    }

    void OnLevelWasLoaded(int level) {
    }
}
[System.Serializable]
public class Price {
    public PriceType type;
    public int price;
    public string payNum = "001";
}
