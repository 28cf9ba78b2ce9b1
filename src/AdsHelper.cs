// ABSTRACT ADS HELPER
// Used to mapping ads SDK methods for inside usage to avoid naming conflicts

using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class AdsHelper : MonoBehaviour
{
    // AD TYPES CONSTANTS
    protected const string AD_TYPE_BANNER_NAME    = "Banner";
    protected const string AD_TYPE_INTERSTITIAL_NAME  = "Interstitial";
    protected const string AD_TYPE_REWARDED_VIDEO_NAME  = "RewardedVideo";

    protected Game game;

    // Banner position
    private const int BANNER_Y_OFFSET = 0;

    // Do not show banner in this scenes
    private static HashSet<string> SCREENS_WITHOUT_BANNER = new HashSet<string> {
        "UI/Screens/LoadingScreen"
    };

    // Util - Returns true if user started rewarded video
    public bool ShowingRewardedVideo { get; protected set; }

    // Id of player we will unlock if ad completes successfuly
    public int PlayerToUnlockId { get; set; }
    #region ADS SDK HELPER MAPPING METHODS

    public static AdsHelper AddAdsSdkHelperComponent(GameObject gameObject)
    {
        // Always creates the Unity Ads implementation; the return type stays abstract so callers
        // only use AdsHelper members.
        return gameObject.AddComponent<UnityAdsHelper>();
    }

	#endregion
    public virtual void Init(Game game)
    {
        this.game = game;

        // Reset here so a rewarded video flag left from an earlier session cannot block
        // ShowRewardedVideo.
        ShowingRewardedVideo = false;
        PlayerToUnlockId = 0;
    }

    // Called when a new screen was shown. We do this handling here because Unity Ads sometimes bugs and won't deal with
    // banner hidding when a screen was loaded - so we handle this manually for them
    public bool ChangedScreen( string screenName ) {
        bool bannerVisible = false;
            
        if ( !SCREENS_WITHOUT_BANNER.Contains( screenName ) )
            bannerVisible = true;

        SetBannerVisible( bannerVisible );

        return bannerVisible;
    }

    #region BANNER ADS

    // Abstract method we need to implement to set a banner to visible or not
    protected abstract void SetBannerVisible( bool visible );

    // ON BANNER SHOWN
    // Called when banner completes fadeIn and starts showing
    private void OnBannerShown()
    {

		Debug.Log( ">>>> BANNER SHOWN! <<<<" );

        if(game.UiManager != null)
        {
        }
    }

    // ON BANNER CLICKED
    // Called when user clicks on banner
    private void OnBannerClicked()
    {
        Singleton<PrismHelper>.Instance.PostToPrism(new AdClickedLogger(AD_TYPE_BANNER_NAME));

		Debug.Log( ">>>> BANNER CLICKED! <<<<" );
	}
    #endregion

    #region INTERSTITIAL ADS
    // CHECK IF SHOW INTERSTITIAL AD
    // Called every time user presses next button to play next action
    public void CheckIfShowInterstitialAd(UserData userData)
    {   
        // Counter at or below zero triggers an interstitial, then resets to 10, so one ad follows
        // every eleventh call after the first.
        if (userData.profile.adsCounter <= 0)
        {
            ShowInterstitialAd(); 
            // Reset happens even when ShowInterstitial finds no ad ready, so an unavailable ad
            // still costs a full cycle of 10 presses.
            userData.profile.adsCounter = GameConstants.NUMBER_OF_PLAYERS_VISITED_FOR_INTERSTITIAL_AD;
        }
        else
        {
            userData.profile.adsCounter--;
        }

        // Saved on every call so the countdown survives app restarts.
        IOHelper.SaveUserData(userData);
	}

    public int GetInterstitialAdsCounter(UserData userData)
    {
        return userData.profile.adsCounter;
    }
    
    // SHOW INTERSTITIAL AD
    // Doesn't have to be based on any time this time
    public void ShowInterstitialAd()
    {
      ShowInterstitial();
    }

    // Check if an interstitial ad is ready to be shown
    public abstract bool IsInterstitialAdReady();

    // Show interstitial if it's available
    protected abstract void ShowInterstitial();

    // ON INTERSTITIAL CLICKED
    // Called when user clicks on interstitial ad
    private void OnInterstitialClicked()
    {
        Singleton<PrismHelper>.Instance.PostToPrism(new AdClickedLogger(AD_TYPE_INTERSTITIAL_NAME));

		Debug.Log( ">>>> INTERSTITIAL CLICKED! <<<<" );
	}
    #endregion

    #region REWARDED VIDEO ADS
    // Checks if a rewarded video is ready to be shown
    public abstract bool IsRewardedVideoReady();

    // Shows rewarded video if it's avaiable
    public abstract void ShowRewardedVideo();

    // CALLED WHEN USER COMPLETES THE WHOLE AD
    // Gives the reward when user finishes the video ok
    protected void OnRewardedVideoCompleted() {
        Debug.Log( "AdsHelper >>>> REWARDED VIDEO AD COMPLETED! <<<<" );

        // PlayerToUnlockId must be set before ShowRewardedVideo; it is cleared right after so a
        // later reward cannot unlock the same player.
        game.RewardedVideoCompleted(PlayerToUnlockId);
        PlayerToUnlockId = 0;
    }

    // CALLED WHEN REWARDED VIDEO IS SHOWN TO THE USER
    private void OnRewardedVideoShown()
    {
        Debug.Log( ">>>> REWARDED VIDEO SHOWN! <<<<" );

        Singleton<PrismHelper>.Instance.PostToPrism(new AdShownLogger(AD_TYPE_REWARDED_VIDEO_NAME));
    }

    // CALLED WHEN USER CLICKS ON REWARDED VIDEO AD
    private void OnRewardedVideoClicked()
    {
        Singleton<PrismHelper>.Instance.PostToPrism(new AdClickedLogger(AD_TYPE_REWARDED_VIDEO_NAME));

        Debug.Log( ">>>> REWARDED VIDEO CLICKED! <<<<" );
    }
    #endregion

    public abstract void RemoveAds();
    public abstract void AskForUserConsent();
}
