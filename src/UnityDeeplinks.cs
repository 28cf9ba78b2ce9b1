using UnityEngine;

/// <summary>
/// The scene's deep-link receiver: the OS hands the link the app is opened with to onDeeplink.
/// It keeps the id from the app's share links, https://share-app.example/dl.html?p=PLAYER_ID (or
/// c=CLUB_ID for a club), and tells Game. A link with no valid id clears any earlier one.
/// </summary>
public class UnityDeeplinks : MonoBehaviour
{
    private const string SHARE_LINK = "https://share-app.example/dl.html?";

    private static int playerId = -1;
    private static int clubId = -1;

    public void onDeeplink(string url)
    {
        playerId = GetLinkId(url, "p");
        clubId = GetLinkId(url, "c");

        Game game = FindObjectOfType<Game>();
        if (HasLinkSet() && game != null)
        {
            game.OnDeepLink();
        }
    }

    public static bool HasLinkSet()
    {
        return IsPlayerLink() || IsClubLink();
    }

    public static bool IsPlayerLink()
    {
        return playerId > 0;
    }

    public static bool IsClubLink()
    {
        return clubId > 0;
    }

    /// <summary>
    /// Reading the id clears the link, so it is handled only once.
    /// </summary>
    public static int GetPlayerID()
    {
        int id = playerId;
        playerId = clubId = -1;
        return id;
    }

    public static int GetClubID()
    {
        int id = clubId;
        playerId = clubId = -1;
        return id;
    }

    private static int GetLinkId(string url, string parameterName)
    {
        if (url != null && url.StartsWith(SHARE_LINK))
        {
            foreach (string parameter in url.Substring(SHARE_LINK.Length).Split('&'))
            {
                int id;
                if (parameter.StartsWith(parameterName + "=") && int.TryParse(parameter.Substring(parameterName.Length + 1), out id) && id > 0)
                {
                    return id;
                }
            }
        }
        return -1;
    }
}
