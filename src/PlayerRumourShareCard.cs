/*
 * Share card for a rumoured move of a player to a club. It adds the club's colours, a "to" label
 * with the club name and the club's flag to the base player card. Its message names the player and
 * the club and comes from a randomly picked text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerRumourShareCard : PlayerShareCardBase
{
    [Header("PlayerRumourShareCard")]
    [SerializeField] Image clubBackgroundImage = null;
    [SerializeField] TMPro.TextMeshProUGUI clubRumourName = null;
    [SerializeField] Image clubRumourNationFlag = null;

    Club club;

    public void Create(Game game, Player player, Club club)
    {
        base.Create(game, player);

        // The club is kept because BuildMessage runs later and reads its name.
        this.club = club;

        // Club colours
        UiUtilities.GetBackgroundAndTextColours(club, out Color backgroundColour, out Color textColour);
        clubBackgroundImage.color = backgroundColour;

        clubRumourName.color = textColour;
        clubRumourName.text = Singleton<LocalisationManager>.Instance.GetString("SharePlayerRumour_To") + " " + club.ClubName;

        // Clubs with a nation id of zero or less get no flag, so the flag image is hidden instead
        // of showing an empty sprite.
        if (club.ClubNation > 0)
        {
            clubRumourNationFlag.sprite = game.SpritePool.GetFlagSprite(club.ClubNation);
        }
        else
        {
            clubRumourNationFlag.gameObject.SetActive(false);
        }
    }

    public override string BuildCardMessage()
    {
        string message = BuildMessage();
        string deepLink = BuildDeepLink();
        string hashTags = BuildHashTags();

        // The player's name is already part of the message, so this card has no name prefix:
        // message, then hashtags, then the deep link.
        string cardMessage = string.Format("{0} {1} {2}", message, hashTags, deepLink);
        return cardMessage;
    }

    protected override string BuildMessage()
    {
        if (playerMessages.Count > 0)
        {
            int msgIndex = Random.Range(0, playerMessages.Count);
            // Entry 0 gives "Name text Club..."; any other entry gives the localised rumour label,
            // a colon, then "Name text Club!". With three entries, picks 1 and 2 use the second
            // form.
            if (msgIndex == 0)
            {
                return string.Format("{0} {1} {2}...", player.GetFullName(),
                  Singleton<LocalisationManager>.Instance.GetString(playerMessages[msgIndex]), club.ClubName);
            }
            else
            {
                return string.Format("{0}: {1} {2} {3}!", Singleton<LocalisationManager>.Instance.GetString("SharePlayerRumour_TransferRumour"), player.GetFullName(),
                  Singleton<LocalisationManager>.Instance.GetString(playerMessages[msgIndex]), club.ClubName);
            }
        }
        return string.Empty;
    }
}
