/*
 * A club row for the first-run favourite picker. Tapping it reports the club id to the owning
 * screen instead of running a search, and the screen marks it with SetSelected or SetUnselected,
 * which switch the tick sprite.
 */
using UnityEngine;

public class ClubFtueItem : ClubItemBase {
    [Header("Club Ftue Item")]
    [SerializeField] private UnityEngine.UI.Image tickIcon;

    private FtueChooseFavouritesScreen screenOwner;

    public void Init(Game game, Club club, FtueChooseFavouritesScreen screenOwner) {
        base.Init(game, club);

        this.screenOwner = screenOwner;

        // Each row starts unselected, using the same sprite as SetUnselected.
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes-off");
    }

    protected override void ClubClicked() {
        screenOwner.OnClubSelected(club.ClubID);
    }

    public void SetSelected() {
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes");
    }

    public void SetUnselected() {
        tickIcon.sprite = game.SpritePool.GetSpriteFromSpritesheet("ui-spritesheet", "icon-yes-off");
    }

    public int GetClubId() {
        return club.ClubID;
    }
}
