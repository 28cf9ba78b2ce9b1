/*
 * Fills the line-ups tab of a match screen by showing both clubs' names and formations and placing
 * a widget for each starting player in a pitch-line container. Init only shows a loading dialog.
 * AddLineups then receives the fetched match and the screen's shared per-player dictionary, adds
 * substitution flags to that same dictionary, and builds the widgets. Formation strings such as
 * "4-2-3-1" become per-line counts, and the eleven starters, sorted by lineup_position, are handed
 * out to the containers in that order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TMPro;

using static FootballDataMatchScreen;

/// <summary>
/// Code for the Line-ups Tab in Football Data Match
/// </summary>
public class FootballDataMatchLineupTab : FootballDataTabBase
{
    #region Header Data
    [SerializeField]
    private TextMeshProUGUI homeTeamName;
    [SerializeField]
    private TextMeshProUGUI homeTeamTactic;
    [SerializeField]
    private TextMeshProUGUI awayTeamName;
    [SerializeField]
    private TextMeshProUGUI awayTeamTactic;
    #endregion
    
    #region Lineup
    [SerializeField]
    private RectTransform lineupHomeGkContainer;
    [SerializeField]
    private RectTransform lineupHomeDefContainer;
    [SerializeField]
    private RectTransform lineupHomeDefMidContainer;
    [SerializeField]
    private RectTransform lineupHomeMidContainer;
    [SerializeField]
    private RectTransform lineupHomeAttContainer;
    
    [SerializeField]
    private RectTransform lineupAwayGkContainer;
    [SerializeField]
    private RectTransform lineupAwayDefContainer;
    [SerializeField]
    private RectTransform lineupAwayDefMidContainer;
    [SerializeField]
    private RectTransform lineupAwayMidContainer;
    [SerializeField]
    private RectTransform lineupAwayAttContainer;
    #endregion
    
    private string homeClubName;
    private string awayClubName;
    
    /// <summary>
    /// Keyed by player name and owned by the match screen. AddLineupElement reads it to pass each
    /// player's goals, cards and substitution state to the widget.
    /// </summary>
    private Dictionary<string, LineupData> playersLineupData;

    /// <summary>
    /// Only shows the loading dialog; the lineups arrive later through AddLineups once match data
    /// is received.
    /// </summary>
    public void Init(FootballDataMatch match)
    {
        AddLoadingDialog();
    }
    
    public void AddLineups(FootballDataMatch match, Dictionary<string, LineupData> playersLineupData)
    {
        // Clears the loading dialog added in Init first, so it disappears even when the match has
        // no lineup data.
        RemoveLoadingDialog(true);
        this.playersLineupData = playersLineupData;

        // The substitution flags must be in the dictionary before the widgets below are built,
        // because each widget takes its data when it is created.
        if (match.lineup != null
            && match.lineup.home != null
            && match.lineup.away != null)
        {
            CheckSubstitutions(match.lineup.home.substitutions);
            CheckSubstitutions(match.lineup.away.substitutions);
        }
        
        homeTeamName.text = homeClubName = FootballDataUtil.DecodeClubName(match.match_hometeam_name);
        homeTeamTactic.text = match.match_hometeam_system;
        awayTeamName.text = awayClubName = FootballDataUtil.DecodeClubName(match.match_awayteam_name);
        awayTeamTactic.text = match.match_awayteam_system;
        
        int numDefHome = 0;
        int numDefMidHome = 0;
        int numMidHome = 0;
        int numAttHome = 0;
        
        // Example: "4-2-3-1" gives 4 defenders, 2 defensive midfielders, 3 midfielders and 1
        // attacker. A three-part system such as "4-4-2" leaves numDefMid at 0, so the extra line
        // is hidden.
        GetNumberOfPlayersByLine(match.match_hometeam_system, out numDefHome, out numDefMidHome, out numMidHome, out numAttHome);
        if (numDefMidHome == 0)
        {
            lineupHomeDefMidContainer.gameObject.SetActive(false);
        }
        
        int numDefAway = 0;
        int numDefMidAway = 0;
        int numMidAway = 0;
        int numAttAway = 0;
        
        GetNumberOfPlayersByLine(match.match_awayteam_system, out numDefAway, out numDefMidAway, out numMidAway, out numAttAway);
        if (numDefMidAway == 0)
        {
            lineupAwayDefMidContainer.gameObject.SetActive(false);
        }
        
        // Home Starting Lineup
        if (match.lineup != null 
            && match.lineup.home != null 
            && match.lineup.away != null)
        {
            if (match.lineup.home.starting_lineups != null
                && match.lineup.home.starting_lineups.Count == 11) // 11 is the default number of players
            {
                // Home players are taken in ascending lineup_position: index 0 goes in goal and
                // the rest fill defence, defensive midfield, midfield and attack in turn. With
                // "4-4-2", indexes 1-4 are defenders, 5-8 midfielders and 9-10 attackers. The line
                // counts are relied on to total ten so that the eleven entries are used exactly.
                List<FootballDataLineup> lineups = match.lineup.home.starting_lineups.OrderBy(x => x.lineup_position).ToList<FootballDataLineup>();
                int index = 0;
                for (var i = index; i < 1; i++) // Gk Num should be 1
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupHomeGkContainer, homeClubName, false);
                }
                
                // index marks the first unused entry, and each block advances it by the size of
                // the line it just filled.
                index += 1;
                
                for (var i = index; i < numDefHome + index; i++)
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupHomeDefContainer, homeClubName);
                }
                
                index += numDefHome;
                
                if (numDefMidHome != 0)
                {
                    for (var i = index; i < numDefMidHome + index; i++)
                    {
                        FootballDataLineup starting = lineups[i];
                        AddLineupElement(starting, lineupHomeDefMidContainer, homeClubName);
                    }
                    
                    index += numDefMidHome;
                }

                for (var i = index; i < numMidHome + index; i++)
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupHomeMidContainer, homeClubName);
                }
                
                index += numMidHome;
                
                for (var i = index; i < numAttHome + index; i++)
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupHomeAttContainer, homeClubName);
                }
            }
            
            // Away Starting Lineup

            if (match.lineup.away.starting_lineups != null
                && match.lineup.away.starting_lineups.Count == 11) // 11 is the default number of players
            {
                // The away side is filled in reverse: positions are sorted descending and
                // containers are filled from attack back to goalkeeper, so each player lands in
                // the same line as under the home order. With "4-4-2", indexes 0-1 are attackers,
                // 2-5 midfielders, 6-9 defenders and 10 the goalkeeper.
                List<FootballDataLineup> lineups = match.lineup.away.starting_lineups.OrderByDescending(x => x.lineup_position).ToList<FootballDataLineup>();
                int index = 0;

                for (var i = index; i < numAttAway + index; i++)
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupAwayAttContainer, awayClubName, true);
                }
            
                index += numAttAway;
            
                for (var i = index; i < numMidAway + index; i++)
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupAwayMidContainer, awayClubName, true);
                }
                
                index += numMidAway;

                if (numDefMidAway != 0)
                {
                    for (var i = index; i < numDefMidAway + index; i++)
                    {
                        FootballDataLineup starting = lineups[i];
                        AddLineupElement(starting, lineupAwayDefMidContainer, awayClubName, true);
                    }
                    
                    index += numDefMidAway;
                }
                
                for (var i = index; i < numDefAway + index; i++)
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupAwayDefContainer, awayClubName, true);
                }
                
                index += numDefAway;

                for (var i = index; i < 1 + index; i++) // Gk Num should be 1
                {
                    FootballDataLineup starting = lineups[i];
                    AddLineupElement(starting, lineupAwayGkContainer, awayClubName, true);
                }
            }
        }
    }
    
    #region Lineup
    /// <summary>
    /// Splits a formation on '-'. Three parts mean no defensive-midfield line and four parts fill
    /// every line. Any other count logs an error and returns zeros, which leaves only the
    /// goalkeeper to be placed. int.Parse throws on a part that is not a number.
    /// </summary>
    private void GetNumberOfPlayersByLine(string tactic, out int numDef, out int numDefMid, out int numMid, out int numAtt)
    {
        string[] arr = tactic.Split('-');

        if (arr.Length == 3)
        {
            numDefMid = 0;
            numDef = int.Parse(arr[0]);
            numMid = int.Parse(arr[1]);
            numAtt = int.Parse(arr[2]);
        }
        else if (arr.Length == 4) 
        {
            numDef = int.Parse(arr[0]);
            numDefMid = int.Parse(arr[1]);
            numMid = int.Parse(arr[2]);
            numAtt = int.Parse(arr[3]);
        }
        else
        {
            Debug.LogError("Incorrect Tactic: " + tactic);
            
            numDef = 0;
            numDefMid = 0;
            numMid = 0;
            numAtt = 0;
        }
    }
    
    /// <summary>
    /// Marks the outgoing player of each substitution as subbed off, creating an entry when that
    /// player has no goals or cards yet. LineupData is a struct, so the changed copy has to be
    /// written back into the dictionary.
    /// </summary>
    private void CheckSubstitutions(List<FootballDataSubstitution> substitutions)
    {
        for (var i = 0; i < substitutions.Count; i++)
        {
            FootballDataSubstitution substitution = substitutions[i];
            string playerName = substitution.GetPlayerNameOut();

            if (!playersLineupData.TryGetValue(playerName, out LineupData lineupData))
            {
                lineupData = new LineupData(playerName);
            }

            lineupData.subbedOff = true;

            playersLineupData[playerName] = lineupData;
        }
    }
    
    /// <summary>
    /// Instantiates one player widget from the pooled prefab under the given line container. A
    /// player with no dictionary entry gets a default LineupData, because TryGetValue sets its out
    /// value to default on a miss.
    /// </summary>
    private void AddLineupElement(FootballDataLineup lineup, RectTransform container, string clubName, bool isAway = false)
    {
        GameObject element = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataLineupElement");
        GameObject elementGo = GameObject.Instantiate(element);
        elementGo.transform.SetParent(container, false);
        FootballDataLineupElement lineupElement = elementGo.GetComponent<FootballDataLineupElement>();

        playersLineupData.TryGetValue(lineup.lineup_player, out LineupData lineupData);
        lineupElement.Init(game, lineup, clubName, isAway, lineupData);
    }
    #endregion
}
