using System.Collections.Generic;

/// <summary>
/// An action's gamepad binding for each gamepad type.
/// </summary>
public class JoystickKeys
{
	public Dictionary<JoystickType, JoystickAxes> AxesDic = new Dictionary<JoystickType, JoystickAxes>();

	// For the settings file.
	private JoystickKeys()
	{
	}

	// The array alternates a JoystickType and its JoystickAxes.
	public JoystickKeys(object[] bindings)
	{
		for (int i = 0; i < bindings.Length; i += 2)
		{
			this.AxesDic.Add((JoystickType)bindings[i], (JoystickAxes)bindings[i + 1]);
		}
	}
}
