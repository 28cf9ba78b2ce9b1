/*
 * Sets up the PaperPlaneTools rate prompt with thresholds, localised texts and iOS review use.
 * IncreaseSearchCount and Show then act on the shared RateBox.Instance that Init configures.
 */
using PaperPlaneTools;
using UnityEngine;

public class ReviewAppHelper : MonoBehaviour
{
    /// <summary>
    /// Static fields rather than constants, so their values are read when Init runs.
    /// </summary>
    public static int DELAY_AFTER_INSTALL_HOURS = 96;
    public static int DELAY_AFTER_LAUNCH_HOURS = 72;
    public static int POSTPONE_COOLDOWN_HOURS = 120;

    public void Init ()
    {
        string storeUrl = RateBox.GetStoreUrl("YOUR_APPLE_APP_ID", "YOUR_ANDROID_PACKAGE_NAME");

        // The Rate box settings
        RateBoxConditions settings = new RateBoxConditions();
        // MinCustomEventsCount pairs with IncreaseSearchCount, which adds one per call, so three
        // calls reach the threshold of 3.
        settings.MinSessionCount = 2;
        settings.MinCustomEventsCount = 3;
        // Hours become seconds: 96 × 60 × 60 = 345600.
        settings.DelayAfterInstallInSeconds = DELAY_AFTER_INSTALL_HOURS * 60 * 60;
        // 72 × 60 × 60 = 259200 seconds.
        settings.DelayAfterLaunchInSeconds = DELAY_AFTER_LAUNCH_HOURS * 60 * 60;
        // 120 × 60 × 60 = 432000 seconds.
        settings.PostponeCooldownInSeconds = POSTPONE_COOLDOWN_HOURS * 60 * 60;
        settings.RequireInternetConnection = true;

        // The text displayed in the Rate box
        RateBoxTextSettings textSettings = new RateBoxTextSettings();
        // Texts are looked up when Init runs, so a later language change does not update them.
        textSettings.Title = Singleton<LocalisationManager>.Instance.GetString("RateApp_Title");
        textSettings.Message = Singleton<LocalisationManager>.Instance.GetString("RateApp_Message");
        textSettings.RateButtonTitle = Singleton<LocalisationManager>.Instance.GetString("RateApp_Rate");
        textSettings.PostponeButtonTitle = Singleton<LocalisationManager>.Instance.GetString("RateApp_RemindLater");

        RateBoxSettings rateBoxSettings = new RateBoxSettings();
        rateBoxSettings.UseIOSReview = true;

        // Initialise the Rate box
        RateBox.Instance.Init(storeUrl
                , settings
                , textSettings
                , rateBoxSettings);
    }

    public void IncreaseSearchCount()
    {
        RateBox.Instance.IncrementCustomCounter(1);
    }

    public void Show()
    {
        RateBox.Instance.Show();
    }
}
