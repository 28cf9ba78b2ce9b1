/*
 * Base for club rows in lists. It fills the club name, an optional nation flag and a "nation,
 * division" subtitle, and connects the row button to a club search that subclasses can replace.
 * Init must run before the row is used, since it stores the game and club that ClubClicked reads.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClubItemBase : WidgetBase {

    [Header("Club Item Base")]
    [SerializeField] protected Button 			button;
    [SerializeField] protected TextMeshProUGUI 	textName;
    [SerializeField] protected Image 			nationFlag;
    [SerializeField] protected TextMeshProUGUI 	textNationDivision;

    protected Game game;
    protected Club club;
     
    public virtual void Init(Game game, Club club) 
    {
        this.game = game;
        this.club = club;

        button.onClick.AddListener(ClubClicked);

        textName.text = club.ClubName;

        if (nationFlag != null) 
        {
            nationFlag.sprite = game.SpritePool.GetFlagSprite(club.ClubNation);
        }
         
        // The subtitle falls back to placeholder text for each missing part. For example, an empty
        // three-letter code and a competition named "League One" give "NAT, League One".
        string nationDivision = string.Empty;

        if (!string.IsNullOrEmpty(club.NationNameThreeLetter))
            nationDivision = club.NationNameThreeLetter + ", ";
        else
            nationDivision = "NAT, ";

        if (!string.IsNullOrEmpty(club.ClubCompName))
            nationDivision += club.ClubCompName;
        else
            nationDivision += "Division";

        textNationDivision.text = nationDivision;
    }

    /// <summary>
    /// The default action searches for the club. The favourite-picker and search-result subclasses
    /// override it.
    /// </summary>
    protected virtual void ClubClicked() 
    {
        game.GameRequester.PerformSearchForClubId(club.ClubID);
    }
     
    protected override void OnDestroy() 
    {
        button.onClick.RemoveAllListeners();
         
        base.OnDestroy();
    }
}
