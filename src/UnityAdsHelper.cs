/*
 * Implements the abstract ad helper with the Unity Ads SDK: banners use the Advertisement API,
 * while interstitial and rewarded videos use the Monetization API. After Init starts both, Update
 * polls each frame until the banner placement is ready and then loaded. It loads the banner once
 * and keeps it hidden at a fixed position until a screen change asks for it. Videos are shown on
 * demand, with callbacks posting analytics events. Only a rewarded video played to the end hands
 * the reward to the base class.
 */
using UnityEngine;

// UNITY ADS HELPER
// Handles showing ads via UnityAds SDK
using UnityEngine.Advertisements;
using UnityEngine.Monetization;

public class UnityAdsHelper : AdsHelper
{

    #region Constants

    // Game IDs - Replace it with yours to be your ad account being credited
    public const string GAME_ID = "YOUR_UNITY_ADS_GAME_ID";

    // Test mode
    private bool testMode = false;
    
    /// <summary>
    /// These exact strings are the only link to the SDK placements; banner, interstitial and
    /// rewarded calls each use just their own one.
    /// </summary>
    private const string BANNER_PLACEMENT_ID = "seltadex_banner";
    private const string INTERSTITIAL_PLACEMENT_ID = "seltadex_interstitial";
    private const string REWARDED_PLACEMENT_ID = "seltadex_rewarded";
    private const BannerPosition BANNER_POSITION = BannerPosition.BOTTOM_CENTER;
    #endregion


    /// <summary>
    /// Banner latches: bannerReady and bannerLoaded are set once by Update, and both must be true
    /// with bannerShowing false before ShowBanner does anything.
    /// </summary>
    private bool bannerReady;
    private bool bannerLoaded;
    private bool bannerShowing;

    #region UNITY METHODS

    public override void Init(Game game)
    {
        base.Init(game);

        bannerReady = false;
        bannerLoaded = false;
        bannerShowing = false;

        // Both SDK entry points get the same game id and test mode, since banners and videos go
        // through different APIs.
        Advertisement.Initialize(GAME_ID, testMode);
        Monetization.Initialize(GAME_ID, testMode);
    }

    private void Update()
    {
        // The flag makes this a one-time step even though IsReady keeps returning true on later
        // frames; without it LoadBanner would run every frame.
        if (!bannerReady && Advertisement.IsReady(BANNER_PLACEMENT_ID))
        {
            Debug.Log("UnityAdsHelper >>>> BANNER READY <<<<");
            bannerReady = true;
            LoadBanner();
        }

        if (!bannerLoaded && Advertisement.Banner.isLoaded)
        {
            Debug.Log("UnityAdsHelper >>>> BANNER LOADED <<<<");
            bannerLoaded = true;
            // A freshly loaded banner is hidden at once, so it appears only after
            // SetBannerVisible(true), as from a screen outside SCREENS_WITHOUT_BANNER.
            HideBanner();
            SetBannerPosition();
        }
    }

    #endregion

    #region BANNER ADS

    public override void RemoveAds()
    {
        HideBanner(true);
    }

    private void LoadBanner()
    {
        BannerLoadOptions options = new BannerLoadOptions
        {
            loadCallback = OnBannerLoaded,
            errorCallback = OnBannerError
        };

        Advertisement.Banner.Load(BANNER_PLACEMENT_ID, options);
    }

    // Show and hide banner
    protected override void SetBannerVisible(bool visible)
    {
        if (visible)
            ShowBanner();
        else
            HideBanner();
    }

    private void ShowBanner()
    {
        // Prevents a double show. A request made before the banner is ready and loaded is dropped,
        // not queued, so only a later visible request shows it.
        if (!bannerShowing && bannerReady && bannerLoaded)
        {
            var options = new BannerOptions();
            options.showCallback = OnBannerShown;
            options.hideCallback = OnBannerHidden;

            Advertisement.Banner.Show(BANNER_PLACEMENT_ID, options);
            game.UiManager.ShowingBannerAd();
            bannerShowing = true;
        }
    }

    // destroy null will load a new banner later
    private void HideBanner(bool destroy = false)
    {
        // Runs every time and clears bannerShowing, so a later ShowBanner can show again;
        // RemoveAds passes true.
        Advertisement.Banner.Hide(destroy);
        bannerShowing = false;
    }

    private void SetBannerPosition()
    {
        Advertisement.Banner.SetPosition(BANNER_POSITION);
    }

    #region Banner callback methods

    private void OnBannerLoaded()
    {
        Debug.Log("UnityAdsHelper >>>> ON BANNER LOADED <<<<");
        game.UiManager.OnBannerAdLoaded();
    }

    private void OnBannerError(string message)
    {
        Debug.LogWarning("UnityAdsHelper >>>> ON BANNER ERROR! Error message: " + message + " <<<<");
    }

