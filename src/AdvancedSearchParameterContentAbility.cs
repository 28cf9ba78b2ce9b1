/*
 * Binds a minimum and a maximum number selector, each ranging 0 to 100, to the first entry in
 * AdvancedSearchScreen.advancedSearchData.Parameters. The TYPE passed to Init decides whether they
 * drive the current-ability fields or the potential-ability filter list. Each selector change
 * writes its side straight into the shared data through SetMinAbility or SetMaxAbility, and then
 * the base class updates the button states. UpdateAdvancedSearchData rebuilds both bounds from the
 * selectors in one go, UpdateParameterFromAdvancedSearchData copies stored values back, and
 * Disable writes the defaults. Values cross between the two scales through
 * PlayerUtilities.GetAbilityZeroToTwoHundred and GetAbilityZeroToOneHundred.
 */
using UnityEngine;

public class AdvancedSearchParameterContentAbility : AdvancedSearchParameterContentNumbersBase
{
    public enum TYPE
    {
        CURRENT_ABILITY,
        POTENTIAL_ABILITY
    }

    /// <summary>
    /// Set once in Init; every write and read below branches on it, and a value outside the two
    /// enum members makes each of them do nothing.
    /// </summary>
    private TYPE type;

    private const int DEFAULT_MIN_ABILITY = 0;
    private const int DEFAULT_MAX_ABILITY = 100;

