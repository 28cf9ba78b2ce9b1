// Stands in for Unity Ads' Monetization API: every placement is ready with a video ad that shows
// and reports Finished on a later frame. Prints "[Ads] showing <placement>".
using System;
using UnityEngine.Purchasing;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowAdCallbacks
    {
        public Action startCallback;
        public Action<ShowResult> finishCallback;
    }

    public class PlacementContent
    {
        public PlacementContent(string placementId) { this.placementId = placementId; }
        public string placementId { get; }
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public ShowAdPlacementContent(string placementId) : base(placementId) { }

        public bool showing { get; private set; }

        public void Show(ShowAdCallbacks callbacks)
        {
            Console.WriteLine("[Ads] showing " + placementId);
            showing = true;
            callbacks?.startCallback?.Invoke();
            Later.Run(() =>
            {
                showing = false;
                callbacks?.finishCallback?.Invoke(ShowResult.Finished);
            });
        }
    }

    public static class Monetization
    {
        public static void Initialize(string gameId, bool testMode) { }
        public static bool IsReady(string placementId) => true;
        public static PlacementContent GetPlacementContent(string placementId) => new ShowAdPlacementContent(placementId);
    }
}
