using UnityEngine;

/// <summary>
/// The game's state across scenes: the player's army and crystals, the location under attack, and
/// the in-game screens.
/// </summary>
public class Global : MonoBehaviour
{
    public static Global code;
    public Transform curlocation;
    public CommonArray enemies;
    public CommonArray playerUnits;
    public CommonArray playerCombatParty;
    public CommonArray killedUnits;
    public int crystals;
    public UIWorldMap uiWorldMap;
    public UIInventory uiInventory;
    public UICombat uiCombat;
    public UICompanionSelection uiCompanionSelection;
    public UILoot uiLoot;
    public UIResurrection uiResurrection;

    void Awake()
    {
        code = this;
    }

    // Crystals never go below zero.
    public bool CanAddCrystals(int amount, bool flag)
    {
        return crystals + amount >= 0;
    }

    public void AddCrystals(int amount)
    {
        crystals += amount;
    }

    public void AddUnitToPlayerArmy(Transform unit, bool flag)
    {
        if (!playerUnits.CheckItem(unit)) playerUnits.AddItem(unit);
        killedUnits.items.Remove(unit);
    }
}
