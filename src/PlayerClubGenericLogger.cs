/*
 * Generic player or club analytics event that pairs an object id with an action type string. The
 * caller picks the event id, for example PlayerEvent or ClubEvent, instead of it being fixed by
 * the class.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class PlayerClubGenericLogger : SeltadexLogger
{
    public int object_id;
    public string type;

    /// <summary>
    /// Predefined values for the type field; they travel as plain strings in the JSON body.
    /// </summary>
    public const string PLAYER_FAVOURITED = "player_fav";
    public const string PLAYER_UNFAVOURITED = "player_unfav";
    public const string PLAYER_UNLOCKED = "player_unlocked";
    public const string CLUB_MAIN = "club_main";
    public const string CLUB_FAVOURITED = "club_fav";
    public const string CLUB_UNFAVOURITED = "club_unfav";
    public const string CLICKED_SIMILAR_PLAYER = "clicked_similar_player";
    public const string CLICKED_RECOMMENDED_PLAYER = "clicked_recommended_player";
    public const string CLICKED_PLAYER_DYNAMIC_LIST = "clicked_player_dynamic_list";

    public PlayerClubGenericLogger(PrismHelper.PrismEvents eventId, int id, string type) : base(eventId)
	{
        this.object_id = id;
        this.type = type;
	}
}
