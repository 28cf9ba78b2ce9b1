/*
 * Shows a match's half-time score as "home - away".
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataActionHalfTime : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI textScore;

    public void Init(Game game, FootballDataMatch match)
    {
        textScore.text = string.Format("{0} - {1}", match.match_hometeam_halftime_score, match.match_awayteam_halftime_score);
    }
}
