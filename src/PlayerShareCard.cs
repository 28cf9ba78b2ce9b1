/*
 * General player share card: the base card plus the player's current club name. Its message puts
 * the player's full name before the randomly chosen text.
 */
using TMPro;
using UnityEngine;

public class PlayerShareCard : PlayerShareCardBase
{
    [Header("PlayerShareCard")]
    [SerializeField] TextMeshProUGUI clubName = null;

    public override void Create(Game game, Player player)
    {
        base.Create(game, player);

        // Club name
        clubName.text = player.GetClubName();
    }

    public override string BuildCardMessage()
    {
        string message = BuildMessage();
        string deepLink = BuildDeepLink();
        string hashTags = BuildHashTags();

        // Result: "Full Name - message #tag1 #tag2 link".
        string cardMessage = string.Format("{0} - {1} {2} {3}", player.GetFullName(), message, hashTags, deepLink);
        return cardMessage;
    }
}
