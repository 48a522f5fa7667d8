// Stand-in for the InControl plug-in in this project: only the members the game's scripts use.
// The host presses controls with SetPressed and sets the stick with LeftStickX / LeftStickY.
using UnityEngine;

namespace InControl
{
    public static class InputManager
    {
        public static InputDevice ActiveDevice = new InputDevice();

        internal static void Reset() { ActiveDevice = new InputDevice(); }
    }

    public class InputDevice
    {
        public InputControl Action1 = new InputControl(), Action2 = new InputControl();
        public InputControl Action3 = new InputControl(), Action4 = new InputControl();
        public InputControl LeftBumper = new InputControl(), RightBumper = new InputControl();
        public InputControl DPadLeft = new InputControl(), DPadRight = new InputControl();
        public float LeftStickX, LeftStickY;
    }

    public class InputControl
    {
        int downFrame = -1;

        public bool IsPressed { get; private set; }

        // A setter called between steps belongs to the next frame.
        public bool WasPressed => IsPressed && downFrame == Time.frameCount;

        public void SetPressed(bool pressed)
        {
            if (pressed && !IsPressed) downFrame = Time.frameCount + 1;
            IsPressed = pressed;
        }
    }
}
