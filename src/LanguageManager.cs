/*
 * Stores a newly chosen language in Data.Self.DefaultLanguage, then raises languageHandler so
 * controllers and buttons refresh. The store comes first, so handlers read the new value.
 */
using UnityEngine;
using Soomla;

public class LanguageManager : MonoBehaviour {
    public static LanguageManager self;

    public delegate void LanguageDelegate();

    public static event LanguageDelegate languageHandler;
	
    void Awake()
    {
        self = this;
    }

	public void ChangeLanguage(Language newLanguage)
    {
        Data.Self.DefaultLanguage = newLanguage.ToString();

        if (languageHandler != null)
        {
            languageHandler();
        }
    }
}
