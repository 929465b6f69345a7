// Part of the engine stand-in for Unity (not Unity itself): this frame's touches and held keys,
// as the frame loop was given them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static Touch[] current = new Touch[0];
        private static HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static Touch[] touches => (Touch[])current.Clone();
        public static int touchCount => current.Length;

        public static Touch GetTouch(int index) => current[index];

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);

        /// <summary>
        /// Input here comes only from what the frame loop is given, not from a device; key down and
        /// up compare with the previous frame's keys.
        /// </summary>
        internal static void Set(Touch[] touches, KeyCode[] keys)
        {
            current = touches == null ? new Touch[0] : (Touch[])touches.Clone();
            before = held;
            held = new HashSet<KeyCode>(keys ?? new KeyCode[0]);
        }

        internal static void Clear()
        {
            current = new Touch[0];
            held = new HashSet<KeyCode>();
            before = new HashSet<KeyCode>();
        }
    }

    public struct Touch
    {
        // Screen pixels, y up from the bottom.
        public Vector2 position { get; set; }

        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }
}
