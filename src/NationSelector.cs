/*
 * Steps through NationsLookup.NationsList by index, showing the flag and name of the current
 * nation and reporting its ID to the owning AdvancedSearchParameterContentNation on every change.
 * More and less move the index by one within the list. The list button opens a nations dialog with
 * this selector, and the SetNation overloads jump to a nation object or an ID.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class NationSelector : SelectorBase
{
    #region SerializeFields

    [Header("Nation Selector")]
    [SerializeField]
    private Image flag;

    [SerializeField]
    private Button listButton;

    #endregion

    #region Private Variables

    private Game game;
    private int nationIndex;
    private AdvancedSearchParameterContentNation owner;

    #endregion

    public void Init(Game game, AdvancedSearchParameterContentNation owner)
    {
        Init();
        this.game = game;
        this.owner = owner;
        nationIndex = 0;
        SetNation();
        listButton.onClick.AddListener(OnListClicked);
    }

    protected override void OnMoreClicked()
    {
        // Bounds are checked here as well as through button interactability, so the index stays
        // within 0 to Count - 1.
        if (nationIndex < NationsLookup.NationsList.Count - 1)
        {
            nationIndex++;
            SetNation();
        }
    }

    protected override void OnLessClicked()
    {
        if (nationIndex > 0)
        {
            nationIndex--;
            SetNation();
        }
    }

    private void OnListClicked()
    {
        game.UiManager.ShowNationsListDialog(this);
    }

    private void SetNation()
    {
        var nation = NationsLookup.NationsList[nationIndex];
        flag.sprite = game.SpritePool.GetFlagSprite(nation.NationID);
        valueText.text = nation.NationName;

        // The owner writes the ID into the search data, so every index change, including the one
        // in Init, updates the data.
        owner.OnNationSelected(nation.NationID);

        // At index 0 less is disabled and more is enabled if there is a next nation; the last index
        // disables more and enables less.
        if (nationIndex == 0)
        {
            lessButton.interactable = false;
            moreButton.interactable = NationsLookup.NationsList.Count > 1;
        }
        else if (nationIndex >= NationsLookup.NationsList.Count - 1)
        {
            moreButton.interactable = false;
            lessButton.interactable = true;
        }
        else
        {
            lessButton.interactable = true;
            moreButton.interactable = true;
        }
    }

    public void SetNation(Nation nation)
    {
        nationIndex = NationsLookup.NationsList.IndexOf(nation);
        SetNation();
    }

    public void SetNation(int nationId)
    {
        // Single throws if no nation, or more than one nation, has this ID.
        var nation = NationsLookup.NationsList.Single(n => n.NationID == nationId);
        SetNation(nation);
    }

    public int GetNationIdSelected()
    {
        // Reads the list at the current index, so it reflects the last step or SetNation call.
        return NationsLookup.NationsList[nationIndex].NationID;
    }

    protected override void OnDestroy()
    {
        listButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
