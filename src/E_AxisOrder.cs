using UnityEngine;

/// <summary>
/// The gamepad axes that move and look.
/// </summary>
public enum E_AxisOrder
{
    MoveX, MoveY, LookX, LookY
}
