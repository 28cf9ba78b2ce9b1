/*
 * Renders one match row with the home and away names and scores, plus a status line. Tapping it
 * opens the match screen for the stored match.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataMatchElement : WidgetBase
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private Image liveIcon;
    [SerializeField]
    private TextMeshProUGUI textDate;
    [SerializeField]
    private TextMeshProUGUI textHomeClub;
    [SerializeField]
    private TextMeshProUGUI textAwayClub;
    [SerializeField]
    private TextMeshProUGUI textHomeScore;
    [SerializeField]
    private TextMeshProUGUI textAwayScore;

    private Game game;
    private FootballDataMatch match;

    public void Init(Game game, FootballDataMatch match)
    {
        this.game = game;
        this.match = match;

        // The status line follows a priority. A live match shows the live icon and its status. A
        // non-live match with any status shows that status. A match with no status shows its
        // kick-off time converted with the device's UTC offset.
        if (match.match_live == 1)
        {
            liveIcon.enabled = true;
            textDate.text = match.match_status;
        }
        else if (!string.IsNullOrEmpty(match.match_status))
        {
            textDate.text = match.match_status;
        }
        else
        {
            textDate.text = FootballDataUtil.GetMatchTimeInLocalTimeZone(match.match_time,game.GeolocationManager.UtcOffset);
        }

        textHomeClub.text = FootballDataUtil.DecodeClubName(match.match_hometeam_name);
        textAwayClub.text = FootballDataUtil.DecodeClubName(match.match_awayteam_name);
        // Each score goes through GetScoreFromMatch, so an empty or unplayed score is formatted
        // the same way for both sides.
        textHomeScore.text = FootballDataUtil.GetScoreFromMatch(match.match_hometeam_score);
        textAwayScore.text = FootballDataUtil.GetScoreFromMatch(match.match_awayteam_score);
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
