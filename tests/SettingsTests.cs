/*
 * Exercises the settings singleton: restoring defaults with and without a saved JSON file, reading
 * actions from keyboard keys, gamepad buttons and trigger axes, and rebinding keys and gamepad
 * inputs. Each test gets a new random persistentDataPath, and the constructor sets up the settings
 * panels and the default bindings. Ps4 reads an action's PS4 gamepad binding.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : SceneTest
{
    PMC_Setting settings = PMC_Setting.code;
    UISettings ui;

    public SettingsTests()
    {
        // A fresh folder per test means only the test that writes Settings.json there loads a
        // saved file.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        ui = Make<Mainframe>("Mainframe").uISettings = Make<UISettings>("Settings");
        ui.panels = new[] { new GameObject("Keys"), new GameObject("Options"), new GameObject("Gamepad") };
        settings.DefaultKeysMethod();
    }

    JoystickAxes Ps4(string action)
    {
        return settings.KeysDic[action].JoyKeys.AxesDic[JoystickType.PS4];
    }

    [Fact]
    public void SetDefaultWithoutASavedFileResetsEveryOption()
    {
        settings.MouseSensitivity = 9f;
        settings.FullNudity = true;
        // With KeysDic emptied, the count of 26 afterwards shows that SetDefault rebuilt the whole
        // table.
        settings.KeysDic.Clear();

        settings.SetDefault();

        Assert.Equal((2f, 0.8f, false, true, 1920, 1080), (settings.MouseSensitivity, settings.MusicVolume, settings.FullNudity, settings.Blood, settings.ScreenWidth, settings.ScreenHeight));
        Assert.Equal(Localization.Language.English, Localization.CurLanguage);
        Assert.Equal(26, settings.KeysDic.Count);
        Assert.Equal(KeyCode.Space, settings.KeysDic["Roll"].KeyBoard);
        Assert.Equal(4, settings.JoyAxisDic.Count);
    }

    [Fact]
    public void SetDefaultUsesTheSavedFileAndFallsBackTo1080p()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        // The file gives a zero width, a single Roll binding and one PS4 axis. The screen must
        // fall back to 1920x1080 while keeping windowed mode, and the loaded KeysDic replaces the
        // defaults, leaving only Roll.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Settings.json"), @"{
            ""MouseSensitivity"": 3.5, ""ScreenWidth"": 0, ""ScreenHeight"": 720, ""IsFullScreen"": false,
            ""KeysDic"": { ""Roll"": { ""KeyBoard"": ""R"", ""JoyKeys"": { ""AxesDic"": { ""PS4"": { ""JoyKey"": ""JoystickButton3"" } } } } },
            ""JoyAxisDic"": { ""MoveX"": { ""AxesDic"": { ""PS4"": { ""JoyAxis"": ""PS4 Move X"", ""JoyDirection"": true } } } } }");

        settings.SetDefault();
        // Deleting the folder before the asserts removes it even when an assert fails.
        Directory.Delete(Application.persistentDataPath, true);

        Assert.Equal(3.5f, settings.MouseSensitivity);
        Assert.Equal(KeyCode.R, Assert.Single(settings.KeysDic).Value.KeyBoard);
        Assert.Equal(KeyCode.JoystickButton3, Ps4("Roll").JoyKey);
        Assert.Equal("PS4 Move X", settings.JoyAxisDic[E_AxisOrder.MoveX].AxesDic[JoystickType.PS4].JoyAxis);
        Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void ActionsReadTheKeyboardOrTheConnectedGamepadsButton()
    {
        // Down lasts only for the frame of the press. A frame later Roll reads as held, and
        // releasing the key reads as up at once.
        Input.Press(KeyCode.Space);
        Assert.True(settings.GetKeyDown("Roll"));
        Frames(1);
        Assert.False(settings.GetKeyDown("Roll"));
        Assert.True(settings.GetKey("Roll"));
        Input.Release(KeyCode.Space);
        Assert.True(settings.GetKeyUp("Roll"));
        Frames(1);

        // Button 8 answers Roll only once a controller name is listed, and it does not answer
        // Walk.
        Input.Press(KeyCode.JoystickButton8);
        Assert.False(settings.GetKey("Roll"));
        Input.joystickNames = new[] { "", "Controller (Xbox One For Windows)" };
        Assert.True(settings.GetKeyDown("Roll"));
        Assert.False(settings.GetKey("Walk"));
    }

    [Fact]
    public void XboxAttackAndBlockReadTheTwoSidesOfTheTriggerAxis()
    {
        // On Xbox pads, Attack and Block share the LRT axis: +1 presses Attack, and swinging to -1
        // releases Attack and presses Block in the same frame.
        Input.joystickNames = new[] { "Xbox One Wired Controller" };
        Input.axes["Xbox Joystick LRT"] = 1f;
        Assert.True(settings.GetKeyDown("Attack"));
        Assert.False(settings.GetKey("Block"));
        Frames(1);
        Assert.False(settings.GetKeyDown("Attack"));
        Assert.True(settings.GetKey("Attack"));

        Input.axes["Xbox Joystick LRT"] = -1f;
        Frames(1);
        Assert.True(settings.GetKeyUp("Attack"));
        Assert.True(settings.GetKeyDown("Block"));
    }

    [Fact]
    public void ChangeKeyCodeRebindsKnownActionsOnly()
    {
        // Fly is not an action, so C stays with Character. Y now belongs to Roll, which frees
        // Space and makes Y conflict when checked for Hide UI.
        settings.ChangeKeyCode("Roll", KeyCode.Y);
        settings.ChangeKeyCode("Fly", KeyCode.C);

        Assert.Equal("Roll", settings.GetKeyByKeycode(KeyCode.Y));
        Assert.True(settings.GetKeyConflict("Hide UI", KeyCode.Y));
        Assert.Equal("Character", settings.GetKeyByKeycode(KeyCode.C));
        Assert.Equal("", settings.GetKeyByKeycode(KeyCode.Space));
    }

    [Fact]
    public void CheckJoyRebindsAPs4ButtonOrAxisTakingItFromTheActionThatHeldIt()
    {
        // The Wireless Controller name selects the PS4 table. With IsChangingJoy set, CheckJoy
        // moves button 7 from Attack to Roll, ends change mode and leaves only the Gamepad panel
        // active.
        Input.joystickNames = new[] { "Wireless Controller" };
        ui.IsChangingJoy = true;
        Input.Press(KeyCode.JoystickButton7);
        settings.CheckJoy("Roll");

        Assert.Equal(KeyCode.JoystickButton7, Ps4("Roll").JoyKey);
        Assert.Equal(KeyCode.None, Ps4("Attack").JoyKey);
        Assert.Equal("Roll", settings.GetKeyByJoycode(KeyCode.JoystickButton7));
        Assert.False(ui.IsChangingJoy);
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(ui.panels, p => p.activeSelf));

        Frames(1);
        ui.IsChangingJoy = true;
        // An axis at -1 binds with direction false, clears Roll's button and takes the axis away
        // from Character.
        Input.axes["PS4 Joystick +Y"] = -1f;
        settings.CheckJoy("Roll");

        Assert.Equal(("PS4 Joystick +Y", false, KeyCode.None), (Ps4("Roll").JoyAxis, Ps4("Roll").JoyDirection, Ps4("Roll").JoyKey));
        Assert.Null(Ps4("Character").JoyAxis);
        Assert.Equal("Roll", settings.GetKeyByJoyAxis("PS4 Joystick +Y", false));
        Assert.False(ui.IsChangingJoy);
    }

    [Fact]
    public void ModWindowShowsWhetherTheModIsInstalled()
    {
        UIModWindow window = Make<UIModWindow>("Mods");
        window.txtInstall = Make<Text>("Install");
        window.txtStats = Make<Text>("Stats");
        window.green = new GameObject("Green");

        settings.FullNudity = true;
        window.Open();
        Assert.Equal(("Uninstall", "Installed And Live", true), (window.txtInstall.text, window.txtStats.text, window.green.activeSelf));

        settings.FullNudity = false;
        window.Open();
        Assert.Equal(("Install", "Uninstalled", false), (window.txtInstall.text, window.txtStats.text, window.green.activeSelf));
    }
}
