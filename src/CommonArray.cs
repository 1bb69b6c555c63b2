using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A serialized list of objects; an entry may repeat.
/// </summary>
[System.Serializable]
public class CommonArray
{
    public List<Transform> items = new List<Transform>();

    public void AddItem(Transform item)
    {
        items.Add(item);
    }

    public bool CheckItem(Transform item)
    {
        return items.Contains(item);
    }
}
