/*
 * A lazily created singleton that outlives scene loads and serves two things. The first is the
 * configuration components built in Awake, which are looked up by entry name through the indexer
 * or GetConfig. The second is the save values kept in PlayerPrefs under fixed keys.
 * System.Text.Json walks the entries, and JsonUtility copies each entry's fields onto its
 * component. Setters of Money, LuckyCoin and CurrentChooseGun, and UnlockGun, raise static events
 * so listeners can refresh. The other setters raise none.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.Json;

/// <summary>
/// The save (PlayerPrefs) and the configuration read from Resources/Data.json. Each entry of the
/// file becomes a child object carrying the named component with the entry's field values.
/// </summary>
public class Data : MonoBehaviour {

    /// <summary>
    /// Awake sets this, so a Data placed in a scene also becomes the instance.
    /// </summary>
    private static Data self;

    public static Data Self {
        get {
            if (self == null) {
                // AddComponent runs Awake at once, so the configuration is already loaded when
                // Self returns.
                self = new GameObject("Data").AddComponent<Data>();
            }
            return self;
        }
    }

    public static event Action gunUpdateEvent;
    public static event Action moneyUpdateEvent;
    public static event Action propsUpdateEvent;

    Dictionary<string, Component> configs = new Dictionary<string, Component>();
    string firstGun;

    void Awake() {
        self = this;
        DontDestroyOnLoad(gameObject);

        TextAsset text = Resources.Load("Data") as TextAsset;
        using (JsonDocument doc = JsonDocument.Parse(text.text)) {
            foreach (JsonProperty entry in doc.RootElement.EnumerateObject()) {
                // The entry's "component" string must be the full name of a type in this assembly.
                Type type = typeof(Data).Assembly.GetType(entry.Value.GetProperty("component").GetString());

                GameObject child = new GameObject(entry.Name);
                child.transform.parent = transform;
                Component config = child.AddComponent(type);
                // JsonUtility copies only the fields the component's type declares and ignores the
                // other keys, "component" among them.
                JsonUtility.FromJsonOverwrite(entry.Value.GetRawText(), config);
                // A repeated entry name replaces the earlier lookup, though both child objects
                // remain.
                configs[entry.Name] = config;

                // firstGun is the first GunAttribute entry in file order, and it stays null if
                // there is none.
                if (firstGun == null && config is GunAttribute) {
                    firstGun = entry.Name;
                }
            }
        }
    }

    public Component this[string key] {
        get {
            // An unknown key throws KeyNotFoundException.
            return configs[key];
        }
    }

    public T GetConfig<T>(string key) where T : Component {
        // Gives null when the entry's component is not a T.
        return this[key] as T;
    }

    public GameObject GetGunPrefab(string key) {
        // The key is used as a Resources path. The result is null when nothing loads or the asset
        // is not a GameObject.
        return Resources.Load(key) as GameObject;
    }

    public static void OnGunUpdate() {
        if (gunUpdateEvent != null) {
            gunUpdateEvent();
        }
    }

    public static void OnPropsUpdate() {
        if (propsUpdateEvent != null) {
            propsUpdateEvent();
        }
    }

    /// <summary>
    /// This is private, so only the Money and LuckyCoin setters raise moneyUpdateEvent.
    /// </summary>
    static void OnMoneyUpdate() {
        if (moneyUpdateEvent != null) {
            moneyUpdateEvent();
        }
    }

    public int GetInt(string key) {
        // A key never written reads as 0.
        return PlayerPrefs.GetInt(key);
    }

    public void SetInt(string key, int value) {
        PlayerPrefs.SetInt(key, value);
    }

    public bool GetBool(string key) {
        // Only a stored 1 is true, so a missing key reads as false.
        return PlayerPrefs.GetInt(key) == 1;
    }

    public void SetBool(string key, bool value) {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    /// <summary>
    /// The first gun of Data.json is owned from the start.
    /// </summary>
    public bool CheckGun(string key) {
        // The unlock key is the gun key plus "Unlocked", e.g. "pistol" reads "pistolUnlocked".
        return key == firstGun || GetBool(key + "Unlocked");
    }

    public void UnlockGun(string key) {
        SetBool(key + "Unlocked", true);
        OnGunUpdate();
    }

    public string GetRankOfLevel(int level) {
        // Ranks are stored per level as "Rank" plus the number, e.g. "Rank3", and read empty when
        // unset.
        return PlayerPrefs.GetString("Rank" + level, string.Empty);
    }

    public void SetRankOfLevel(int level, string rank) {
        PlayerPrefs.SetString("Rank" + level, rank);
    }

    public int Money {
        get { return PlayerPrefs.GetInt("Money"); }
        set {
            PlayerPrefs.SetInt("Money", value);
            OnMoneyUpdate();
        }
    }

    public int LuckyCoin {
        get { return PlayerPrefs.GetInt("LuckyCoin"); }
        set {
            PlayerPrefs.SetInt("LuckyCoin", value);
            OnMoneyUpdate();
        }
    }

    public int CurrentMission {
        get { return PlayerPrefs.GetInt("CurrentMission"); }
        set { PlayerPrefs.SetInt("CurrentMission", value); }
    }

    public int HighlightMission {
        get { return PlayerPrefs.GetInt("HighlightMission"); }
        set { PlayerPrefs.SetInt("HighlightMission", value); }
    }

    public float Experience {
        get { return PlayerPrefs.GetFloat("Experience"); }
        set { PlayerPrefs.SetFloat("Experience", value); }
    }

    public int PlayerLevel {
        get { return PlayerPrefs.GetInt("PlayerLevel"); }
        set { PlayerPrefs.SetInt("PlayerLevel", value); }
    }

    public int ChestCount {
        get { return PlayerPrefs.GetInt("ChestCount"); }
        set { PlayerPrefs.SetInt("ChestCount", value); }
    }

    public int ContinuousDay {
        get { return PlayerPrefs.GetInt("ContinuousDay"); }
        set { PlayerPrefs.SetInt("ContinuousDay", value); }
    }

    public string LastPlayDay {
        // A fresh save reads DateTime.MinValue's short date in the current culture.
        get { return PlayerPrefs.GetString("LastPlayDay", DateTime.MinValue.ToShortDateString()); }
        set { PlayerPrefs.SetString("LastPlayDay", value); }
    }

    public string DefaultLanguage {
        // Defaults to the first language column of the localization table.
        get { return PlayerPrefs.GetString("DefaultLanguage", Localization.knownLanguages[0]); }
        set { PlayerPrefs.SetString("DefaultLanguage", value); }
    }

    public string CurrentGun {
        // Falls back to firstGun until a gun is stored.
        get { return PlayerPrefs.GetString("CurrentGun", firstGun); }
        set { PlayerPrefs.SetString("CurrentGun", value); }
    }

    public string CurrentChooseGun {
        get { return PlayerPrefs.GetString("CurrentChooseGun", firstGun); }
        set {
            PlayerPrefs.SetString("CurrentChooseGun", value);
            // Choosing a gun raises gunUpdateEvent, which the CurrentGun setter does not.
            OnGunUpdate();
        }
    }

    public string CurrentChooseProps {
        get { return PlayerPrefs.GetString("CurrentChooseProps", string.Empty); }
        set { PlayerPrefs.SetString("CurrentChooseProps", value); }
    }

    public float MoveSensitive {
        // Defaults to 0.5. CameraRotate reads this value only once, in its Awake.
        get { return PlayerPrefs.GetFloat("MoveSensitive", 0.5f); }
        set { PlayerPrefs.SetFloat("MoveSensitive", value); }
    }
}
