/*
 * A button that shows an item's name; clicking it hands the item to the loot screen and removes
 * the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LootIcon : MonoBehaviour
{
    public Text txtName;
    Transform item;

    public void Initiate(Transform _item)
    {
        item = _item;
        txtName.text = item.name;
    }

    public void ButtonClicked()
    {
        Global.code.uiLoot.LootButtonClicked(item);
        Destroy(gameObject);
    }
}
