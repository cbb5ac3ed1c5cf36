/*
 * Writes the damage, rate, magazine and reload-speed stats of the gun looked up by key into four
 * labels. Each number is turned into text by concatenating it with an empty string.
 */
using UnityEngine;
using Soomla;

public class GunPage : MonoBehaviour
{
    public UILabel damageLabel;
    public UILabel rateLabel;
    public UILabel magazineLabel;
    public UILabel reloadSpeedLabel;

    private void SwitchGun(string gunKey)
    {
        GunAttribute gun = Data.Self[gunKey] as GunAttribute;
        damageLabel.text = string.Empty + gun.Damage;
        rateLabel.text = string.Empty + gun.Rate;
        magazineLabel.text = string.Empty + gun.Magazine;
        reloadSpeedLabel.text = string.Empty + gun.ReloadSpeed;
    }
}
