/*
 * Renders one match row in the newer layout, where a single box shows either the score or the
 * kick-off time and colours mark the match state. Tapping the row opens the match screen for this
 * match.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataMatchElementNew : WidgetBase
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private TextMeshProUGUI textStatus;
    [SerializeField]
    private TextMeshProUGUI textHomeClub;
    [SerializeField]
    private Image backgroundScoreOrTime;
    [SerializeField]
    private TextMeshProUGUI textScoreOrTime;
    [SerializeField]
    private TextMeshProUGUI textAwayClub;

    private Game game;
    private FootballDataMatch match;

    public void Init(Game game, FootballDataMatch match)
    {
        this.game = game;
        this.match = match;

        // The status text is cleared first, so the fixture branch, which never sets it, leaves it
        // empty.
        textStatus.text = string.Empty;
        textHomeClub.text = FootballDataUtil.DecodeClubName(match.match_hometeam_name);
        textAwayClub.text = FootballDataUtil.DecodeClubName(match.match_awayteam_name);

        string homeScore = FootballDataUtil.GetScoreFromMatch(match.match_hometeam_score);
        string awayScore = FootballDataUtil.GetScoreFromMatch(match.match_awayteam_score);
        // The score box starts as "home-away" in white. Only the fixture branch replaces it with a
        // time.
        textScoreOrTime.text = homeScore + "-" + awayScore;
        textScoreOrTime.color = Color.white;

        // Live is checked before status, so a live match with a status string still gets the live
        // colours. Any non-live match with a non-empty status is treated as finished.
        if (match.match_live == 1)
        {
            backgroundScoreOrTime.color = GameConstants.FOOTBALL_DATA_LIVE_MATCH_COLOUR;
            textStatus.text = match.match_status;
            textStatus.color = GameConstants.FOOTBALL_DATA_LIVE_MATCH_COLOUR;
        }
        else if (!string.IsNullOrEmpty(match.match_status))
        {
            backgroundScoreOrTime.color = GameConstants.FOOTBALL_DATA_FINISHED_MATCH_COLOUR;
            textStatus.text = match.match_status;
            textStatus.color = GameConstants.FOOTBALL_DATA_FINISHED_MATCH_COLOUR;
        }
        else
        {
            // A match with no status counts as a fixture. The box shows the kick-off time, shifted
            // by the geolocation UTC offset, in black on the fixture colour.
            backgroundScoreOrTime.color = GameConstants.FOOTBALL_DATA_FIXTURE_COLOUR;
            textScoreOrTime.text = FootballDataUtil.GetMatchTimeInLocalTimeZone(match.match_time, game.GeolocationManager.UtcOffset);
            textScoreOrTime.color = Color.black;
        }

        button.onClick.AddListener(OnMatchClicked);
    }

    private void OnMatchClicked()
    {
        game.UiManager.ShowFootballDataMatchScreen(match);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
