/*
 * Lists every nation in NationsLookup.NationsList as a NationItem. Choosing one passes it to the
 * owning NationSelector through SetNation and closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class NationsListDialog : DialogBase
{
    [SerializeField]
    private UnityEngine.RectTransform nationsParent;

    [SerializeField]
    private Button closeButton;

    /// <summary>
    /// Set in Init; OnNationSelected relies on it.
    /// </summary>
    private NationSelector owner;

    public void Init(Game game, NationSelector owner)
    {
        Init(game);

        this.owner = owner;

        this.closeButton.onClick.AddListener(Close);
        // Makes the close button the last child of its parent, which Unity UI draws above its
        // siblings.
        closeButton.transform.SetAsLastSibling();

        //Add Nations
        for (int i = 0; i < NationsLookup.NationsList.Count; i++)
        {
            Nation nation = NationsLookup.NationsList[i];
            NationItem nationItem = UiUtilities.AddNationItem(game, nation, nationsParent);
            nationItem.SetButtonCallback(OnNationSelected);
        }
    }

    private void OnNationSelected(Nation nation)
    {
        owner.SetNation(nation);
        Close();
    }

    protected override void OnDestroy()
    {
        closeButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
