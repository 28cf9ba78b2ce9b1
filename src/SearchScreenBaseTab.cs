/*
 * GenericListTab for search results that can show an outcome message, activating the label's
 * parent before setting its text.
 */
using UnityEngine;

using TMPro;

public class SearchScreenBaseTab : GenericListTab 
{
    [Header("SearchScreenBaseTab")]
    [SerializeField] protected TextMeshProUGUI outcomeText;

    public override void Init ()
    {
        base.Init ();
    }

    public void SetOutcomeText(string text)
    {
        outcomeText.transform.parent.gameObject.SetActive(true);
        outcomeText.text = text;
    }
}
