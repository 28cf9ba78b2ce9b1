/*
 * Builds a first-run walkthrough of four feature pages. The pages are shown as tabs with no
 * background or names, and each page has one indicator dot, stored in dotsMap under the same enum
 * value as its tab. Init wires the skip and continue buttons, adds the tabs in order (each AddTab
 * also creates its dot), calls SetupTabs, then jumps to the Ability page. OnTabSelected highlights
 * the matching dot and, on the RewardedVideos page, swaps the skip button's container for the
 * continue button's. Both buttons advance FtueManager one step and post a ScreenVisitedLogger
 * entry, tagged "ftue_skip" or "ftue_continue".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FtueKeyFeaturesScreen : TabsContainerScreen
{
	public enum FtueKeyFeaturesType
	{
		None,
		Ability,
		Attributes,
		PlayerComparison,
		RewardedVideos
	}

	[Header("Ftue Key Features Screen")]
	[SerializeField] RectTransform dotsParent;
	[SerializeField] Button skipButton;
	[SerializeField] Button continueButton;

	/// <summary>
	/// Maps each boxed tab enum value to its dot; AddDot fills it in the same order the tabs are
	/// added.
	/// </summary>
	Dictionary<Enum, FtueFeatureDot> dotsMap = new Dictionary<Enum, FtueFeatureDot>();

	public FtueKeyFeaturesScreen() { }

	public override void Init(Game game)
	{
		base.Init(game);

		skipButton.onClick.AddListener(() => FtueScreenBase.OnSkipClicked(game));
		continueButton.onClick.AddListener(OnContinueClicked);

		AddTabsContainer(true);
		tabsContainer.RemoveBackground();
		tabsContainer.RemoveTabNames();

		AddTab(FtueKeyFeaturesType.Ability);
		AddTab(FtueKeyFeaturesType.Attributes);
		AddTab(FtueKeyFeaturesType.PlayerComparison);
		AddTab(FtueKeyFeaturesType.RewardedVideos);

		SetupTabs();

		// Ability is the first tab added, so the walkthrough opens on its first page.
		tabsContainer.ScrollToTab(FtueKeyFeaturesType.Ability, true, 0, 0);
	}

	public void AdjustMainLayoutPadding(int top, int bottom)
	{
		mainVerticalLayout.padding.top = top;
		mainVerticalLayout.padding.bottom = bottom;
	}

	void AddTab(Enum tabType)
	{
		tabsContainer.AddTab(tabType, "UI/Screens/Ftue/FtueFeatureTab", false, string.Empty);
		AddDot(tabType);
	}

	FtueFeatureDot AddDot(Enum tabType)
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Widgets/FtueFeatureDot");
		GameObject obj = Instantiate(prefab);

		obj.transform.SetParent(dotsParent, false);

		var ftueFeatureDot = obj.GetComponent<FtueFeatureDot>();
		ftueFeatureDot.Init();

		// Dictionary.Add throws if the same tab type is added twice, so each type may be passed to
		// AddTab only once.
		dotsMap.Add(tabType, ftueFeatureDot);

		return ftueFeatureDot;
	}

	public void OnTabSelected(Enum tabType)
	{
		foreach (Enum key in dotsMap.Keys)
		{
			FtueFeatureDot dot = dotsMap[key];
			if (key == tabType)
			{
				dot.Selected();
			}
			else
			{
				dot.Unselected();
			}
		}

		// The cast assumes every selected tab is a FtueKeyFeaturesType. After the last page has
		// been reached, skip stays hidden and continue stays visible; nothing here restores them
		// if an earlier page is selected again.
		if ((FtueKeyFeaturesType) tabType == FtueKeyFeaturesType.RewardedVideos)
		{
			skipButton.transform.parent.gameObject.SetActive(false);
			continueButton.transform.parent.gameObject.SetActive(true);
		}
	}

	protected override void OnDestroy()
	{
		// Drops the listeners added in Init before the base class tears the screen down.
		skipButton.onClick.RemoveAllListeners();
		continueButton.onClick.RemoveAllListeners();

		base.OnDestroy();
	}

	private void OnContinueClicked()
	{
		game.FtueManager.GoToNextStep();

		Singleton<PrismHelper>.Instance.PostToPrism(new ScreenVisitedLogger("ftue_continue", 0, 0));
	}
}
