/*
 * Drives the equipped gun's fire and reload animations and sounds, scaling their speed by the
 * gun's level stats. It moves bullets from the reserve held in GameControl into the magazine.
 * Start fills the magazine once gunAttribute has been looked up.
 */
using UnityEngine;

public class GunControl : MonoBehaviour {

    public static GunControl self;

    public string gunKey;
    public GunAttribute gunAttribute;

    public Animation ani;
    public AnimationClip single;
    public AnimationClip reload;

    public AudioClip singleSound;
    public AudioClip reloadSound;

    public float shootSpeedMultiplier;
    public float reloadSpeedMultiplier;

    void Awake() {
        self = this;
    }
    // Use this for initialization
    void Start() {
        gunAttribute = Data.Self[gunKey] as GunAttribute;
        ReloadBullets();
    }

    public void Single() {
        ani[single.name].speed = gunAttribute.Rate * shootSpeedMultiplier;
        ani.Play(single.name);

        audio.PlayOneShot(singleSound);
    }

    /// <summary>
    /// A reload request is ignored while the reload animation plays; the bullets move when the
    /// reload starts, not when it ends.
    /// </summary>
    public void Reload() {
        if (ani.IsPlaying(reload.name)) {
            return;
        }
        ani[reload.name].speed = gunAttribute.ReloadSpeed * reloadSpeedMultiplier;
        ani.Play(reload.name);

        audio.PlayOneShot(reloadSound);

        ReloadBullets();
    }

    /// <summary>
    /// Moves the smaller of the free magazine space and the reserve, with the reserve capped at one
    /// magazine. Example: magazine 30, current 12 and reserve 100 move 18; with a reserve of 5 it
    /// moves 5.
    /// </summary>
    void ReloadBullets() {
        int remain = Mathf.Min(gunAttribute.Magazine, GameControl.self.remainBullets);
        int available = gunAttribute.Magazine - GameControl.self.currentBullets;
        int realReload = available < remain ? available : remain;
        GameControl.self.currentBullets += realReload;
        GameControl.self.remainBullets -= realReload;
    }

    public bool canShoot() {
        if (ani.IsPlaying(reload.name)) {
            return false;
        }
        return true;
    }
}