    public void Init(Game game, TYPE type)
    {
        base.Init(game);

        this.type = type;
        minNumberSelector = AddNumberSelector(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Minimum"), DEFAULT_MIN_ABILITY, 0, DEFAULT_MAX_ABILITY, OnMinValueChanged);
        maxNumberSelector = AddNumberSelector(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Maximum"), DEFAULT_MAX_ABILITY, 0, DEFAULT_MAX_ABILITY, OnMaxValueChanged);
    }

    #region Keep Track Of Operation

    /// <summary>
    /// Writes one bound as the user changes the minimum. For current ability it sets
    /// MinCurrentAbility. For potential ability it creates the filter list with a single filter if
    /// none exists, or else edits the filter at index 0 and leaves any further filters as they are.
    /// </summary>
    void SetMinAbility(int minAbility)
    {
        if (type == TYPE.CURRENT_ABILITY)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].MinCurrentAbility = PlayerUtilities.GetAbilityZeroToTwoHundred(minAbility, false);
        }
        else if (type == TYPE.POTENTIAL_ABILITY)
        {
            PotentialAbilityFilter filter = null;

            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters == null)
            {
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters = new System.Collections.Generic.List<PotentialAbilityFilter>();
                filter = new PotentialAbilityFilter();
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Add(filter);
            }
            else
            {
                // Precondition: a non-null list must hold at least one filter, since index 0 is
                // read directly.
                filter = AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters[0];
            }
            filter.Min = PlayerUtilities.GetAbilityZeroToTwoHundred(minAbility, false);
        }
    }

    /// <summary>
    /// Mirror of SetMinAbility for the upper bound, writing MaxCurrentAbility or the Max of filter
    /// 0.
    /// </summary>
    void SetMaxAbility(int maxAbility)
    {
        if (type == TYPE.CURRENT_ABILITY)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxCurrentAbility = PlayerUtilities.GetAbilityZeroToTwoHundred(maxAbility, true);
        }
        else if (type == TYPE.POTENTIAL_ABILITY)
        {
            PotentialAbilityFilter filter = null;

            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters == null)
            {
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters = new System.Collections.Generic.List<PotentialAbilityFilter>();
                filter = new PotentialAbilityFilter();
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Add(filter);
            }
            else
            {
                filter = AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters[0];
            }
            filter.Max = PlayerUtilities.GetAbilityZeroToTwoHundred(maxAbility, false);
        }
    }

    #endregion

    #region Listeners

    /// <summary>
    /// Stores the new bound first, then lets the base class enable or disable the facing buttons.
    /// </summary>
    public override void OnMinValueChanged(int minValue)
    {
        SetMinAbility(minValue);
        base.OnMinValueChanged(minValue);
    }

    public override void OnMaxValueChanged(int maxValue)
    {
        SetMaxAbility(maxValue);
        base.OnMaxValueChanged(maxValue);
    }

    #endregion

    #region Update Advanced Search Overrides

    /// <summary>
    /// Replaces the stored values wholesale from the current selector values, unlike the per-change
    /// setters, which touch only one bound.
    /// </summary>
    public override void UpdateAdvancedSearchData()
    {
        if (type == TYPE.CURRENT_ABILITY)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].MinCurrentAbility = PlayerUtilities.GetAbilityZeroToTwoHundred(minNumberSelector.Value, false);
            AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxCurrentAbility = PlayerUtilities.GetAbilityZeroToTwoHundred(maxNumberSelector.Value, true);
        }
        else if (type == TYPE.POTENTIAL_ABILITY)
        {
            // The list is cleared rather than edited so that filters from an earlier call are not
            // left behind; after this method it holds one to three filters.
            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters == null)
            {
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters = new System.Collections.Generic.List<PotentialAbilityFilter>();
            }
            else
            {
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Clear();
            }

            int minPotentialAbility = PlayerUtilities.GetAbilityZeroToTwoHundred(minNumberSelector.Value, false);
            int maxPotentialAbility = PlayerUtilities.GetAbilityZeroToTwoHundred(maxNumberSelector.Value, true);

            // The first filter always holds the converted selector range, so index 0 is what the
            // per-change setters and UpdateParameterFromAdvancedSearchData work with.
            PotentialAbilityFilter postFm16Filter = new PotentialAbilityFilter();
            postFm16Filter.Min = minPotentialAbility;
            postFm16Filter.Max = maxPotentialAbility;
            AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Add(postFm16Filter);

            PotentialAbilityFilter preFm16Filter = new PotentialAbilityFilter();
            int negativeMinPotentialAbilityPreFm16 = 0;
            int negativeMaxPotentialAbilityPreFm16 = 0;
            PlayerUtilities.GetNegativeMinMaxPaPreFm16(minPotentialAbility, maxPotentialAbility, out negativeMinPotentialAbilityPreFm16, out negativeMaxPotentialAbilityPreFm16);
            // The derived range is added only when both returned bounds are non-zero; a zero on
            // either side drops this filter.
            if (negativeMinPotentialAbilityPreFm16 != 0 && negativeMaxPotentialAbilityPreFm16 != 0)
            {
                preFm16Filter.Min = negativeMinPotentialAbilityPreFm16;
                preFm16Filter.Max = negativeMaxPotentialAbilityPreFm16;
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Add(preFm16Filter);
            }

            PotentialAbilityFilter post2Fm16Filter = new PotentialAbilityFilter();
            int negativeMinPotentialAbilityPost2Fm16 = 0;
            int negativeMaxPotentialAbilityPost2Fm16 = 0;
            PlayerUtilities.GetNegativeMinMaxPaPostFm16(minPotentialAbility, maxPotentialAbility, out negativeMinPotentialAbilityPost2Fm16, out negativeMaxPotentialAbilityPost2Fm16);
            // Same rule for the second derived range.
            if (negativeMinPotentialAbilityPost2Fm16 != 0 && negativeMaxPotentialAbilityPost2Fm16 != 0)
            {
                post2Fm16Filter.Min = negativeMinPotentialAbilityPost2Fm16;
                post2Fm16Filter.Max = negativeMaxPotentialAbilityPost2Fm16;
                AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Add(post2Fm16Filter);
            }
        }
    }

    /// <summary>
    /// A stored current-ability bound of 0 is treated as unset and leaves the selector as it is.
    /// For potential ability only filter 0 is read back, and only when the list has at least one
    /// entry.
    /// </summary>
    public override void UpdateParameterFromAdvancedSearchData()
    {
        if (type == TYPE.CURRENT_ABILITY)
        {
            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].MinCurrentAbility != 0)
            {
                minNumberSelector.SetValue(PlayerUtilities.GetAbilityZeroToOneHundred(AdvancedSearchScreen.advancedSearchData.Parameters[0].MinCurrentAbility));
            }

            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxCurrentAbility != 0)
            {
                maxNumberSelector.SetValue(PlayerUtilities.GetAbilityZeroToOneHundred(AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxCurrentAbility));
            }
        }
        else if (type == TYPE.POTENTIAL_ABILITY)
        {
            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters != null && AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Count > 0)
            {
                PotentialAbilityFilter filter = AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters[0];
                minNumberSelector.SetValue(PlayerUtilities.GetAbilityZeroToOneHundred(filter.Min));
                maxNumberSelector.SetValue(PlayerUtilities.GetAbilityZeroToOneHundred(filter.Max));
            }
        }
    }

    #endregion

    /// <summary>
    /// For potential ability the list is cleared and set to null, and the two setter calls then
    /// recreate it with one filter built from the defaults 0 and 100. The selectors themselves are
    /// not moved.
    /// </summary>
    public override void Disable()
    {
        if (type == TYPE.CURRENT_ABILITY)
        {
            SetMinAbility(DEFAULT_MIN_ABILITY);
            SetMaxAbility(DEFAULT_MAX_ABILITY);
        }
        else if (type == TYPE.POTENTIAL_ABILITY)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters.Clear();
            AdvancedSearchScreen.advancedSearchData.Parameters[0].PotentialAbilityFilters = null;
            SetMinAbility(DEFAULT_MIN_ABILITY);
            SetMaxAbility(DEFAULT_MAX_ABILITY);
        }
    }
}
