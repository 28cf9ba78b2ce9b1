/*
 * Shared min/max plumbing for number panels. Subclasses create both selectors through
 * AddNumberSelector and, after storing a value, route their change callbacks here. These listeners
 * disable the buttons that would let the minimum reach the maximum.
 */
using UnityEngine;
using UnityEngine.Events;

public abstract class AdvancedSearchParameterContentNumbersBase : AdvancedSearchParameterContentBase
{
    [SerializeField]
    protected RectTransform numberSelectorsParent;

    protected NumberSelector minNumberSelector;
    protected NumberSelector maxNumberSelector;

    protected NumberSelector AddNumberSelector(string title, int defaultValue, int minValue, int maxValue, UnityAction<int> onValueChanged)
    {
        var numberSelector = UiUtilities.AddNumberSelector(game, numberSelectorsParent, title, defaultValue, minValue, maxValue, onValueChanged);
        return numberSelector;
    }

    #region Listeners

    public virtual void OnMinValueChanged(int minValue)
    {
        // The null checks cover callbacks that arrive while a subclass is still assigning its
        // selectors.
        if (minNumberSelector != null && maxNumberSelector != null)
        {
            // Example: with min 49 and max 50, the check gives 50 >= 50, so min's more and max's
            // less buttons are disabled; with max 52 both are enabled again.
            if ((minValue + 1) >= maxNumberSelector.Value)
            {
                minNumberSelector.DisableMoreButton();
                maxNumberSelector.DisableLessButton();
            }
            else
            {
                minNumberSelector.EnableMoreButton();
                maxNumberSelector.EnableLessButton();
            }
        }
    }

    public virtual void OnMaxValueChanged(int maxValue)
    {
        if (minNumberSelector != null && maxNumberSelector != null)
        {
            if ((maxValue - 1) <= minNumberSelector.Value)
            {
                maxNumberSelector.DisableLessButton();
                minNumberSelector.DisableMoreButton();
            }
            else
            {
                maxNumberSelector.EnableLessButton();
                minNumberSelector.EnableMoreButton();
            }
        }
    }

    #endregion
}
