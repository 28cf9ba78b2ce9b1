/*
 * A tappable row that shows one player's name, club, flag, rating and club colours. It can also
 * show a trending icon and a rumours icon after the name. The click action comes from the caller,
 * and OnDestroy removes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerElementBase : WidgetBase
{
    protected Game game;
    protected Player player;
    [SerializeField] protected Button button = null;
    [SerializeField] protected TextMeshProUGUI textPlayerName = null;
    [SerializeField] protected TextMeshProUGUI textClub = null;
    [SerializeField] protected TextMeshProUGUI textCA = null;
    [SerializeField] protected Image imageCA = null;
    [SerializeField] protected Image nationFlag = null;
    [SerializeField] protected Image logoBlock = null;
    [SerializeField] protected RectTransform trendingIconTransform = null;
    [SerializeField] protected RectTransform rumomursIconTransform = null;

    public void Init(Game game, Player player, UnityAction onClickCallback)
    {
        this.game = game;
        this.player = player;
        // The caller's action is added as a listener, so calling Init more than once stacks
        // actions.
        button.onClick.AddListener(onClickCallback);
        
        textPlayerName.text = player.GetFullName();

        textClub.text = player.GetClubName();
        // The flag image may be absent from some layouts, so it is only filled when assigned.
        if (nationFlag != null)
        {
            nationFlag.sprite = game.SpritePool.GetFlagSprite(player.GetNationDeclared());
        }

        UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, player.GetCurrentAbility(), imageCA, textCA);
        UiUtilities.AddPlayerColoursToClubLogoBlock(player, logoBlock);

        // Records whether the trending icon was placed, so the rumours icon can be positioned
        // after it rather than on top of it.
        bool trendingIconShown = false;

        if (game.IsTrendingPlayer(player.StaffID))
        {
            trendingIconShown = true;
            UiUtilities.ShowIconAfterText(trendingIconTransform, textPlayerName, 15);
        }

        // Only players with at least one rumour get the rumours icon.
        if (player.RumourCount > 0)
        {
            UiUtilities.ShowPlayerRumoursIcon(rumomursIconTransform, textPlayerName, trendingIconShown);
        }
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }
}
