// Stand-in for the TouchControlsKit asset's on-screen sticks: each axis holds what the host set.
using System.Collections.Generic;

namespace TouchControlsKit
{
    public static class InputManager
    {
        static readonly Dictionary<(string, string), float> axes = new Dictionary<(string, string), float>();

        public static float GetAxis(string controllerName, string axisName) =>
            axes.TryGetValue((controllerName, axisName), out float value) ? value : 0;

        public static void SetAxis(string controllerName, string axisName, float value) =>
            axes[(controllerName, axisName)] = value;
    }
}
