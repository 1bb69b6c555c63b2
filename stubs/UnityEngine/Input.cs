// Stand-in for the Unity engine's input (Unity can't run here): the host, or a test, presses keys,
// moves axes and plugs in gamepads, and the scripts read them as from a device.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static string[] joystickNames = new string[0];

        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static string[] GetJoystickNames() { return joystickNames; }

        // Down and up last one frame.
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            joystickNames = new string[0];
        }
    }

    // The codes the scripts name, in the engine's order.
    public enum KeyCode
    {
        None, Space, Alpha1, Alpha2, Alpha3, Alpha4, BackQuote, A, C, D, E, F, H, I, M, R, S, V, W, X, Y, Z,
        LeftShift, LeftControl, Mouse0, Mouse1, Mouse2,
        JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11
    }
}
