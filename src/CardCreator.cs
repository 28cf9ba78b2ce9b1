/*
 * Builds a shareable picture card for a player, a rumoured move or a transfer, then shares it.
 * Each public method instantiates its card prefab under cardsParent, fills it with the game data,
 * posts a share event with the player (and club) ids, and passes the card and its text message to
 * a coroutine. At the end of the frame the coroutine copies the card's on-screen rectangle from
 * the frame into a texture. In the editor it writes that texture to a PNG file; elsewhere it hands
 * it to NativeShare along with the message.
 */
using System.Collections;
using UnityEngine;

public class CardCreator : MonoBehaviour
{
    protected Game game;

    /// <summary>
    /// New cards are parented with worldPositionStays false, so they take their placement from this
    /// transform rather than keeping the prefab's own world position.
    /// </summary>
    [SerializeField] RectTransform cardsParent = null;

    public void CreatePlayerCard(Game game, Player player)
    {
        GameObject cardPrefab = game.PrefabPool.GetPrefab("UI/Share/PlayerShareCard");
        GameObject newCard = GameObject.Instantiate(cardPrefab);
        newCard.transform.SetParent(cardsParent, false);

        PlayerShareCard cardScript = newCard.GetComponent<PlayerShareCard>();
        cardScript.Create(game, player);

        // The share event is posted now, before any pixels are captured, because the capture only
        // runs later inside the coroutine.
        Singleton<PrismHelper>.Instance.PostToPrism(new SocialSharedLogger("player_card", player.StaffID));
        CreateAndShareCard(newCard, cardScript.BuildCardMessage());
    }

    public void CreatePlayerRumourCard(Game game, Player player, Club club)
    {
        GameObject cardPrefab = game.PrefabPool.GetPrefab("UI/Share/PlayerRumourShareCard");
        GameObject newCard = GameObject.Instantiate(cardPrefab);
        newCard.transform.SetParent(cardsParent, false);

        PlayerRumourShareCard cardScript = newCard.GetComponent<PlayerRumourShareCard>();
        cardScript.Create(game, player, club);

        Singleton<PrismHelper>.Instance.PostToPrism(new SocialSharedLogger("rumour_player_card", player.StaffID, club.ClubID));
        CreateAndShareCard(newCard, cardScript.BuildCardMessage());
    }

    public void CreatePlayerTransferCard(Game game, Player player, Club club)
    {
        GameObject cardPrefab = game.PrefabPool.GetPrefab("UI/Share/PlayerTransferShareCard");
        GameObject newCard = GameObject.Instantiate(cardPrefab);
        newCard.transform.SetParent(cardsParent, false);

        PlayerTransferShareCard cardScript = newCard.GetComponent<PlayerTransferShareCard>();
        cardScript.Create(game, player, club);

        Singleton<PrismHelper>.Instance.PostToPrism(new SocialSharedLogger("transfer_player_card", player.StaffID, club.ClubID));
        CreateAndShareCard(newCard, cardScript.BuildCardMessage());
    }

    private void CreateAndShareCard(GameObject card, string message)
    {
        StartCoroutine(CreateAndShareCardCorutine(card, message));
    }

    private IEnumerator CreateAndShareCardCorutine(GameObject card, string message)
    {
        // ReadPixels reads the current frame, so it waits until rendering has finished; otherwise
        // the newly created card would not yet be drawn.
        yield return new WaitForEndOfFrame();

        RectTransform rectTransform = card.GetComponent<RectTransform>();
        var screenRect = GetScreenCoordinates(rectTransform);
        // The size is floored to whole pixels, so a 400.7 by 700.2 rectangle gives a 400 by 700
        // texture.
        var screenImage = new Texture2D(Mathf.FloorToInt(screenRect.width), Mathf.FloorToInt(screenRect.height));
        screenImage.ReadPixels(screenRect, 0, 0);
        screenImage.Apply();

        // In the editor the image goes to ShareCard.png in persistentDataPath, and the path is
        // logged.
        if (Application.isEditor)
        {
            var dataToSave = screenImage.EncodeToPNG();
            var destination = Application.persistentDataPath + "/ShareCard.png";
            System.IO.File.WriteAllBytes(destination, dataToSave);
            Debug.Log(destination);
        }
        else
        {
            NativeShare.ShareTexture(screenImage, string.Empty, message, string.Empty);
        }
        // The texture is only needed for this one share, so it is destroyed once the save or share
        // call returns.
        Destroy(screenImage);
    }

    private Rect GetScreenCoordinates(RectTransform uiElement)
    {
        var worldCorners = new Vector3[4];
        uiElement.GetWorldCorners(worldCorners);
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right in that order,
        // so corners 0 and 2 span the rectangle; corners (100,200) and (500,900) give
        // Rect(100,200,400,700).
        return new Rect(worldCorners[0].x, worldCorners[0].y, worldCorners[2].x - worldCorners[0].x, worldCorners[2].y - worldCorners[0].y);
    }
}
