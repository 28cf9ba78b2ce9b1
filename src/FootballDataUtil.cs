/*
 * Static helpers that turn raw football data fields into display text and URL-safe strings, and
 * that route a clicked player or club name into a lookup request.
 */
using System;
using UnityEngine;
public static class FootballDataUtil
{
    public static string GetCompetitionFullName(FootballDataMatch match)
    {
        return match.country_name + " " + match.league_name;
    }

    public static string GetCompetitionFullName(FootballDataTableInfo tableInfo)
    {
        return tableInfo.country_name + " " + tableInfo.league_name;
    }
    public static string DecodeClubName(string clubName)
    {
        string decodedClubName = clubName;
        // Only "&amp;" is unescaped; other HTML entities are left as they are.
        decodedClubName = decodedClubName.Replace("&amp;", "&");
        return decodedClubName;
    }

    public static string GetPlayerNameFromMatchAction(string playerFullName)
    {
        string playerName = playerFullName;
        // Splits on a double space and keeps the second piece, so 'A  B' gives 'B' and 'A  B  C'
        // also gives 'B'. If only one non-empty piece is left, as with 'A  ', the whole input is
        // returned.
        if (playerFullName.Contains("  "))
        {
            string[] result = playerFullName.Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries);
            if (result.Length > 1)
            {
                playerName = result[1];
            }
        }
        return playerName;
    }


    public static string GetScoreFromMatch(string score)
    {
        string validatedScore = string.Empty;

        // A null, empty or '?' score becomes an empty string; any other value passes through
        // unchanged.
        if ((!string.IsNullOrEmpty(score)) && (score != "?"))
        {
            validatedScore = score;
        }

        return validatedScore;
    }

    public static string GetMatchTimeInLocalTimeZone(string matchTime, float utcOffset)
    {
        string matchTimeInLocal = matchTime;
        // A zero offset returns the input without parsing. Otherwise the text must be exactly
        // 'HH:mm' or ParseExact throws FormatException. The date part is dropped on output, so
        // '23:30' with 2.0 gives '01:30', and 5.5 adds 5 h 30 min.
        if (utcOffset != 0)
        {
            TimeSpan offsetTimeSpan = TimeSpan.FromHours(utcOffset);

            System.DateTime matchTimeDate = System.DateTime.ParseExact(matchTime, "HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            System.DateTime dateWithOffsetApplied = matchTimeDate + offsetTimeSpan;

            matchTimeInLocal = dateWithOffsetApplied.ToString("HH:mm");
        }
        return matchTimeInLocal;
    }

    public static void OnPlayerClicked(Game game, string playerName, string clubName)
    {
        game.FootballDataManager.LastPlayerNameLinked = playerName;
        game.FootballDataManager.LastPlayerLinkedClubName = clubName;
        game.GameRequester.ApiLinkFindPlayer(playerName, clubName);
    }
    public static void OnClubClicked(Game game, string clubName)
    {
        game.FootballDataManager.LastClubNameLinked = clubName;
        game.GameRequester.ApiLinkFindClub(clubName);
    }

    public static string EscapeStringName(string name)
    {
        string escapedName = string.Empty;
        // The Replace turns the '+' that EscapeURL writes for each space into %20, so 'Real
        // Madrid' becomes 'Real%20Madrid'.
        escapedName = WWW.EscapeURL(name).Replace("+", "%20");
        return escapedName;
    }
}
