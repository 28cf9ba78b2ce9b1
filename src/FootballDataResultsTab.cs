/*
 * Lists all matches for one day. It checks the shared cache before going to the network and stores
 * every result in that cache under the date string, failures included.
 */
using System;
using UnityEngine;

public class FootballDataResultsTab : FootballDataTabBase
{
    private DateTime date;
    private string dateStr;
    public void Init(DateTime date)
    {
        this.date = date;
        // The "yyyy-MM-dd" string serves as both the request date and the cache key.
        dateStr = date.ToString("yyyy-MM-dd");
        
        SetReloadWhenScrollingDown(() =>
        {
            RequestMatchesData();
        }, 0f);
    }

    public override void OnSelected()
    {
        base.OnSelected();
        
        // Check in the cache if the matches for the date are already loaded
        if (Singleton<FootballDataCache>.Instance.HasMatchesForDate(dateStr))
        {
            // A cached entry that is null or empty adds nothing and sends no new request.
            var matches = Singleton<FootballDataCache>.Instance.GetMatchesFromDate(dateStr);
            if (matches != null && matches.Length > 0)
            {
                base.AddMatches(matches);
            }
        }
        else
        {
            // Request path
            RequestMatchesData();
        }
    }
    
    private void RequestMatchesData ()
    {
        GetAllMatchesForDate(dateStr);
    }

    protected override void AddMatches(FootballDataMatch[] matches)
    {
        // Save Data
        Singleton<FootballDataCache>.Instance.AddMatchesForDate(dateStr, matches);
        base.AddMatches(matches);
    }

    protected override void OnError()
    {
        // Save Data
        Singleton<FootballDataCache>.Instance.AddMatchesForDate(dateStr, null);
        base.OnError();
    }
}
