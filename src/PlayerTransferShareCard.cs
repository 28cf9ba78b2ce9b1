/*
 * Share card for a completed transfer of a player to a club. It sets up the same club colours,
 * "to" label and club flag as the rumour card. Its message always uses the single "name text
 * club..." form.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerTransferShareCard : PlayerShareCardBase
{
    [Header("PlayerTransferShareCard")]
    [SerializeField] Image clubBackgroundImage = null;
    [SerializeField] TMPro.TextMeshProUGUI clubTransferName = null;
    [SerializeField] Image clubTransferNationFlag = null;

    Club club;

    public void Create(Game game, Player player, Club club)
    {
        base.Create(game, player);

        this.club = club;

        // Club colours
        UiUtilities.GetBackgroundAndTextColours(club, out Color backgroundColour, out Color textColour);
        clubBackgroundImage.color = backgroundColour;

        clubTransferName.color = textColour;
        clubTransferName.text = Singleton<LocalisationManager>.Instance.GetString("SharePlayerRumour_To") + " " + club.ClubName;

        // A nation id of zero or less hides the flag image.
        if (club.ClubNation > 0)
        {
            clubTransferNationFlag.sprite = game.SpritePool.GetFlagSprite(club.ClubNation);
        }
        else
        {
            clubTransferNationFlag.gameObject.SetActive(false);
        }
    }

    public override string BuildCardMessage()
    {
        string message = BuildMessage();
        string deepLink = BuildDeepLink();
        string hashTags = BuildHashTags();
       
        // Order: message, hashtags, deep link; the player's name is already inside the message.
        string cardMessage = string.Format("{0} {1} {2}", message, hashTags, deepLink);
        return cardMessage;
    }

    protected override string BuildMessage()
    {
        if (playerMessages.Count > 0)
        {
            // Any pick yields the chosen message as text, followed by the hashtags and the link
            // on the card.
            int msgIndex = Random.Range(0, playerMessages.Count);
            // Every pick gives, for example, "Full Name joins Club..." when the chosen key
            // localises to "joins".
            return string.Format("{0} {1} {2}...", player.GetFullName(),
              Singleton<LocalisationManager>.Instance.GetString(playerMessages[msgIndex]), club.ClubName);
        }
        return string.Empty;
    }
}
