using UnityEngine;

public static class PMC_Input
{
	// The first connected gamepad of a known type; the engine names an unplugged one "".
	public static JoystickType GetJoystickType()
	{
		foreach (string name in Input.GetJoystickNames())
		{
			if (name.ToLower().Contains("xbox"))
			{
				return JoystickType.XBox_One;
			}
			if (name.Contains("Wireless Controller"))
			{
				return JoystickType.PS4;
			}
		}
		return JoystickType.None;
	}
}
