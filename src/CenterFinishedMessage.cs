/*
 * When centering finishes, sends message to the functionName method on target, only if all three
 * are set, ignoring a missing receiver.
 */
using UnityEngine;

public class CenterFinishedMessage : MonoBehaviour {
    public GameObject target;
    public string functionName;
    public string message;

    void OnCenterFinished() {
        if (target == null || string.IsNullOrEmpty(functionName) || string.IsNullOrEmpty(message))
            return;

        target.SendMessage(functionName, message, SendMessageOptions.DontRequireReceiver);
    }
}
