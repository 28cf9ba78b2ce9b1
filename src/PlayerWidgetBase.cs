/*
 * Base for widgets that stand for one player. It holds the game and the player, and it holds
 * tracking settings that say where a click came from. Init resets those settings, so callers must
 * set SearchSource, SimilarPlayer, RecommendedPlayer or DynamicListName after Init. The default
 * click opens the player through a search and then posts at most one click event chosen by those
 * settings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerWidgetBase : WidgetBase
{
    protected Game game;
    protected Player player;
    /// <summary>
    /// Passed to the player search on click so the search knows where it was opened from.
    /// </summary>
    public GameConstants.SEARCH_SOURCE SearchSource { get; set; }
    public bool SimilarPlayer { get; set; }
    public bool RecommendedPlayer { get; set; }
    public string DynamicListName { get; set; }

    /// <summary>
    /// Subclasses override this and call base first, which resets all tracking settings to their
    /// defaults.
    /// </summary>
    public virtual void Init(Game game, Player player)
    {
        this.game = game;
        this.player = player;

        SearchSource = GameConstants.SEARCH_SOURCE.NONE;
        SimilarPlayer = false;
        RecommendedPlayer = false;
        DynamicListName = string.Empty;
    }

    protected virtual void OnPlayerClicked()
    {
        // The search runs before the event is logged, with the same arguments each subclass click
        // uses except the source.
        game.GameRequester.PerformSearchForPlayerId(player.StaffID, 1, SearchSource, -1);
        CheckPrismEvent();
    }

    /// <summary>
    /// Checks the settings in a fixed order: similar player first, then recommended, then dynamic
    /// list. Only the first match is posted. With DynamicListName "top", the event type is
    /// "clicked_player_dynamic_list_top".
    /// </summary>
    protected virtual void CheckPrismEvent()
    {
        if (SimilarPlayer)
        {
            Singleton<PrismHelper>.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent,
                player.StaffID,
                "clicked_similar_player"));
        }
        else if (RecommendedPlayer)
        {
            Singleton<PrismHelper>.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent,
                player.StaffID,
                "clicked_recommended_player"));
        }
        else if (!string.IsNullOrEmpty(DynamicListName))
        {
            string eventType = "clicked_player_dynamic_list_" + DynamicListName;

            Singleton<PrismHelper>.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent,
                player.StaffID,
                eventType));
        }
    }
}
