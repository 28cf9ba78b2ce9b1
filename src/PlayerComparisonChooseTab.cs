/*
 * Lists candidate second players for a comparison, optionally above a search bar. Each player
 * becomes a choose item tied to player1, and players the game reports as unavailable are still
 * listed but with clicking disabled.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class PlayerComparisonChooseTab : SearchScreenBaseTab
{
    #region Members

    [Header("Comparison Choose Tab")] 
    [SerializeField] RectTransform searchParent;
    [SerializeField] TextMeshProUGUI searchingText;

    Player player1;
    List<Player> players;

    #endregion

    public SearchBar SearchBar { get; private set; }

    public override void Init()
    {
        base.Init();

        // hide the search bar if any
        searchParent.gameObject.SetActive(false);
    }

    public void SetPlayer1(Player player1)
    {
        this.player1 = player1;
    }

    public void AddSearchBar()
    {
        searchParent.gameObject.SetActive(true);
        SearchBar = UiUtilities.AddSearchBar(game, searchParent, ScreenOwner);
    }

    protected override void AddPlayers(List<Player> players)
    {
        // A null list adds nothing and keeps the previously stored list.
        if (players != null)
        {
            this.players = players;
            
            foreach (Player player in players)
            {
                bool disableClick = !game.IsPlayerAvailableForComparison(player.StaffID);
                
                PlayerComparisonChooseItem item = UiUtilities.AddPlayerComparisonChooseItem(game, player, player1, elementsParent, disableClick);
                elementsList.Add(item);
            }
        }    
    }

    public void SetSearchingText(string text)
    {
        searchingText.gameObject.SetActive(true);
        searchingText.text = text;
    }
    
    public void ResetSearch()
    {
        // Besides the base reset, this hides the status text and the outcome panel.
        Reset();
        searchingText.gameObject.SetActive(false);
        outcomeText.transform.parent.gameObject.SetActive(false);
    }

    public override void Refresh()
    {
        base.Refresh();

        // Rebuilds from the last stored list, so a refresh keeps the current results.
        SetPlayers(players);
    }
}
