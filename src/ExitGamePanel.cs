/*
 * Pressing and releasing Escape toggles an exit confirmation panel. Back hides it again and
 * ConfirmExit quits the application. Awake publishes the most recently awakened instance through
 * the static self.
 */
using UnityEngine;
using Soomla;

public class ExitGamePanel : MonoBehaviour {
    public static ExitGamePanel self;

    public GameObject exitPanel;

    void Awake()
    {
        self = this;
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            exitPanel.SetActive(!exitPanel.activeSelf);
        }
	}

    public void Back()
    {
        exitPanel.SetActive(false);
    }

    public void ConfirmExit()
    {
        Application.Quit();
    }
}
