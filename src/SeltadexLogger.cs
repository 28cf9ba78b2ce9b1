/*
 * Base for app events whose event name is the enum identifier. It adds the user's subscription
 * level, read once when the event is built.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public class SeltadexLogger : PrismLogger
{
    public string subscription_level;

	public SeltadexLogger(PrismHelper.PrismEvents eventId) : base(eventId, PrismHelper.Instance.GetEventName(eventId))
	{
		this.subscription_level = PrismHelper.Instance.GetUserSubscriptionLevel();
	}
}
