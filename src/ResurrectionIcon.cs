using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A killed unit and its cost in crystals, its level.
/// </summary>
public class ResurrectionIcon : MonoBehaviour
{
    public Text txtName;
    public Text txtCost;
    Monster monster;

    public void Initiate(Monster _monster)
    {
        monster = _monster;
        txtName.text = monster.name;
        txtCost.text = monster.level.ToString();
    }

    public void ButtonClicked()
    {
        Global.code.uiResurrection.ButtonSelectUnit(monster);
    }
}
