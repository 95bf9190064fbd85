// Stand-in for the Control Freak 2 input asset: hands on to the axes and keys that the host feeds in.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static float GetAxis(string name) => Host.axes.TryGetValue(name, out var value) ? value : 0;

        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
    }
}
