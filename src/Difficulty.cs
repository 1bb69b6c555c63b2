using UnityEngine;

/// <summary>
/// Game difficulty.
/// </summary>
public enum Difficulty
{
    Normal
}
