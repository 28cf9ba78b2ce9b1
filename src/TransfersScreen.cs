/*
 * Transfers screen: a top-transfers carousel above a two-tab container with rumours and transfers
 * lists. Init builds the tab container first, because the list setters look tabs up in it. Top
 * transfers are always requested, and the carousel shows a loading dialog until
 * AddPlayerTopTransfers fills it. Each list is filled straight away from the game's cached list
 * when that list is not empty; otherwise its data is requested.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TransfersScreen : ScreenBase
{
    /// <summary>
    /// Explicit values matter because an integer redirect suffix is cast straight to this enum: 0
    /// is Rumours and 1 is Transfers.
    /// </summary>
    public enum TransfersTabsType { Rumours = 0, Transfers = 1 }

    [SerializeField] VerticalLayoutGroup mainVerticalLayout = null;
    [SerializeField] RectTransform topTransfersParent = null;
    [SerializeField] RectTransform rumoursTransfersTabsParent = null;

    PlayerCarouselContainer topTransfersCarousel;
    TabsContainer rumoursTransfersTabsContainer;

    public void Init(Game game, int redirectTabSuffix)
    {
        base.Init(game);

        // This must run before the list setters below, which read rumoursTransfersTabsContainer.
        AddRumoursAndTransfersTabsContainer(redirectTabSuffix);
        AddTopTransfersCarousel();
        game.GameRequester.RequestPlayerTopTransfersData();

        // An empty cached list triggers a request instead, so the tab stays empty until
        // AddPlayerTransfersList is called with the data.
        if (game.PlayerTransfersList.Count > 0) {
            AddPlayerTransfersList(game.PlayerTransfersList);
        } else {
            game.GameRequester.RequestPlayerTransfersData();
        }

        if (game.PlayerRumoursList.Count > 0) {
            AddPlayerRumoursList(game.PlayerRumoursList);
        } else {
            game.GameRequester.RequestPlayerRumoursData();
        }
    }

    private void AddTopTransfersCarousel() {
        topTransfersParent.gameObject.SetActive(true);
        topTransfersCarousel = UiUtilities.AddPlayerCarouselContainer(game, Singleton<LocalisationManager>.Instance.GetString("Transfers_TopTransfers"), "icon-transfer-done", topTransfersParent, null);
        // The loading dialog stays until AddPlayerTopTransfers removes it.
        topTransfersCarousel.AddLoadingDialog();
    }

    public void AddPlayerTopTransfers(List<Player> playerTransfers) {
        topTransfersCarousel.RemoveLoadingDialog();
        topTransfersCarousel.AddPlayerTransfers(playerTransfers);
    }

    private void AddRumoursAndTransfersTabsContainer(int redirectTabSuffix) {
        rumoursTransfersTabsContainer = UiUtilities.AddTabsContainer(game, rumoursTransfersTabsParent, this, false);

        rumoursTransfersTabsContainer.AddTab(TransfersTabsType.Rumours, "UI/Screens/Transfers/RumoursTab", false, Singleton<LocalisationManager>.Instance.GetString("ClubRumours_Rumours"));
        rumoursTransfersTabsContainer.AddTab(TransfersTabsType.Transfers, "UI/Screens/Transfers/TransfersTab", false, Singleton<LocalisationManager>.Instance.GetHomeScreenString("Transfers"));

        // All tabs are added before SetupTabs, and the layout's left and right padding are passed
        // along with it.
        rumoursTransfersTabsContainer.SetupTabs(mainVerticalLayout.padding.left, mainVerticalLayout.padding.right);
        // -1 opens the default Rumours tab; any other value is taken as a tab index, so 1 opens
        // Transfers. Either way the jump is instant.
        if (redirectTabSuffix != -1) {
            rumoursTransfersTabsContainer.ScrollToTab((TransfersTabsType)redirectTabSuffix, true);
        } else {
            rumoursTransfersTabsContainer.ScrollToTab(TransfersTabsType.Rumours, true);
        }
    }

    /// <summary>
    /// Must be called after Init, which creates the container and its rumours tab.
    /// </summary>
    public void AddPlayerRumoursList(List<Player> playerRumours) {
        TabBase rumoursTab = rumoursTransfersTabsContainer.GetTab(TransfersTabsType.Rumours);
        GenericListTab rumours = rumoursTab as GenericListTab;
        rumours.SetPlayers(playerRumours);
    }

    public void AddPlayerTransfersList(List<Player> playerTransfers) {
        TabBase transfersTab = rumoursTransfersTabsContainer.GetTab(TransfersTabsType.Transfers);
        GenericListTab transfers = transfersTab as GenericListTab;
        transfers.SetPlayers(playerTransfers);
    }
}
