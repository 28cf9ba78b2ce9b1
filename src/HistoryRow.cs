/*
 * Renders one row of a player's career history from a PlayerHistory record: year, club nation
 * flag, club name, appearances and goals. A loan icon is placed after the club name when the spell
 * was a loan. Clicking the club runs a club search through the game's requester using the stored
 * record's club ID. OnDestroy removes that listener.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class HistoryRow : WidgetBase
{
    [SerializeField]
    TextMeshProUGUI yearText;

    [SerializeField]
    Image nationFlag;

    [SerializeField]
    TextMeshProUGUI clubNameText;

    [SerializeField]
    RectTransform loanIcon;

    [SerializeField]
    Button clubButton;

    [SerializeField]
    TextMeshProUGUI appsText;

    [SerializeField]
    TextMeshProUGUI goalsText;

    private Game game;
    private PlayerHistory playerHistory;


    public void Init(Game game, PlayerHistory playerHistory)
    {
        this.game = game;
        this.playerHistory = playerHistory;

        // Formatting with "{0}" turns the numeric year into its plain text form; apps and goals
        // below are handled the same way.
        yearText.text = string.Format("{0}", playerHistory.StaffHistoryYear);
        nationFlag.sprite = game.SpritePool.GetFlagSprite(playerHistory.ClubNation);
        clubNameText.text = playerHistory.ClubName;
        appsText.text = string.Format("{0}", playerHistory.StaffHistoryApps);
        goalsText.text = string.Format("{0}", playerHistory.StaffHistoryGoals);

        if (playerHistory.StaffHistoryOnLoan)
        {
            // If player is on loan, show the icon.
            UiUtilities.ShowIconAfterText(loanIcon, clubNameText, 15);
        }

        // Every call to Init adds another listener, so calling it twice on one row would start two
        // searches per click.
        clubButton.onClick.AddListener(OnClubClicked);
    }

    private void OnClubClicked()
    {
        int clubId = playerHistory.StaffHistoryClub;
        game.GameRequester.PerformSearchForClubId(clubId, 1, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    protected override void OnDestroy()
    {
        clubButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
