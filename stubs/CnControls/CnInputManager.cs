// Stand-in for the on-screen joystick package (CnControls), not on these machines: the host holds
// an axis at a value, and the scripts read it.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>The joystick's value for that axis; 0 when untouched.</summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
    }
}
