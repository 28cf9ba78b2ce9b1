/*
 * Renders one standings row: position, decoded club name, played, won, drawn, lost, goal
 * difference and points. Tapping the club name looks the club up by that decoded name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataTableElement : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI textPosition;
    [SerializeField]
    private TextMeshProUGUI textClub;
    [SerializeField]
    private Button buttonClub;
    [SerializeField]
    private TextMeshProUGUI textPlayed;
    [SerializeField]
    private TextMeshProUGUI textWins;
    [SerializeField]
    private TextMeshProUGUI textDraws;
    [SerializeField]
    private TextMeshProUGUI textLost;
    [SerializeField]
    private TextMeshProUGUI textGoalDifference;
    [SerializeField]
    private TextMeshProUGUI textPoints;

    private Game game;
    private string clubName;

    public void Init(Game game, FootballDataTableInfo tableInfo)
    {
        this.game = game;

        textPosition.text = string.Format("{0}", tableInfo.overall_league_position);
        // The decoded name is both displayed and kept, so the click lookup uses the same text the
        // user sees.
        textClub.text = clubName = FootballDataUtil.DecodeClubName(tableInfo.team_name);
        textPlayed.text = string.Format("{0}", tableInfo.overall_league_payed);
        textWins.text = string.Format("{0}", tableInfo.overall_league_W);
        textDraws.text = string.Format("{0}", tableInfo.overall_league_D);
        textLost.text = string.Format("{0}", tableInfo.overall_league_L);
        // Goal difference is computed here as goals for minus goals against. For example, 30 for
        // and 22 against shows "8", and 18 for and 25 against shows "-7".
        textGoalDifference.text = string.Format("{0}", tableInfo.overall_league_GF - tableInfo.overall_league_GA);
        textPoints.text = string.Format("{0}", tableInfo.overall_league_PTS);

        buttonClub.onClick.AddListener(OnClubClicked);
    }

    private void OnClubClicked()
    {
        FootballDataUtil.OnClubClicked(game, clubName);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        buttonClub.onClick.RemoveAllListeners();
    }
}
