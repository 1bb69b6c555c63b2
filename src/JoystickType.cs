using UnityEngine;

/// <summary>
/// The kind of gamepad connected, if any.
/// </summary>
public enum JoystickType
{
    None, XBox_One, PS4
}
