/*
 * Holds a nation's id, name and colour strings, merges another Nation into itself, and converts
 * the colour strings to Unity colours.
 */
using System;
using UnityEngine;

[Serializable]
public class Nation : ObjectBase
{
    public int NationID;
    public string NationName;
    public string NationColourBG;
    public string NationColourFG;

    #region Object/Serialization Methods
    public Nation()
    {
    }

    public void Merge(Nation other)
    {
        // Merges the inherited ObjectBase fields before the nation's own.
        base.Merge(other);
        SerializableDataHelper.MergeField(ref NationID, other.NationID);
        SerializableDataHelper.MergeField(ref NationName, other.NationName);
        SerializableDataHelper.MergeField(ref NationColourBG, other.NationColourBG);
        SerializableDataHelper.MergeField(ref NationColourFG, other.NationColourFG);
    }
    #endregion

    #region Public Methods

    public Color GetColourBackground()
    {
        // The second argument is the generic club background constant.
        return StringUtilities.GetColorFromString(NationColourBG, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
    }

    public Color GetColourForeground()
    {
        // Here the second argument is Color.white.
        return StringUtilities.GetColorFromString(NationColourFG, Color.white);
    }
	#endregion
}
