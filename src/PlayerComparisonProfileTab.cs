/*
 * Fills the profile comparison tab with one row per fact for two players: nationality, age,
 * height, weight, best position, wage, contract expiry, international record and career totals
 * from history. Display strings and numeric comparison values are passed separately. The text
 * follows the user's units and currency, while the row compares raw numbers in common units.
 * Career apps, goals, distinct clubs and transfer fees are summed from each player's history into
 * fields before those rows are shown. Compare buttons are added after all rows.
 */
using TMPro;
using UnityEngine;

public class PlayerComparisonProfileTab : PlayerComparisonBaseTab
{
    #region Members

    [Header("Player Comparison Profile Tab")]
    [SerializeField] TextMeshProUGUI player1TagText;
    [SerializeField] TextMeshProUGUI player2TagText;
    [SerializeField] RectTransform profileInfoParent;

    /// <summary>
    /// Filled by GetPlayerTotalAppsGoalsClubsAndTransferFees on each PopulateData; fee values are
    /// already in the user's chosen currency.
    /// </summary>
    int player1CareerApps;
    int player1CareerGoals;
    int player1NumClubs;
    int player1HighestTransfer;
    int player1TotalTransfers;

    int player2CareerApps;
    int player2CareerGoals;
    int player2NumClubs;
    int player2HighestTransfer;
    int player2TotalTransfers;
        
    #endregion

