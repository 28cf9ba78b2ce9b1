/*
 * Groups one competition's honours; the constructor sets the id and name and starts both year
 * lists empty, ready for years to be added.
 */
using System.Collections.Generic;

[System.Serializable]
public class ClubCompetitionHonours
{
    public int ClubCompID;
    public string ClubCompName;
    public List<int> WinnerYears;
    public List<int> RunnerUpYears;

    public ClubCompetitionHonours(int compId, string name)
    {
        ClubCompID = compId;
        ClubCompName = name;

        WinnerYears = new List<int>();
        RunnerUpYears = new List<int>();
    }
}
