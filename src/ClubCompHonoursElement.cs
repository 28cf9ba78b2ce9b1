/*
 * Shows one competition's honours for a club: its name with the number of wins, a winners list of
 * years and a runners-up list of years. Each non-empty list is written newest first and then
 * resized a frame later to fit its text. An empty list hides its section and shrinks the element
 * by that section's minimum height.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClubCompHonoursElement : WidgetBase
{    
    [SerializeField] private TextMeshProUGUI compNameText;

	[SerializeField] private LayoutElement winnerLayout;
    [SerializeField] private TextMeshProUGUI winnerYearsText;

	[SerializeField] private LayoutElement runnerUpLayout;
    [SerializeField] private TextMeshProUGUI runnerUpYearsText;

	private const int MINIMUM_YEARS_TEXT_HEIGHT = 55;

    /// <summary>
    /// The title gets a count only when there are wins. For example, three winner years give "Cup
    /// (3)", while zero wins leave the bare name.
    /// </summary>
    public void Init(ClubCompetitionHonours compHonours)
    {
        int winnerCount = compHonours.WinnerYears.Count;
        int runnerUpCount = compHonours.RunnerUpYears.Count;

        string title = compHonours.ClubCompName;
        if (winnerCount > 0) title += " (" + winnerCount + ")";

        compNameText.text = title;

        AddYears(compHonours.WinnerYears, winnerYearsText, winnerLayout);
        AddYears(compHonours.RunnerUpYears, runnerUpYearsText, runnerUpLayout);
    }

    private void AddYears(List<int> years, TextMeshProUGUI textfield, LayoutElement layoutElement)
    {
        if (years.Count == 0) 
        {
            // The hidden section's minHeight is subtracted from the widget's own height so no gap
            // is left where it was.
            SetHeight(GetHeight() - layoutElement.minHeight);
            layoutElement.gameObject.SetActive(false);
        }
        else 
        {
            // This reverses the passed list itself, so the last entry prints first. For example,
            // [2001, 2005] becomes "2005, 2001".
            years.Reverse();

            string textYears = string.Empty;

            for (int i = 0; i < years.Count; i++) 
            {
                textYears += string.Format("{0}", years[i]);
                if (i < years.Count - 1)
                    textYears += ", ";
            }
            textfield.text = textYears;

            // The height is set in a coroutine because the text size is only read after the end of
            // the frame.
            StartCoroutine(AdjustHeightRoutine(textfield, layoutElement));
        }
    }

    /* Since the layout element might have a height under the minHeight, we need to wait one frame for the text component and then use it to check and adjust the layout */
    private IEnumerator AdjustHeightRoutine(TextMeshProUGUI textfield, LayoutElement layoutElement)
    {
        yield return new WaitForEndOfFrame();

        float textActualHeight = textfield.GetPreferredValues().y; 
        // The measured height is raised to at least 55, so one short line still fills the minimum
        // row height.
        if (textActualHeight < MINIMUM_YEARS_TEXT_HEIGHT) textActualHeight = MINIMUM_YEARS_TEXT_HEIGHT;
        layoutElement.minHeight = textActualHeight;
        layoutElement.preferredHeight = layoutElement.minHeight;
    }
}
