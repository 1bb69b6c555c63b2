using UnityEngine;

/// <summary>
/// An action's bindings: a keyboard key and, where it has one, a gamepad binding per gamepad type.
/// </summary>
public class KeyData
{
	public KeyCode KeyBoard;

	public JoystickKeys JoyKeys;

	// Whether the axis binding leaned in the last frame it was read, and in the frame before.
	private int leanFrame = -1;

	private bool leaning;

	private bool leaningBefore;

	public KeyData(KeyCode keyBoard, JoystickKeys joyKeys)
	{
		this.KeyBoard = keyBoard;
		this.JoyKeys = joyKeys;
	}

	public bool IsGetJoystick(E_InputType inputType)
	{
		JoystickAxes axes;
		if (this.JoyKeys == null || !this.JoyKeys.AxesDic.TryGetValue(PMC_Input.GetJoystickType(), out axes))
		{
			return false;
		}
		if (axes.JoyKey != KeyCode.None)
		{
			switch (inputType)
			{
			case E_InputType.KeyDown:
				return Input.GetKeyDown(axes.JoyKey);
			case E_InputType.Key:
				return Input.GetKey(axes.JoyKey);
			default:
				return Input.GetKeyUp(axes.JoyKey);
			}
		}
		if (string.IsNullOrEmpty(axes.JoyAxis))
		{
			return false;
		}
		if (this.leanFrame != Time.frameCount)
		{
			this.leaningBefore = this.leaning && this.leanFrame == Time.frameCount - 1;
			float value = Input.GetAxis(axes.JoyAxis);
			this.leaning = axes.JoyDirection ? value > 0f : value < 0f;
			this.leanFrame = Time.frameCount;
		}
		switch (inputType)
		{
		case E_InputType.KeyDown:
			return this.leaning && !this.leaningBefore;
		case E_InputType.Key:
			return this.leaning;
		default:
			return !this.leaning && this.leaningBefore;
		}
	}
}
