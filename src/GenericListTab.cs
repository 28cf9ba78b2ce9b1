/*
 * Builds a tab's rows from game data. Each Set method first clears the current rows through Reset,
 * then creates one widget per item under elementsParent and records it in elementsList.
 * RemoveAllElements destroys exactly the recorded widgets, so every row added here is also listed.
 * Players and clubs are created through shared helpers, while nations, dynamic lists and match
 * statistics load their prefabs from the game's prefab pool by path.
 */
using System.Linq;

using System.Collections.Generic;
using UnityEngine;

public class GenericListTab : ReloadPullDownTab
{
    protected List<WidgetBase> elementsList = new List<WidgetBase>();

    public override void Init()
    {
        base.Init();
    }

    public override void RemoveAllElements()
    {
        // Unity defers Destroy to the end of the frame, so the list is cleared here rather than
        // waiting for the destroyed objects to disappear.
        for (int i = 0; i < elementsList.Count; ++i)
        {
            Destroy(elementsList[i].gameObject);
        }
        elementsList.Clear();
    }

    public void SetPlayers(List<Player> players)
    {
        // Reset removes the old rows and, when pull-down reload is on, also removes the loading
        // dialog and shows the scroll area again, so new data replaces a reload's loading state.
        Reset();
        AddPlayers(players);
    }

    protected virtual void AddPlayers(List<Player> players)
    {
        foreach (Player player in players)
        {
            PlayerSearchElement element = UiUtilities.AddPlayerSearchElement(game, player, elementsParent);
            elementsList.Add(element);
        }
    }

    public void SetClubs(List<Club> clubs)
    {
        Reset();
        AddClubs(clubs);
    }

    protected virtual void AddClubs(List<Club> clubs)
    {
        foreach (Club club in clubs)
        {
            ClubSearchElement element = UiUtilities.AddClubSearchElement(game, club, elementsParent);
            elementsList.Add(element);
        }
    }

    public void SetNations(List<Nation> nations)
    {
        Reset();
        AddNations(nations);
    }

    private void AddNations(List<Nation> nations)
    {
        // Nations appear in ascending dynamic_player_order, and because OrderBy is stable, nations
        // with equal values keep their input order.
        List<Nation> sortedList = nations.OrderBy(obj => obj.dynamic_player_order).ToList();

        foreach (Nation nation in sortedList)
        {
            GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/NationSearchElement");
            GameObject instance = Instantiate(prefab);
            // Passing false keeps the prefab's local layout values instead of preserving its world
            // position under the new parent.
            instance.transform.SetParent(elementsParent, false);

            NationSearchElement element = instance.GetComponent<NationSearchElement>();
            element.Init(game, nation);

            elementsList.Add(element);
        }
    }

    public void SetDynamicLists(List<DynamicList> dynamicLists)
    {
        Reset();
        AddDynamicLists(dynamicLists);
    }

    protected virtual void AddDynamicLists(List<DynamicList> dynamicLists)
    {
        foreach (DynamicList dynamicList in dynamicLists)
        {
            GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/DynamicListElement");
            GameObject instance = Instantiate(prefab);
            instance.transform.SetParent(elementsParent, false);

            DynamicListElement element = instance.GetComponent<DynamicListElement>();
            element.Init(game, dynamicList);

            elementsList.Add(element);
        }
    }


    public void SetFootballDataMatchStats(List<FootballDataStatistic> statistics)
    {
        Reset();
        AddFootballDataMatchStats(statistics);
    }

    protected virtual void AddFootballDataMatchStats(List<FootballDataStatistic> statistics)
    {
        for (int i = 0; i < statistics.Count; ++i)
        {
            GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FootballData/FootballDataStatElement");
            GameObject instance = Instantiate(prefab);
            instance.transform.SetParent(elementsParent, false);

            FootballDataStatElement element = instance.GetComponent<FootballDataStatElement>();
            element.Init(statistics[i]);

            elementsList.Add(element);
        }
    }
}
