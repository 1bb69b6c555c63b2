/*
 * Checks the loot window in a minimal scene: a Global whose inventory has a Storage, and a hidden
 * loot window whose icon template is a Text carrying a LootIcon. Drop builds a chest with an
 * Interaction and named child items registered in its item list. Each test opens a drop, then
 * clicks an icon, takes all or closes, and compares the item names left in the drop and the
 * inventory.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LootTests : SceneTest
{
    UILoot window;
    Storage inventory;

    public LootTests()
    {
        Global global = Make<Global>("Global");
        global.uiInventory = Make<UIInventory>("Inventory");
        inventory = global.uiInventory.storage = global.uiInventory.gameObject.AddComponent<Storage>();
        window = global.uiLoot = Make<UILoot>("Loot");
        window.Group = new GameObject("Group").transform;
        Text label = Make<Text>("Icon");
        label.gameObject.AddComponent<LootIcon>().txtName = label;
        window.Icon = label.transform;
        // Starting hidden lets the tests assert that Open shows the window and that taking
        // everything or Close hides it.
        window.gameObject.SetActive(false);
    }

    static LootDrop Drop(params string[] items)
    {
        LootDrop drop = Make<LootDrop>("Chest");
        drop.gameObject.AddComponent<Interaction>();
        foreach (string name in items)
        {
            Transform item = new GameObject(name).transform;
            item.SetParent(drop.transform);
            drop.items.AddItem(item);
        }
        return drop;
    }

    static string[] Names(System.Collections.Generic.IEnumerable<Transform> items)
    {
        return items.Select(i => i.name).ToArray();
    }

    [Fact]
    public void OpenShowsAnIconPerItemOfTheDropOnly()
    {
        window.Open(Drop("Sword", "Shield"));
        Frames(1);
        // Opening a second drop replaces the first drop's icons, so there are three icons, not
        // five.
        window.Open(Drop("Axe", "Helmet", "Boots"));
        Frames(1);

        Assert.True(window.gameObject.activeSelf);
        Assert.Equal(new[] { "Axe", "Helmet", "Boots" }, Children<LootIcon>(window.Group).Select(i => i.txtName.text));
    }

    [Fact]
    public void ClickingAnIconMovesItsItemIntoTheInventory()
    {
        LootDrop drop = Drop("Sword", "Shield");
        window.Open(drop);
        Frames(1);
        window.Group.GetChild(0).GetComponent<LootIcon>().ButtonClicked();
        Frames(1);

        Assert.Equal(new[] { "Sword" }, Names(inventory.items.items));
        Assert.Equal(new[] { "Shield" }, Names(drop.items.items));
        // The clicked icon is removed as well, leaving one icon for Shield.
        Assert.Equal(1, window.Group.childCount);
    }

    [Fact]
    public void TakeAllTakesEveryItemAndClosesTheWindow()
    {
        LootDrop drop = Drop("Sword", "Shield", "Helmet");
        window.Open(drop);
        // Take-all runs before any frame. Emptying the drop must also strip its Interaction, which
        // Close keeps on a drop that still holds items.
        window.ButtonTakeAll();
        Frames(1);

        Assert.Equal(new[] { "Sword", "Shield", "Helmet" }, Names(inventory.items.items));
        Assert.Empty(drop.items.items);
        Assert.False(window.gameObject.activeSelf);
        Assert.Null(drop.GetComponent<Interaction>());
    }

    [Fact]
    public void CloseOnADropWithItemsKeepsItsInteraction()
    {
        LootDrop drop = Drop("Sword");
        window.Open(drop);
        window.Close();
        Frames(1);

        Assert.False(window.gameObject.activeSelf);
        Assert.NotNull(drop.GetComponent<Interaction>());
    }
}
