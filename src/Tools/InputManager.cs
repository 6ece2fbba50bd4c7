using UnityEngine;

namespace Tools
{
    public static class InputManager
    {
        public static bool IsLeftMouseButtonDown
        {
            // True only in the frame the left button goes down.
            get { return Input.GetMouseButtonDown(0); }
        }

        public static bool IsLeftMouseButtonKeep
        {
            // True every frame while it is held.
            get { return Input.GetMouseButton(0); }
        }
    }
}
