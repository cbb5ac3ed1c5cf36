/*
 * Sizes the crosshair sprite between minDimens and maxDimens using a step from 0 to 1. The step
 * grows with joystick drag and with each shot, and it shrinks over time while the joystick is
 * released. The damping and shot values come from CameraConfig and replace the inspector values.
 */
using UnityEngine;

public class CrossControl : MonoBehaviour {

    public UISprite crossSprite;

    //最小准星
    public Vector2 minDimens;
    //最大准星
    public Vector2 maxDimens;
    //变大速度
    public float increaseDamping;
    //变小速度
    public float decreaseDamping;

    float shootIncrease;

    float currentStep;

    Joystick joy;
    void Start() {

        joy = Joystick.self;

        currentStep = 0;

        Joystick.moveEvent += OnJoyMove;
        CameraRotate.shootEvent += OnShoot;

        CameraConfig cc = Data.Self.GetConfig<CameraConfig>("CameraConfig");
        increaseDamping = cc.increaseDamping;
        decreaseDamping = cc.decreaseDamping;
        shootIncrease = cc.shootIncrease;
    }

    /// <summary>
    /// The events are static, so the handlers are removed here to stop calls into a destroyed
    /// object.
    /// </summary>
    void OnDestroy() {
        Joystick.moveEvent -= OnJoyMove;
        CameraRotate.shootEvent -= OnShoot;
    }

    void Update() {
        if (!joy.mPressed) {
            currentStep -= decreaseDamping * Time.deltaTime;
        }
        // The event handlers may push the step past 0 or 1, and clamping here keeps it in range.
        // Example: min 40, max 80 and step 0.5 give 60.
        currentStep = Mathf.Clamp01(currentStep);
        
        crossSprite.width = (int)(Mathf.Lerp(minDimens.x, maxDimens.x, currentStep));
        crossSprite.height = (int)(Mathf.Lerp(minDimens.y, maxDimens.y, currentStep));
    }

    void OnJoyMove(Vector2 obj) {
        if (obj != Vector2.zero) {
            currentStep += (obj.magnitude * Time.deltaTime) * increaseDamping;
        }
        else {
            currentStep -= decreaseDamping * Time.deltaTime;
        }
    }

    void OnShoot() {
        currentStep += shootIncrease;
    }
}
