/*
 * Adds touch handling to the mouse handling of its base class, keeping its own pressed flag.
 * Pressed fires when a touch begins inside m_Rect. Released fires on the first frame with no touch
 * inside it.
 */
using System;
using UnityEngine;

internal class TouchButton : ClickButton
{
    private bool m_Pressed;

    public override void Update()
    {
        base.Update();

        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);

            if (m_Rect.Contains(touch.position))
            {
                if (m_Pressed)
                {
                    // Already pressed and still touched, so the button stays down without firing
                    // again.
                    return;
                }

                if (touch.phase != TouchPhase.Began)
                {
                    // A touch that began elsewhere and slid into the rect does not press the
                    // button.
                    continue;
                }
                m_Button.Pressed();
                m_Pressed = true;
                return;
            }
        }

        if (m_Pressed)
        {
            m_Button.Released();
            m_Pressed = false;
        }

    }
}
