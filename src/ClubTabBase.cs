/*
 * Base for club profile tabs that hides its scroll area until data arrives. RequestData marks the
 * tab as requested and starts a club search tagged with this tab's suffix, so the reply can be
 * routed back. PopulateData marks it received, stores the club and shows the content.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class ClubTabBase : DataRequestTab
{
    protected Club club;

    public override void Init()
    {
        base.Init();
        scrollRectNested.gameObject.SetActive(false);
    }

    public virtual void RequestData(int clubId)
    {
        // Marked before the search starts, so the per-frame request check in the profile screen
        // does not fire again while the reply is pending.
        base.MarkDataRequested();

        game.GameRequester.PerformSearchForClubId(clubId, TabSuffix, GameConstants.SEARCH_SOURCE.NONE, -1);
    }

    public virtual void PopulateData(Club club)
    {
        base.MarkDataReceived();

        this.club = club;

        scrollRectNested.gameObject.SetActive(true);
    }
}
