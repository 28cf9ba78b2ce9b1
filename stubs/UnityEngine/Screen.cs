// Stands in for Unity's Screen: a fixed phone-sized screen with no notch.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 640;
        public static int height => 1136;
        public static float dpi => 326f;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() => $"{width} x {height} @ {refreshRate}Hz";
    }
}
