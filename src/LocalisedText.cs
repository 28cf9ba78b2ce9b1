using UnityEngine;
using System.Linq;
using TMPro;

public class LocalisedText : MonoBehaviour
{
    /// <summary>
    /// The full key, with no prefix added. It is passed straight to GetString.
    /// </summary>
    [SerializeField]
    private string localisationKey;

    // This is used for devices where the font doesn't have uppercases for the first characters.
    [SerializeField]
    private bool firstCharUpperCase;

    TextMeshProUGUI textfield;

    // Use this for initialization
    void Start()
    {
        textfield = this.GetComponent<TextMeshProUGUI>();

        SetText();
    }

    public void SetText()
    {
        string localisedString = LocalisationManager.Instance.GetString(localisationKey);

        // Upper-cases the first character of the text. An empty string makes First() throw, while
        // the missing-text marker is never empty.
        if (firstCharUpperCase)
        {
            char firstChar = localisedString.First();
            localisedString = firstChar.ToString().ToUpper() + localisedString.Substring(1);
        }

        textfield.text = localisedString;
    }
}
