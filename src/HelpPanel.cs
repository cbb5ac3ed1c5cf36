/*
 * Pages through help screens, keeping only the page at currentIndex active. Each enable returns to
 * the first page.
 */
using UnityEngine;

public class HelpPanel : MonoBehaviour
{
    public GameObject[] pages;
    public int currentIndex;

    void OnEnable()
    {
        currentIndex = 0;
        UpdateUI();
    }

    public void Previous()
    {
        currentIndex--;
        UpdateUI();
    }

    public void Next()
    {
        currentIndex++;
        UpdateUI();
    }

    private void UpdateUI()
    {
        // The clamp holds Previous on page 0 and Next on the last page; for example, Next from
        // index 2 of 3 pages stays at 2.
        currentIndex = Mathf.Clamp(currentIndex, 0, pages.Length - 1);

        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == currentIndex);
        }
    }
}
