/*
 * A player card for a completed transfer that shows the move from the previous club to the current
 * club. It switches to a loan icon when the move is a loan.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerTransferCard : PlayerCardBase
{
    [Header("PlayerTransferCard")]
    [SerializeField] Image transferIcon = null;
    [SerializeField] TextMeshProUGUI clubToText = null;

    public override void Init(Game game, Player player)
    {
        base.Init(game, player);

        // Only loans change the icon; other transfers keep the sprite already set on the image.
        if (player.is_loan)
        {
            transferIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-transfer-loan");
        }

        // textClub from the base card is reused here for the club the player left, and clubToText
        // gets the current club.
        textClub.text = player.GetClubFromName();
        clubToText.text = player.GetClubName();
        // Uses the base card's secondary text colour.
        clubToText.color = textOtherColour;
    }
}
