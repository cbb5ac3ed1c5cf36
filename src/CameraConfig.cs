/*
 * A component holding three camera float settings, with no behaviour of its own.
 */
using UnityEngine;

public class CameraConfig : MonoBehaviour {
    public float increaseDamping;
    public float decreaseDamping;
    public float shootIncrease;
}
