/*
 * Keeps one NGUI slider bar per tracked world Transform. The first UpdateHp for a Transform
 * creates its bar, later calls only set the value, and Remove destroys it. Every frame each bar is
 * placed again so it follows its target on screen. The static self gives other code access to the
 * single instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BarManager : MonoBehaviour {

    public static BarManager self;
    public GameObject barPrefab;
    Dictionary<Transform, UISlider> bars;
    void Awake() {
        self = this;
        bars = new Dictionary<Transform, UISlider>();
    }
    void Update() {
        UpdatePosition();
    }
    void UpdatePosition() {
        foreach (var kv in bars) {
            kv.Value.transform.localPosition = TransPosition(kv.Key);
        }
    }
    public void Init(Transform trans, float ratio) {
        GameObject bar = Instantiate(barPrefab) as GameObject;
        bar.transform.parent = transform;
        bar.transform.localScale = Vector3.one;
        bar.transform.localPosition = TransPosition(trans);
        UISlider slider = bar.GetComponent<UISlider>();

        StartCoroutine(UpdateDelay(slider, ratio));

        bars.Add(trans, slider);
        UpdatePosition();
    }

    /// <summary>
    /// A new bar's value is applied after the end of the current frame rather than right after
    /// instantiation.
    /// </summary>
    IEnumerator UpdateDelay(UISlider slider, float ratio) {
        yield return new WaitForEndOfFrame(); slider.value = ratio;
    }


    public void UpdateHp(Transform trans, float ratio) {
        UISlider slider;
        if (bars.TryGetValue(trans, out slider)) {
            slider.value = ratio;
        }
        else {
            Init(trans, ratio);
        }
    }

    public void Remove(Transform trans) {
        UISlider slider;
        if (bars.TryGetValue(trans, out slider)) {
            bars.Remove(trans);
            Destroy(slider.gameObject);
        }
    }

    /// <summary>
    /// Projects the target through the main camera to screen pixels, then back through the NGUI
    /// camera into world space, then into this panel's local space; z is zeroed to keep the bar on
    /// the UI plane.
    /// </summary>
    private Vector3 TransPosition(Transform trans) {
        Vector3 p1 = Camera.main.WorldToScreenPoint(trans.position);
        Vector3 p2 = UICamera.currentCamera.ScreenToWorldPoint(p1);
        Vector3 p3 = transform.InverseTransformPoint(p2);
        p3.z = 0;
        return p3;
    }
}
