/*
 * A month stepper that runs from the current month to a maximum date. More and less step one
 * month, and SetDate updates the label and button states before passing the date to the owner's
 * callback.
 */
using UnityEngine.Events;

public class MonthSelector : SelectorBase
{
    public System.DateTime DateSelected { get; private set; }
    private System.DateTime maxDate;

    private UnityAction<System.DateTime> onDateChanged;

    public void Init(System.DateTime defaultDate, System.DateTime maxDate, UnityAction<System.DateTime> onDateChanged)
    {
        Init();
        this.onDateChanged = onDateChanged;
        this.maxDate = maxDate;

        SetDate(defaultDate);
    }

    protected override void OnMoreClicked()
    {
        var _date = DateSelected.AddMonths(1);
        SetDate(_date);
        EnableLessButton();
    }

    protected override void OnLessClicked()
    {
        var _date = DateSelected.AddMonths(-1);
        // A step that would land at or before the current moment is replaced by the current
        // moment, so the selector never shows an earlier month.
        if (System.DateTime.Compare(_date, System.DateTime.Now) > 0)
        {
            SetDate(_date);
        }
        else
        {
            SetDate(System.DateTime.Now);
        }
        EnableMoreButton();
    }

    public void SetDate(System.DateTime date)
    {
        DateSelected = date;

        string monthText = string.Empty;
        System.DateTime now = System.DateTime.Now;
        // The current month shows the localised today text and disables less, the max month
        // disables more, and any other month enables both. The callback below fires on every call,
        // including the one from Init.
        if (DateSelected.Month == now.Month &&
            DateSelected.Year == now.Year)
        {
            monthText = Singleton<LocalisationManager>.Instance.GetString("Date_Today");
            DisableLessButton();
        }
        else
        {
            monthText = StringUtilities.FormatDate(DateSelected, "{0: MMM yy}");
            if (DateSelected.Month == maxDate.Month && DateSelected.Year == maxDate.Year)
            {
                DisableMoreButton();
            }
            else
            {
                EnableMoreButton();
                EnableLessButton();
            }
        }

        valueText.text = monthText;
        onDateChanged(DateSelected);
    }
}
