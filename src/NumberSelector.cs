/*
 * An integer stepper. Init stores the title, bounds and callback and shows the default; more and
 * less move by one within the bounds; SetValue updates the buttons and label and then invokes the
 * callback.
 */
using TMPro;
using UnityEngine.Events;

public class NumberSelector : SelectorBase
{
    public int Value { get; private set; }

    #region SerializeFields

    [UnityEngine.Header("Number Selector")]
    [UnityEngine.SerializeField]
    private TextMeshProUGUI titleText;

    #endregion

    #region Private Variables

    private UnityAction<int> onValueChanged;

    private int minValue;
    private int maxValue;

    #endregion

    public void Init(string title, int defaultValue, int minValue, int maxValue, UnityAction<int> onValueChanged)
    {
        Init();
        this.onValueChanged = onValueChanged;
        this.minValue = minValue;
        this.maxValue = maxValue;
        titleText.text = title;
        SetValue(defaultValue);
    }

    protected override void OnMoreClicked()
    {
        // The bounds are enforced only in the step handlers; SetValue accepts any value as given.
        if (Value < maxValue)
        {
            SetValue(Value + 1);
        }
    }

    protected override void OnLessClicked()
    {
        if (Value > minValue)
        {
            SetValue(Value - 1);
        }
    }

    public void SetValue(int value)
    {
        Value = value;

        // At a bound the button that would pass it is disabled and the other one enabled.
        if (Value <= minValue)
        {
            DisableLessButton();
            EnableMoreButton();
        }
        else if (Value >= maxValue)
        {
            DisableMoreButton();
            EnableLessButton();
        }
        else
        {
            EnableMoreButton();
            EnableLessButton();
        }

        this.valueText.text = string.Format("{0}", Value);
        // Runs on every SetValue, including the one in Init and calls made by owners that restore
        // saved values.
        onValueChanged(Value);
    }
}
