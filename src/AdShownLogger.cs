/*
 * Analytics event carrying the type of ad that was shown, sent under AdShown.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class AdShownLogger : SeltadexLogger
{
	public string ad_type;

	public AdShownLogger(string type) : base(PrismHelper.PrismEvents.AdShown)
	{
		ad_type = type;
	}
}
