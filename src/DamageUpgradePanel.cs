/*
 * OnUpgrade has an empty body, so invoking it changes nothing.
 */
using UnityEngine;

public class DamageUpgradePanel : MonoBehaviour
{
    public void OnUpgrade()
    {
    }
}
