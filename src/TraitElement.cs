/*
 * Shows the name of a single player trait.
 */
using TMPro;
using UnityEngine;

public class TraitElement : WidgetBase
{
    [SerializeField]
    private TextMeshProUGUI traitNameText;

    public void Init(string traitName)
    {
        traitNameText.text = traitName;
    }
}
