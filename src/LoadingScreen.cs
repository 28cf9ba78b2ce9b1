/*
 * Loading screen that shows progress in the range 0 to 1 as a whole percentage. IncrementProgress
 * either sets the value directly or animates from the current value towards current plus the given
 * amount over 0.3 seconds. IncrementProgressToEnd animates to 1 and sets ProgressFinished when
 * that animation completes, which callers can poll. Only one animation runs at a time, because
 * starting a new one stops the previous one.
 */
using System.Collections;
using TMPro;
using UnityEngine;

public class LoadingScreen : ScreenBase
{
	[SerializeField] Sprite backgroundSprite;
	[SerializeField] TextMeshProUGUI percentageText;

	Coroutine incrementLoadingBarSmoothCoroutine;
	float progress;

	public LoadingScreen() : base() { }

	/// <summary>
	/// True only after an animation towards exactly 1 has run its full duration; ResetProgress
	/// clears it.
	/// </summary>
	public bool ProgressFinished { get; private set; }

	public override void Init(Game game)
	{
		base.Init(game);

		ResetProgress();
		AddBackground();
	}

	private void AddBackground()
	{
		var background = game.UiManager.GetResizableBackground(backgroundSprite);
		background.transform.SetParent(transform, false);
		background.transform.SetAsFirstSibling();
	}

	public void ResetProgress()
	{
		progress = 0;
		UpdateLoadingPercentage();

		ProgressFinished = false;
	}

	public void IncrementProgress(float newProgress, bool immediate = false)
	{
		if (immediate)
		{
			progress = newProgress;
			UpdateLoadingPercentage();
		}
		else
		{
			// Here newProgress is a delta, while the immediate branch treats it as absolute.
			// Example: at 0.4, IncrementProgress(0.2) animates towards 0.6, but
			// IncrementProgress(0.2, true) sets 0.2. If a running animation is cut short at 0.5, a
			// further +0.2 targets 0.7.
			StartIncrementRoutine(progress + newProgress);
		}
	}

	public void IncrementProgressToEnd()
	{
		StartIncrementRoutine(1f);
	}

	private void StartIncrementRoutine(float newValue)
	{
		if (incrementLoadingBarSmoothCoroutine != null)
		{
			// Stopping the old routine keeps two routines from writing progress at once.
			StopCoroutine(incrementLoadingBarSmoothCoroutine);
		}

		incrementLoadingBarSmoothCoroutine = StartCoroutine(IncrementLoadingBarSmooth_Routine(newValue));
	}

	IEnumerator IncrementLoadingBarSmooth_Routine(float newValue)
	{
		float duration = 0.3f;
		float elapsedTime = 0f;

		while (elapsedTime < duration)
		{
			// Lerps from the already-updated progress each frame, so the bar eases out, moving
			// fast at first and slowly near the target.
			progress = Mathf.Lerp(progress, newValue, elapsedTime / duration);
			UpdateLoadingPercentage();

			elapsedTime += Time.deltaTime;
			yield return null;
		}

		// Exact float comparison: IncrementProgressToEnd's literal 1f sets the flag, as does a
		// delta target that comes out at exactly 1.
		if (newValue == 1f)
		{
			ProgressFinished = true;
		}
	}

	private void UpdateLoadingPercentage()
	{
		// The cast truncates, so 0.999 shows as 99% and 0.005 as 0%.
		var progressDisplay = (int) (progress * 100f);

		percentageText.text = string.Format("{0}%", progressDisplay);
	}
}
