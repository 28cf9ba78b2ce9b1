// Stands in for Unity Ads' Advertisement API: always ready; banners load and show, with their
// callbacks on a later frame (the hide callback at once). Prints "[Ads] showing <placement>".
using System;
using UnityEngine.Purchasing;

namespace UnityEngine.Advertisements
{
    public enum BannerPosition { BOTTOM_CENTER }

    public class BannerLoadOptions
    {
        public Action loadCallback;
        public Action<string> errorCallback;
    }

    public class BannerOptions
    {
        public Action showCallback;
        public Action hideCallback;
    }

    public static class Advertisement
    {
        /// <summary>
        /// Initialize does nothing here and IsReady always gives true, whereas Unity Ads starts its
        /// SDK and reports whether the placement has an ad ready.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) { }
        public static bool IsReady(string placementId) => true;

        public static class Banner
        {
            static BannerOptions shown;

            public static bool isLoaded { get; private set; }

            public static void Load(string placementId, BannerLoadOptions options)
            {
                isLoaded = false;
                shown = null;
                Later.Run(() =>
                {
                    isLoaded = true;
                    options?.loadCallback?.Invoke();
                });
            }

            public static void Show(string placementId, BannerOptions options)
            {
                Console.WriteLine("[Ads] showing " + placementId);
                shown = options ?? new BannerOptions();
                Later.Run(() => options?.showCallback?.Invoke());
            }

            public static void Hide(bool destroy = false)
            {
                var wasShown = shown;
                shown = null;
                if (destroy) isLoaded = false;
                wasShown?.hideCallback?.Invoke();
            }

            public static void SetPosition(BannerPosition position) { }
        }
    }
}
