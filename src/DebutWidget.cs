/*
 * Shows a player's debut match as a title, a formatted date and a "home - away" teams line. For
 * club matches it places two invisible-width buttons over the two team names in that line, so
 * tapping a name searches for that club's id. For internationals the buttons are neither activated
 * nor wired, so the names stay plain text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DebutWidget : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI titleText;
    [SerializeField]
    private TextMeshProUGUI dateText;
    [SerializeField]
    private TextMeshProUGUI teamsText;
    [SerializeField]
    private Button playerTeamButton;
    [SerializeField]
    private Button otherTeamButton;

    private Game game;
    private int playerTeamId;
    private int otherTeamId;

    public void Init(Game game, string title, string date, int playerTeamId, string playerTeamName, int otherTeamId,
        string otherTeamName, bool isInternational)
    {
        this.game = game;
        this.playerTeamId = playerTeamId;
        this.otherTeamId = otherTeamId;

        titleText.text = title;
        // The date string is reformatted as day, abbreviated month name and four-digit year.
        dateText.text = StringUtilities.FormatStringDate(date, "{0:dd MMM yyyy}");
        teamsText.text = playerTeamName + " - " + otherTeamName;

        if (!isInternational)
        {
            playerTeamButton.gameObject.SetActive(true);
            otherTeamButton.gameObject.SetActive(true);
            playerTeamButton.onClick.AddListener(OnPlayerTeamClicked);
            otherTeamButton.onClick.AddListener(OnOtherTeamClicked);

            // The widths come from TextMeshPro's preferred-size measurement, in the text's own
            // font and size. The whole line is measured, and each name is measured on its own.
            var fullTextWidth = teamsText.GetPreferredValues()[0];
            var playerTeamWidth = teamsText.GetPreferredValues(playerTeamName)[0];
            var otherTeamWidth = teamsText.GetPreferredValues(otherTeamName)[0];

            var playerTeamButtonTs = playerTeamButton.transform as RectTransform;
            playerTeamButtonTs.sizeDelta = new Vector2(playerTeamWidth, playerTeamButtonTs.sizeDelta.y);

            // The other team's name ends the line, so it starts at the full width minus its own
            // width. For example, a full width of 200 and an other-team width of 90 put the button
            // at x = 110 with width 90. The player button keeps its x and only takes the first
            // name's width.
            var otherTeamXPosition = (fullTextWidth - otherTeamWidth);

            var otherTeamButtonTs = otherTeamButton.transform as RectTransform;
            otherTeamButtonTs.sizeDelta = new Vector2(otherTeamWidth, otherTeamButtonTs.sizeDelta.y);
            otherTeamButtonTs.anchoredPosition = new Vector2(otherTeamXPosition, otherTeamButtonTs.anchoredPosition.y);
        }
    }

    private void OnPlayerTeamClicked()
    {
        game.GameRequester.PerformSearchForClubId(playerTeamId);
    }

    private void OnOtherTeamClicked()
    {
        game.GameRequester.PerformSearchForClubId(otherTeamId);
    }

    protected override void OnDestroy()
    {
        playerTeamButton.onClick.RemoveAllListeners();
        otherTeamButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
