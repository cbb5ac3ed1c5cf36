/*
 * Shows every listed object when this component enables and hides them when it disables, or the
 * opposite when reverse is set.
 */
using UnityEngine;

public class ActiveBinding : MonoBehaviour
{
    public bool reverse = false;
    public GameObject[] bindings;
    void OnEnable()
    {
	    Active(!reverse);
    }

    void OnDisable()
    {
	    Active(reverse);
    }

    void Active(bool _state)
    {
        for (int i = 0; i < bindings.Length; i++)
        {
            if (bindings[i])bindings[i].SetActive(_state);
        }
    }
}
