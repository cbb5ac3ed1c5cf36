/*
 * Start shows the loading panel without a tutorial, then loads the scene named main
 * asynchronously.
 */
using UnityEngine;

public class MainPanel : MonoBehaviour 
{
    public void TapOnStart()
    {
        LoadingPanel.self.Show(false);
        Application.LoadLevelAsync("main");
    }
}
