/*
 * One button per language. Clicking stores its language as the default and sets it on NGUI
 * Localization. Each button's check icon follows the change event.
 */
using UnityEngine;
using Soomla;

public class LanguageSwitchButton : MonoBehaviour
{
    public GameObject chooseIcon;
    public Language language;

    void OnEnable()
    {
        LanguageManager.languageHandler += UpdateUI;
        UpdateUI();
    }
    
    void OnDisable()
    {
        LanguageManager.languageHandler -= UpdateUI;
    }

    void OnClick()
    {
        LanguageManager.self.ChangeLanguage(language);
        // Set after the change event has fired, so handlers run while Localization still holds the
        // previous language.
        Localization.language = language.ToString();
        UpdateUI();
    }

    private void UpdateUI()
    {
        chooseIcon.SetActive(Data.Self.DefaultLanguage == language.ToString());
    }
}
