/*
 * Builds one tab of the key-features screen. Init reads TabType as a
 * FtueKeyFeaturesScreen.FtueKeyFeaturesType, instantiates the matching preview prefab under
 * imageParent and fills the localised title and description. The ability, attributes and
 * comparison previews get Init(game) after instantiation, while the videos preview is only placed.
 * Selecting the tab reports its type back to the owning screen.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FtueFeatureTab : TabBase
{
	[Header("Ftue Feature Tab")]
	[SerializeField] RectTransform		imageParent;
	[SerializeField] RectTransform		frameTransform;
	[SerializeField] TextMeshProUGUI	titleText;
	[SerializeField] TextMeshProUGUI	descriptionText;

	public override void Init()
	{
		// A TabType with no matching case adds no image and leaves both texts unchanged, but the
		// frame is still moved.
		switch ((FtueKeyFeaturesScreen.FtueKeyFeaturesType)TabType)
		{
		case FtueKeyFeaturesScreen.FtueKeyFeaturesType.Ability:
			AddFeatureImageAbility();
			titleText.text		= Singleton<LocalisationManager>.Instance.GetFtueString("AbilityRatings");
			descriptionText.text= Singleton<LocalisationManager>.Instance.GetFtueString("AbilityRatingsDesc");
			break;
		case FtueKeyFeaturesScreen.FtueKeyFeaturesType.Attributes:
			AddFeatureImageAttributes();
			titleText.text		= Singleton<LocalisationManager>.Instance.GetFtueString("DetailedAttributes");
			descriptionText.text= Singleton<LocalisationManager>.Instance.GetFtueString("DetailedAttributesDesc");
			break;
		case FtueKeyFeaturesScreen.FtueKeyFeaturesType.PlayerComparison:
			AddFeatureImageComparison();
			titleText.text		= Singleton<LocalisationManager>.Instance.GetFtueString("PlayerComparison");
			descriptionText.text= Singleton<LocalisationManager>.Instance.GetFtueString("PlayerComparisonDesc");
			break;
		case FtueKeyFeaturesScreen.FtueKeyFeaturesType.RewardedVideos:
			AddFeatureImageVideos();
			titleText.text		= Singleton<LocalisationManager>.Instance.GetFtueString("RewardedVideos");
			descriptionText.text= Singleton<LocalisationManager>.Instance.GetFtueString("RewardedVideosDesc");
			break;
		}

		// As the last sibling, the frame is drawn over its earlier siblings in UI order.
		frameTransform.SetAsLastSibling();
	}

	private void AddFeatureImageAbility()
	{
		GameObject prefab			= game.PrefabPool.GetPrefab("UI/Screens/Ftue/FtueFeatureImageAbility");
		GameObject ftueFeatureImage = Instantiate(prefab);
		// Passing false keeps the prefab's local layout instead of preserving its world position
		// under the new parent.
		ftueFeatureImage.transform.SetParent(imageParent, false);

		FtueFeatureImageAbility featureImage = ftueFeatureImage.GetComponent<FtueFeatureImageAbility>();
		// Hands over game, which the preview uses for sprites and attribute rows.
		featureImage.Init(game);
	}

	private void AddFeatureImageAttributes()
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Screens/Ftue/FtueFeatureImageAttributes");
		GameObject ftueFeatureImage = Instantiate(prefab);
		ftueFeatureImage.transform.SetParent(imageParent, false);

		FtueFeatureImageAttributes featureImage = ftueFeatureImage.GetComponent<FtueFeatureImageAttributes>();
		featureImage.Init(game);
	}

	private void AddFeatureImageComparison()
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Screens/Ftue/FtueFeatureImageComparison");
		GameObject ftueFeatureImage = Instantiate(prefab);
		ftueFeatureImage.transform.SetParent(imageParent, false);

		FtueFeatureImageComparison featureImage = ftueFeatureImage.GetComponent<FtueFeatureImageComparison>();
		featureImage.Init(game);
	}

	private void AddFeatureImageVideos()
	{
		GameObject prefab = game.PrefabPool.GetPrefab("UI/Screens/Ftue/FtueFeatureImageVideos");
		GameObject ftueFeatureImage = Instantiate(prefab);
		// No component is initialised for the videos preview, so the prefab is shown as authored.
		ftueFeatureImage.transform.SetParent(imageParent, false);
	}

	/// <summary>
	/// ScreenOwner must be a FtueKeyFeaturesScreen; it receives this tab's TabType after the base
	/// selection handling runs.
	/// </summary>
	public override void OnSelected()
	{
		base.OnSelected();

		(ScreenOwner as FtueKeyFeaturesScreen).OnTabSelected(TabType);
	}
}
