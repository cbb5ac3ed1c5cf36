/*
 * Reports whether fire is held. Pressed is true while either an NGUI touch press or the Space key
 * is down.
 */
using UnityEngine;

/// <summary>
/// 开火按钮
/// </summary>
public class FireButton : MonoBehaviour
{
    public static FireButton self;

    public bool mPressed = false;
    public bool mKeyPressed = false;
    public int mTouchID;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        // Refreshed every frame, so keyboard fire ends as soon as Space is released.
        mKeyPressed = Input.GetKey(KeyCode.Space);
    }

    void OnPress(bool pressed)
    {
        // While the component is disabled, presses and releases are ignored, so a release during
        // that time leaves mPressed set.
        if (enabled)
        {
            if (pressed)
            {
                // Only the first pressing touch is tracked, and its ID is kept so that releasing a
                // different finger does not clear the press.
                if (!mPressed)
                {
                    mTouchID = UICamera.currentTouchID;
                    mPressed = true;
                }
            }
            else if (mPressed && mTouchID == UICamera.currentTouchID)
            {
                mPressed = false;
            }
        }
    }

    /// <summary>
    /// Whether the button is currently pressed.
    /// </summary>

    public bool Pressed
    {
        get { return mPressed || mKeyPressed; }
    }
}
