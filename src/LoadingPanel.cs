/*
 * Loading screen that can show one tutorial picked at random from the children of tutorial. Ok
 * hides the tutorials and lets StartCampaign activate the loaded scene.
 */
using UnityEngine;

/// <summary>
/// Main场景显示加载界面的工具脚本
/// </summary>
public class LoadingPanel : MonoBehaviour
{
    public static LoadingPanel self;
    public GameObject loadingPanel;
    public GameObject okButton;
    public Transform tutorial;
    public GameObject[] tutorials;
    void Awake()
    {
        self = this;
        if(tutorial)
        {
            // The tutorial children are collected once here, so children added later are not
            // included.
            tutorials=new GameObject[tutorial.childCount];
            for (int i = 0; i < tutorial.childCount; i++)
            {
                tutorials[i] = tutorial.GetChild(i).gameObject;
            }
        }
    }

    public void Show(bool _show)
    {
        loadingPanel.SetActive(true);
        // Without a tutorial root, Show only turns the panel on and leaves okButton as it was.
        if(tutorial)
        {
            showToturial(_show);
        }
        
    }

	public void Hide()
    {
        loadingPanel.SetActive(false);
    }

    public void Ok() {
        showToturial(false);
        StartCampaign.self.AllowSceneActivation();
    }
    private void showToturial(bool _show)
    {
        okButton.SetActive(_show);
        // -1 matches no index, so hiding turns every tutorial off. Showing picks one, since
        // Random.Range over ints excludes the upper bound.
        int index = -1;
        if (_show)
        {
           index=UnityEngine.Random.Range(0, tutorials.Length);
        }
        for (int i = 0; i < tutorials.Length; i++)
        {
            tutorials[i].SetActive(i==index);
        }
    }
}
