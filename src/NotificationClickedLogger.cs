/*
 * Analytics event for a tapped notification, carrying its name and type plus optional player and
 * club ids. Both ids default to 0 when the caller passes none.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class NotificationClickedLogger : SeltadexLogger
{
    public string notification_name;
    public string notification_type;
    public int player_id;
    public int club_id;

    public NotificationClickedLogger(string notification_name, string notification_type, int playerId = 0, int clubId = 0) : base(PrismHelper.PrismEvents.NotificationClicked)
    {
        this.notification_name = notification_name;
        this.notification_type = notification_type;
        this.player_id = playerId;
        this.club_id = clubId;
    }
}
