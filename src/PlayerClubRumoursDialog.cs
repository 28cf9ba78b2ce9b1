/*
 * Shows the clubs reported as interested in a player, as club items added by AddClubRumours after
 * Init. Closing informs the PlayerOverviewTab through PlayerRumoursDialogClosed before the base
 * close. The screen-visited event carries the player's StaffID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class PlayerClubRumoursDialog : DialogBase
{
    [SerializeField]
    private TextMeshProUGUI subtitleText;

    [SerializeField]
    private RectTransform clubsParent;

    [SerializeField]
    private Button closeButton;

    //Data
    private Player player;
    private PlayerOverviewTab playerOverviewTab;

    public void Init(Game game, Player player, PlayerOverviewTab playerOverviewTab)
    {
        // player must be set before Init, because Init posts the event through SendPrismEvent,
        // which reads player.StaffID.
        this.player = player;

        Init(game);
        this.playerOverviewTab = playerOverviewTab;
        // Puts the player's full name on a new line in bold, using TextMeshPro rich text tags.
        this.subtitleText.text = Singleton<LocalisationManager>.Instance.GetString("PlayerRumours_ClubsInterestedPlayer") + "\n<b>" + player.GetFullName() + "</b>";

        closeButton.onClick.AddListener(Close);
    }

    public void AddClubRumours(List<Club> clubs)
    {
        for (int i = 0; i < clubs.Count; i++)
        {
            UiUtilities.AddClubItem(game, clubs[i], clubsParent, player, this);
        }
    }

    public override void Close()
    {
        // The close button and OnBackClicked both reach this override, so every close informs the
        // tab; playerOverviewTab must already be set.
        playerOverviewTab.PlayerRumoursDialogClosed();
        base.Close();
    }

    protected override void SendPrismEvent()
    {
        //PLAYER EVENT
        string screenName = Path.GetFileName(DialogName);
        int playerId = this.player.StaffID;
        Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger(screenName, 0, playerId));
    }

    protected override void OnDestroy()
    {
        closeButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
