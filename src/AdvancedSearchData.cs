/*
 * Serializable data for an advanced search. AdvancedSearchData carries the response types and a
 * list of parameter sets. Each set holds two name strings, nation ids, positions, age and
 * current-ability ranges, contract-end bounds kept as strings and a list of potential-ability
 * min/max ranges.
 */
using System.Collections.Generic;

[System.Serializable]
public class AdvancedSearchPosition
{
    public string PositionTitle;
    public string PositionValue;
}

[System.Serializable]
public class PotentialAbilityFilter
{
    public int Min;
    public int Max;
}

[System.Serializable]
public class AdvancedSearchParameters
{
    public string NameSearch1;
    public string NameSearch2;
    public int StaffNation;
    public int ClubNation;
    public List<AdvancedSearchPosition> Positions;
    public int MinAge;
    public int MaxAge;
    public string ContractEndStart;
    public string ContractEndStop;
    public int MinCurrentAbility;
    public int MaxCurrentAbility;
    public List<PotentialAbilityFilter> PotentialAbilityFilters;
    public int TagId;
}

[System.Serializable]
public class AdvancedSearchData
{
    public DataResponseTypes ResponseTypes;
    public List<AdvancedSearchParameters> Parameters;
}
