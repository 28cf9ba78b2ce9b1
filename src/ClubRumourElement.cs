/*
 * Builds a club row for a player's rumours list, showing the club's competition name and a share
 * button. Clicking the club closes the rumours dialog and starts a search for that club. Clicking
 * share builds a rumour card for the stored player and this club on a temporary share canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClubRumourElement : ClubElementBase
{
    [SerializeField]
    private Button shareButton;
    [SerializeField]
    private Image shareIcon;
    [SerializeField]
    private TMPro.TextMeshProUGUI divisionText;

    private Player player;
    private PlayerRumoursDialog playerRumoursDialog;

    /// <summary>
    /// Not an override, because it takes extra arguments, but it still runs the base initialisation
    /// first. The player and dialog it stores are used later by the click handlers.
    /// </summary>
    public void Init(Game game, Club club, Player player, PlayerRumoursDialog playerRumoursDialog)
    {
        base.Init(game, club);

        this.player = player;
        this.playerRumoursDialog = playerRumoursDialog;

        divisionText.text = club.ClubCompName;

        shareButton.onClick.AddListener(OnShareClicked);
        UiUtilities.AddShareIcon(shareIcon, game.SpritePool);

    }

    protected override void ClubClicked()
    {
        // The rumours dialog is told it is closing before the club search starts.
        playerRumoursDialog.Closing();
        game.GameRequester.PerformSearchForClubId(club.ClubID);
    }

    void OnShareClicked()
    {
        GameObject shareCardsCanvasPrefab = game.PrefabPool.GetPrefab("UI/Share/ShareCards");
        GameObject shareCardsCanvas = Instantiate(shareCardsCanvasPrefab);
        CardCreator cardCreator = shareCardsCanvas.GetComponent<CardCreator>();
        cardCreator.CreatePlayerRumourCard(game, player, club);
        // The share canvas is destroyed one second after it is created, not at once.
        Destroy(shareCardsCanvas, 1);
    }

    protected override void OnDestroy()
    {
        shareButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
