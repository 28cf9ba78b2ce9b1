/*
 * Transfers tab list: each player becomes a PlayerItem under elementsParent and is tracked in
 * elementsList. It passes false where the rumours tab passes true as the fifth argument.
 */
using System.Collections.Generic;

public class TransfersTab : GenericListTab {

    protected override void AddPlayers(List<Player> players) {
        foreach (Player player in players) {
            PlayerItem playerItem = UiUtilities.AddPlayerItem(game, player, elementsParent, true, false, false);
            elementsList.Add(playerItem);
        }
    }
}
