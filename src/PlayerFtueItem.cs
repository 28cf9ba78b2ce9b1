/*
 * A selectable player entry on the first-run screen for choosing favourites. It shows a tick that
 * the owning screen switches on or off. It also shows an icon that marks whether the player came
 * from the popular players list. A click is sent back to the owning screen, which decides the
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerFtueItem : PlayerItemBase
{
    [Header("Player Ftue Item")]
    [SerializeField] Image tickIcon = null;
    [SerializeField] Image playerIcon = null;

    FtueChooseFavouritesScreen screenOwner;

    public void Init(Game game, Player player, FtueChooseFavouritesScreen screenOwner)
    {
        base.Init(game, player);

        this.screenOwner = screenOwner;

        // Every item starts unticked; the owner calls SetSelected to tick it.
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes-off");

        // Popular players get the trending icon; all others get the team icon.
        if (game.FtueManager.PopularPlayers.Contains(player))
        {
            playerIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-trending");
        }
        else
        {
            playerIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-team");
        }
    }

    /// <summary>
    /// Replaces the base search-and-track click, so tapping here only reports the player's id to
    /// the owning screen.
    /// </summary>
    protected override void OnPlayerClicked()
    {
        screenOwner.OnPlayerSelected(player.StaffID);
    }

    public void SetSelected()
    {
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes");
    }

    public void SetUnselected()
    {
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes-off");
    }

    /// <summary>
    /// Lets the owning screen match items to the ids it has selected.
    /// </summary>
    public int GetPlayerId()
    {
        return player.StaffID;
    }
}
