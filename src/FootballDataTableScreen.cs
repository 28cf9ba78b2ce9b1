/*
 * Shows a league table. The competition title comes from the first entry and the flag from the
 * country id, followed by one row per entry in ascending overall_league_position. The inputs are
 * then recorded in this screen's navigation parameters.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class FootballDataTableScreen : ScreenBase
{
    //Header
    [SerializeField]
    private TextMeshProUGUI competitionName;

    [SerializeField]
    private Image countryFlag;
    
    [SerializeField]
    private RectTransform elementsParent;

    public void Init(Game game, FootballDataTableInfo[] tableInfoArray, int countryId)
    {
        base.Init(game);
        
        // Expects at least one entry, since the title is taken from the first.
        competitionName.text = FootballDataUtil.GetCompetitionFullName(tableInfoArray[0]);
        countryFlag.sprite = game.SpritePool.GetFlagSprite(NationsLookup.GetNationIdFromFootballDataCountryId(countryId));

        // Array.Sort works in place, so the array stored in the navigation parameters below is the
        // sorted one.
        Array.Sort(tableInfoArray, (tableInfo1, tableInfo2) => tableInfo1.overall_league_position.CompareTo(tableInfo2.overall_league_position));
        for (int i = 0; i < tableInfoArray.Length; i++)
        {
            UiUtilities.AddFootballDataTableElement(game, tableInfoArray[i], elementsParent);
        }
        
        NavigationParameters np = game.NavigationManager.GetNavigationParameters(ScreenName);
        np.footballDataTableInfoArray = tableInfoArray;
        np.footballDataCountryId = countryId;
        game.NavigationManager.AddNavigationParameters(ScreenName, np);
    }
}
