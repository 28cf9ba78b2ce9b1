/*
 * Loads fixtures for one league from the day after the current date through 31 December of that
 * day's year.
 */
using System;
using UnityEngine;

public class FootballDataFixturesTab : FootballDataTabBase
{
    public override void Init()
    {
        base.Init();
        string tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
        const int leagueId = 62;
        // The end date uses tomorrow's year, so a request made on 31 December spans the whole of
        // the following year. Both dates use yyyy-MM-dd format.
        string webRequest = "https://apifootball.com/api/?action=get_events&APIkey=" + "YOUR_FOOTBALL_DATA_API_KEY" + "&league_id=" + leagueId + "&from=" + tomorrow + "&to=" + new DateTime(DateTime.Now.AddDays(1).Year, 12, 31).ToString("yyyy-MM-dd");

        GetFootballData(webRequest);
    }
}
