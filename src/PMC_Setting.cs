/*
 * Holds one shared settings object, created on first access through code, with game options and
 * two binding tables: action names mapped to a keyboard key plus per-controller gamepad bindings,
 * and axis slots mapped to per-controller axes. SetDefault either keeps what OnFile.LoadSettings
 * reports as loaded, or resets every option and rebuilds both tables. While the player remaps a
 * gamepad control, CheckJoy captures a joystick button or axis direction, frees it from any other
 * action, stores it through ChangeJoyCode or ChangeJoyAxis, and closes the remap through
 * Mainframe's settings UI. GetKeyDown, GetKey and GetKeyUp answer gameplay queries by combining
 * the keyboard key with the gamepad binding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PMC_Setting
{
	/// <summary>
	/// Backing field for code; stays null until code is first read.
	/// </summary>
	private static PMC_Setting instance;


	public float MouseSensitivity;

	public float MapMouseSpeed;

	public float MusicVolume;

	public float SoundVolume;

	public bool FlipHorizontal;

	public bool FlipVertical;

	public bool Blood;

	public bool Gore;

	public bool Trail;

	public bool TargetLock;

	public bool AutoSelectEnemy;

	/// <summary>
	/// Normal is the starting difficulty even before SetDefault runs.
	/// </summary>
	public Difficulty CurDifficulty = Difficulty.Normal;

	public bool LooseEquipment;

	public bool FullNudity;

	public float JoySensitivity;

	public bool InvertControllerX;

	public bool InvertControllerY;

	/// <summary>
	/// Keyed by action name, e.g. "Attack". Entries created with a null JoyKeys are keyboard-only,
	/// and every lookup below that reads gamepad bindings skips them.
	/// </summary>
	public Dictionary<string, KeyData> KeysDic = new Dictionary<string, KeyData>();

	/// <summary>
	/// Per-controller axis names for the movement and look sticks, filled by DefaultJoystick.
	/// </summary>
	public Dictionary<E_AxisOrder, JoystickKeys> JoyAxisDic = new Dictionary<E_AxisOrder, JoystickKeys>();

	public int ScreenWidth;

	public int ScreenHeight;

	public bool IsFullScreen;

	/// <summary>
	/// Every caller shares this one instance, so changes made anywhere are seen everywhere.
	/// </summary>
	public static PMC_Setting code
	{
		get
		{
			if (PMC_Setting.instance == null)
			{
				PMC_Setting.instance = new PMC_Setting();
			}
			return PMC_Setting.instance;
		}
	}

	/// <summary>
	/// Clear comes first because Dictionary.Add throws on a duplicate key, so calling this twice
	/// would fail without it. Each JoystickKeys receives pairs of a JoystickType followed by that
	/// controller's JoystickAxes.
	/// </summary>
	public void DefaultKeysMethod()
	{
		this.KeysDic.Clear();
		this.KeysDic.Add("Move Left", new KeyData(KeyCode.A, null));
		this.KeysDic.Add("Move Right", new KeyData(KeyCode.D, null));
		this.KeysDic.Add("Move Forward", new KeyData(KeyCode.W, null));
		this.KeysDic.Add("Move Back", new KeyData(KeyCode.S, null));
		// Xbox and PS4 can use different button codes for the same action, as Roll does here.
		this.KeysDic.Add("Roll", new KeyData(KeyCode.Space, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton8),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton10)
		})));
		this.KeysDic.Add("Walk", new KeyData(KeyCode.LeftControl, null));
		this.KeysDic.Add("Run", new KeyData(KeyCode.LeftShift, null));
		this.KeysDic.Add("Interact", new KeyData(KeyCode.F, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton5),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton5)
		})));
		// Attack and Block share the Xbox axis name "Xbox Joystick LRT" and differ only in the
		// bool, so they count as different bindings in GetJoyAxisConflict.
		this.KeysDic.Add("Attack", new KeyData(KeyCode.Mouse0, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick LRT", true),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton7)
		})));
		this.KeysDic.Add("Block", new KeyData(KeyCode.Mouse1, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick LRT", false),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton6)
		})));
		this.KeysDic.Add("Power Attack", new KeyData(KeyCode.Mouse2, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton9),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton11)
		})));
		// These keyboard-only actions can never be matched by the gamepad lookups, because their
		// JoyKeys is null.
		this.KeysDic.Add("First Weapon", new KeyData(KeyCode.Alpha1, null));
		this.KeysDic.Add("Second Weapon", new KeyData(KeyCode.Alpha2, null));
		this.KeysDic.Add("Holster Weapon", new KeyData(KeyCode.H, null));
		this.KeysDic.Add("Next Weapon", new KeyData(KeyCode.BackQuote, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton4),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton4)
		})));
		this.KeysDic.Add("Scream", new KeyData(KeyCode.V, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton3),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton3)
		})));
		this.KeysDic.Add("Fireball", new KeyData(KeyCode.E, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton1),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton2)
		})));
		this.KeysDic.Add("Frostbite", new KeyData(KeyCode.X, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton2),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton0)
		})));
		this.KeysDic.Add("Healing Spell", new KeyData(KeyCode.Z, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes(KeyCode.JoystickButton0),
			JoystickType.PS4,
			new JoystickAxes(KeyCode.JoystickButton1)
		})));
		// Health Potion and Character share the +Y stick axis with opposite bools, as Inventory
		// and World Map do with +X.
		this.KeysDic.Add("Health Potion", new KeyData(KeyCode.Alpha3, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick +Y", true),
			JoystickType.PS4,
			new JoystickAxes("PS4 Joystick +Y", true)
		})));
		this.KeysDic.Add("Mana Potion", new KeyData(KeyCode.Alpha4, null));
		this.KeysDic.Add("Commanding", new KeyData(KeyCode.R, null));
		this.KeysDic.Add("Inventory", new KeyData(KeyCode.I, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick +X", false),
			JoystickType.PS4,
			new JoystickAxes("PS4 Joystick +X", false)
		})));
		this.KeysDic.Add("Character", new KeyData(KeyCode.C, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick +Y", false),
			JoystickType.PS4,
			new JoystickAxes("PS4 Joystick +Y", false)
		})));
		this.KeysDic.Add("World Map", new KeyData(KeyCode.M, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick +X", true),
			JoystickType.PS4,
			new JoystickAxes("PS4 Joystick +X", true)
		})));
		this.KeysDic.Add("Hide UI", new KeyData(KeyCode.Y, null));
	}

	/// <summary>
	/// Clear first for the same duplicate-key reason as DefaultKeysMethod. The move axes use the
	/// same name for both controllers, while the look axes use a different name per controller.
	/// </summary>
	public void DefaultJoystick()
	{
		this.JoyAxisDic.Clear();
		this.JoyAxisDic.Add(E_AxisOrder.MoveX, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Joystick Move X", true),
			JoystickType.PS4,
			new JoystickAxes("Joystick Move X", true)
		}));
		this.JoyAxisDic.Add(E_AxisOrder.MoveY, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Joystick Move Y", true),
			JoystickType.PS4,
			new JoystickAxes("Joystick Move Y", true)
		}));
		this.JoyAxisDic.Add(E_AxisOrder.LookX, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick Look X", true),
			JoystickType.PS4,
			new JoystickAxes("PS4 Joystick Look X", true)
		}));
		this.JoyAxisDic.Add(E_AxisOrder.LookY, new JoystickKeys(new object[]
		{
			JoystickType.XBox_One,
			new JoystickAxes("Xbox Joystick Look Y", true),
			JoystickType.PS4,
			new JoystickAxes("PS4 Joystick Look Y", true)
		}));
	}

	/// <summary>
	/// Either keeps the loaded settings or sets every option back to its default.
	/// </summary>
	public void SetDefault()
	{
		if (OnFile.LoadSettings())
		{
			// A loaded width or height of zero or below falls back to 1920x1080 before the
			// resolution is applied. This check goes through the singleton, while SetResolution
			// reads this instance, so both refer to the same values only when called on
			// PMC_Setting.code.
			if (PMC_Setting.code.ScreenWidth <= 0 || PMC_Setting.code.ScreenHeight <= 0)
			{
				PMC_Setting.code.ScreenWidth = 1920;
				PMC_Setting.code.ScreenHeight = 1080;
			}
			Screen.SetResolution(this.ScreenWidth, this.ScreenHeight, this.IsFullScreen);
		}
		else
		{
			Localization.CurLanguage = Localization.Language.English;
			this.MouseSensitivity = 2f;
			this.JoySensitivity = 1f;
			this.MapMouseSpeed = 1f;
			this.MusicVolume = 0.8f;
			this.SoundVolume = 0.8f;
			this.FlipHorizontal = false;
			this.FlipVertical = false;
			this.Blood = true;
			this.Gore = true;
			this.Trail = true;
			this.TargetLock = true;
			this.AutoSelectEnemy = true;
			this.CurDifficulty = Difficulty.Normal;
			this.LooseEquipment = false;
			this.FullNudity = false;
			this.InvertControllerX = false;
			this.InvertControllerY = false;
			this.ScreenWidth = 1920;
			this.ScreenHeight = 1080;
			this.IsFullScreen = true;
			// Rebuilds both binding tables only on this branch; loaded bindings are kept as they
			// are.
			this.DefaultKeysMethod();
			this.DefaultJoystick();
		}
	}

	/// <summary>
	/// Checks for new input on each call while an action is being remapped. Buttons are checked
	/// before axes, and at most one binding is stored per call.
	/// </summary>
	public void CheckJoy(string _Key)
	{
		if (PMC_Input.GetJoystickType() == JoystickType.PS4)
		{
			// Enum.GetValues lists every KeyCode. The first one pressed this frame whose name
			// starts with "Joystick" is taken, except JoystickButton9, which is never captured on
			// PS4.
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode)))
			{
				if (Input.GetKeyDown(keyCode) && keyCode != KeyCode.JoystickButton9 && keyCode.ToString().StartsWith("Joystick"))
				{
					// If another action already holds this code, that action's joystick key for
					// the current controller is cleared, so two actions never share one button.
					if (this.GetKeyConflict(_Key, keyCode))
					{
						Debug.LogError("冲突了 " + _Key + keyCode.ToString());
						string keyByJoycode = this.GetKeyByJoycode(keyCode);
						this.KeysDic[keyByJoycode].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyKey = KeyCode.None;
					}
					this.ChangeJoyCode(_Key, keyCode);
					Mainframe.code.uISettings.IsChangingJoy = false;
					Mainframe.code.uISettings.SelectPanel(2);
					// Returning here means a button press wins over any axis movement in the same
					// frame.
					return;
				}
			}
			// Axis directions are tried in a fixed order: +X negative, +X positive, +Y negative,
			// +Y positive. With X at -0.3 and Y at 0.9, only "+X" with false is bound.
			if (Input.GetAxis("PS4 Joystick +X") < 0f)
			{
				this.ChangeJoyAxis(_Key, "PS4 Joystick +X", false);
				Debug.Log("横轴 小于0 左侧按键");
			}
			else if (Input.GetAxis("PS4 Joystick +X") > 0f)
			{
				this.ChangeJoyAxis(_Key, "PS4 Joystick +X", true);
				Mainframe.code.uISettings.IsChangingJoy = false;
				Mainframe.code.uISettings.SelectPanel(2);
				Debug.Log("横轴大于0 右侧按键");
			}
			else if (Input.GetAxis("PS4 Joystick +Y") < 0f)
			{
				this.ChangeJoyAxis(_Key, "PS4 Joystick +Y", false);
				Debug.Log("纵轴小于0 下侧按键");
			}
			else if (Input.GetAxis("PS4 Joystick +Y") > 0f)
			{
				this.ChangeJoyAxis(_Key, "PS4 Joystick +Y", true);
				Debug.Log("纵轴大于0 上侧按键");
			}
		}
		else if (PMC_Input.GetJoystickType() == JoystickType.XBox_One)
		{
			foreach (KeyCode keyCode in Enum.GetValues(typeof(KeyCode)))
			{
				// Same capture as the PS4 branch, but JoystickButton7 is the code that is never
				// captured here.
				if (Input.GetKeyDown(keyCode) && keyCode != KeyCode.JoystickButton7 && keyCode.ToString().StartsWith("Joystick"))
				{
					if (this.GetKeyConflict(_Key, keyCode))
					{
						Debug.Log("冲突了 " + _Key + keyCode.ToString());
						string keyByJoycode = this.GetKeyByJoycode(keyCode);
						this.KeysDic[keyByJoycode].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyKey = KeyCode.None;
					}
					this.ChangeJoyCode(_Key, keyCode);
					Mainframe.code.uISettings.IsChangingJoy = false;
					Mainframe.code.uISettings.SelectPanel(2);
					return;
				}
			}
			if (Input.GetAxis("Xbox Joystick +X") < 0f)
			{
				this.ChangeJoyAxis(_Key, "Xbox Joystick +X", false);
				Debug.Log("横轴 小于0 左侧按键");
			}
			else if (Input.GetAxis("Xbox Joystick +X") > 0f)
			{
				this.ChangeJoyAxis(_Key, "Xbox Joystick +X", true);
				Debug.Log("横轴大于0 右侧按键");
			}
			else if (Input.GetAxis("Xbox Joystick +Y") < 0f)
			{
				this.ChangeJoyAxis(_Key, "Xbox Joystick +Y", false);
				Debug.Log("纵轴小于0 下侧按键");
			}
			else if (Input.GetAxis("Xbox Joystick +Y") > 0f)
			{
				this.ChangeJoyAxis(_Key, "Xbox Joystick +Y", true);
				Debug.Log("纵轴大于0 上侧按键");
			}
			else if (Input.GetAxis("Xbox Joystick LRT") > 0f)
			{
				this.ChangeJoyAxis(_Key, "Xbox Joystick LRT", true);
				Debug.Log("右侧第二按键");
			}
			else if (Input.GetAxis("Xbox Joystick LRT") < 0f)
			{
				this.ChangeJoyAxis(_Key, "Xbox Joystick LRT", false);
				Debug.Log("左侧第二按键");
			}
		}
	}

	/// <summary>
	/// Returns true if any action other than _targetKEY uses _keycode as its keyboard key or, while
	/// a controller is detected, as its joystick key for that controller type. Skipping the target
	/// lets an action be rebound to the key it already has.
	/// </summary>
	public bool GetKeyConflict(string _targetKEY, KeyCode _keycode)
	{
		foreach (KeyValuePair<string, KeyData> keyValuePair in this.KeysDic)
		{
			if (keyValuePair.Key != _targetKEY)
			{
				if (keyValuePair.Value.KeyBoard == _keycode)
				{
					return true;
				}
				if (PMC_Input.GetJoystickType() != JoystickType.None && keyValuePair.Value.JoyKeys != null && keyValuePair.Value.JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyKey == _keycode)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true only when another action has both the same axis name and the same direction, so
	/// opposite directions of one axis do not conflict.
	/// </summary>
	public bool GetJoyAxisConflict(string _targetKEY, string _joyAxis, bool _bSet)
	{
		foreach (KeyValuePair<string, KeyData> keyValuePair in this.KeysDic)
		{
			if (keyValuePair.Key != _targetKEY && keyValuePair.Value.JoyKeys != null && keyValuePair.Value.JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyAxis == _joyAxis && keyValuePair.Value.JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyDirection == _bSet)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Replaces only the keyboard key; the gamepad binding stays as it was. An unknown action name
	/// is only logged.
	/// </summary>
	public void ChangeKeyCode(string _KEY, KeyCode _newKeyCode)
	{
		if (this.KeysDic.ContainsKey(_KEY))
		{
			this.KeysDic[_KEY].KeyBoard = _newKeyCode;
			return;
		}
		Debug.LogError("没有这个按键啊, 阻断性BUG");
	}

	/// <summary>
	/// Clearing the axis and direction makes the button the only gamepad binding for the current
	/// controller type; the other controller's binding stays as it was.
	/// </summary>
	public void ChangeJoyCode(string _KEY, KeyCode _newKeyCode)
	{
		if (this.KeysDic.ContainsKey(_KEY))
		{
			this.KeysDic[_KEY].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyAxis = null;
			this.KeysDic[_KEY].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyDirection = false;
			this.KeysDic[_KEY].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyKey = _newKeyCode;
			return;
		}
		Debug.LogError("没有这个按键啊, 阻断性BUG");
	}

	/// <summary>
	/// The previous holder of this axis and direction loses its axis first, so the new binding is
	/// never duplicated.
	/// </summary>
	public void ChangeJoyAxis(string _KEY, string _joyAxis, bool _bSet)
	{
		if (this.GetJoyAxisConflict(_KEY, _joyAxis, _bSet))
		{
			Debug.Log("冲突了 " + _KEY + "  " + _joyAxis);
			string keyByJoyAxis = this.GetKeyByJoyAxis(_joyAxis, _bSet);
			this.KeysDic[keyByJoyAxis].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyAxis = null;
			this.KeysDic[keyByJoyAxis].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyDirection = false;
		}
		if (this.KeysDic.ContainsKey(_KEY))
		{
			// Mirrors ChangeJoyCode: the axis replaces any button, with JoyKey reset to None.
			this.KeysDic[_KEY].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyAxis = _joyAxis;
			this.KeysDic[_KEY].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyDirection = _bSet;
			this.KeysDic[_KEY].JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyKey = KeyCode.None;
			// Setting an axis binding ends the gamepad remap itself by clearing IsChangingJoy and
			// selecting panel 2.
			Mainframe.code.uISettings.IsChangingJoy = false;
			Mainframe.code.uISettings.SelectPanel(2);
			return;
		}
		Debug.LogError("没有这个按键啊, 阻断性BUG");
	}

	/// <summary>
	/// Returns the first match in dictionary enumeration order, or an empty string when no action
	/// uses the key.
	/// </summary>
	public string GetKeyByKeycode(KeyCode _keyCode)
	{
		foreach (KeyValuePair<string, KeyData> keyValuePair in this.KeysDic)
		{
			if (keyValuePair.Value.KeyBoard == _keyCode)
			{
				return keyValuePair.Key;
			}
		}
		return "";
	}

	/// <summary>
	/// Looks only at the current controller type's bindings and skips keyboard-only actions.
	/// Returns an empty string when nothing matches.
	/// </summary>
	public string GetKeyByJoycode(KeyCode _joyCode)
	{
		foreach (KeyValuePair<string, KeyData> keyValuePair in this.KeysDic)
		{
			if (keyValuePair.Value.JoyKeys != null && keyValuePair.Value.JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyKey == _joyCode)
			{
				return keyValuePair.Key;
			}
		}
		return "";
	}

	/// <summary>
	/// Matches both the axis name and the direction; an empty string means no action uses them.
	/// </summary>
	public string GetKeyByJoyAxis(string _joyAxis, bool _bSet)
	{
		foreach (KeyValuePair<string, KeyData> keyValuePair in this.KeysDic)
		{
			if (keyValuePair.Value.JoyKeys != null && keyValuePair.Value.JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyAxis == _joyAxis && keyValuePair.Value.JoyKeys.AxesDic[PMC_Input.GetJoystickType()].JoyDirection == _bSet)
			{
				return keyValuePair.Key;
			}
		}
		return "";
	}

	/// <summary>
	/// True if either the keyboard key or the gamepad binding fired this frame. An action name
	/// missing from KeysDic makes the Dictionary indexer throw KeyNotFoundException.
	/// </summary>
	public bool GetKeyDown(string _KEY)
	{
		return Input.GetKeyDown(this.KeysDic[_KEY].KeyBoard) || this.KeysDic[_KEY].IsGetJoystick(E_InputType.KeyDown);
	}

	/// <summary>
	/// Same combination as GetKeyDown, but true on every frame the input is held.
	/// </summary>
	public bool GetKey(string _KEY)
	{
		return Input.GetKey(this.KeysDic[_KEY].KeyBoard) || this.KeysDic[_KEY].IsGetJoystick(E_InputType.Key);
	}

	/// <summary>
	/// Same combination, but true on the frame the input is released.
	/// </summary>
	public bool GetKeyUp(string _KEY)
	{
		return Input.GetKeyUp(this.KeysDic[_KEY].KeyBoard) || this.KeysDic[_KEY].IsGetJoystick(E_InputType.KeyUp);
	}
}
