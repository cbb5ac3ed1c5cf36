/*
 * On each shot, flashes the muzzle object for 0.05 seconds, stretches the fire trail along z, and
 * has GunControl play the single-shot animation and sound. Awake starts the flash hidden.
 */
using UnityEngine;
using System.Collections;

public class Muzzle : MonoBehaviour {

    public static Muzzle self;

    public GameObject muzzleFlash;
    public GameObject fireTrail;


    void Awake() {
        self = this;
        muzzleFlash.SetActive(false);
    }

    public void OnShoot() {
        StartCoroutine(ShowMuzzleFlash());

        fireTrail.transform.localScale = new Vector3(0.2f, 0.2f, 20f);

        GunControl.self.Single();
    }

    IEnumerator ShowMuzzleFlash() {
        muzzleFlash.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        muzzleFlash.SetActive(false);
    }
}
