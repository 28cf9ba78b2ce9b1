/*
 * Base for club list rows. Init fills the club name and an optional nation flag, and wires the row
 * button. The button either passes the club id to a callback from the caller or runs ClubClicked,
 * which searches for the club; subclasses can override ClubClicked. OnDestroy removes every
 * listener on the row button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClubElementBase : WidgetBase
{
    #region Variables

    protected Game game;
    protected Club club;

    [SerializeField] protected Button button;
    [SerializeField] protected TextMeshProUGUI textClubName;
    [SerializeField] protected Image nationFlag;
    [SerializeField] protected Image separator;

    #endregion

    #region Init methods

    public delegate void ClubElementCallback(int clubId);

    public virtual void Init(Game game, Club club, ClubElementCallback onClickCallback = null)
    {
        this.game = game;
        this.club = club;

        textClubName.text = club.ClubName;
        
        // The flag field may be left unset on some prefabs, so it is filled only when present.
        if (nationFlag != null)
        {
            nationFlag.sprite = game.SpritePool.GetFlagSprite(club.ClubNation);
        }
        
        if (onClickCallback != null)
        {
            // The lambda reads the club field when the button is clicked, not when the listener is
            // added.
            button.onClick.AddListener(() => onClickCallback(club.ClubID));
        }
        else
        {
            button.onClick.AddListener(ClubClicked);
        }
    }

	protected virtual void ClubClicked()
	{
        game.GameRequester.PerformSearchForClubId(club.ClubID);
    }

    public void HideSeparator()
    {
        separator.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {
        button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    #endregion
}
