/*
 * Tracks the player during a mission: health, experience and shot statistics fed by OnHeadShoot,
 * OnBodyShoot, OnMiss, OnKill and BeAttack. Awake clears existing children, loads PlayerAttribute
 * and spawns the game UI. Start adds the current gun and resets the counters through Init. The
 * rate properties turn those counters into Exp, Rank and Money. GameStatistic, run at mission end,
 * saves experience, level, money, rank and the next mission's unlock through Data.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour {

    public static Player self;

    PlayerAttribute config;
    float hp;
    float exp;

    float preExp;
    int preLevel;

    int headShoot;
    int headCombo;
    int hitCount;
    int shootCount;
    int killCount;
    int beAttackCount;

    float energy;

    int headshootEffectIndex;

    void Awake() {
        self = this;

        List<GameObject> childrenToDelete = new List<GameObject>();

        for (int i = 0; i < transform.childCount; i++) {
            childrenToDelete.Add(transform.GetChild(i).gameObject);
        }

        // Every child present at load is destroyed, so the gun spawned in Start is added to an
        // emptied hierarchy.
        childrenToDelete.ForEach(child => Destroy(child));

        config = Data.Self["Player"] as PlayerAttribute;
        headshootEffectIndex = 0;

        Instantiate(config.gameUI, Vector3.up * 100, Quaternion.identity);
    }

    // Use this for initialization
    void Start() {
        string gunName = Data.Self.CurrentGun;
        GameObject gun = Instantiate(Data.Self.GetGunPrefab(gunName), transform.position, transform.rotation) as GameObject;

        gun.transform.parent = transform;

        Init();

        MissionAttribute ma = Data.Self.GetConfig<MissionAttribute>("mission");
        Mission mission = ma[Data.Self.CurrentMission];
        Umeng.GA.StartLevel(mission.missionKey);
    }

    public void OnHeadShoot() {
        headShoot++;
        headCombo++;
        hitCount++;
        shootCount++;
        // Energy grows by a quarter per combo step, capped at ten: a third straight headshot adds
        // 0.75, and combos of ten or more add 2.5. Experience grows by the combo length.
        Energy += Mathf.Clamp(headCombo, 0, 10) * 0.25f;
        exp += headCombo;

        // Headshot effects are checked one at a time in array order, and each plays when the total
        // headshots equal its count, so the counts must ascend for every effect to play.
        if (headshootEffectIndex < config.headEffects.Length && headShoot == config.headEffects[headshootEffectIndex].count) {

            NGUITools.PlaySound(config.headEffects[headshootEffectIndex].audioEffect);

            headshootEffectIndex++;
        }

        PlayPanel.self.HeadShoot(headCombo);
    }

    public void OnBodyShoot() {
        headCombo = 0;
        hitCount++;
        shootCount++;
        Energy += 0.25f;
    }

    public void OnMiss() {
        headCombo = 0;
        shootCount++;
    }

    public void OnKill() {
        killCount++;
        exp += 1;

        --GameControl.self.ZombieCount;
    }

    //攻击到主角
    public void BeAttack(float damage) {

        // Hits after death are ignored. Damage applies only while GameState's invincibleTime is
        // negative, yet every hit is counted and, if the player survives, still shows hurt
        // feedback. The fatal hit reports the failure to Umeng, plays the death sound and
        // animation and opens the failure panel.
        if (hp <= 0) {
            return;
        }
        beAttackCount++;

        if (GameState.self.invincibleTime < 0) {
            hp -= damage;
        }

        if (hp <= 0) {//主角死亡

            MissionAttribute ma = Data.Self.GetConfig<MissionAttribute>("mission");
            Mission mission = ma[Data.Self.CurrentMission];
            Umeng.GA.FailLevel(mission.missionKey);

            NGUITools.PlaySound(config.deadClip);

            PlayPanel.self.MissionFailed();


            CameraRotate.self.DeadAnimation(config.deadAnimationClip);

        }
        else {
            PlayPanel.self.Hurt();

            NGUITools.PlaySound(config.hurtClip);
        }
    }

    public void Heal() {
        hp = config.MaxHP;
    }

    void Init() {
        headShoot = 0;
        hitCount = 0;
        shootCount = 0;
        killCount = 0;
        beAttackCount = 0;

        hp = config.MaxHP;
        exp = 0;

        preExp = Data.Self.Experience;
        preLevel = config.Level;
    }

    public void GameStatistic() {

        MissionAttribute ma = Data.Self.GetConfig<MissionAttribute>("mission");
        Mission mission = ma[Data.Self.CurrentMission];
        Umeng.GA.FinishLevel(mission.missionKey);




        // Carries total experience through successive levelExps thresholds. Example: levelExps
        // {100, 150, 200}, level 0, PreExp 30, Exp 240, total 270. 270 >= 100 gives level 1 and
        // usedExp 100. 270 >= 250 gives level 2 and usedExp 250. 270 < 450 stops, leaving saved
        // experience 20. At the last level the loop stops or is skipped and experience just accumulates.
        int toLevel = config.Level;
        float usedExp = 0;
        if (toLevel < config.levelExps.Length - 1) {
            for (; toLevel < config.levelExps.Length - 1 && PreExp + Exp >= config.levelExps[toLevel] + usedExp; usedExp += config.levelExps[toLevel], toLevel++, toLevel = Mathf.Clamp(toLevel, 0, config.levelExps.Length - 1)) {
            }
        }
        // The next mission is looked up at CurrentMission + 1, while the highlighted mission is
        // clamped to the last index. The saved experience is the total minus what the level-ups
        // used, and the level setter clamps the new level.
        Mission nextMission = ma[Data.Self.CurrentMission + 1];
        nextMission.Unlocked = true;

        Data.Self.HighlightMission = Mathf.Clamp(Data.Self.CurrentMission + 1, 0, ma.missions.Length - 1);
        Data.Self.Money += Money;
        Data.Self.Experience = PreExp + Exp - usedExp;
        Data.Self.SetRankOfLevel(Data.Self.CurrentMission, Rank);
		Umeng.GA.Bonus(Money, Umeng.GA.BonusSource.Source4);
        config.Level = toLevel;
    }

    /// <summary>
    /// A zero shot count returns 0 instead of dividing; 1f forces float division, so 7 hits in 10
    /// shots gives 0.7.
    /// </summary>
    public float HitRate {
        get {
            if (shootCount == 0) {
                return 0;
            }
            return 1f * hitCount / shootCount;
        }
    }

    public float HeadShootRate {
        get {
            if (shootCount == 0) {
                return 0;
            }
            return 1f * headShoot / shootCount;
        }
    }

    public float HpRate {
        get {
            return hp / config.MaxHP;
        }
    }

    public float HitRateExp {
        get {
            return 50 * HitRate;
        }
    }

    public float HeadShootExp {
        get {
            return headShoot;
        }
    }

    public float HpExp {
        get {
            return 50 * HpRate;
        }
    }

    /// <summary>
    /// Example: 20 kill and combo points, 5 headshots, hit rate 0.8 and HP rate 0.5 give 20 + 5 +
    /// 40 + 25 = 90.
    /// </summary>
    public float Exp {
        get {
            return exp + HeadShootExp + HitRateExp + HpExp;
        }
    }

    public int Money {
        get {
            switch (Rank) {
                case "S":
                    return 200;
                case "A":
                    return 160;
                case "B":
                    return 130;
                case "C":
                    return 110;
                default:
                    return 100;
            }
        }
    }

    /// <summary>
    /// Scores one point for each rate above 0.7, plus a bonus when all three pass and any reaches
    /// 0.9. Example: hit 0.8, headshot 0.75 and HP 0.95 score 4, which is rank S, worth 200 money.
    /// </summary>
    public string Rank {
        get {
            int weight = 0;
            if (HitRate > 0.7f) {
                weight++;
            }
            if (HeadShootRate > 0.7f) {
                weight++;
            }
            if (HpRate > 0.7f) {
                weight++;
            }
            if (weight >= 3) {
                if (HitRate >= 0.9f || HeadShootRate >= 0.9f || HpRate >= 0.9f) {
                    weight++;
                }
            }

            switch (weight) {
                case 0:
                    return "D";
                case 1:
                    return "C";
                case 2:
                    return "B";
                case 3:
                    return "A";
                default:
                    return "S";
            }
        }
    }

    public float Energy {
        get { return energy; }
        set { energy = value; }
    }
    public int HeadCombo {
        get { return headCombo; }
    }
	public float PreExp{
		get{return preExp;}
	}
	public int PreLevel{
		get{return preLevel;}
	}
	public PlayerAttribute Config
	{
		get { return config; }
	}
}
