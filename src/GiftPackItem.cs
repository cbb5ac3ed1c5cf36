/*
 * Centering this item hides the gun page and shows the gift page; OnEnable does nothing.
 */
using UnityEngine;

public class GiftPackItem : MonoBehaviour {
    public GameObject gunPage;
    public GameObject giftPage;

    void OnEnable()
    {
    }

    void OnCenterFinished()
    {
        gunPage.SetActive(false);
        giftPage.SetActive(true);
    }
}
