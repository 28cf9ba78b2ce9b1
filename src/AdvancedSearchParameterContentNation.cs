/*
 * Connects a NationSelector to either StaffNation or ClubNation of the first search parameter,
 * chosen by the TYPE passed to Init. The selector reports each nation it shows through
 * OnNationSelected, which writes that nation's ID at once. UpdateParameterFromAdvancedSearchData
 * moves the selector to a stored ID, and Disable writes 0.
 */
using UnityEngine;

public class AdvancedSearchParameterContentNation : AdvancedSearchParameterContentBase
{
    public enum TYPE
    {
        NATION,
        CLUB_NATION
    }

    [SerializeField]
    private RectTransform nationSelectorParent;

    private NationSelector nationSelector;

    private TYPE type;

    public void Init(Game game, TYPE type)
    {
        base.Init(game);

        this.type = type;
        // NationSelector.Init shows the first nation and calls back OnNationSelected, so the ID of
        // the first list entry is already stored when Init returns.
        nationSelector = AddNationSelector();
    }

    #region NationSelector

    private NationSelector AddNationSelector()
    {
        GameObject go = UiUtilities.AddPrefab("UI/Widgets/AdvancedSearch/NationSelector", game, nationSelectorParent);
        NationSelector nationSelector = go.GetComponent<NationSelector>();
        nationSelector.Init(game, this);
        return nationSelector;
    }

    public void OnNationSelected(int nationId)
    {
        SetNation(nationId);
    }

    #endregion

    #region Update Advanced Search Overrides

    public override void UpdateAdvancedSearchData()
    {
        SetNation(nationSelector.GetNationIdSelected());
    }

    public override void UpdateParameterFromAdvancedSearchData()
    {
        int nationId = -1;

        if (type == TYPE.NATION)
        {
            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].StaffNation != 0)
            {
                nationId = AdvancedSearchScreen.advancedSearchData.Parameters[0].StaffNation;
            }
        }
        else if (type == TYPE.CLUB_NATION)
        {
            if (AdvancedSearchScreen.advancedSearchData.Parameters[0].ClubNation != 0)
            {
                nationId = AdvancedSearchScreen.advancedSearchData.Parameters[0].ClubNation;
            }
        }

        // An ID of 0 counts as unset and leaves the selector where it is.
        // NationSelector.SetNation(int) uses Single, which throws if no nation or more than one
        // nation has the ID.
        if (nationId > 0)
        {
            nationSelector.SetNation(nationId);
        }
    }

    #endregion

    private void SetNation(int nationId)
    {
        if (type == TYPE.NATION)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].StaffNation = nationId;
        }
        else if (type == TYPE.CLUB_NATION)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].ClubNation = nationId;
        }
    }

    public override void Disable()
    {
        SetNation(0);
    }
}
