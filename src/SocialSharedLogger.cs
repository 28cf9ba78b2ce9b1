/*
 * Share analytics event with the share type and optional player and club ids, each 0 unless
 * passed.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class SocialSharedLogger : SeltadexLogger
{
	public string share_type;
	public int player_id;
	public int club_id;

	public SocialSharedLogger(string share_type, int playerId = 0, int clubId = 0) : base(PrismHelper.PrismEvents.SocialShared)
	{
		this.share_type = share_type;
		this.player_id = playerId;
		this.club_id = clubId;
	}
}
