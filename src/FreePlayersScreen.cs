/*
 * Lists free-agent players in the order of the user's expiry dates. The list is built on both Init
 * and Refresh, and only when both free-player collections exist.
 */
using System.Collections.Generic;

/// <summary>
/// Class that presents the list of free agents
/// </summary>
public class FreePlayersScreen : ListScreenBase
{
    public override void Init(Game game)
    {
        base.Init(game);
        
        if (Game.userData.freePlayers != null && Game.userData.freePlayersExpiryDates != null)
        {
            List<Player> players = SortFreePlayers();
            SetPlayers(players);
        }
    }
    
    
    /// <summary>
    /// For each expiry entry, takes the first remaining player whose StaffID equals its Id and
    /// removes that player from a working copy, so each player is used at most once. Players
    /// without an expiry entry are left out, and entries without a matching player are skipped.
    /// Example: expiry ids 7, 3 with players 3, 5, 7 give 7, 3.
    /// </summary>
    private List<Player> SortFreePlayers()
    {
        List<Player> result = new List<Player>();
        List<Player> freePlayers = new List<Player>(Game.userData.freePlayers);
        
        Player player = null;
        foreach (ExpiryDate expDate in Game.userData.freePlayersExpiryDates)
        {
            foreach (Player freePlayer in freePlayers)
            {
                if (freePlayer.StaffID == expDate.Id)
                {
                    player = freePlayer;
                    result.Add(freePlayer);
                    break;
                }
            }

            if (player != null)
            {
                freePlayers.Remove(player);
                player = null;
            }
        }

        return result;
    }

    /// <summary>
    /// Each player becomes an unlocked-item widget under elementsParent and is tracked in
    /// elementsList.
    /// </summary>
    protected override void AddPlayers(List<Player> players) 
    {
        foreach (Player data in players) {
            PlayerUnlockedItem item = UiUtilities.AddPlayerUnlockedItem(game, data, elementsParent);
            elementsList.Add(item);
        }
    }

    public override void Refresh()
    {
        base.Refresh();
        
        if (Game.userData.freePlayers != null && Game.userData.freePlayersExpiryDates != null)
        {
            List<Player> players = SortFreePlayers();
            SetPlayers(players);
        }
    }
}
