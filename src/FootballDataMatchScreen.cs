/*
 * Shows a single match: a header with club names, scores, competition, date, status and flag, plus
 * Info, Statistics and Line-ups tabs for matches that have a status. Init fills the header
 * straight away and requests the detailed match data. MatchDataReceived then derives goals and
 * cards from the stored match, producing the Info tab's action list and a per-player dictionary,
 * and hands the fetched match to each tab. The lineup tab receives that same dictionary instance,
 * adds substitution flags to it and reads it when building player widgets.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Match Screen for Football Data
/// </summary>
public class FootballDataMatchScreen : TabsScreen
{
    [SerializeField]
    private Button homeClubButton;
    
    [SerializeField]
    private Button awayClubButton;
    
    [SerializeField]
    private TextMeshProUGUI homeClubName;
    
    [SerializeField]
    private TextMeshProUGUI homeClubScore;

    [SerializeField]
    private TextMeshProUGUI awayClubName;
    
    [SerializeField]
    private TextMeshProUGUI awayClubScore;

    [SerializeField]
    private TextMeshProUGUI competitionName;
    
    [SerializeField]
    private TextMeshProUGUI dateText;
    
    [SerializeField]
    private TextMeshProUGUI statusText;

    [SerializeField]
    private Image liveIcon;

    [SerializeField]
    private Image countryFlag;

    private FootballDataMatch match;
    private string homeClubNameString;
    private string awayClubNameString;

    /// <summary>
    /// The values key the tabs added in ConfigureMatchScreenTabs, and a redirectTabSuffix passed to
    /// Init is cast to this type to pick the opening tab.
    /// </summary>
    public enum FootballDataMatchTabsType : int
    {
        Info = 0,
        Statistics = 1,
        LineUps = 2
    }

 #region LineupData
    /// <summary>
    /// Per-player summary, keyed by name in playersLineupData. Because it is a struct, every update
    /// must store the changed copy back into the dictionary.
    /// </summary>
    public struct LineupData
    {
        public string playerName;
        public int goals;
        public LineupDataCardType cardType;
        public bool subbedOff;

        public LineupData(string name)
        {
            playerName = name;
            goals = 0;
            cardType = LineupDataCardType.None;
            subbedOff = false;
        }
        
        public enum LineupDataCardType : int
        {
            None = 0,
            Yellow = 1,
            Red = 2,
            YellowRed = 3
        }
    }
    
    /// <summary>
    /// First yellow card seen for each player name, with one map per side.
    /// CheckRedCardForDoubleYellow compares a later yellow against these entries.
    /// </summary>
    private Dictionary<string, FootballDataCard> homeYellowCards = new Dictionary<string, FootballDataCard>();
    private Dictionary<string, FootballDataCard> awayYellowCards = new Dictionary<string, FootballDataCard>();
    private Dictionary<string, LineupData> playersLineupData = new Dictionary<string, LineupData>();
#endregion

    public void Init(Game game, FootballDataMatch match, int redirectTabSuffix = -1)
    {
        base.Init(game);

        this.match = match;

        // A null match gets only the base initialisation: no header, no tabs and no navigation
        // parameters.
        if (match == null)
        {
            return;
        }
        
        // Tabs
        if (!string.IsNullOrEmpty(match.match_status))
        {
            // Only matches with a status request details and build tabs. MatchDataReceived later
            // finds the tabs through tabsMap and skips any that are missing.
            game.FootballDataManager.GetMatchData(match.match_id, MatchDataReceived);
            ConfigureMatchScreenTabs(redirectTabSuffix);
        }
        else
        {
            // Scheduled Match - Do not show tabs
            tabsNamesParent.parent.gameObject.SetActive(false);
        }
        
        // BaseData
        PopulateBasicData();
        
        // Stores the match in this screen's navigation parameters under ScreenName.
        NavigationParameters np = game.NavigationManager.GetNavigationParameters(ScreenName);
        np.footballDataMatch = match;
        game.NavigationManager.AddNavigationParameters(ScreenName, np);
    }

    /// Adds all the tabs found in the FootballDataMatchTabsType enum
    private void ConfigureMatchScreenTabs(int redirectTabSuffix)
    {
        #region Info
        // Each tab is created from its prefab path under its enum key. Info and Line-ups are
        // initialised here; the statistics tab is filled only when data arrives.
        TabBase tempTab = AddTab(FootballDataMatchTabsType.Info, "UI/Screens/FootballData/FootballDataMatchInfoTab", false, "Info");
        (tempTab as FootballDataMatchInfoTab).Init(match);
        #endregion
        
        #region Stats
        AddTab(FootballDataMatchTabsType.Statistics, "UI/Screens/GenericListTab", false, "Statistics");
        #endregion
        
        #region Lineup
        tempTab = AddTab(FootballDataMatchTabsType.LineUps, "UI/Screens/FootballData/FootballDataMatchLineupTab", false, "Line-ups");
        (tempTab as FootballDataMatchLineupTab).Init(match);
        #endregion

        SetupTabs();

        // Example: a redirectTabSuffix of 2 opens Line-ups, and -1 falls back to Info.
        if (redirectTabSuffix != -1)
        {
            ScrollToTab((FootballDataMatchTabsType) redirectTabSuffix);
        }
        else
        {
            ScrollToTab(FootballDataMatchTabsType.Info);
        }
    }
    
    #region OnScreenLoad
    private void PopulateBasicData()
    {
        // The decoded names are kept in fields because the click listeners below read them at the
        // moment of the click.
        homeClubName.text = homeClubNameString = FootballDataUtil.DecodeClubName(match.match_hometeam_name);
        awayClubName.text = awayClubNameString = FootballDataUtil.DecodeClubName(match.match_awayteam_name);

        homeClubScore.text = FootballDataUtil.GetScoreFromMatch(match.match_hometeam_score);
        awayClubScore.text = FootballDataUtil.GetScoreFromMatch(match.match_awayteam_score);

        homeClubButton.onClick.AddListener(() =>
        {
            OnClubClicked(homeClubNameString);
        });
        
        awayClubButton.onClick.AddListener(() =>
        {
            OnClubClicked(awayClubNameString);
        });

        competitionName.text = FootballDataUtil.GetCompetitionFullName(match);
        dateText.text = StringUtilities.FormatStringDate(match.match_date);
        countryFlag.sprite = game.SpritePool.GetFlagSprite(NationsLookup.GetNationIdFromFootballDataCountryId(match.country_id));

        // The live icon is only ever switched on here, never off, so a match that is not live
        // keeps the prefab's state.
        if (match.match_live == 1)
        {
            liveIcon.enabled = true;
        }

        // A non-empty status is shown as given; otherwise the kick-off time is shown, shifted by
        // the user's UTC offset.
        if (!string.IsNullOrEmpty(match.match_status))
        {
            statusText.text = match.match_status;
        }
        else
        {
            statusText.text = FootballDataUtil.GetMatchTimeInLocalTimeZone(match.match_time, game.GeolocationManager.UtcOffset);
        }
    }
    #endregion

    public void MatchDataReceived(FootballDataMatch[] matches)
    {
        // Actions and player data come from the match given to Init, not from the fetched array.
        // The tabs are filled only when exactly one match comes back.
        List<FootballDataAction> matchActions = EvaluateMatchActions();

        if (matches.Length == 1)
        {
            #region Info
            TabBase tempTab;
            if (tabsMap.TryGetValue(FootballDataMatchTabsType.Info, out tempTab))
            {
                FootballDataMatchInfoTab infoTab = tempTab as FootballDataMatchInfoTab;
                infoTab.AddActions(matches[0], matchActions);
            }
            #endregion
            
            #region Stats
            tempTab = null;
            if (tabsMap.TryGetValue(FootballDataMatchTabsType.Statistics, out tempTab))
            {
                GenericListTab statsTab = tempTab as GenericListTab;
                statsTab.SetFootballDataMatchStats(matches[0].statistics);
            }
            #endregion
            
            #region LineUps
            tempTab = null;
            if (tabsMap.TryGetValue(FootballDataMatchTabsType.LineUps, out tempTab))
            {
                FootballDataMatchLineupTab lineupTab = tempTab as FootballDataMatchLineupTab;
                // Passes the dictionary itself, so the substitution flags the lineup tab adds also
                // appear in this screen's playersLineupData.
                lineupTab.AddLineups(matches[0], playersLineupData);
            }
            #endregion
        }
    }
    
    /// Removes redundant goals and cards.
    /// Replaces double yellow cards with a red card.
    /// Saves the players with cards and goals to a dictionary
    /// This functions is working with the assumption that
    /// both lists of goals and cards are ordered chronologically
    private List<FootballDataAction> EvaluateMatchActions()
    {
        List<FootballDataAction> actions = new List<FootballDataAction>();

        // Goals
        for (var i = 0; i < match.goalscorer.Count; i++)
        {
            FootballDataGoalscorer goalscorer = match.goalscorer[i];
            // Goals that fail IsValid are neither shown nor counted for the player.
            if (goalscorer.IsValid())
            {
                actions.Add(goalscorer);
                SaveLineupDataGoalscorer(goalscorer);
            }
        }

        // Cards
        for (var i = 0; i < match.cards.Count; i++)
        {
            // Example: one home player's cards arrive as Y, Y, R in a row. The first Y is stored
            // in homeYellowCards. At the second Y the check finds the stored entry and the red
            // straight after it, so that card is marked as a double-yellow red and i++ skips the
            // red. The result is two actions and a cardType of YellowRed.
            FootballDataCard card = match.cards[i];
            if (card.IsValid())
            {
                bool redCardForDoubleYellow =  CheckRedCardForDoubleYellow(card, match, i); 
                if (redCardForDoubleYellow)
                {
                    card.MarkAsRedCardForDoubleYellow();
                    i++;
                }
                SaveLineupDataCard(card, redCardForDoubleYellow);
                actions.Add(card);
            }
        }

        return actions;
    }

    /// <summary>
    /// Returns true only for a player's second yellow that is directly followed by a red for the
    /// same player on the same side. A first yellow is recorded and returns false. A later yellow
    /// without an immediate red also returns false and leaves the first one stored.
    /// </summary>
    private bool CheckRedCardForDoubleYellow(FootballDataCard card, FootballDataMatch match, int index)
    {
        if (card.card == "yellowcard")
        {
            FootballDataCard dummyCard;
            // Home and away cards are tracked separately by home_fault or away_fault, so the same
            // name can appear on both sides without clashing.
            if (card.IsHomeCard())
            {
                if (homeYellowCards.TryGetValue(card.home_fault, out dummyCard))
                {
                    if (index + 1 < match.cards.Count)
                    {
                        FootballDataCard nextFootballDataCard = match.cards[index + 1];
                        if (nextFootballDataCard.card == "redcard" && nextFootballDataCard.home_fault == card.home_fault)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    homeYellowCards[card.home_fault] = card;
                }
            }
            else
            {
                if (awayYellowCards.TryGetValue(card.away_fault, out dummyCard))
                {
                    if (index + 1 < match.cards.Count)
                    {
                        FootballDataCard nextFootballDataCard = match.cards[index + 1];
                        if (nextFootballDataCard.card == "redcard" && nextFootballDataCard.away_fault == card.away_fault)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    awayYellowCards[card.away_fault] = card;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Adds one goal for the scorer, creating the entry on the first goal; two goals by the same
    /// name give goals = 2.
    /// </summary>
    private void SaveLineupDataGoalscorer(FootballDataGoalscorer goalscorer)
    {
        string playerName = goalscorer.GetName();

        if (!playersLineupData.TryGetValue(playerName, out LineupData lineupData))
        {
            lineupData = new LineupData(playerName);
        }

        lineupData.goals++;

        playersLineupData[playerName] = lineupData;
    }
    
    /// <summary>
    /// Each card overwrites the earlier card state: a yellow followed later by a red leaves Red,
    /// and a double yellow leaves YellowRed. Any card value other than "yellowcard" counts as red.
    /// </summary>
    private void SaveLineupDataCard(FootballDataCard card, bool doubleYellow)
    {
        string playerName = card.GetName();

        if (!playersLineupData.TryGetValue(playerName, out LineupData lineupData))
        {
            lineupData = new LineupData(playerName);
        }

        if (doubleYellow)
        {
            lineupData.cardType = LineupData.LineupDataCardType.YellowRed;
        }
        else
        {
            lineupData.cardType = card.card == "yellowcard" ? LineupData.LineupDataCardType.Yellow : LineupData.LineupDataCardType.Red;
        }

        playersLineupData[playerName] = lineupData;
    }
    
    private void OnClubClicked(string clubName)
    {
        FootballDataUtil.OnClubClicked(game, clubName);
    }

    /// <summary>
    /// Removes the club listeners added in PopulateBasicData.
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();
        
        homeClubButton.onClick.RemoveAllListeners();
        awayClubButton.onClick.RemoveAllListeners();
    }
}
