/*
 * Base for first-run screens. Init hooks the skip button to the virtual OnSkipClicked, which
 * forwards to the static overload that advances FtueManager one step and posts an "ftue_skip"
 * ScreenVisitedLogger entry. The static overload is public, so screens not derived from this
 * class, such as the key features screen, can reuse the same skip behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class FtueScreenBase : ScreenBase
{
	[Header("Ftue Screen Base")]
	[SerializeField] protected VerticalLayoutGroup mainVerticalLayout;
	[SerializeField] protected Button skipButton;

	public override void Init(Game game)
	{
		base.Init(game);

		skipButton.onClick.AddListener(OnSkipClicked);
	}

	public void AdjustMainLayoutPadding(int top, int bottom)
	{
		mainVerticalLayout.padding.top = top;
		mainVerticalLayout.padding.bottom = bottom;
	}

	protected override void OnDestroy()
	{
		skipButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}

	/// <summary>
	/// Subclasses override this to change what skip does; the default is the shared static skip.
	/// </summary>
	protected virtual void OnSkipClicked()
	{
		OnSkipClicked(game);
	}

	public static void OnSkipClicked(Game game)
	{
		game.FtueManager.GoToNextStep();

		Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger("ftue_skip", 0, 0));
	}
}
