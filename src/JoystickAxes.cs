using UnityEngine;

/// <summary>
/// A gamepad binding: a button, or one side of an axis (direction true: above 0, false: below 0).
/// </summary>
public class JoystickAxes
{
	public KeyCode JoyKey;

	public string JoyAxis;

	public bool JoyDirection;

	// For the settings file.
	private JoystickAxes()
	{
	}

	public JoystickAxes(KeyCode joyKey)
	{
		this.JoyKey = joyKey;
	}

	public JoystickAxes(string joyAxis, bool joyDirection)
	{
		this.JoyAxis = joyAxis;
		this.JoyDirection = joyDirection;
	}
}
