/*
 * A club search result row that can close the dialog it sits in before searching. The search
 * passes a source that Init resets to NONE.
 */
using UnityEngine;

public class ClubItem : ClubItemBase
{
    [Header("Club Item")]
    [SerializeField] private UnityEngine.UI.Button shareButton;
    [SerializeField] private GameObject shareArea;
    
    public GameConstants.SEARCH_SOURCE SearchSource {
        get;
        set;
    }

    private Player player;
    private DialogBase dialog;

    public override void Init(Game game, Club club) {
        base.Init(game, club);
        // This is reset on every Init, including the four-argument overload, so a caller must set
        // SearchSource after Init for it to take effect.
        SearchSource = GameConstants.SEARCH_SOURCE.NONE;
    }
     
     public void Init(Game game, Club club, Player player, DialogBase dialog) 
     {
        Init(game, club);
        
        this.player = player;
        this.dialog = dialog;
     }

    protected override void ClubClicked() {
        // A null dialog means the row is not inside a dialog, so the search runs without closing
        // anything.
        if (dialog != null)
            dialog.Close();
        game.GameRequester.PerformSearchForClubId(club.ClubID, 1, SearchSource, -1);
    }

    private void OnShareClicked() {
        GameObject shareClubsPrefab = game.PrefabPool.GetPrefab("UI/Share/ShareCards");
        GameObject shareClubs = Instantiate(shareClubsPrefab);
        CardCreator card = shareClubs.GetComponent<CardCreator>();

        card.CreatePlayerRumourCard(game, player, club);
        // The share object is destroyed after one second, which leaves CreatePlayerRumourCard that
        // long to work.
        Destroy(shareClubs, 1);        
    }

    protected override void OnDestroy() {
        shareButton.onClick.RemoveAllListeners();
        base.OnDestroy();
    }
}
