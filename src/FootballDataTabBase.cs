/*
 * Shared base for tabs that fetch a day's matches over HTTP and show them as competition cards.
 * GetAllMatchesForDate builds the request, and GetFootballData starts a coroutine that downloads,
 * wraps and parses the JSON. A parsed non-empty array goes to AddMatches, which keeps only
 * selected countries and competitions, groups the matches by league and orders the groups by
 * priority. Subclasses override AddMatches and OnError to react to results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Handles API calls for football Data and how we organize the data
/// Classes that uses this must initialize them by themselves
/// </summary>
public class FootballDataTabBase : ReloadPullDownTab
{
    /// <summary>
    /// Maps each league id to its matches in arrival order. AddMatches fills it and
    /// RemoveAllElements empties it.
    /// </summary>
    protected Dictionary <int, List<FootballDataMatch>> matchesByLeague = new Dictionary<int, List<FootballDataMatch>> ();
    
    protected void GetAllMatchesForDate (string dateStr)
    {
        // The same date is used for both from and to, so exactly one day is requested.
        string url = "https://apifootball.com/api/?action=get_events&APIkey=YOUR_API_KEY&from=" + dateStr + "&to=" + dateStr;
        GetFootballData(url);
    }

    protected void GetFootballData(string url)
    {
        AddLoadingDialog();
        // Only the part before '?' is logged, which keeps the query string out of the log.
        Debug.Log("{FOOTBALL DATA} URL: " + url.Split('?')[0]);
        StartCoroutine(GetFixtures_Routine(url));
    }
    
    IEnumerator GetFixtures_Routine(string url)
    {
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            yield return www.SendWebRequest();
            // The loading dialog is removed on every outcome. A network or HTTP failure is only
            // logged and does not call OnError.
            RemoveLoadingDialog(true);
            
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log("{FOOTBALL DATA} ERROR!! Response Code: " + www.responseCode);
            }
            else
            {
                Debug.Log("{FOOTBALL DATA} SUCCESS!! Response Code: " + www.responseCode);
                string txt = www.downloadHandler.text;
                Debug.Log(txt);
                
                string json = GetJsonToParse(txt);
                
                try
                {
                    // A body containing both "error" and "message" keys is treated as an error
                    // response. A parsed empty array adds nothing and leaves the current elements
                    // in place. Exceptions from parsing or from AddMatches are caught and logged.
                    if (json.Contains("\"error\"") && json.Contains("\"message\""))
                    {
                        OnError();
                    }
                    else
                    {
                        FootballDataMatch[] matches = JsonHelper.FromJson<FootballDataMatch>(json);
                        Debug.Log(json);
                        
                        if (matches != null && matches.Length > 0)
                        {
                            AddMatches(matches);
                        }
                    }
                }
                catch (Exception e)
                {
                    Debug.Log(e.ToString());
                }
            }
        }
    }
    
    private string GetJsonToParse(string json)
    {
        // Puts the response under an "Items" key so that the top-level array can be parsed as a
        // field of an object.
        return "{ \"Items\": " + json + " }";
    }

    protected virtual void AddMatches(FootballDataMatch[] matches)
    {
        Reset();

        List<int> priorityLeagues = new List<int>();
        for (int i = 0; i < matches.Length; i++)
        {
            FootballDataMatch match = matches[i];
            int countryId = match.country_id;
            if (FootballDataConstants.FOOTBALL_DATA_COUNTRIES.Contains(countryId))
            {
                var key = match.league_id;
                // Countries 163 and 164 pass for any league; other listed countries pass only for
                // leagues in the competitions list.
                if (countryId == 163 || countryId == 164 || FootballDataConstants.FOOTBALL_DATA_COMPETITIONS_LIST.Contains(key))
                {
                    // Priority after Champions and Europa as these are hardcoded
                    if (countryId == 163 || countryId == 164)
                    {
                        if (!priorityLeagues.Contains(match.league_id))
                        {
                            priorityLeagues.Add(match.league_id);
                        }
                    }
                    List<FootballDataMatch> competitionMatches;
                    if (matchesByLeague.ContainsKey(key))
                    {
                        competitionMatches = matchesByLeague[key];
                    }
                    else
                    {
                        competitionMatches = new List<FootballDataMatch>();
                    }
                    
                    matchesByLeague[key] = competitionMatches;
                    competitionMatches.Add(match);
                }
            }
        }
        
        // Ordering example: the 163/164 leagues seen are A then B and the priority list is C. The
        // reversed list is C, B, A, giving indexes A 2, B 1, C 0 and -1 for anything else. The
        // stable descending sort therefore yields A, B, C, followed by unlisted leagues in their
        // existing order.
        List<int> competitionsOrder = new List<int>(matchesByLeague.Keys);
        priorityLeagues.AddRange(FootballDataConstants.FOOTBALL_DATA_COMPETITIONS_PRIORITY_LIST);
        priorityLeagues.Reverse();

        competitionsOrder = competitionsOrder.OrderByDescending(d => priorityLeagues.IndexOf(d)).ToList();

        foreach (int leagueId in competitionsOrder)
        {
            List<FootballDataMatch> competitionMatches = matchesByLeague[leagueId];
            UiUtilities.AddFootballDataCompetitionCard(game, competitionMatches, elementsParent);
        }
    }
    
    /// <summary>
    /// Destroys every league element, match element and competition card under elementsParent and
    /// clears the grouping. Unity removes the destroyed objects at the end of the frame.
    /// </summary>
    public override void RemoveAllElements()
    {
        FootballDataLeagueElement[] leagueElements = elementsParent.GetComponentsInChildren<FootballDataLeagueElement>();
        for (int i = 0; i < leagueElements.Length; i++) {
            Destroy(leagueElements[i].gameObject);
        }
        
        FootballDataMatchElementNew[] matchElements = elementsParent.GetComponentsInChildren<FootballDataMatchElementNew>();
        for (int i = 0; i < matchElements.Length; i++) {
            Destroy(matchElements[i].gameObject);
        }
        
        FootballDataCompetitionCard[] competitionCards = elementsParent.GetComponentsInChildren<FootballDataCompetitionCard>();
        for (int i = 0; i < competitionCards.Length; i++) {
            Destroy(competitionCards[i].gameObject);
        }
        
        matchesByLeague.Clear();
    }

    /// <summary>
    /// Empty hook that runs when the response reports an error.
    /// </summary>
    protected virtual void OnError()
    {
        
    }
}
