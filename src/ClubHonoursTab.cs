/*
 * Fills the club honours tab by grouping the club's honours per competition. Each group holds
 * separate winner and runner-up years, and each group is shown as one instantiated element.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubHonoursTab : ClubTabBase
{
    
     [Header("Club Honours Tab")]
    [SerializeField]
    private RectTransform honoursParent;

    public override void Init()
    {
        base.Init();
    }

    public override void PopulateData(Club club)
    {
        base.PopulateData(club);

        // With no honours, nothing is added and the container stays empty.
        if(club.ClubHonours.Count > 0)
        {
            Dictionary<int, ClubCompetitionHonours> compHonoursMap = new Dictionary<int, ClubCompetitionHonours>();

            foreach(ClubHonour honour in club.ClubHonours)
            {
                ClubCompetitionHonours compHonours;
                // Example: honours for competition 5 with W in 2001 and R in 2003 give one entry
                // with WinnerYears [2001] and RunnerUpYears [2003].
                if(!compHonoursMap.TryGetValue(honour.ClubCompID, out compHonours))
                {
                    compHonours = new ClubCompetitionHonours(honour.ClubCompID, honour.ClubCompName);
                }

                AddYearsToClubCompHonours(ref compHonours, honour);
                // The write-back adds a newly created entry to the map. For an ID already present,
                // it stores the updated entry under the same key.
                compHonoursMap[honour.ClubCompID] = compHonours;
            }

            AddClubCompetitionHonours(new List<ClubCompetitionHonours>(compHonoursMap.Values));
        }
    }

    private void AddYearsToClubCompHonours(ref ClubCompetitionHonours compHonours, ClubHonour clubHonour)
    {
        if(clubHonour.pos == "W")
        {
            compHonours.WinnerYears.Add(clubHonour.ClubCompHistoryYear);
        }
        else if(clubHonour.pos == "R")
        {
            compHonours.RunnerUpYears.Add(clubHonour.ClubCompHistoryYear);
        }
        else
        {
            // Positions other than W and R are logged and their year is dropped.
            Debug.LogWarning("[CLUB HONOUR] Undefined position!");
        }
    }

    private void AddClubCompetitionHonours(List<ClubCompetitionHonours> clubCompHonoursList)
    {
        foreach(ClubCompetitionHonours honours in clubCompHonoursList)
        {
            GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/ClubCompHonoursElement");
            GameObject element = MonoBehaviour.Instantiate(prefab);
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position under the new parent.
            element.transform.SetParent(honoursParent, false);

            ClubCompHonoursElement honoursElement = element.GetComponent<ClubCompHonoursElement>();
            honoursElement.Init(honours);
        }
    }
}
