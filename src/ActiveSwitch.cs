/*
 * Activates one list of objects and deactivates another through NGUITools, skipping nulls, either
 * when Toggle is called or each time the object enables if runOnEnable is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActiveSwitch : MonoBehaviour {
    public List<GameObject> activate;
    public List<GameObject> deactivate;
    public bool runOnEnable;
    void Awake() {
        OnEnable();
    }
    void OnEnable() {
        if (runOnEnable && enabled) Toggle();
    }
   public  void Toggle() {
        for (int i = 0, imax = activate.Count; i < imax; ++i) Set(activate[i], true);
        for (int i = 0, imax = deactivate.Count; i < imax; ++i) Set(deactivate[i], false);
    }
    void Set(GameObject go, bool state) {
        if (go != null)NGUITools.SetActive(go, state);
    }
}
