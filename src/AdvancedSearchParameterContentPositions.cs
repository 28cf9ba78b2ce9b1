/// <summary>
/// Tracks up to three pitch positions picked on the widgets in pitchPositions and mirrors them into
/// the Positions list of the first search parameter. Each widget calls OnPositionClicked with its
/// new state. A selection goes to the front of selectedPositions; entries beyond three are dropped
/// from the end and their widgets unselected. A deselection removes the matching entry. Every click
/// ends by copying the list into the shared data. UpdateParameterFromAdvancedSearchData reselects
/// widgets from the stored positions, and Disable replaces the stored list with an empty one.
/// </summary>
public class AdvancedSearchParameterContentPositions : AdvancedSearchParameterContentBase
{
    #region Serializable Filters

    public AdvancedSearchPitchPosition[] pitchPositions;

    #endregion

    private System.Collections.Generic.List<AdvancedSearchPosition> selectedPositions = new System.Collections.Generic.List<AdvancedSearchPosition>();
    private int MAX_SELECTED_POSITIONS = 3;

    public override void Init(Game game)
    {
        base.Init(game);

        for (int i = 0; i < pitchPositions.Length; i++)
        {
            var position = pitchPositions[i];
            position.Init(game, this);
        }
    }

    #region Advanced Search Parameters Positions Method

    public void OnPositionClicked(AdvancedSearchPitchPosition pitchPosition, bool selected)
    {
        if (selected)
        {
            AdvancedSearchPosition positionToAdd = new AdvancedSearchPosition();
            positionToAdd.PositionTitle = pitchPosition.PositionName;
            // Every added entry carries Position.UNKNOWN as its value; entries are matched to
            // widgets only by PositionTitle.
            positionToAdd.PositionValue = string.Format("{0}", (int)global::Position.UNKNOWN);

            selectedPositions.Insert(0, positionToAdd);

            // Example: clicking A, B, C and then D leaves the list as D, C, B, A. The loop then
            // removes A from the end and unselects the widget named A, which keeps three entries.
            if (selectedPositions.Count > MAX_SELECTED_POSITIONS)
            {
                do
                {
                    var removingPosition = selectedPositions[selectedPositions.Count - 1];
                    for (int i = 0; i < pitchPositions.Length; i++)
                    {
                        if (pitchPositions[i].PositionName == removingPosition.PositionTitle)
                        {
                            pitchPositions[i].Unselect();
                        }
                    }
                    selectedPositions.Remove(removingPosition);
                }
                while (selectedPositions.Count > MAX_SELECTED_POSITIONS);
            }
        }
        else
        {
            foreach (var advPos in selectedPositions)
            {
                if (advPos.PositionTitle == pitchPosition.PositionName)
                {
                    // The break is required: removing from a List inside foreach would make the
                    // next iteration throw.
                    selectedPositions.Remove(advPos);
                    break;
                }
            }
        }

        UpdateAdvancedSearchData();
    }

    #endregion

    #region Update Advanced Search Overrides

    public override void UpdateAdvancedSearchData()
    {
        if (AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions == null)
        {
            AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions = new System.Collections.Generic.List<AdvancedSearchPosition>();
        }
        else
        {
            // Cleared and refilled so the shared list matches selectedPositions in order and holds
            // the same entry objects.
            AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions.Clear();
        }

        for (int i = 0; i < selectedPositions.Count; i++)
        {
            AdvancedSearchPosition position = selectedPositions[i];
            AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions.Add(position);
        }
    }

    public override void UpdateParameterFromAdvancedSearchData()
    {
        if (AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions != null &&
            AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions.Count > 0)
        {
            for (int i = 0; i < AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions.Count; i++)
            {
                var advPosition = AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions[i];
                // Stored entries are appended to selectedPositions as they are. Each widget with a
                // matching name is selected through Select, which does not call OnPositionClicked.
                selectedPositions.Add(advPosition);

                for (int j = 0; j < pitchPositions.Length; j++)
                {
                    var pitchPosition = pitchPositions[j];

                    if (pitchPosition.PositionName == advPosition.PositionTitle)
                    {
                        pitchPosition.Select();
                    }
                }
            }
        }
    }

    #endregion

    public override void Disable()
    {
        AdvancedSearchScreen.advancedSearchData.Parameters[0].Positions = new System.Collections.Generic.List<AdvancedSearchPosition>();
    }
}
