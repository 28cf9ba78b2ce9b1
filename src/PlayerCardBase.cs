/*
 * Shared card layout for a player. After the player widget base Init, it hooks the card button to
 * OnPlayerClicked. It then has the background chosen from the player's current ability, which also
 * yields the name and other-text colours stored for subclasses, and fills the ability, short name
 * and club using those colours.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlayerCardBase : PlayerWidgetBase
{
	[Header("PlayerCardBase")]
    [SerializeField]
    protected Button button;

    [SerializeField]
    protected Image background;

	[SerializeField]
	protected TextMeshProUGUI textCA;

	[SerializeField]
	protected TextMeshProUGUI textPlayerName;

    [SerializeField]
	protected TextMeshProUGUI textClub;

	protected Color textNameColour;
	protected Color textOtherColour;

	public override void Init(Game game, Player player)
    {
        base.Init(game, player);

        button.onClick.AddListener(OnPlayerClicked);

        UiUtilities.UpdatePlayerCardBackground(game.SpritePool, player.GetCurrentAbility(), background, out textNameColour, out textOtherColour);

        textCA.text = string.Format("{0}", player.GetCurrentAbility());
		textCA.color = textOtherColour;
		
		textPlayerName.text = player.GetShortName();
		textPlayerName.color = textNameColour;

        textClub.text = player.GetClubName();
		textClub.color = textOtherColour;
    }
}
