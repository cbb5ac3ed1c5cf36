/*
 * OnBuy has an empty body, so buying from this page has no effect.
 */
using UnityEngine;

public class GiftDetailPage : MonoBehaviour {
    public void OnBuy()
    {
    }
}
