/*
 * Turns one touch into a virtual joystick. NGUI's OnPress claims the first touch on this widget
 * and records where it started. While the touch is held, Update follows that finger each frame,
 * keeps offset from the start point and raises the static moveEvent with the movement since the
 * previous frame. CrossControl listens to that event.
 */
using UnityEngine;
using System;

public class Joystick : MonoBehaviour {
    public static Joystick self;
    public static event Action<Vector2> moveEvent;

    public Vector2 center;
    public Vector2 offset;

    public bool mPressed = false;
    public int mTouchID;

    private Vector2 targetOffset;
    public Vector2 position;

    private bool touchStart = false;
    private Vector2 lastPos;
	// Use this for initialization
	void Awake () {
        self = this;
	}

    void OnPress(bool pressed) {
        if (enabled)
        {
            if (pressed)
            {
                // Only the first press is taken; further touches are ignored until the same touch
                // ID is released.
                if (!mPressed)
                {
                    mTouchID = UICamera.currentTouchID;
                    mPressed = true;
                    touchStart = true;
                    center = UICamera.currentTouch.pos;
                    offset = Vector2.zero;
                    lastPos = center;
                }
            }
            else if (mPressed && mTouchID == UICamera.currentTouchID)
            {
                mPressed = false;
            }
        }
	}

	// Update is called once per frame
	void Update () {
        if (!mPressed) {
            return;
        }

        // Positions come only from Input.touches, so a press with no matching touch produces no
        // movement.
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch t = Input.touches[i];

            if (t.fingerId == mTouchID)
            {
                position = t.position;
                ProcessTouch(position);
                lastPos = position;
            }
        }
	}
	void ProcessTouch(Vector2 pos){
		offset = pos - center;

        if (moveEvent != null) {
            moveEvent(pos - lastPos);
        }
	}
}
