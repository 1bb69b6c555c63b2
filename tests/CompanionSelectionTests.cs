/*
 * Tests the companion selection screen in a small scene. The scene has a Global with a world map
 * focused on a location, a sound player, a hidden loading screen, and a player with a map-table
 * interaction and a party limit of three. It also has four units: two are in the party and one is
 * tagged as killed. The tests open the screen and check the models on its locators, the slot icons
 * and the selection panel, then check how closing and attacking leave the scene. Global is made
 * first because Unit adds each unit to Global.code's unit list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class CompanionSelectionTests : SceneTest
{
    UICompanionSelection screen;
    Player player;
    Transform knight, archer, mage;

    public CompanionSelectionTests()
    {
        Global global = Make<Global>("Global");
        global.uiWorldMap = Make<UIWorldMap>("World Map");
        global.uiWorldMap.focusedLocation = new GameObject("Bandit Camp").transform;
        // The world map is hidden so that the tests can see Close reopen it.
        global.uiWorldMap.gameObject.SetActive(false);
        Make<RM>("RM").gameObject.AddComponent<AudioSource>();
        Make<Mainframe>("Mainframe").uILoading = Make<UILoading>("Loading");
        Mainframe.code.uILoading.gameObject.SetActive(false);

        player = Make<Player>("Player");
        player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<ThirdPersonCharacter>();
        player.customization = player.gameObject.AddComponent<CharacterCustomization>();
        player.customization.maxCombatPartySize = 3;
        player.curInteraction = Make<Interaction>("Map Table");

        knight = Unit("Knight");
        archer = Unit("Archer");
        mage = Unit("Mage");
        // Tagged "D", which marks a killed unit, so the selection panel is expected to leave it
        // out and offer only Mage, the one living unit outside the party.
        Unit("Fallen").tag = "D";
        global.playerCombatParty.items.AddRange(new[] { knight, archer });

        screen = global.uiCompanionSelection = Make<UICompanionSelection>("Companion Selection");
        screen.iconHolder = new GameObject("Slots").transform;
        screen.selectionPanel = new GameObject("Selection Panel");
        screen.iconHolderSelectionPanel = new GameObject("Panel Icons").transform;
        // The test reads four locators: locator 0 as the player's display copy, and locators 1 to
        // 3 as the party members, matching the party limit of three.
        screen.locators = Enumerable.Range(0, 4).Select(i => new GameObject("Locator").transform).ToArray();
        Text label = Make<Text>("Icon");
        // The icon prefab's txtName points at its own Text, and a clone's reference is remapped
        // into the clone, so each icon labels itself.
        label.gameObject.AddComponent<CompanionSelectionIcon>().txtName = label;
        screen.iconPrefab = label.transform;
        screen.sndAttack = new AudioClip();
        screen.gameObject.SetActive(false);
    }

    static Transform Unit(string name)
    {
        Monster unit = Make<Monster>(name);
        unit.gameObject.AddComponent<NavMeshAgent>();
        unit.gameObject.AddComponent<Animator>();
        Global.code.playerUnits.AddItem(unit.transform);
        return unit.transform;
    }

    static CompanionSelectionIcon[] Icons(Transform holder)
    {
        return Children<CompanionSelectionIcon>(holder);
    }

    Transform Model(int locator)
    {
        return screen.locators[locator].childCount > 0 ? screen.locators[locator].GetChild(0) : null;
    }

    [Fact]
    public void OpenShowsThePlayerAndPartyAsModelsAndAnIconPerSlot()
    {
        screen.Open();
        Frames(1);

        // The display copy carries a Player component when it is cloned, but Player.Awake only
        // claims code when it is unset, so the real player keeps it.
        Assert.Same(player, Player.code);
        Transform copy = Model(0);
        Assert.Null(copy.GetComponent<Player>());
        Assert.Null(copy.GetComponent<CharacterCustomization>());
        Assert.Null(copy.GetComponent<ThirdPersonCharacter>());
        Assert.Equal(AnimatorCullingMode.AlwaysAnimate, copy.GetComponent<Animator>().cullingMode);
        Assert.StartsWith("Knight", Model(1).name);
        Assert.False(Model(1).GetComponent<NavMeshAgent>().enabled);
        Assert.True(Model(1).GetComponent<Monster>().isDisplay);
        Assert.StartsWith("Archer", Model(2).name);
        Assert.Null(Model(3));
        // A party of two with a limit of three gives three slot icons, and the last one is blank.
        Assert.Equal(new[] { "Knight", "Archer", "" }, Icons(screen.iconHolder).Select(i => i.txtName.text));
    }

    [Fact]
    public void IconsPickACompanionIntoTheEmptySlotAndTakeAMemberOut()
    {
        screen.Open();
        Frames(1);

        // Index 2 is the empty slot, and clicking it opens the panel of companions that can join.
        Icons(screen.iconHolder)[2].ButtonClicked();
        Frames(1);
        Assert.True(screen.selectionPanel.activeSelf);
        CompanionSelectionIcon pick = Assert.Single(Icons(screen.iconHolderSelectionPanel));
        Assert.Equal("Mage", pick.txtName.text);

        pick.ButtonClicked();
        Frames(1);
        Assert.True(Global.code.playerCombatParty.items.SequenceEqual(new[] { knight, archer, mage }));
        Assert.False(screen.selectionPanel.activeSelf);
        Assert.Equal(0, screen.iconHolderSelectionPanel.childCount);
        Assert.StartsWith("Mage", Model(3).name);
        Assert.Equal(new[] { "Knight", "Archer", "Mage" }, Icons(screen.iconHolder).Select(i => i.txtName.text));

        // Clicking a member's slot takes that member out, and the others shift down one locator,
        // so Archer moves to 1 and locator 3 is left empty.
        Icons(screen.iconHolder)[0].ButtonClicked();
        Frames(1);
        Assert.True(Global.code.playerCombatParty.items.SequenceEqual(new[] { archer, mage }));
        Assert.StartsWith("Archer", Model(1).name);
        Assert.Null(Model(3));
    }

    [Fact]
    public void CloseGoesBackToTheWorldMap()
    {
        screen.Open();
        Frames(1);
        screen.Close();
        Frames(1);

        Assert.False(screen.gameObject.activeSelf);
        Assert.Null(player.curInteraction);
        Assert.True(Global.code.uiWorldMap.gameObject.activeSelf);
        Assert.Null(Model(0));
        Assert.Equal(0, screen.iconHolder.childCount);
    }

    [Fact]
    public void AttackLoadsTheFocusedLocation()
    {
        screen.Open();
        Frames(1);
        screen.Attack();
        Frames(1);

        Assert.False(screen.gameObject.activeSelf);
        Assert.Null(player.curInteraction);
        Assert.Null(Model(1));
        Assert.Same(Global.code.uiWorldMap.focusedLocation, Global.code.curlocation);
        // The stub AudioSource records every clip it plays, so this checks that Attack played
        // sndAttack and nothing else.
        Assert.Equal(new[] { screen.sndAttack }, RM.code.GetComponent<AudioSource>().played);
        Assert.True(Mainframe.code.uILoading.gameObject.activeSelf);
    }
}
