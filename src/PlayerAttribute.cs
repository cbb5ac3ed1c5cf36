/*
 * Holds the player's assets and per-level tables; the level itself is stored in Data.PlayerLevel.
 */
using UnityEngine;

public class PlayerAttribute : MonoBehaviour {

    public string key;
    public int level;
    public GameObject gameUI;

    public AudioClip hurtClip;
    public AudioClip deadClip;

    public AnimationClip deadAnimationClip;

    public HeadShootEffect[] headEffects;
	//HP 要和关卡难度成比例
    public float[] hpOnLevel = new float[] { 10 };
    public float[] levelExps = new float[] { 100 };


    public float MaxHP {
        get {
            return hpOnLevel[Level];
        }
    }

    public int Level {
        get {
            return Data.Self.PlayerLevel;
        }
        set {
            // The setter clamps to the indices of levelExps, so with three thresholds a value of 5
            // becomes 2. MaxHP indexes hpOnLevel by that level, so hpOnLevel needs as many
            // entries.
            Data.Self.PlayerLevel = Mathf.Clamp(value, 0, levelExps.Length - 1);
        }
    }

}
[System.Serializable]
public class HeadShootEffect {
    public int count;
    public AudioClip audioEffect;
}
