/*
 * Lists killed units as icons and lets the player pay crystals to revive one. ButtonSelectUnit
 * charges the unit's level in crystals, restores full health, revives the unit, adds it to the
 * player's army and then rebuilds the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIResurrection : MonoBehaviour
{
    public Transform iconPrefab;
    public Transform iconGroup;

    public void Open()
    {
        gameObject.SetActive(true);
        Refresh();
    }
    void Refresh()
    {
        // Destroy is deferred, so the child count holds steady while the loop runs.
        for(int i = 0; i < iconGroup.childCount; i++) { if(iconGroup.GetChild(i)) Destroy(iconGroup.GetChild(i).gameObject); }

        foreach(Transform o in Global.code.killedUnits.items)
        {
            if(o)
            {
                Transform go = Instantiate(iconPrefab);
                go.SetParent(iconGroup);
                go.localScale = Vector3.one;
                go.GetComponent<ResurrectionIcon>().Initiate(o.GetComponent<Monster>());
            }
        }
    }
    public void ButtonSelectUnit(Monster monster)
    {
        // The cost equals the unit's level: a level 5 unit needs CanAddCrystals(-5) to pass, then
        // 5 crystals are taken; otherwise nothing happens.
        if(Global.code.CanAddCrystals(-monster.level, true))
        {
            Global.code.AddCrystals(-monster.level);
            monster.health = monster.maxHealth;
            monster.Revive();
            Global.code.AddUnitToPlayerArmy(monster.transform, true);
            // The list is rebuilt from killedUnits after the unit joins the army.
            Refresh();

            RM.code.PlayOneShot(RM.code.sndResurrectMinion);

            Global.code.uiCombat.AddPrompt(monster.name + " is resurrected.");
        }
    }
    public void Close()
    {
        if(gameObject.activeSelf) gameObject.SetActive(false);
    }
}
