/*
 * Rumours tab list: each player becomes a PlayerItem under elementsParent and is tracked in
 * elementsList. It differs from the transfers tab only in the fifth AddPlayerItem argument.
 */
using System.Collections.Generic;

public class RumoursTab : GenericListTab {

    protected override void AddPlayers(List<Player> players) {
        foreach (Player player in players) {
            PlayerItem playerItem = UiUtilities.AddPlayerItem(game, player, elementsParent, true, true, false);
            elementsList.Add(playerItem);
        }
    }
}
