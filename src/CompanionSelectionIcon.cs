/*
 * Edits the player's combat party when clicked, through the shared companion screen: a
 * selection-panel entry adds its unit and closes the panel, a filled slot removes its member, and
 * an empty slot opens the panel. Adding or removing refreshes the screen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A party slot (empty or holding a member) or a unit of the selection panel.
/// </summary>
public class CompanionSelectionIcon : MonoBehaviour
{
    public Text txtName;
    Transform npc;
    bool inSelectionPanel;

    public void Initiate(Transform _npc, bool _inSelectionPanel)
    {
        npc = _npc;
        inSelectionPanel = _inSelectionPanel;
        // An empty slot has no unit, so its label is left blank.
        txtName.text = npc ? npc.name : "";
    }

    public void ButtonClicked()
    {
        UICompanionSelection screen = Global.code.uiCompanionSelection;

        if (inSelectionPanel)
        {
            Global.code.playerCombatParty.AddItem(npc);
            screen.CloseSelectionPanel();
            screen.Refresh();
        }
        else if (npc)
        {
            Global.code.playerCombatParty.items.Remove(npc);
            screen.Refresh();
        }
        else
        {
            screen.OpenSelectionPanel();
        }
    }
}
