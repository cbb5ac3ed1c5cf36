/*
 * One entry in the gun list. It shows a lock overlay while its gun is locked and refreshes on
 * gunUpdateEvent while enabled. When centered, it opens the gun page and moves the shared
 * selection marker onto itself. It then makes its gun the chosen one, and also the current gun if
 * CheckGun passes. The entry for the current gun centers itself when enabled.
 */
using UnityEngine;
using System.Collections;

public class GunListItem : MonoBehaviour
{
    public string key;
    public GameObject lockObject;

    public GameObject gunPage;
    public GameObject giftPage;

    public GameObject selectedFlag;

    void OnEnable()
    {
		selectedFlag.SetActive(false);

        if (key == Data.Self.CurrentGun)
        {
            StartCoroutine(OnCenter());
        }

        Data.gunUpdateEvent += OnUpdate;
        OnUpdate();
    }

    void OnDisable()
    {
        Data.gunUpdateEvent -= OnUpdate;
    }

    void OnUpdate()
    {
        GunAttribute gunAttribute = Data.Self[key] as GunAttribute;
        lockObject.SetActive(!gunAttribute.Unlocked);
    }

	IEnumerator OnCenter()
	{
        // Waits one frame, then simulates a click on UICenterOnClick to center this item.
        yield return 1;
        
        GetComponent<UICenterOnClick>().OnClick();
	}

    void OnCenterFinished()
    {
        gunPage.SetActive(true);
        giftPage.SetActive(false);

        selectedFlag.transform.position = transform.position;
        selectedFlag.SetActive(true);

        // CurrentChooseGun always follows the centered item, while CurrentGun changes only when
        // CheckGun passes, so the inspected gun and the current gun can differ.
        if (Data.Self.CheckGun(key))
        {
            Data.Self.CurrentGun = key;
        }

        Data.Self.CurrentChooseGun = key;
    }
}