    /// <summary>
    /// Rows appear in call order under profileInfoParent, since each one is parented as it is
    /// created.
    /// </summary>
    public void PopulateData(Player player1, Player player2)
    {
        this.player1 = player1;
        this.player2 = player2;

        player1TagText.text = player1.PlayerTag;
        player2TagText.text = player2.PlayerTag;
        
        AddComparisonProfileInfoNation(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Nationality"), player1.GetNationDeclared(), player2.GetNationDeclared(), player1.GetNationDeclaredNameThreeLetter(), player2.GetNationDeclaredNameThreeLetter());    
        // Age is shown as text and compared as a number. Height and weight display in preferred
        // units but compare in metres and kilos, so both sides share one scale whatever the user
        // picks.
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Age"), player1.GetAge().ToString(), player2.GetAge().ToString(), player1.GetAge(), player2.GetAge());  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Height"), PlayerUtilities.GetHeightInPreferredUnit(player1, Game.userData.preferencesData.units), PlayerUtilities.GetHeightInPreferredUnit(player2, Game.userData.preferencesData.units), player1.GetHeightInMeters(), player2.GetHeightInMeters());
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Weight"), PlayerUtilities.GetWeightInPreferredUnit(player1, Game.userData.preferencesData.units), PlayerUtilities.GetWeightInPreferredUnit(player2, Game.userData.preferencesData.units), player1.GetWeightInKilos(), player2.GetWeightInKilos());
        // Falls back to "-" when no best position exists. This row passes no numeric values, so
        // both compare values default to 0.
        string playerPosition1 = "-";
        var bestPosition1 = player1.GetBestPosition();
        if (bestPosition1 != null)
        {
            playerPosition1 = bestPosition1.LocalisedString;            
        }
        string playerPosition2 = "-";
        var bestPosition2 = player2.GetBestPosition();
        if (bestPosition2 != null)
        {
            playerPosition2 = bestPosition2.LocalisedString;            
        }
        AddComparisonProfileInfo(
            Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("Position"),
            playerPosition1,
            playerPosition2);  
        // Wages are converted to the user's currency before comparing, so players paid in
        // different currencies are ranked on one scale.
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("EstimatedWage"), PlayerUtilities.GetPlayerWageWithUserPreferences(player1), PlayerUtilities.GetPlayerWageWithUserPreferences(player2),
            CurrencyUtilities.GetValueForCurrency(player1.StaffEstimatedWage, player1.StaffEstimatedWageCurrency, Game.userData.preferencesData.currencyId),
            CurrencyUtilities.GetValueForCurrency(player2.StaffEstimatedWage, player2.StaffEstimatedWageCurrency, Game.userData.preferencesData.currencyId));
        // Contract expiry is shown as dd MMM yyyy text with no compare values.
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("ContractExpires"), StringUtilities.FormatStringDate(player1.StaffContractExpiresClub, "{0:dd MMM yyyy}"), StringUtilities.FormatStringDate(player2.StaffContractExpiresClub, "{0:dd MMM yyyy}"));  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("InternationalApps"), player1.StaffInternationalApps.ToString(), player2.StaffInternationalApps.ToString(), player1.StaffInternationalApps, player2.StaffInternationalApps);  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("InternationalGoals"), player1.StaffInternationalGoals.ToString(), player2.StaffInternationalGoals.ToString(), player1.StaffInternationalGoals, player2.StaffInternationalGoals);  

        // Both players are totalled before any career row is added.
        GetPlayerTotalAppsGoalsClubsAndTransferFees(player1, out player1CareerApps, out player1CareerGoals, out player1NumClubs, out player1HighestTransfer, out player1TotalTransfers);
        GetPlayerTotalAppsGoalsClubsAndTransferFees(player2, out player2CareerApps, out player2CareerGoals, out player2NumClubs, out player2HighestTransfer, out player2TotalTransfers);

        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("CareerApps"), player1CareerApps.ToString(), player2CareerApps.ToString(), player1CareerApps, player2CareerApps);  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("CareerGoals"), player1CareerGoals.ToString(), player2CareerGoals.ToString(), player1CareerGoals, player2CareerGoals);  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("NumberOfClubs"), player1NumClubs.ToString(), player2NumClubs.ToString(), player1NumClubs, player2NumClubs);  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("HighestTransferFee"), StringUtilities.FormatCurrency(player1HighestTransfer, Game.userData.preferencesData.currencyId), StringUtilities.FormatCurrency(player2HighestTransfer, Game.userData.preferencesData.currencyId), player1HighestTransfer, player2HighestTransfer);  
        AddComparisonProfileInfo(Singleton<LocalisationManager>.Instance.GetPlayerComparisonString("TotalTransferFees"), StringUtilities.FormatCurrency(player1TotalTransfers, Game.userData.preferencesData.currencyId), StringUtilities.FormatCurrency(player2TotalTransfers, Game.userData.preferencesData.currencyId), player1TotalTransfers, player2TotalTransfers);

        AddCompareButtons();
    }

    /// <summary>
    /// Walks every history entry once. Apps and goals are summed, club IDs go into a set so repeats
    /// count once, and entries with a fee are converted and tracked for the maximum and the sum.
    /// Entries for clubs 10, 12 and 10 with converted fees of 5,000,000 and 2,000,000 give numClubs
    /// 2, highestTransfer 5,000,000 and totalTransfers 7,000,000. An empty history yields all
    /// zeros.
    /// </summary>
    void GetPlayerTotalAppsGoalsClubsAndTransferFees(Player player, out int careerApps, out int careerGoals, out int numClubs, out int highestTransfer, out int totalTransfers)
    {
        System.Collections.Generic.HashSet<int> clubs = new System.Collections.Generic.HashSet<int>();
        careerApps = 0;
        careerGoals = 0;
        highestTransfer = 0;
        totalTransfers = 0;
        foreach (PlayerHistory history in player.History)
        {
            clubs.Add(history.StaffHistoryClub);
            careerApps += history.StaffHistoryApps;
            careerGoals += history.StaffHistoryGoals;
            // Entries where both fee and currency are zero are skipped as no transfer; a zero fee
            // with a currency set still goes through conversion.
            if (history.StaffHistoryTransferFee != 0 || history.StaffHistoryTransferFeeCurrency != 0)
            {
                int val = CurrencyUtilities.GetValueForCurrency(history.StaffHistoryTransferFee, history.StaffHistoryTransferFeeCurrency,
                    Game.userData.preferencesData.currencyId);
                if (val > highestTransfer)
                {
                    highestTransfer = val;
                }
                totalTransfers += val;
            }
        }
        numClubs = clubs.Count;
    }

    /// <summary>
    /// Compare values default to 0, which text-only rows such as position and contract expiry rely
    /// on.
    /// </summary>
    void AddComparisonProfileInfo(string name, string value1, string value2, double value1Compare = 0, double value2Compare = 0)
    {
        var widget = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerComparisonProfileInfoRow");
        var itemGO = Instantiate(widget);
        itemGO.transform.SetParent(profileInfoParent, false);

        var script = itemGO.GetComponent<PlayerComparisonProfileInfoRow>();
        script.Init(game, name, value1, value2, value1Compare, value2Compare);
    }
   
    /// <summary>
    /// Uses the row's Init overload that takes nation IDs and three-letter names instead of
    /// comparison numbers.
    /// </summary>
    void AddComparisonProfileInfoNation(string name, int nation1, int nation2, string value1, string value2)
    {
        var widget = game.PrefabPool.GetPrefab("UI/Widgets/Player/PlayerComparisonProfileInfoRow");
        var itemGO = Instantiate(widget);
        itemGO.transform.SetParent(profileInfoParent, false);

        var script = itemGO.GetComponent<PlayerComparisonProfileInfoRow>();
        script.Init(game, name, nation1, nation2, value1, value2);
    }
}
