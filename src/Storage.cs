using UnityEngine;

/// <summary>
/// Holds items as its children.
/// </summary>
public class Storage : MonoBehaviour
{
    public CommonArray items;

    public void AutoAddItem(Transform item, bool flag1, bool flag2, bool flag3)
    {
        // The item leaves the loot drop that held it.
        LootDrop drop = item.parent ? item.parent.GetComponent<LootDrop>() : null;
        if (drop) drop.items.items.Remove(item);

        items.AddItem(item);
        item.SetParent(transform);
    }
}
