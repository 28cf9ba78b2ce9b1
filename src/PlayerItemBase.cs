/*
 * Shared list item for a player: its name, rating, optional flag, a "nation, club, position" line
 * and a trending icon. Clicks go to the virtual OnPlayerClicked, so subclasses can change the
 * action while keeping this layout. OnDestroy removes the click listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerItemBase : PlayerWidgetBase
{
    [Header("Player Item Base")]
    [SerializeField] protected Button button = null;
    [SerializeField] protected Image imageCA = null;
    [SerializeField] protected TextMeshProUGUI textCA = null;
    [SerializeField] protected TextMeshProUGUI textPlayerName = null;
    [SerializeField] protected Image nationFlag = null;
    [SerializeField] protected TextMeshProUGUI textNationClubPosition = null;
    [SerializeField] protected RectTransform trendingIconTransform = null;
    [SerializeField] protected RectTransform rumomursIconTransform = null;

    public override void Init(Game game, Player player)
    {
        base.Init(game, player);

        // Bound to the virtual method, so a subclass override takes effect without rewiring the
        // button.
        button.onClick.AddListener(OnPlayerClicked);

        textPlayerName.text = player.GetFullName();

        // The flag image is optional in some layouts and is skipped when unassigned.
        if (nationFlag != null)
        {
            nationFlag.sprite = game.SpritePool.GetFlagSprite(player.GetNationDeclared());
        }

        // Builds the info line from its parts. A nation "ABC", club "Club" and position "Pos" give
        // "ABC, Club, Pos". With no nation it becomes "Club, Pos", and with no best position it
        // becomes "ABC, Club".
        string nationClubPosData = string.Empty;
        string nation = player.GetNationDeclaredNameThreeLetter();

        if (!string.IsNullOrEmpty(nation))
        {
            nationClubPosData = nation + ", ";
        }

        nationClubPosData = nationClubPosData + player.GetClubName();

        PlayerPosition position = player.GetBestPosition();

        if (position != null)
        {
            nationClubPosData = nationClubPosData + ", " + position.LocalisedString;
        }

        textNationClubPosition.text = nationClubPosData;

        UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, player.GetCurrentAbility(), imageCA, textCA);

        if (game.IsTrendingPlayer(player.StaffID))
        {
            UiUtilities.ShowIconAfterText(trendingIconTransform, textPlayerName, 15);
        }
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        
        base.OnDestroy();
    }
}
