/*
 * Builds a player's career history tab. It requests this tab's player data and, when it arrives,
 * adds one row per history entry along with totals for distinct years and clubs, loans,
 * appearances and goals. While walking the history, it also derives transfers from entries that
 * have a fee, then lists them with their fees summed in the user's currency. Each section's layout
 * height is grown from the row heights so it fits its rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PlayerHistoryTab : PlayerTabBase 
{
    #region CHANGES_FROM_SUPERCLASS
    [Header("Player History Tab")]
    [SerializeField] TextMeshProUGUI totalYearsText = null;
    [SerializeField] TextMeshProUGUI totalClubsText = null;
    [SerializeField] TextMeshProUGUI totalLoansText = null;
    [SerializeField] LayoutElement clubsLayout = null;
    [SerializeField] RectTransform historyParent = null;
    [SerializeField] RectTransform loanLastRow = null;
    [SerializeField] TextMeshProUGUI totalAppsText = null;
    [SerializeField] TextMeshProUGUI totalGoalsText = null;
    [SerializeField] LayoutElement transfersLayout = null;
    [SerializeField] RectTransform transfersParent = null;
    [SerializeField] TextMeshProUGUI totalFeesText = null;
    /// <summary>
    /// Appended to during PopulateHistory and read by PopulateTransfers, so the two must run in
    /// that order.
    /// </summary>
    private List<PlayerTransfer> transfers = new List<PlayerTransfer>();
    public override void Init()
    {
        base.Init();
    }

    public override void RequestData(int playerId)
    {
        base.RequestData(playerId);

        game.GameRequester.PerformSearchForPlayerId(playerId, TabSuffix);
    }

    public override void PopulateData(Player player) 
    {
        base.PopulateData(player);
        PopulateHistory();
        PopulateTransfers();
    }

    void PopulateHistory()
    {
        // The sets count distinct years and clubs: two entries for the same club in different
        // years give 2 years but 1 club.
        HashSet<int> years = new HashSet<int>();
        HashSet<int> clubs = new HashSet<int>();

        int totalLoans = 0;
        int totalApps = 0;
        int totalGoals = 0;

        float rowHeight = 0f;

        // Destination for the next transfer found, starting at the player's current contracted
        // club.
        int lastClubTo = player.StaffClubContracted;
        string lastClubToName = player.ClubName;
        int lastClubToNation = player.ClubNation;

        foreach (PlayerHistory playerHistory in player.History) 
        {
            //Add Row
            rowHeight = AddHistoryRow(playerHistory);

            //Year
            years.Add(playerHistory.StaffHistoryYear);

            //Clubs
            clubs.Add(playerHistory.StaffHistoryClub);

            //Loans
            if (playerHistory.StaffHistoryOnLoan == true)
            {
                ++totalLoans;
            }

            //Appearances
            totalApps += playerHistory.StaffHistoryApps;

            //Goals
            totalGoals += playerHistory.StaffHistoryGoals;

            //Transfer Fee
            if (playerHistory.StaffHistoryTransferFee != 0 || playerHistory.StaffHistoryTransferFeeCurrency != 0)
            {
                PlayerTransfer playerTransfer = CreatePlayerTransfer(playerHistory, lastClubTo, lastClubToName, lastClubToNation);
                transfers.Add(playerTransfer);
            }

            //Store next transfer if from a permanent deal...
            if (playerHistory.StaffHistoryOnLoan != true)
            {
                lastClubTo = playerHistory.StaffHistoryClub;
                lastClubToName = playerHistory.ClubName;
                lastClubToNation = playerHistory.ClubNation;
            }
        }

        // Keeps the loan summary row below the history rows just added.
        loanLastRow.SetAsLastSibling();

        totalYearsText.text = string.Format("{0}", years.Count);
        totalClubsText.text = string.Format("{0}", clubs.Count);
        totalLoansText.text = string.Format("{0}", totalLoans);
        totalAppsText.text = string.Format("{0}", totalApps);
        totalGoalsText.text = string.Format("{0}", totalGoals);

        // Uses the last row's height for every row. For example, a base of 50 with 4 rows 25 high
        // gives 150.
        float minHeight = clubsLayout.minHeight + (rowHeight * player.History.Count);
        clubsLayout.minHeight = minHeight;
        clubsLayout.preferredHeight = minHeight;
    }

    /// <summary>
    /// The entry's own club is the source and the tracked club is the destination. A currency of 0
    /// or less falls back to British pounds.
    /// </summary>
    PlayerTransfer CreatePlayerTransfer(PlayerHistory playerHistory, int lastClubTo, string lastClubToName, int lastClubToNation)
    {
        PlayerTransfer playerTransfer = new PlayerTransfer()
        {
            Year = playerHistory.StaffHistoryYear,
            Date = playerHistory.StaffHistoryDateDeparted,
            ClubFrom = playerHistory.StaffHistoryClub,
            ClubFromName = playerHistory.ClubName,
            ClubFromNation = playerHistory.ClubNation,
            ClubTo = lastClubTo,
            ClubToName = lastClubToName,
            ClubToNation = lastClubToNation,
            TransferFee = playerHistory.StaffHistoryTransferFee,
            TransferFeeCurrency = playerHistory.StaffHistoryTransferFeeCurrency > 0 ? playerHistory.StaffHistoryTransferFeeCurrency : CurrencyUtilities.CURRENCY_CODE_BRITISH_POUND
        };

        return playerTransfer;
    }

    float AddHistoryRow(PlayerHistory playerHistory)
    {
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/HistoryRow");
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.transform.SetParent(historyParent, false);

        HistoryRow historyRow = gameObject.GetComponent<HistoryRow>();
        historyRow.Init(game, playerHistory);
        return historyRow.GetHeight();
    }

    void PopulateTransfers()
    {
        // Each fee is converted to the user's chosen currency before being summed as an int, and
        // the total is formatted in that currency.
        int totalFees = 0;

        // With no transfers, the whole section is hidden and the total text is left unset.
        if(transfers.Count == 0)
        {
            transfersLayout.gameObject.SetActive(false);
        }
        else
        {
            float rowHeight = 0f;
            foreach (PlayerTransfer playerTransfer in transfers)
            {
                rowHeight = AddTransferRow(playerTransfer);
                totalFees += CurrencyUtilities.GetValueForCurrency(playerTransfer.TransferFee, playerTransfer.TransferFeeCurrency, Game.userData.preferencesData.currencyId);
            }

            float minHeight = transfersLayout.minHeight + (rowHeight * transfers.Count);
            transfersLayout.minHeight = minHeight;
            transfersLayout.preferredHeight = minHeight;

            // Keeps the total below the transfer rows just added.
            totalFeesText.transform.SetAsLastSibling();
            totalFeesText.text = StringUtilities.FormatCurrency(totalFees, Game.userData.preferencesData.currencyId);
        }
    }

    /// <summary>
    /// Same pattern as AddHistoryRow, but for transfer rows under transfersParent; returns the row
    /// height for the section sizing.
    /// </summary>
    float AddTransferRow(PlayerTransfer playerTransfer)
    {
        GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/TransferRow");
        GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
        gameObject.transform.SetParent(transfersParent, false);

        TransferRow transferRow = gameObject.GetComponent<TransferRow>();
        transferRow.Init(game, playerTransfer);
        return transferRow.GetHeight();
    }
    #endregion
}
