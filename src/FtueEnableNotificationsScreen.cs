/*
 * Shows the first-run notifications prompt. Allowing sets the profile flag, saves user data,
 * advances the step and logs an allow event. Skipping runs the base skip handling and then logs a
 * decline event.
 */
using UnityEngine;
using UnityEngine.UI;

public class FtueEnableNotificationsScreen : FtueScreenBase
{
	[Header("Ftue Enable Notifications Screen")]
	[SerializeField] Button			allowNotificationsButton;

	public override void Init(Game game)
	{
		base.Init(game);

		allowNotificationsButton.onClick.AddListener(OnAllowNotifications);
	}

	private void OnAllowNotifications()
	{
		Game.userData.profile.allowNotifications = true;
		IOHelper.SaveUserData(Game.userData);
		
		game.FtueManager.GoToNextStep();

		Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger("ftue_allow_notifications", 0, 0));
	}

	protected override void OnSkipClicked()
	{
		base.OnSkipClicked();

		Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger("ftue_disable_notifications", 0, 0));
	}

	protected override void OnDestroy()
	{
		// Removes the listener added in Init.
		allowNotificationsButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}
}
