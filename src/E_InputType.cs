using UnityEngine;

/// <summary>
/// Pressed this frame, held, or released this frame.
/// </summary>
public enum E_InputType
{
    KeyDown, Key, KeyUp
}
