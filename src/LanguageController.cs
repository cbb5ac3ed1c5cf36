/*
 * Shows the child objects whose names contain the current language code from
 * Data.Self.DefaultLanguage and hides the rest. When none match, it falls back to the first child.
 * The selection is applied on Start, on LanguageManager's change event while enabled, and on
 * re-enable if the language changed while disabled. In the editor, ticking findLanguage creates
 * empty children for any missing codes in the listed set.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour
{
    public bool findLanguage;
    /// <summary>
    /// Last applied language code; it stays empty until the first apply, so that first apply always
    /// scans the children.
    /// </summary>
    private string language;

	void Start ()
	{

        UpdateLanguage();
	}
    
    void OnEnable()
    {
        // OnEnable runs before Start, so the first enable skips this check and leaves the initial
        // apply to Start.
        if (!string.IsNullOrEmpty(language) && Data.Self != null && language != Data.Self.DefaultLanguage)
        {
            UpdateLanguage();
        }

        LanguageManager.languageHandler += UpdateLanguage;
    }

    void OnDisable()
    {
        LanguageManager.languageHandler -= UpdateLanguage;
    }
	
    void UpdateLanguage()
    {
        // Returns early when the language is unchanged, skipping the child scan.
        if (!string.IsNullOrEmpty(language) && language == Data.Self.DefaultLanguage)
        {
            return;
        }
        else
        {
            language = Data.Self.DefaultLanguage;
        }

        bool exists = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Substring match: a child named "Title_EN" counts for EN, and several matching
            // children can be active at once.
            if (transform.GetChild(i).gameObject.name.Contains(language))
            {
                transform.GetChild(i).gameObject.SetActive(true);
                exists = true;
            }
            else
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (!exists && transform.childCount > 0)
        {
            // Fallback so something stays visible when no child name contains the code.
            transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    void OnDrawGizmos()
    {
        if (findLanguage)
        {
            FindLanguage("CN");
            FindLanguage("EN");
            FindLanguage("JP");
            FindLanguage("KR");
            FindLanguage("GE");
            FindLanguage("RU");
            FindLanguage("ES");

            // Cleared after one pass, so each tick of the checkbox creates the missing children
            // once.
            findLanguage = false;
        }
    }

    void FindLanguage(string lan)
    {
        // FindChild matches the exact child name, so "EN_old" does not stop an "EN" child from
        // being created.
        if (transform.FindChild(lan) == null)
        {
            CreateLanguage(lan);
        }
    }

    private void CreateLanguage(string lan)
    {
        GameObject lanObj = new GameObject(lan);
        lanObj.transform.parent = transform;
    }
}
