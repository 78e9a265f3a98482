// Stand-in for the game engine's input and for its touch-input asset (CrossPlatformInputManager):
// the host sets the mouse, button 0, the horizontal axis, the Jump button and one key.
namespace UnityEngine
{
    public enum KeyCode { None, Space, Escape }

    public static class Input
    {
        internal static bool down, up, jump;
        internal static float axis;
        internal static KeyCode key;

        public static Vector3 mousePosition { get; internal set; }

        // True only in the frame that the host pressed or released the button.
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static float GetAxis(string name) => name == "Horizontal" ? axis : 0;
        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;

        internal static void Clear()
        {
            down = up = jump = false;
            key = KeyCode.None;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    // The touch controls: their axis is the one the host holds, and their Jump button is pressed
    // for one frame by the host.
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => UnityEngine.Input.GetAxis(name);
        public static bool GetButtonDown(string name) => name == "Jump" && UnityEngine.Input.jump;
    }
}
