/*
 * Hands the assigned object to Unity's Destroy whenever OnToggle runs.
 */
using UnityEngine;
using Soomla;

/// <summary>
/// 点击Toggle销毁某游戏对象
/// </summary>
public class DestroyToggle : MonoBehaviour {
	public GameObject destroyObj;
    public void OnToggle()
    {
        Destroy(destroyObj);
    }
}
