/*
 * Lists a match's events in time order, with a half-time marker inserted where play passes minute
 * 45. Init decodes both team names and shows a loading dialog. AddActions removes the dialog and
 * builds the rows, passing the names to each action row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FootballDataMatchInfoTab : FootballDataTabBase
{
    string homeClubNameString;
    string awayClubNameString;

    public void Init(FootballDataMatch match)
    {
        this.homeClubNameString = FootballDataUtil.DecodeClubName(match.match_hometeam_name);
        this.awayClubNameString = FootballDataUtil.DecodeClubName(match.match_awayteam_name);

        AddLoadingDialog();
    }

    public void AddActions(FootballDataMatch match, List<FootballDataAction> allActions)
    {
        RemoveLoadingDialog(true);
        // Actions are ordered by their minute, and actions with equal minutes keep their incoming
        // order.
        List<FootballDataAction> sortedActionsList = allActions.OrderBy(obj => obj.TimeInt()).ToList();

        bool addHalfTime = false;
        for (int i = 0; i < sortedActionsList.Count; i++)
        {
            FootballDataAction action = sortedActionsList[i];

            // The marker is added once, before the first action after minute 45. For example,
            // minutes 12, 45, 47 and 80 give 12, 45, half-time, 47, 80. If every action is at or
            // before 45, no marker is added.
            if (!addHalfTime && action.TimeInt() > 45)
            {
                addHalfTime = true;
                AddActionHalfTime(match);
            }

            AddActionElement(action);
        }

        // If not other actions then add half time if not null
        if (sortedActionsList.Count == 0 && !string.IsNullOrEmpty(match.match_hometeam_halftime_score) && !string.IsNullOrEmpty(match.match_awayteam_halftime_score))
        {
            AddActionHalfTime(match);
        }
    }

    /// <summary>
    /// Each row gets both decoded team names.
    /// </summary>
    private void AddActionElement(FootballDataAction action)
    {
        UnityEngine.GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataActionElement");
        UnityEngine.GameObject element = UnityEngine.Object.Instantiate(prefab);
        element.transform.SetParent(elementsParent, false);
        FootballDataActionElement actionComponent = element.GetComponent<FootballDataActionElement>();
        actionComponent.Init(game, action, homeClubNameString, awayClubNameString);
    }

    private void AddActionHalfTime(FootballDataMatch match)
    {
        UnityEngine.GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataActionHalfTime");
        UnityEngine.GameObject element = UnityEngine.Object.Instantiate(prefab);
        element.transform.SetParent(elementsParent, false);
        FootballDataActionHalfTime actionComponent = element.GetComponent<FootballDataActionHalfTime>();
        actionComponent.Init(game, match);
    }
}
