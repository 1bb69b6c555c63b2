/*
 * Checks the resurrection screen in a scene with a combat prompt, an audio source holding the
 * resurrect clip, and an icon template with name and cost texts. The constructor kills two level-3
 * units, Wolf and Bear, and runs one frame with the screen open, so each test starts with two
 * icons. One test pays for a resurrection; the other has too few crystals and then closes the
 * screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResurrectionTests : SceneTest
{
    UIResurrection screen;
    Monster wolf;

    public ResurrectionTests()
    {
        Global global = Make<Global>("Global");
        global.uiCombat = Make<UICombat>("Combat");
        global.uiCombat.txtPrompt = global.uiCombat.gameObject.AddComponent<Text>();
        RM rm = Make<RM>("RM");
        rm.gameObject.AddComponent<AudioSource>();
        rm.sndResurrectMinion = new AudioClip();

        screen = global.uiResurrection = Make<UIResurrection>("Resurrection");
        screen.iconGroup = new GameObject("Icons").transform;
        ResurrectionIcon icon = Make<ResurrectionIcon>("Icon");
        icon.txtName = icon.gameObject.AddComponent<Text>();
        icon.txtCost = Make<Text>("Cost");
        icon.txtCost.transform.SetParent(icon.transform);
        screen.iconPrefab = icon.transform;
        screen.gameObject.SetActive(false);

        wolf = Killed("Wolf");
        Killed("Bear");
        screen.Open();
        Frames(1);
    }

    static Monster Killed(string name)
    {
        Monster unit = Make<Monster>(name);
        unit.level = 3;
        unit.maxHealth = 40f;
        // A killed unit is tagged D, deactivated and listed in killedUnits. The tests treat losing
        // that tag, leaving that list and being reactivated as being resurrected.
        unit.tag = "D";
        unit.gameObject.SetActive(false);
        Global.code.killedUnits.AddItem(unit.transform);
        return unit;
    }

    ResurrectionIcon[] Icons()
    {
        return Children<ResurrectionIcon>(screen.iconGroup);
    }

    [Fact]
    public void ResurrectingWithEnoughCrystalsBringsTheUnitBack()
    {
        Global.code.crystals = 5;
        // Each icon shows a name and a cost, and both level-3 units cost 3, so paying for Wolf
        // takes the crystals from 5 to 2.
        Assert.Equal(new[] { "Wolf 3", "Bear 3" }, Icons().Select(i => i.txtName.text + " " + i.txtCost.text));

        Icons()[0].ButtonClicked();
        Frames(1);

        Assert.Equal(2, Global.code.crystals);
        Assert.Equal(40f, wolf.health);
        Assert.NotEqual("D", wolf.tag);
        Assert.True(wolf.gameObject.activeSelf);
        Assert.True(Global.code.playerUnits.CheckItem(wolf.transform));
        Assert.False(Global.code.killedUnits.CheckItem(wolf.transform));
        Assert.Equal("Bear", Assert.Single(Icons()).txtName.text);
        Assert.Equal(new[] { RM.code.sndResurrectMinion }, RM.code.GetComponent<AudioSource>().played);
        Assert.Equal("Wolf is resurrected.", Global.code.uiCombat.txtPrompt.text);
    }

    [Fact]
    public void TooFewCrystalsChangeNothingAndCloseHidesTheScreen()
    {
        // Two crystals are one short of the cost of 3. The click must therefore leave the
        // crystals, the unit and both icons as they were, and must set no prompt.
        Global.code.crystals = 2;

        Icons()[0].ButtonClicked();
        Frames(1);

        Assert.Equal(2, Global.code.crystals);
        Assert.Equal("D", wolf.tag);
        Assert.False(wolf.gameObject.activeSelf);
        Assert.True(Global.code.killedUnits.CheckItem(wolf.transform));
        Assert.Equal(2, Icons().Length);
        Assert.Null(Global.code.uiCombat.txtPrompt.text);

        screen.Close();
        Assert.False(screen.gameObject.activeSelf);
    }
}
