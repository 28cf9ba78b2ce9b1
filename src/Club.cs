/*
 * Holds one club's details as sent by the server: names, nation and division, kit and title
 * colours kept as strings, and lists of players and honours. Merge first runs the base merge with
 * the other club. It then passes each listed field and its counterpart from the other club to
 * SerializableDataHelper.MergeField. The two colour getters turn the title colour strings into
 * Unity colours through StringUtilities.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Club : ObjectBase
{
    public int ClubID;
    public string ClubName;
    public string CityName;
    public string ClubName6Letter;
    public int ClubNation;
    public string NationName;
    public int ClubDivision;
    public string ClubCompName;
    public int ClubProfessionalStatus;
    public int ClubReputation;
    public string StadiumName;
    public int ClubYearFounded;
    public string NationNameThreeLetter;
    public string TitleForeground;
    public string TitleBackground;
    public string KitForeground;
    public string KitBackground;
    public string AwayKitForeGround;
    public string AwayKitBackground;
    public string ThirdKitForeground;
    public string ThirdKitBackground;
    public List<Player> TopCAPlayers;
    public List<ClubHonour> ClubHonours;
    /// <summary>
    /// A number of its own: nothing in this class ties it to the length of Rumours, and Merge
    /// handles the two separately.
    /// </summary>
    public int RumourCount;
    public List<Player> Rumours;
    public List<Player> Suggestions;
    
    public void Merge (Club other)
    {
        // Calls the base merge with other, so base fields are taken from other here.
        base.Merge(other);

        // ClubID is never passed to MergeField, so Merge leaves this club's id as it was. Which
        // value wins for each field is decided inside MergeField.
        SerializableDataHelper.MergeField(ref ClubName, other.ClubName);
        SerializableDataHelper.MergeField(ref CityName, other.CityName);
        SerializableDataHelper.MergeField(ref ClubName6Letter, other.ClubName6Letter);
        SerializableDataHelper.MergeField(ref ClubNation, other.ClubNation);
        SerializableDataHelper.MergeField(ref NationName, other.NationName);
        SerializableDataHelper.MergeField(ref ClubDivision, other.ClubDivision);
        SerializableDataHelper.MergeField(ref ClubCompName, other.ClubCompName);
        SerializableDataHelper.MergeField(ref ClubProfessionalStatus, other.ClubProfessionalStatus);
        SerializableDataHelper.MergeField(ref ClubReputation, other.ClubReputation);
        SerializableDataHelper.MergeField(ref StadiumName, other.StadiumName);
        SerializableDataHelper.MergeField(ref ClubYearFounded, other.ClubYearFounded);
        SerializableDataHelper.MergeField(ref NationNameThreeLetter, other.NationNameThreeLetter);
        SerializableDataHelper.MergeField(ref TitleForeground, other.TitleForeground);
        SerializableDataHelper.MergeField(ref TitleBackground, other.TitleBackground);
        SerializableDataHelper.MergeField(ref KitForeground, other.KitForeground);
        SerializableDataHelper.MergeField(ref KitBackground, other.KitBackground);
        SerializableDataHelper.MergeField(ref AwayKitForeGround, other.AwayKitForeGround);
        SerializableDataHelper.MergeField(ref AwayKitBackground, other.AwayKitBackground);
        SerializableDataHelper.MergeField(ref ThirdKitForeground, other.ThirdKitForeground);
        SerializableDataHelper.MergeField(ref ThirdKitBackground, other.ThirdKitBackground);
        // The player and honour lists go through the same MergeField call as the scalar fields
        // rather than being combined element by element here.
        SerializableDataHelper.MergeField(ref TopCAPlayers, other.TopCAPlayers);
        SerializableDataHelper.MergeField(ref ClubHonours, other.ClubHonours);
        SerializableDataHelper.MergeField(ref RumourCount, other.RumourCount);
        SerializableDataHelper.MergeField(ref Rumours, other.Rumours);
        SerializableDataHelper.MergeField(ref Suggestions, other.Suggestions);
    }   

    /// <summary>
    /// The fallback passed to GetColorFromString is GENERIC_CLUB_BACKGROUND_COLOUR, the same
    /// constant the background getter below passes.
    /// </summary>
    public Color GetTitleForegroundColour()
    {
        return StringUtilities.GetColorFromString(TitleForeground, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
    }

    /// <summary>
    /// Same conversion as above, applied to TitleBackground.
    /// </summary>
    public Color GetTitleBackgroundColour()
    {
        return StringUtilities.GetColorFromString(TitleBackground, GameConstants.GENERIC_CLUB_BACKGROUND_COLOUR);
    }
}
