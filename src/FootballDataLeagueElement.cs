/*
 * Shows a league header with the competition's full name, the match date as day and abbreviated
 * month, and the flag of the nation that the match's country id maps to.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataLeagueElement : WidgetBase
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private Image countryFlag;
    [SerializeField]
    private TextMeshProUGUI textLeagueName;
    [SerializeField]
    private TextMeshProUGUI textDate;

    public void Init(Game game, FootballDataMatch match)
    {
        textLeagueName.text = FootballDataUtil.GetCompetitionFullName(match);
        textDate.text = StringUtilities.FormatStringDate(match.match_date, "{0:dd MMM}");
        countryFlag.sprite = game.SpritePool.GetFlagSprite(NationsLookup.GetNationIdFromFootballDataCountryId(match.country_id));
    }
}
