/*
 * Holds the Storage whose child items make up this inventory.
 */
using UnityEngine;

public class UIInventory : MonoBehaviour
{
    public Storage storage;
}
