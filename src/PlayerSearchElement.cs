/*
 * Shows one player in search results and opens that player's page when tapped. Init wires the
 * click handler through the base class and then resets the search source and analytics flags to
 * their defaults. Callers therefore have to set SearchSource, SimilarPlayer, RecommendedPlayer or
 * DynamicListName after Init, not before. A tap sends a player-id search tagged with SearchSource,
 * then posts at most one analytics event chosen from those flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSearchElement : PlayerElementBase
{
    [SerializeField]
    private RectTransform positionContainer;

    [SerializeField]
    private Image separator;

    public GameConstants.SEARCH_SOURCE SearchSource { get; set; }
    public bool SimilarPlayer { get; set; }
    public bool RecommendedPlayer { get; set; }
    public string DynamicListName { get; set; }

    public void Init(Game game, Player player)
    {
        // The base Init takes PlayerClicked as the tap callback.
        Init(game, player, PlayerClicked);

        // These resets run after the base Init, so any value set before Init is lost.
        SearchSource = GameConstants.SEARCH_SOURCE.NONE;
        SimilarPlayer = false;
        RecommendedPlayer = false;
        DynamicListName = string.Empty;
    }

    private void PlayerClicked()
    {
        // The search is tagged with the current SearchSource, so a value set after Init reaches
        // the request.
        game.GameRequester.PerformSearchForPlayerId(player.StaffID, 1, SearchSource, -1);
        CheckPrismEvent();
    }

    public void HideSeparator()
    {
        separator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Swaps the nation flag for a position badge. The container is shown even when the player has
    /// no best position, in which case it stays empty.
    /// </summary>
    public void ShowPlayerBestPosition()
    {
        nationFlag.gameObject.SetActive(false);

        positionContainer.gameObject.SetActive(true);

        PlayerPosition bestPosition = player.GetBestPosition();

        if (bestPosition != null)
        {
            UiUtilities.AddPlayerPositionElement(game.PrefabPool, bestPosition, positionContainer);
        }
    }

    /// <summary>
    /// The flags are checked in a fixed priority: similar beats recommended, which beats a dynamic
    /// list. With none set, nothing is posted. With DynamicListName "top", the action is
    /// "clicked_player_dynamic_list_top".
    /// </summary>
    private void CheckPrismEvent()
    {
        if (SimilarPlayer)
        {
            Singleton<PrismHelper>.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent, player.StaffID, "clicked_similar_player"));
        }
        else if (RecommendedPlayer)
        {
            Singleton<PrismHelper>.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent, player.StaffID, "clicked_recommended_player"));
        }
        else if (!string.IsNullOrEmpty(DynamicListName))
        {
            string action = "clicked_player_dynamic_list_" + DynamicListName;
            Singleton<PrismHelper>.Instance.PostToPrism(new PlayerClubGenericLogger(PrismHelper.PrismEvents.PlayerEvent, player.StaffID, action));
        }
    }
}
