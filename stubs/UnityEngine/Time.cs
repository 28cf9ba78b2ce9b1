// Stands in for Unity's Time and Input. Time counts real seconds since the last PlayerLoop.Reset; the host feeds keys.
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static Stopwatch clock = Stopwatch.StartNew();
        static float lastFrame;
        public static float time => (float)clock.Elapsed.TotalSeconds;
        public static float unscaledTime => time;
        public static float realtimeSinceStartup => time;
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void NextFrame()
        {
            float now = time;
            deltaTime = (now - lastFrame) * timeScale;
            lastFrame = now;
            frameCount++;
        }

        internal static void Reset()
        {
            clock = Stopwatch.StartNew();
            lastFrame = 0; deltaTime = 0; frameCount = 0; timeScale = 1f;
        }
    }

    public static class Input
    {
        static readonly object gate = new object();
        static HashSet<KeyCode> fed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>Presses a key: GetKeyDown and GetKey answer true for it during the next frame, GetKeyUp the frame after.</summary>
        public static void PressKey(KeyCode key) { lock (gate) fed.Add(key); }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static int touchCount => 0;
        /// <summary>Where the pointer is; the host places it for a tap (see TMP_TextUtilities).</summary>
        public static Vector3 mousePosition { get; set; }

        internal static void NextFrame() { lock (gate) { up = down; down = fed; fed = new HashSet<KeyCode>(); } }
        internal static void Reset() { lock (gate) { fed.Clear(); down.Clear(); up.Clear(); } mousePosition = Vector3.zero; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
    }
}
