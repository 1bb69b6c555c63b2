/*
 * Shows a loot drop's items as icons and sends them into the inventory storage. Open rebuilds the
 * icons from the drop. ButtonTakeAll sends every item through LootButtonClicked and closes once
 * the drop is empty. Close removes the drop's interaction when no items remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoot : MonoBehaviour
{
    LootDrop lootdrop;
    public Storage _Storage;
    public Transform Group;
    public Transform Icon;

    public void Start()
    {
        _Storage = GetComponent<Storage>();
    }

    public void Open(LootDrop _lootdrop)
    {
        gameObject.SetActive(true);

        lootdrop = _lootdrop;

        // Icons from an earlier drop are destroyed before the new ones are built.
        foreach(Transform o in Group) if(o) Destroy(o.gameObject);
        foreach(Transform o in lootdrop.items.items)
        {
            if(o)
            {
                Transform go = Instantiate(Icon);
                go.SetParent(Group);
                go.localScale = Vector3.one;
                go.GetComponent<LootIcon>().Initiate(o);
            }
        }
    }
    public void Close()
    {
        // The null check covers a Close that comes before any Open.
        if(lootdrop && lootdrop.items.items.Count <= 0) lootdrop.GetComponent<Interaction>().RemoveInteraction();
        
        gameObject.SetActive(false);
    }
    public void ButtonTakeAll()
    {
        // AutoAddItem removes each entry from the drop, so the loop walks a copy of the list.
        foreach(Transform o in lootdrop.items.items.ToArray())
        {
            if(o) LootButtonClicked(o);
        }

        // If any item is still in the drop, the window stays open.
        if(lootdrop.items.items.Count <= 0) Close();
    }
    public void LootButtonClicked(Transform item)
    {
        Global.code.uiInventory.storage.AutoAddItem(item, true, true, true);
    }
}
