/*
 * Turns the text of one input field into the two name search fields of the first search parameter,
 * using GameRequester.ValidateSearchString. Typing updates the data live: empty text clears both
 * fields, and other text stores the split parts only if they pass validation.
 * UpdateAdvancedSearchData repeats the check and, when it fails, records the validator's message
 * in HasError and ErrorMessage.
 */
using TMPro;
using UnityEngine;

public class AdvancedSearchParameterContentName : AdvancedSearchParameterContentBase
{
    [SerializeField]
    private TMP_InputField inputField;

    public override void Init(Game game)
    {
        base.Init(game);
        inputField.onValueChanged.AddListener(OnValueChanged);
    }

    private void OnValueChanged(string text)
    {
        // The passed text is ignored and the field is read directly.
        string inputFieldValue = inputField.text;

        if (string.IsNullOrEmpty(inputFieldValue))
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch1 = string.Empty;
            AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch2 = string.Empty;
        }
        else
        {
            EvaluateSearchString(false);
        }
    }

    #region Update Advanced Search Overrides

    public override void UpdateAdvancedSearchData()
    {
        Reset();
        EvaluateSearchString(true);
    }

    private void EvaluateSearchString(bool addError)
    {
        string inputFieldValue = inputField.text;

        if (!string.IsNullOrEmpty(inputFieldValue))
        {
            string firstParameter = string.Empty;
            string secondParameter = string.Empty;
            string errorMessage = string.Empty;

            bool valid = GameRequester.ValidateSearchString(inputFieldValue, out firstParameter, out secondParameter, out errorMessage);

            if (valid)
            {
                AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch1 = firstParameter;
                AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch2 = secondParameter;
            }
            else if (addError)
            {
                HasError = true;
                ErrorMessage = errorMessage;
            }
        }
    }

    public override void UpdateParameterFromAdvancedSearchData()
    {
        string text = string.Empty;
        if (!string.IsNullOrEmpty(AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch1))
        {
            text = AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch1;
        }

        if (!string.IsNullOrEmpty(AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch2))
        {
            // The two parts are joined with one space; if only NameSearch2 is set, the text starts
            // with a space.
            text = text + " " + AdvancedSearchScreen.advancedSearchData.Parameters[0].NameSearch2;
        }

        inputField.text = text;
    }

    #endregion

    /// <summary>
    /// Leaves the name fields in the data as they are.
    /// </summary>
    public override void Disable()
    {

    }

    private void Reset()
    {
        HasError = false;
        ErrorMessage = string.Empty;
    }
}
