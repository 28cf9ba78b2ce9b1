// Stands in for PaperPlaneTools' RateBox: keeps its settings and counter, and prints that it was
// asked to show.
using System;

namespace PaperPlaneTools
{
    public class RateBoxConditions
    {
        public int MinSessionCount;
        public int MinCustomEventsCount;
        public int DelayAfterInstallInSeconds;
        public int DelayAfterLaunchInSeconds;
        public int PostponeCooldownInSeconds;
        public bool RequireInternetConnection;
    }

    public class RateBoxTextSettings
    {
        public string Title;
        public string Message;
        public string RateButtonTitle;
        public string PostponeButtonTitle;
    }

    public class RateBoxSettings
    {
        public bool UseIOSReview;
    }

    public class RateBox
    {
        public static RateBox Instance { get; } = new RateBox();

        public string StoreUrl { get; private set; }
        public RateBoxTextSettings TextSettings { get; private set; }
        public int CustomCounter { get; private set; }

        /// <summary>
        /// appleAppId is ignored, so the Google Play address comes back on every platform.
        /// </summary>
        public static string GetStoreUrl(string appleAppId, string androidPackageName) =>
            "https://play.google.com/store/apps/details?id=" + androidPackageName;

        public void Init(string storeUrl, RateBoxConditions conditions, RateBoxTextSettings textSettings, RateBoxSettings settings)
        {
            StoreUrl = storeUrl;
            TextSettings = textSettings;
        }

        public void IncrementCustomCounter(int by) { CustomCounter += by; }

        /// <summary>
        /// Shows nothing and checks no conditions, since Init does not keep them.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("[RateBox] asked to show: " + TextSettings?.Title);
        }
    }
}
