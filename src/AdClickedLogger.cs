/*
 * Analytics event recording which kind of ad the user clicked, sent under the AdClicked id.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class AdClickedLogger : SeltadexLogger
{
    public string ad_type;

    public AdClickedLogger(string type) : base(PrismHelper.PrismEvents.AdClicked)
    {
        ad_type = type;
    }
}
