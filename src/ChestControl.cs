/*
 * Runs the lucky-chest screen. While the open button is shown it previews a random reward object
 * each second. OpenChest plays the chest animation, draws a weighted reward, shows it growing,
 * grants it and resets the chest. contents and objs are parallel lists, entry i of each describing
 * the same reward, and UpdateContents drops guns the player already owns from both.
 * ChestOpenButton handles payment before it calls OpenChest.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChestControl : MonoBehaviour {

    public GameObject button;
    public Collider maskCollider;
    public ParticleEmitter emitter;
    public UILabel chestPriceLabel;
    public UILabel chestCountLabel;

    public GameObject priceContent;
    public GameObject countContent;

    public List<GameObject> objs;

    List<ChestItem> contents;

    public string aniName;
    private AudioSource openChestSound;
    int showIdx;
    float showTime;
    ChestConfig chestConfig;

    void Awake() {
        chestConfig = Data.Self.GetConfig<ChestConfig>("ChestConfig");

        contents = new List<ChestItem>(chestConfig.contents);

        chestPriceLabel.text = 1.ToString();
        UpdateContents();
    }

    void OnEnable() {
        // Speed 0 plus Play holds the chest at its first animation frame until opening starts.
        animation[aniName].speed = 0;
        animation.Play(aniName);
        maskCollider.enabled = false;

        for (int i = 0; i < objs.Count; i++) {
            objs[i].SetActive(false);
        }
    }

    void Update() {
        if (!button.activeSelf) {
            priceContent.SetActive(false);
            countContent.SetActive(false);
            return;
        }

        // A chest count of zero means the next open is free, as ChestOpenButton shows, so the
        // count display replaces the price.
        if (Data.Self.ChestCount == 0) {
            priceContent.SetActive(false);
            countContent.SetActive(true);
        }
        else {
            countContent.SetActive(false);
            priceContent.SetActive(true);
        }

        showTime -= Time.deltaTime;

        // Each second a random preview object, possibly the same one, is shown; its position is
        // reset because opening moves it.
        if (showTime < 0) {
            objs[showIdx].SetActive(false);
            showIdx = Random.Range(0, objs.Count);

            objs[showIdx].transform.localPosition = Vector3.zero;
            objs[showIdx].SetActive(true);

            showTime = 1f;
        }
    }

    public void OpenChest() {
        button.SetActive(false);
        maskCollider.enabled = true;
        objs[showIdx].SetActive(false);

        StartCoroutine(ExecuteOpenChest());
    }

    IEnumerator ExecuteOpenChest() {
        animation[aniName].speed = 1;

        yield return new WaitForSeconds(0.5f);

        // The integer Random.Range excludes its maximum, so 150 to 199 particles are emitted.
        emitter.Emit(Random.Range(150, 200));

        int totalProbabilities = 0;

        for (int i = 0; i < contents.Count; i++) {
            totalProbabilities += contents[i].probability;
        }

        // Weighted draw: each weight is subtracted until the roll falls below one. Example:
        // weights 10, 30, 60 and roll 45 leave 35, then 5, which is below 60, so index 2 is
        // chosen. A roll equal to the total matches nothing and keeps index 0.
        float probability = Random.Range(0f, totalProbabilities);

        int rewardIdx = 0;
        for (int i = 0; i < contents.Count; i++) {
            if (probability < contents[i].probability) {
                rewardIdx = i;
                break;
            }

            probability -= contents[i].probability;
        }

        // Held apart: a gun reward removes its entry from objs before it is hidden.
        GameObject rewardObj = objs[rewardIdx];
        objs[rewardIdx].transform.position = transform.position - Vector3.forward;

        objs[rewardIdx].SetActive(true);
        Vector3 scale = objs[rewardIdx].transform.localScale;
        TweenScale.Begin(objs[rewardIdx], 1.0f, scale * 2).method = UITweener.Method.EaseInOut;

        yield return new WaitForSeconds(1.5f);

        Reward(contents[rewardIdx].id, rewardIdx);
        rewardObj.SetActive(false);
        rewardObj.transform.localScale = scale;

        animation.Stop(aniName);
        animation[aniName].speed = 0;
        animation.Play(aniName);
        button.SetActive(true);
        maskCollider.enabled = false;
    }

    void Reward(string key, int index) {
        // Unknown keys grant nothing. amount is read at the drawn index, which is why
        // UpdateContents, which can shift both lists, runs only afterwards.
        switch (key) {
            case "MP5K":
            case "M82A1":
            case "P90":
            case "PP2000":
                Data.Self.UnlockGun(key);
                break;
            case "grenade":
            case "medicine":
            case "bullet time":
            case "invincible":
            case "furious shooting":
                PropsAttribute propsAttribute = Data.Self.GetConfig<PropsAttribute>(key);
                propsAttribute.Count += contents[index].amount;
                break;
            case "gold":
                Data.Self.Money += contents[index].amount;
                break;
        }

        UpdateContents();
    }
    void UpdateContents() {
        for (int i = 0; i < objs.Count; i++) {
            objs[i].SetActive(false);
        }
        // Walking backwards lets RemoveAt drop an entry without shifting the indices still to be
        // visited; every removal hits both lists to keep them paired.
        for (int i = contents.Count - 1; i >= 0; i--) {
            if (Data.Self.CheckGun("MP5K")) {
                if (contents[i].id == "MP5K") {
                    contents.RemoveAt(i);
                    objs.RemoveAt(i);
                    continue;
                }
            }
            if (Data.Self.CheckGun("M82A1")) {
                if (contents[i].id == "M82A1") {
                    contents.RemoveAt(i);
                    objs.RemoveAt(i);
                    continue;
                }
            }
            if (Data.Self.CheckGun("P90")) {
                if (contents[i].id == "P90") {
                    contents.RemoveAt(i);
                    objs.RemoveAt(i);
                    continue;
                }
            }
            if (Data.Self.CheckGun("PP2000")) {
                if (contents[i].id == "PP2000") {
                    contents.RemoveAt(i);
                    objs.RemoveAt(i);
                }
            }
        }
        // Removals can leave the preview index past the end, so it restarts at 0.
        if (showIdx >= objs.Count) {
            showIdx = 0;
        }
    }

    /// <summary>
    /// Context-menu action that bubble-sorts objs by name; since objs pairs with contents by index,
    /// the config order must match the sorted order.
    /// </summary>
    [ContextMenu("sort")]
    void sort() {


        if (objs == null || objs.Count <= 0) {
            return;
        }

        for (int i = 0; i < objs.Count; i++) {
            for (int j = 0; j < objs.Count - 1; j++) {
                if (objs[j].name.CompareTo(objs[j + 1].name) > 0) {
                    GameObject tmp = objs[j];
                    objs[j] = objs[j + 1];
                    objs[j + 1] = tmp;
                }
            }
        }
    }
}

/// <summary>
/// One reward entry: id picks the handling in Reward, probability is its integer weight in the
/// draw, and amount is the prop or gold quantity.
/// </summary>
[System.Serializable]
public class ChestItem {
    [SerializeField]
    public string id;
    [SerializeField]
    public int probability;
    [SerializeField]
    public int amount;
}
