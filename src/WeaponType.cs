using UnityEngine;

/// <summary>
/// Weapon kinds; no value is named by the scripts here.
/// </summary>
public enum WeaponType
{
}
