// Small working replacement of the touch controls' input queries, written from their callers in
// src/; it is not the touch package's code. Controls are known by their object's name.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    internal static readonly List<ETCJoystick> joysticks = new List<ETCJoystick>();

    // True during the one frame after the press.
    public static bool GetButtonDown(string buttonName)
    {
        ETCButton button = Button(buttonName);
        return button != null && button.downFrame == Time.frameCount;
    }

    // True during the one frame after the release.
    public static bool GetButtonUp(string buttonName)
    {
        ETCButton button = Button(buttonName);
        return button != null && button.upFrame == Time.frameCount;
    }

    // The value of the first active joystick axis of that name that is off 0.
    public static float GetAxis(string axisName)
    {
        joysticks.RemoveAll(j => !j);
        foreach (ETCJoystick joystick in joysticks)
        {
            foreach (ETCAxis axis in new[] { joystick.axisX, joystick.axisY })
            {
                if (joystick.isActiveAndEnabled && axis.name == axisName && axis.axisValue != 0)
                {
                    return axis.axisValue;
                }
            }
        }
        return 0;
    }

    public static ETCJoystick GetControlJoystick(string controlName)
    {
        GameObject go = GameObject.Find(controlName);
        return go == null ? null : go.GetComponent<ETCJoystick>();
    }

    static ETCButton Button(string buttonName)
    {
        GameObject go = GameObject.Find(buttonName);
        return go == null ? null : go.GetComponent<ETCButton>();
    }
}
