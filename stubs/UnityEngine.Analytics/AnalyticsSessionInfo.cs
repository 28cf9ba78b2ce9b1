// Stands in for Unity Analytics' session info: one session id for the run of the process.
namespace UnityEngine.Analytics
{
    public static class AnalyticsSessionInfo
    {
        public static long sessionId { get; } = System.DateTime.UtcNow.Ticks / System.TimeSpan.TicksPerMillisecond;
    }
}
