using UnityEngine;

/// <summary>
/// Items left to loot; they are its children.
/// </summary>
public class LootDrop : MonoBehaviour
{
    public CommonArray items;
}
