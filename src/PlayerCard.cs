/*
 * Extends the base card with the player's declared nation flag, three-letter nation code,
 * best-position text and an optional captain label. The text colours come from textOtherColour,
 * which the base Init sets, so base.Init must run first. The captain area is enabled separately
 * and then marked as captain or vice-captain. The vice-captain version lowers the club
 * background's alpha to 0.6.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerCard : PlayerCardBase
{
	[Header("Player Card")]
    [SerializeField]
    Image nationFlag;

	[SerializeField]
	TextMeshProUGUI textCountry;

    [SerializeField]
	Image iconPosition;

	[SerializeField]
	TextMeshProUGUI textPosition;

	[Header("Captain Label")]
	[SerializeField]
	GameObject captainArea;

	[SerializeField]
	Image captainBackground;

	[SerializeField]
	TextMeshProUGUI captainText;

	public override void Init(Game game, Player player)
    {
        base.Init(game, player);

		if (nationFlag != null)
		{
			nationFlag.sprite = game.SpritePool.GetFlagSprite(player.GetNationDeclared());
		}

		textCountry.text = player.GetNationDeclaredNameThreeLetter();
		textCountry.color = textOtherColour;
		
		PlayerPosition playerPosition = player.GetBestPosition();
		if (playerPosition != null)
		{
			textPosition.text = playerPosition.LocalisedString;
			textPosition.color = textOtherColour;
		}
		else
		{
			// With no best position the text is cleared and its colour is left as it was.
			textPosition.text = string.Empty;
		}
    }

	public void EnableCaptainArea()
	{
		captainArea.SetActive(true);
	}

	public void SetAsCaptain(Color clubBackgroundColour, Color clubTextColour)
	{
		SetCaptainInfo(clubBackgroundColour, clubTextColour);
		captainText.text = Singleton<LocalisationManager>.Instance.GetString("ClubOverview_Captain");
	}

	public void SetAsViceCaptain(Color clubBackgroundColour, Color clubTextColour)
	{
		// Color is a struct, so lowering alpha here changes only this call's copy and not the
		// caller's colour.
		clubBackgroundColour.a = 0.6f;

		SetCaptainInfo(clubBackgroundColour, clubTextColour);
		captainText.text = Singleton<LocalisationManager>.Instance.GetString("ClubOverview_ViceCaptain");
	}

	private void SetCaptainInfo(Color clubBackgroundColour, Color clubTextColour)
	{
		captainBackground.gameObject.SetActive(true);
		captainBackground.color = clubBackgroundColour;
		captainText.color = clubTextColour;
	}
}
