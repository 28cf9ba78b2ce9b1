/*
 * Fills a feature preview with a sample player's current and potential ability. Both rating frames
 * are coloured and labelled from fixed values, and the wheel image is tinted by current ability
 * and then animated through the sprite sequence chosen for that pair. The coroutine handle is kept
 * so OnDestroy can stop the animation along with the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FtueFeatureImageAbility : MonoBehaviour
{
	// inspector fields
	[SerializeField] Image				abilityWheelImage;

	[SerializeField] Image				caFrameImage;
	[SerializeField] TextMeshProUGUI	textPlayerCa;

	[SerializeField] Image				paFrameImage;
	[SerializeField] TextMeshProUGUI	textPlayerPa;

	// fields
	private Game game;
	private Coroutine abilityWheelRoutine;

	//constants
	const int ABILITY_WHEEL_ANIM_FPS				= 30;
	const float ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS	= 0.4f;

	public void Init(Game game)
	{
		this.game = game;

		Player player = new Player();
		player.StaffPlayerCurrentAbility		= 146;
		player.StaffPlayerPotentialAbility		= 184;

		int currentAbility	= player.GetCurrentAbility();
		int potentialAbility = player.GetPotentialAbility();

		UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, currentAbility, caFrameImage, textPlayerCa);
		UiUtilities.UpdateImageColourByAbility(currentAbility, abilityWheelImage);

		int abilityWheelAnim = 0;
		// Shows a starting sprite from the animation sheet until the coroutine begins swapping
		// frames.
		abilityWheelImage.sprite = game.SpritePool.GetSpriteFromSpritesheet("anims-spritesheet", "000");

		// Picks the wheel animation from both abilities together, so changing either sample value
		// can change the sequence.
		abilityWheelAnim = PlayerUiUtilities.GetBestFitAbilityWheel(currentAbility, potentialAbility);
		UiUtilities.UpdatePlayerRatingBackground(game.SpritePool, potentialAbility, paFrameImage, textPlayerPa);

		List<Sprite> sprites = PlayerUiUtilities.GetAbilityWheelSprites(game, abilityWheelAnim);
		abilityWheelRoutine = StartCoroutine(PlayerUiUtilities.IncrementAbilityWheel_Routine(abilityWheelImage, ABILITY_WHEEL_ANIM_FPS, ABILITY_WHEEL_ANIM_INIT_WAIT_SECONDS, sprites));
	}

	private void OnDestroy()
	{
		if (abilityWheelRoutine != null)
		{
			StopCoroutine(abilityWheelRoutine);
			abilityWheelRoutine = null;
		}
	}
}
