/*
 * Sets the empty-state message: the players text when isPlayersTab is true, otherwise the clubs
 * text.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class NoFavouritesContent : MonoBehaviour
{
    [SerializeField]
    private TMPro.TextMeshProUGUI selectFavouritesText;

    public void Init(bool isPlayersTab)
    {
        if (isPlayersTab)
        {
            selectFavouritesText.text = Singleton<LocalisationManager>.Instance.GetFavouritesString("NoFavouritePlayersDescription");
        }
        else
        {
            selectFavouritesText.text = Singleton<LocalisationManager>.Instance.GetFavouritesString("NoFavouriteClubsDescription");
        }
    }
}