    private void OnBannerShown()
    {
        Singleton<PrismHelper>.Instance.PostToPrism(new AdShownLogger(
            AD_TYPE_BANNER_NAME));

        Debug.Log("UnityAdsHelper >>>> ON BANNER SHOWN <<<<");
    }

    private void OnBannerHidden()
    {
        Debug.Log("UnityAdsHelper >>>> ON BANNER HIDDEN <<<<");
        game.UiManager.OnBannerAdHidden();
    }

    #endregion

    #endregion

    #region INTERSTITIAL ADS

    // Checks if an interstitial ad is ready to be shown
    public override bool IsInterstitialAdReady()
    {
        return Monetization.IsReady(INTERSTITIAL_PLACEMENT_ID);
    }

    // SHOW INTERSTITIAL
    // Shows UnityAds Interstitial if it's ready and not already showing
    protected override void ShowInterstitial()
    {
        if (IsInterstitialAdReady())
        {
            ShowAdPlacementContent interstitialPlacement = Monetization.GetPlacementContent(INTERSTITIAL_PLACEMENT_ID) as ShowAdPlacementContent;
            // The cast gives null when the content is not a show-ad type, and a placement already
            // showing is skipped; either way nothing is shown and no callback fires.
            if (interstitialPlacement != null && !interstitialPlacement.showing)
            {
                ShowAdCallbacks interstitialShowCallbacks = new ShowAdCallbacks();
                interstitialShowCallbacks.startCallback = OnInterstitialStarted;
                interstitialShowCallbacks.finishCallback = OnInterstitialFinished;

                Debug.Log("UnityAdsHelper >>>> SHOWING INTERSTITIAL <<<<");

                interstitialPlacement.Show(interstitialShowCallbacks);
            }
        }
    }

    #region Interstitial callback methods

    private void OnInterstitialStarted()
    {
        Singleton<PrismHelper>.Instance.PostToPrism(new AdShownLogger(AD_TYPE_INTERSTITIAL_NAME));
        Debug.Log("UnityAdsHelper >>>> ON INTERSTITIAL STARTED <<<<");
    }

    /// <summary>
    /// The finish state is only logged; an interstitial gives no reward whatever the result.
    /// </summary>
    private void OnInterstitialFinished(UnityEngine.Monetization.ShowResult finishState)
    {
        Debug.Log("UnityAdsHelper >>>> ON INTERSTITIAL FINISHED. FINISH STATE: " + finishState + " <<<<");
    }

    #endregion

    #endregion
    #region REWARDED VIDEO ADS

    // Checks if a rewarded video is ready to be shown
    public override bool IsRewardedVideoReady()
    {
        return Monetization.IsReady(REWARDED_PLACEMENT_ID);
    }

    // SHOW REWARDED VIDEO AD
    public override void ShowRewardedVideo()
    {

        // ShowingRewardedVideo blocks a second show until OnRewardedFinished clears it, and it is
        // set only after Show is called on a non-null placement.
        if (!ShowingRewardedVideo && IsRewardedVideoReady())
        {
            ShowAdPlacementContent rewardedAd = null;
            rewardedAd = Monetization.GetPlacementContent(REWARDED_PLACEMENT_ID) as ShowAdPlacementContent;            
            
            if (rewardedAd != null)
            {
                ShowAdCallbacks rewardedShowCallbacks = new ShowAdCallbacks();
                rewardedShowCallbacks.startCallback = OnRewardedStarted;
                rewardedShowCallbacks.finishCallback = OnRewardedFinished;

                Debug.Log("UnityAdsHelper >>>> SHOWING REWARDED VIDEO <<<<");

                rewardedAd.Show(rewardedShowCallbacks);
                ShowingRewardedVideo = true;
            }
            
        }
    }

    #region Rewarded video callback methods

    private void OnRewardedStarted()
    {
        Singleton<PrismHelper>.Instance.PostToPrism(new AdShownLogger(AD_TYPE_REWARDED_VIDEO_NAME));
        Debug.Log("UnityAdsHelper >>>> ON REWARDED STARTED <<<<");
    }

    private void OnRewardedFinished(UnityEngine.Monetization.ShowResult finishState)
    {
        // Cleared for every result so a skipped or failed video does not block later ones. Only
        // ShowResult.Finished reaches OnRewardedVideoCompleted, which passes PlayerToUnlockId to
        // the game and resets it to 0. Other results leave PlayerToUnlockId as it was.
        ShowingRewardedVideo = false;

        Debug.Log("UnityAdsHelper >>>> ON REWARDED FINISHED. FINISH STATE: " + finishState + " <<<<");

        if (finishState == UnityEngine.Monetization.ShowResult.Finished)
        {
            OnRewardedVideoCompleted();
        }
    }
    #endregion

    #endregion

    public override void AskForUserConsent()
    {

    }

}
