// Stand-in for Standard Assets' cross-platform input (the input device): axes hold what the host set, 0 otherwise.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }
    }
}
