/// <summary>
/// Keeps the age bounds of the first search parameter in step with two number selectors that range
/// 15 to 50 and default to 15 and 50. Every selector change writes MinAge or MaxAge at once and
/// then defers to the base class for button states. UpdateAdvancedSearchData writes both values
/// together, UpdateParameterFromAdvancedSearchData pushes stored values back into the selectors,
/// and Disable restores the defaults in the data only.
/// </summary>
public class AdvancedSearchParameterContentAge : AdvancedSearchParameterContentNumbersBase
{
    private const int DEFAULT_MIN_AGE = 15;
    private const int DEFAULT_MAX_AGE = 50;

    public override void Init(Game game)
    {
        base.Init(game);

        minNumberSelector = AddNumberSelector(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Minimum"),
                                              DEFAULT_MIN_AGE,
                                              DEFAULT_MIN_AGE,
                                              DEFAULT_MAX_AGE,
                                              OnMinValueChanged);

        maxNumberSelector = AddNumberSelector(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Maximum"),
                                              DEFAULT_MAX_AGE,
                                              DEFAULT_MIN_AGE,
                                              DEFAULT_MAX_AGE,
                                              OnMaxValueChanged);
    }

    #region Listeners

    public override void OnMinValueChanged(int minValue)
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge = minValue;
        base.OnMinValueChanged(minValue);
    }

    public override void OnMaxValueChanged(int maxValue)
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge = maxValue;
        base.OnMaxValueChanged(maxValue);
    }

    #endregion

    #region Update Advanced Search Overrides

    public override void UpdateAdvancedSearchData()
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge = minNumberSelector.Value;
        AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge = maxNumberSelector.Value;
    }

    public override void UpdateParameterFromAdvancedSearchData()
    {
        // A stored age of 0 means no value was set, so the selector keeps its current value; any
        // non-zero value goes to SetValue without being checked against the 15 to 50 range.
        if (AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge != 0)
        {
            minNumberSelector.SetValue(AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge);
        }

        if (AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge != 0)
        {
            maxNumberSelector.SetValue(AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge);
        }
    }

    #endregion

    public override void Disable()
    {
        // Only the shared data is reset; the selectors keep showing their last values.
        AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge = DEFAULT_MIN_AGE;
        AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge = DEFAULT_MAX_AGE;
    }
}
