using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class FootballDataAction
{
    public string time;

    /// <summary>
    /// Drops the last character of a time such as "45'" to give 45. It returns -1 when the time is
    /// empty, and 0 when what is left does not parse.
    /// </summary>
    public int TimeInt()
    {
        int result = -1;

        if (!string.IsNullOrEmpty(time))
        {
            // This assumes a one-character suffix. A bare "45" would become 4.
            string timeToInt = time.Remove(time.Length - 1);
            int.TryParse(timeToInt, out result);
        }
        return result;
    }

    // This is the base function of IsVald. We override this function in each inherited class and call this one first, due to the fact all actions share in this case the same parameter.
    public virtual bool IsValid()
    {
        return !string.IsNullOrEmpty(time);
    }
}

[System.Serializable]
public class FootballDataGoalscorer : FootballDataAction
{
    public string home_scorer;
    public string score;
    public string away_scorer;

    public override bool IsValid()
    {
        // A goal is valid when it has a time, a score and at least one scorer side.
        return base.IsValid() && !string.IsNullOrEmpty(score) && (!string.IsNullOrEmpty(home_scorer) || !string.IsNullOrEmpty(away_scorer));
    }

    public bool IsHomeGoal()
    {
        // Any non-empty home scorer marks the goal as a home goal.
        return !string.IsNullOrEmpty(home_scorer);
    }

    public string GetName()
    {
        return IsHomeGoal() ? FootballDataUtil.GetPlayerNameFromMatchAction(home_scorer) : FootballDataUtil.GetPlayerNameFromMatchAction(away_scorer);
    }
}

[System.Serializable]
public class FootballDataCard : FootballDataAction
{
    public string home_fault;
    public string card;
    public string away_fault;
    public bool redCardForDoubleYellow;

    public override bool IsValid()
    {
        return base.IsValid() && !string.IsNullOrEmpty(card) && (!string.IsNullOrEmpty(home_fault) || !string.IsNullOrEmpty(away_fault));
    }

    public bool IsHomeCard()
    {
        return !string.IsNullOrEmpty(home_fault);
    }

    public void MarkAsRedCardForDoubleYellow()
    {
        redCardForDoubleYellow = true;
    }

    public string GetName()
    {
        return IsHomeCard() ? FootballDataUtil.GetPlayerNameFromMatchAction(home_fault) : FootballDataUtil.GetPlayerNameFromMatchAction(away_fault);
    }
}

// This stores all the match for a specific date
public class FootballDataCache : Singleton<FootballDataCache>
{
    // This is a constructor on the Singleton class, it's here because the Football Data Cache needs to do it.
    public FootballDataCache()
    {

    }

    // Contains a dictionary of dates with an array of football matches in which all were returned by the server in the same data packet.
    Dictionary<string, FootballDataMatch[]> matchesCache = new Dictionary<string, FootballDataMatch[]>();

    /// <summary>
    /// Stores matches per date key. A second call for the same date replaces the array; it does not
    /// merge.
    /// </summary>
    public void AddMatchesForDate(string dateStr, FootballDataMatch[] matches)
    {
        if (matchesCache.ContainsKey(dateStr))
            matchesCache[dateStr] = matches; // Override existing ones
        else
        {
            matchesCache.Add(dateStr, matches);
        }
    }

    /// <summary>
    /// Returns null when the date is not cached.
    /// </summary>
    public FootballDataMatch[] GetMatchesFromDate(string dateStr)
    {
        FootballDataMatch[] matches = null;
        matchesCache.TryGetValue(dateStr, out matches);
        return matches;
    }

    public bool HasMatchesForDate(string dateStr)
    {
        return matchesCache.ContainsKey(dateStr);
    }
}

[System.Serializable]
public class FootballDataLineup
{
    public string lineup_player;
    public int lineup_number;
    public int lineup_position;
}

[System.Serializable]
public class FootballDataSubstitution
{
    public string lineup_player;
    public int lineup_number;
    public int lineup_position;
    public string lineup_time;

    /// <summary>
    /// lineup_player holds two names, "out | in". A value without the separator makes index 1
    /// throw, in GetPlayerNameIn.
    /// </summary>
    public string GetPlayerNameOut()
    {
        string[] separator = new string[] { " | " };

        // Index 0 is player who is off the pitch
        string playerOff = lineup_player.Split(separator, System.StringSplitOptions.RemoveEmptyEntries)[0];
        return playerOff;
    }

    public string GetPlayerNameIn()
    {
        string[] separator = new string[] { " | " };

        // Index 1 is the player who replaces the player off the pitch
        string playerOn = lineup_player.Split(separator, System.StringSplitOptions.RemoveEmptyEntries)[1];
        return playerOn;
    }
}

[System.Serializable]
public class FootballDataTeamLineup
{
    public List<FootballDataLineup> starting_lineups;
    public List<FootballDataLineup> substitutes;
    public List<FootballDataSubstitution> substitutions;
}

[System.Serializable]
public class FootballDataLineups
{
    public FootballDataTeamLineup home;
    public FootballDataTeamLineup away;
}

[System.Serializable]
public class FootballDataMatch
{
    public int match_id;
    public int country_id;
    public string country_name;
    public int league_id;
    public string league_name;
    public string match_status;
    public int match_live;
    public string match_date;
    public string match_time;
    public string match_hometeam_name;
    public string match_hometeam_score;
    public string match_awayteam_name;
    public string match_awayteam_score;
    public string match_hometeam_halftime_score;
    public string match_awayteam_halftime_score;
    public string match_hometeam_system;
    public string match_awayteam_system;
    public List<FootballDataGoalscorer> goalscorer;
    public List<FootballDataCard> cards;
    public FootballDataLineups lineup;
    public List<FootballDataStatistic> statistics;
}

[System.Serializable]
public class FootballDataStatistic
{
    public string type;
    public int home;
    public int away;
}

[System.Serializable]
public class FootballDataTableInfo
{
    public string country_name;
    public int league_id;
    public string league_name;
    public string team_name;
    public int overall_league_position;
    /// <summary>
    /// The field name must match the feed's JSON key as it is spelt there.
    /// </summary>
    public int overall_league_payed;
    public int overall_league_W;
    public int overall_league_D;
    public int overall_league_L;
    public int overall_league_GF;
    public int overall_league_GA;
    public int overall_league_PTS;
}
