/*
 * Lets the user pick a contract-end window with two month selectors: the start defaults to now,
 * the stop defaults to MAX_DATE, and both are capped at MAX_DATE. Each change writes the date as a
 * formatted string into ContractEndStart or ContractEndStop of the first search parameter. It then
 * locks or unlocks the facing buttons to keep the start at least one month before the stop.
 * UpdateParameterFromAdvancedSearchData parses the stored strings back into the selectors, and
 * Disable resets only the stored strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvancedSearchParameterContentContractEnd : AdvancedSearchParameterContentBase
{
    #region SerializeFields

    [SerializeField]
    private RectTransform monthSelectorsParent;

    #endregion

    #region Private Variables

    private MonthSelector startContractEndSelector;
    private MonthSelector stopContractEndSelector;

    /// <summary>
    /// Upper limit for both selectors; a selector that shows this month and year disables its more
    /// button.
    /// </summary>
    private System.DateTime MAX_DATE = new System.DateTime(2030, 12, 1);

    #endregion

    public override void Init(Game game)
    {
        base.Init(game);

        // MonthSelector.Init calls SetDate, which fires the callback before AddMonthSelector
        // returns, so the selector fields can still be null at that point. The handlers check for
        // that, and the default dates still reach the shared data.
        startContractEndSelector = AddMonthSelector(System.DateTime.Now, MAX_DATE, OnContractEndStartChanged);
        stopContractEndSelector = AddMonthSelector(MAX_DATE, MAX_DATE, OnContractEndStopChanged);
    }

    #region MonthSelectors

    private MonthSelector AddMonthSelector(System.DateTime defaultDate, System.DateTime maxDate, UnityEngine.Events.UnityAction<System.DateTime> onDateChanged)
    {
        GameObject go = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/MonthSelector", game, monthSelectorsParent);
        MonthSelector monthSelector = go.GetComponent<MonthSelector>();
        monthSelector.Init(defaultDate, maxDate, onDateChanged);
        return monthSelector;
    }

    public void OnContractEndStartChanged(System.DateTime startDate)
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStart = StringUtilities.FormatDate(startDate, "{0: yyyy-MM-dd}");

        if (stopContractEndSelector != null && startContractEndSelector != null)
        {
            // Example: with the start in March and the stop in April, the check compares April
            // with April and gets 0, so start's more and stop's less buttons are disabled; a May
            // stop would enable them. This runs at the end of MonthSelector.SetDate, after that
            // method has set its own buttons.
            if (System.DateTime.Compare(startDate.AddMonths(1), stopContractEndSelector.DateSelected) >= 0)
            {
                startContractEndSelector.DisableMoreButton();
                stopContractEndSelector.DisableLessButton();
            }
            else
            {
                startContractEndSelector.EnableMoreButton();
                stopContractEndSelector.EnableLessButton();
            }
        }
    }

    public void OnContractEndStopChanged(System.DateTime stopDate)
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStop = StringUtilities.FormatDate(stopDate, "{0: yyyy-MM-dd}");

        if (startContractEndSelector != null && stopContractEndSelector != null)
        {
            // Mirror check from the stop side: if the stop minus one month falls at or before the
            // start, the same two buttons are locked.
            if (System.DateTime.Compare(stopDate.AddMonths(-1), startContractEndSelector.DateSelected) <= 0)
            {
                stopContractEndSelector.DisableLessButton();
                startContractEndSelector.DisableMoreButton();
            }
            else
            {
                stopContractEndSelector.EnableLessButton();
                startContractEndSelector.EnableMoreButton();
            }
        }
    }

    #endregion

    #region Update Advanced Search Overrides

    public override void UpdateAdvancedSearchData()
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStart = StringUtilities.FormatDate(startContractEndSelector.DateSelected, "{0: yyyy-MM-dd}");
        AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStop = StringUtilities.FormatDate(stopContractEndSelector.DateSelected, "{0: yyyy-MM-dd}");
    }

    public override void UpdateParameterFromAdvancedSearchData()
    {
        if (AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStart != null)
        {
            // DateTime.Parse throws a FormatException for an unreadable string; SetDate then fires
            // the handlers, which write the date back in formatted form.
            System.DateTime dateStart = System.DateTime.Parse(AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStart);
            startContractEndSelector.SetDate(dateStart);
        }

        if (AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStop != null)
        {
            System.DateTime dateStop = System.DateTime.Parse(AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStop);
            stopContractEndSelector.SetDate(dateStop);
        }
    }

    #endregion

    public override void Disable()
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStart = StringUtilities.FormatDate(System.DateTime.Now, "{0: yyyy-MM-dd}");
        AdvancedSearchScreen.advancedSearchData.Parameters[0].ContractEndStop = StringUtilities.FormatDate(MAX_DATE, "{0: yyyy-MM-dd}");
    }
}
