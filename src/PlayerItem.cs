/*
 * The standard player list item, with an optional transfer strip that can show a completed move, a
 * loan or a rumour, and an optional age badge. Init hides the transfer strip. Callers then turn on
 * each extra by calling SetTransferInfo or SetBirthdayInfo after Init.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;
using DG.Tweening;

public class PlayerItem : PlayerItemBase
{
    [Header("Player Item")]
    [SerializeField] GameObject transferArea = null;
    [SerializeField] Image transferIcon = null;
    [SerializeField] TextMeshProUGUI textClubTo = null;
    [SerializeField] GameObject birthdayArea = null;
    [SerializeField] TextMeshProUGUI birthdayText = null;

    public override void Init(Game game, Player player)
    {
        base.Init(game, player);

        // Hidden by default so a plain list shows no transfer details unless SetTransferInfo is
        // called.
        transferArea.SetActive(false);
    }

    /// <summary>
    /// For a rumour, the strip shows the rumoured destination club. For a completed move it shows
    /// the club the player came from, with a loan or done icon, because the player's current club
    /// is already on the main line.
    /// </summary>
    public void SetTransferInfo(bool isRumour)
    {
        transferArea.SetActive(true);
        if (isRumour)
        {
            transferIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-transfer-rumour");
            textClubTo.text = player.GetClubRumouredName();
        }
        else
        {
            if (player.is_loan)
            {
                transferIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-transfer-loan");
            }
            else
            {
                transferIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-transfer-done");
            }
            textClubTo.text = player.GetClubFromName();
        }
    }

    /// <summary>
    /// Shows the birthday area and fills it with the player's age as a plain number.
    /// </summary>
    public void SetBirthdayInfo()
    {
        birthdayArea.SetActive(true);

        birthdayText.text = string.Format("{0}", player.GetAge());
    }
}
