/*
 * Search analytics event. The two-argument constructor fills only the type and term, leaving every
 * filter field at 0 or null. The longer constructor also records the advanced-search filters: age
 * range, nation, club nation, positions, the contract-end bounds and the minCa/maxCa and
 * minPa/maxPa ranges.
 */
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Purchasing;
using TMPro;

public sealed class SearchLogger : SeltadexLogger
{
	public string search_type;
	public string search_term;
	public int minAge;
	public int maxAge;
	public int nationId;
	public int clubNationId;
	public string positions;
	public string contractEndStart;
	public string contractEndStop;
	public int minCa;
	public int maxCa;
	public int minPa;
	public int maxPa;

	/// <summary>
	/// Predefined values for search_type.
	/// </summary>
	public const string NORMAL_SEARCH = "normal_search";
	public const string ADVANCED_SEARCH = "advanced_search";

	/// <summary>
	/// For simple searches; JsonUtility still writes the unset filter fields with their default
	/// values.
	/// </summary>
	public SearchLogger(string search_type, string search_term) : base(PrismHelper.PrismEvents.ClientSearch)
	{
		this.search_type = search_type;
		this.search_term = search_term;
	}

	public SearchLogger(string search_type, string search_term, int minAge, int maxAge, int nationId, int clubNationId, string positions,
				 string contractEndStart, string contractEndStop, int minCa, int maxCa, int minPa, int maxPa) : base(PrismHelper.PrismEvents.ClientSearch)
	{
		this.search_type = search_type;
		this.search_term = search_term;
		this.minAge = minAge;
		this.maxAge = maxAge;
		this.nationId = nationId;
		this.clubNationId = clubNationId;
		this.positions = positions;
		this.contractEndStart = contractEndStart;
		this.contractEndStop = contractEndStop;
		this.minCa = minCa;
		this.maxCa = maxCa;
		this.minPa = minPa;
		this.maxPa = maxPa;
	}
}
