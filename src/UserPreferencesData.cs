/*
 * Serializable user preferences whose constructor sets the defaults: language "eng", British pound
 * currency, metric units, weekly wages and all notifications.
 */
using UnityEngine.Purchasing;

[System.Serializable]
public class UserPreferencesData
{
	public UserPreferencesData()
	{
		language = "eng";
		currencyId = CurrencyUtilities.CURRENCY_CODE_BRITISH_POUND;
		units = PlayerUtilities.UnitsValue.Metric;
		wage = PlayerUtilities.WageValue.Weekly;
        notifications = NotificationsManager.NotificationsSettings.All;
	}

	public string language;
	public int currencyId;
	public PlayerUtilities.UnitsValue units;
	public PlayerUtilities.WageValue wage;
    public NotificationsManager.NotificationsSettings notifications;
    public string currentSubscription = string.Empty;
    /// <summary>
    /// Result comes from UnityEngine.Purchasing; GetUserSubscriptionLevel treats only Result.True
    /// as an active free trial.
    /// </summary>
    public Result activeFreeTrial = Result.Unsupported;
    public bool removedAds = false;
}
