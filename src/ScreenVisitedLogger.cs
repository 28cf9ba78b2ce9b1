/*
 * Screen-visit analytics event with the screen name and optional club and player ids, both 0 by
 * default.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class ScreenVisitedLogger : SeltadexLogger
{
	public string screenName;
	public int club_id;
	public int player_id;

    /// <summary>
    /// Fixed name strings exposed for callers; the constructor itself never reads them.
    /// </summary>
    public const string FTUE_SKIP_BUTTON = "ftue_skip";
    public const string FTUE_CONTINUE_BUTTON = "ftue_continue";
    public const string FTUE_ALLOW_NOTIFICATIONS = "ftue_allow_notifications";
    public const string FTUE_DISABLE_NOTIFICATIONS = "ftue_disable_notifications";

    public const string CAROUSEL_PLAYER_CLICKED = "carousel_player";
    public const string CAROUSEL_CLUB_CLICKED = "carousel_club";

    public ScreenVisitedLogger(string screenName, int clubId = 0, int playerId = 0) : base(PrismHelper.PrismEvents.ScreenVisited)
	{
		this.screenName = screenName;
		this.club_id = clubId;
		this.player_id = playerId;
	}
}
