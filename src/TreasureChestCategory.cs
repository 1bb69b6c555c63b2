using UnityEngine;

/// <summary>
/// Treasure chest kinds; no value is named by the scripts here.
/// </summary>
public enum TreasureChestCategory
{
}
