/// <summary>
/// Lets the user pick a minimum and maximum age for an advanced search and keeps both in the first
/// entry of the shared search parameters. Init builds two number selectors from a prefab, each
/// bounded 15 to 50, and their change callbacks write straight into that entry.
/// UpdateAdvancedSearchData copies the selectors' values out, and
/// UpdateParameterFromAdvancedSearchData pushes stored nonzero values back in. Disable resets the
/// stored ages to the defaults. Init must run before the other methods, because they use the
/// selectors it creates.
/// </summary>
public class AdvancedSearchAge : AdvancedSearchParameterContentBase
{
	[UnityEngine.SerializeField]
	private UnityEngine.RectTransform numberSelectorsParent;

	private NumberSelector minAgeSelector;
	private NumberSelector maxAgeSelector;

	private const int DEFAULT_MIN_AGE = 15;
	private const int DEFAULT_MAX_AGE = 50;

	public override void Init(Game game)
	{
		base.Init(game);

		// Both selectors share the 15..50 bounds, and neither one limits the other.
		minAgeSelector = AddNumberSelector(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Minimum"), DEFAULT_MIN_AGE, DEFAULT_MIN_AGE,
			DEFAULT_MAX_AGE, OnMinAgeChanged);

		maxAgeSelector = AddNumberSelector(Singleton<LocalisationManager>.Instance.GetAdvancedSearchString("Maximum"), DEFAULT_MAX_AGE, DEFAULT_MIN_AGE,
			DEFAULT_MAX_AGE, OnMaxAgeChanged);
	}

	private NumberSelector AddNumberSelector(string title, int defaultValue, int minValue, int maxValue,
		UnityEngine.Events.UnityAction<int> onValueChanged)
	{
		UnityEngine.GameObject numberSelectorObject = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/NumberSelector", game, numberSelectorsParent);
		NumberSelector numberSelector = numberSelectorObject.GetComponent<NumberSelector>();
		numberSelector.Init(title, defaultValue, minValue, maxValue, onValueChanged);

		return numberSelector;
	}

	public void OnMinAgeChanged(int minAge)
	{
		AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge = minAge;
	}

	public void OnMaxAgeChanged(int maxAge)
	{
		AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge = maxAge;
	}

	public override void UpdateAdvancedSearchData()
	{
		AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge = GetMinAge();
		AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge = GetMaxAge();
	}

	public int GetMinAge()
	{
		return minAgeSelector.Value;
	}

	public int GetMaxAge()
	{
		return maxAgeSelector.Value;
	}

	public override void UpdateParameterFromAdvancedSearchData()
	{
		// A stored 0 counts as unset and leaves the selector's current value in place.
		if (AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge != 0)
		{
			minAgeSelector.SetValue(AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge);
		}

		if (AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge != 0)
		{
			maxAgeSelector.SetValue(AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge);
		}
	}

	public override void Disable()
	{
		// This resets only the stored data, not the values the selectors show.
		AdvancedSearchScreen.advancedSearchData.Parameters[0].MinAge = DEFAULT_MIN_AGE;
		AdvancedSearchScreen.advancedSearchData.Parameters[0].MaxAge = DEFAULT_MAX_AGE;
	}
}
