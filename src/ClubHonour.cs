/// <summary>
/// One club honour in a year; pos uses the W/R codes below.
/// </summary>
[System.Serializable]
public class ClubHonour
{
    public const string POS_WINNER = "W";
    public const string POS_RUNNER_UP = "R";

    public int ClubCompID;
    public string ClubCompName;
    public int ClubCompHistoryYear;
    public string pos;
}
