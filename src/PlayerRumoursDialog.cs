/*
 * Animated variant of the club rumours dialog: the back button only sets the animator's Close
 * trigger instead of closing at once. Close itself, reached through OnBackClicked or an outside
 * call, informs the PlayerOverviewTab before the base close. The screen-visited event carries the
 * player's StaffID.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.IO;

public class PlayerRumoursDialog : DialogBase
{
    [SerializeField]
    private TextMeshProUGUI subtitleText;

    [SerializeField]
    private RectTransform clubsParent;

    [SerializeField]
    private Button backButton;

    //Data
    private Player player;
    private PlayerOverviewTab playerOverviewTab;

    //Anim
    private Animator animator;
    private float leftDefault;
    private float rightDefault;

    public void Init(Game game, Player player, PlayerOverviewTab playerOverviewTab)
    {
        // Both fields are set before Init, because Init posts the event, and that reads
        // player.StaffID.
        this.player = player;
        this.playerOverviewTab = playerOverviewTab;

        Init(game);
        // The animator is fetched after Init, so Closing must not run before Init.
        this.animator = GetComponent<Animator>();
        // The subtitle is the localised prefix, a space and the player's full name.
        this.subtitleText.text = Singleton<LocalisationManager>.Instance.GetString("PlayerRumours_ClubsInterestedPlayer") + " " + player.GetFullName();

        backButton.onClick.AddListener(Closing);
    }

    public void AddClubRumours(List<Club> clubs)
    {
        for (int i = 0; i < clubs.Count; i++)
        {
            UiUtilities.AddClubItem(game, clubs[i], clubsParent, player, this);
        }
    }

    public void Closing()
    {
        // Only sets the animator trigger; the dialog stays open until Close runs.
        animator.SetTrigger("Close");
    }

    public override void Close()
    {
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
        backButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
