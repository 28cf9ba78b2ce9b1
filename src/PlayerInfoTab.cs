/*
 * Fills a player profile info tab with three sections built from the inherited player: personal
 * detail rows, international appearance rows, and debut or first-goal widgets. RequestData runs
 * the base request and then starts a search for the player id together with this tab's TabSuffix.
 * PopulateData runs the base population first and then the three section builders in a fixed
 * order. Each builder adds child widgets under a serialized parent and then grows or hides that
 * section's LayoutElement, so the section's height matches what was actually added.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfoTab : PlayerTabBase
{
	/// <summary>
	/// personalLayout's min height at the start is the base height that personal rows are added
	/// onto; PopulatePersonalData either overwrites its min and preferred heights or hides it.
	/// </summary>
	[Header("Player Info Tab")]
	[SerializeField]
	private LayoutElement personalLayout;
	[SerializeField]
	private RectTransform personalInfoParent;
	[SerializeField]
	private RectTransform InternationalInfoParent;
	[SerializeField]
	private RectTransform firstsParent;
	/// <summary>
	/// Height base for the firsts section; PopulateFirstsData adds to its min and preferred heights
	/// rather than replacing them.
	/// </summary>
	[SerializeField]
	private LayoutElement firstsLayout;

	public override void Init()
	{
		base.Init();
	}

	public override void RequestData(int playerId)
	{
		base.RequestData(playerId);

		game.GameRequester.PerformSearchForPlayerId(playerId, TabSuffix);
	}

	public override void PopulateData(Player player)
	{
		// Base population runs before the section builders, all of which read the inherited player
		// field.
		base.PopulateData(player);
		PopulatePersonalData();
		PopulateInternationalData();
		PopulateFirstsData();
	}

	private void PopulatePersonalData()
	{
		// Start from the layout's current min height and add each row's returned height;
		// heightAdded holds only the height of the most recent row.
		float height = personalLayout.minHeight;

		float heightAdded = 0.0f;

		if (!String.IsNullOrEmpty(player.StaffDateOfBirth))
		{
			heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("DateOfBirth"), StringUtilities.FormatStringDate(player.StaffDateOfBirth, "{0:dd MMM yyyy}"), 0, 0.0f, false, 0.0f);
			height += heightAdded;
		}

		if (!String.IsNullOrEmpty(player.StaffCityOfBirth))
		{
			heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("PlaceOfBirth"), player.StaffCityOfBirth, player.StaffCityOfBirthNation, 0.0f, false, 0.0f);
			height += heightAdded;
		}

		if (!String.IsNullOrEmpty(player.GetNationDeclaredName()))
		{
			heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Nationality"), player.GetNationDeclaredName(), player.GetNationDeclared(), 0.0f, false, 0.0f);
			height += heightAdded;
		}

		// One other nationality gives a single labelled row; two give a labelled row with indent
		// 45 and the flag set, then an unlabelled row with the flag clear. Any other count adds
		// nothing.
		int numberOfOtherNations = player.GetNumberOfOtherNationalities();
		if (numberOfOtherNations == 1)
		{
			heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("OtherNationalities"), player.GetSecondNationDeclaredName(), player.GetSecondNationDeclared(), 0.0f, false, 0.0f);
			height += heightAdded;
		}
		else if (numberOfOtherNations == 2)
		{
			heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("OtherNationalities"), player.GetSecondNationDeclaredName(), player.GetSecondNationDeclared(), 45.0f, true, 0.0f);	
			height += heightAdded;

			heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, String.Empty, player.GetThirdNationDeclaredName(), player.GetThirdNationDeclared(), 45.0f, false, 0.0f);
			height += heightAdded;
		}

		// The comma-separated list is shown two languages per row. With five entries a,b,c,d,e the
		// labelled first row is "a, b," with the flag true, the loop adds "c, d," with the flag
		// true and then "e" with it false. Only the final row has the flag cleared, and a trailing
		// comma marks every row that continues.
		if (!String.IsNullOrEmpty(player.language_list))
		{	
			string[] languages = player.language_list.Split(new[] { ',' } );
			int languagesCount = languages.Length;
			string languageName = String.Empty;
			string languageNameText = String.Empty;


			if (languagesCount == 1)
			{
				// Entries go to GetLanguageString exactly as split, with no trimming.
				languageName = languages[0];
				languageNameText = Singleton<LocalisationManager>.Instance.GetLanguageString(languageName);

				heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Languages"), languageNameText, 0, 0.0f, false, 0.0f);
				height += heightAdded;
			}
			else
			{
				float indent = 45.0f;

				languageName = languages[0];
				languageNameText = Singleton<LocalisationManager>.Instance.GetLanguageString(languageName);
				languageName = languages[1];
				languageNameText = languageNameText + ", " +  Singleton<LocalisationManager>.Instance.GetLanguageString(languageName);
				// A trailing comma is added only when more languages follow on later rows; with
				// exactly two languages the single row ends without one.
				if (languagesCount > 2)
				{
					languageNameText = languageNameText + ",";
				}

				heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, Singleton<LocalisationManager>.Instance.GetPlayerInfoString("Languages"), languageNameText, 0, indent, (languagesCount > 2), 0.0f);
				height += heightAdded;

				// Steps by two from index 2, pairing each entry with the next one when it exists.
				for (int i = 2; i < languagesCount; i+= 2)
				{
					languageName = languages[i];
					languageNameText = Singleton<LocalisationManager>.Instance.GetLanguageString(languageName);
					if (i + 1 < languagesCount)
					{
						languageName = languages[i + 1];
						languageNameText = languageNameText + ", " +  Singleton<LocalisationManager>.Instance.GetLanguageString(languageName);
						if (languagesCount > (i + 2))
						{
							languageNameText = languageNameText + ",";
						}
					}

					// True on the row holding the final entry, whether it sits alone (odd count)
					// or second in a pair (even count). With four entries, i=2 pairs indices 2 and
					// 3, and 3 equals count-1, so that row gets the flag clear.
					if (i == languagesCount - 1 || i + 1 == languagesCount - 1)
					{
						heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, String.Empty, languageNameText, 0, indent, false, 0.0f);
					}
					else
					{
						heightAdded = UiUtilities.AddPersonalInfoItem(game, personalInfoParent, String.Empty, languageNameText, 0, indent, true, 0.0f);
					}
					height += heightAdded;
				}
			}
		}

		// set my own new min height if I have added any data
		if (heightAdded > 0.0f)
		{	
			// The branch depends on heightAdded, which is the height returned by the last row
			// added. A player with none of these fields adds no rows and the section is hidden.
			personalLayout.minHeight = height;
			personalLayout.preferredHeight = height;
		}
		else
		{
			personalLayout.gameObject.SetActive(false);
		}
	}

	private void PopulateInternationalData()
	{
		// The senior row and the U21 row are both added whatever the apps counts are. Both use the
		// declared nation id, and the U21 name is the nation name followed by a localised suffix.
		int nationId = player.GetNationDeclared();
		string nationName = player.GetNationDeclaredName();
		string u21NationName = nationName + " " + Singleton<LocalisationManager>.Instance.GetString("ClubProfessionalStatus_U21");

		AddInternationalInfoItem(nationId, nationName, player.StaffInternationalApps, player.StaffInternationalGoals);
		AddInternationalInfoItem(nationId, u21NationName, player.StaffU21Apps, player.StaffU21Goals);
	}

	private void AddInternationalInfoItem(int nationId, string nationName, int apps, int goals)
	{
		// Each row is a new instance of the pooled prefab. SetParent with worldPositionStays false
		// keeps the prefab's local layout under the international parent.
		GameObject internationalInfoItemPrefab = game.PrefabPool.GetPrefab("UI/Widgets/InternationalInfoItem");
		GameObject internationalInfoItemContainer = GameObject.Instantiate(internationalInfoItemPrefab);
		internationalInfoItemContainer.transform.SetParent(InternationalInfoParent, false);
		InternationalInfoItem internationalInfoItem = internationalInfoItemContainer.GetComponent<InternationalInfoItem>();
		
		internationalInfoItem.Init(game, nationId, nationName, apps, goals);
	}

	private void PopulateFirstsData()
	{
		// firstsCount counts the widgets added. heightAdded keeps only the latest widget's height,
		// and that height is used for every widget in the total below.
		int firstsCount = 0;
		float heightAdded = 0.0f;
		// senior debut
		if (!String.IsNullOrEmpty(player.StaffSeniorDebutDate) &&
		    player.StaffSeniorDebutClubFor > 0 &&
		    !String.IsNullOrEmpty(player.SrDebutClub) &&
		    player.StaffSeniorDebutClubAgainst > 0 &&
		    !String.IsNullOrEmpty(player.SrDebutClubAgainst))
		{
			// The senior debut widget needs a date, both club ids positive and both club names
			// non-empty; if any piece is missing, the widget is left out.
			heightAdded = AddDebutWidget(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("SeniorClubAppearance"), 
				player.StaffSeniorDebutDate, 
				player.StaffSeniorDebutClubFor, 
				player.SrDebutClub, 
				player.StaffSeniorDebutClubAgainst, 
				player.SrDebutClubAgainst,
				false);

			firstsCount++;
		}

		// senior first goal
		if (!String.IsNullOrEmpty(player.StaffSeniorFirstGoalDate) &&
			player.StaffSeniorFirstGoalClubFor > 0 &&
			!String.IsNullOrEmpty(player.Sr1stGoalClub) &&
			player.StaffSeniorFirstGoalClubAgainst > 0 &&
			!String.IsNullOrEmpty(player.Sr1stGoalAgainst))
		{
			heightAdded = AddDebutWidget(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("SeniorClubGoal"), 
				player.StaffSeniorFirstGoalDate, 
				player.StaffSeniorFirstGoalClubFor, 
				player.Sr1stGoalClub, 
				player.StaffSeniorFirstGoalClubAgainst, 
				player.Sr1stGoalAgainst,
				false);

			firstsCount++;
		}

		// international debut
		if (!String.IsNullOrEmpty(player.IntFull1stDate) &&
		    player.Int1stNationAgainstid > 0 &&
		    !String.IsNullOrEmpty(player.Int1stNationAgainst))
		{
			// International firsts use the player's declared nation as the player's side and pass
			// isInternational true. They need only the date, a positive opposing nation id and its
			// name.
			heightAdded = AddDebutWidget(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("InternationalAppearance"), 
				player.IntFull1stDate, 
				player.GetNationDeclared(), 
				player.GetNationDeclaredName(), 
				player.Int1stNationAgainstid, 
				player.Int1stNationAgainst,
				true);

			firstsCount++;
		}

		// international goal
		if (!String.IsNullOrEmpty(player.StaffInternationalFirstGoalDate) &&
			player.StaffInternationalFirstGoalAgainstNation > 0 &&
			!String.IsNullOrEmpty(player.Int1GoalAgainstNation))
		{
			heightAdded = AddDebutWidget(Singleton<LocalisationManager>.Instance.GetPlayerInfoString("InternationalGoal"), 
				player.StaffInternationalFirstGoalDate, 
				player.GetNationDeclared(), 
				player.GetNationDeclaredName(), 
				player.StaffInternationalFirstGoalAgainstNation, 
				player.Int1GoalAgainstNation,
				true);

			firstsCount++;
		}

		// don't show the firsts sectiion if no firsts
		if (firstsCount == 0)
		{
			firstsLayout.gameObject.SetActive(false);
		}
		else
		{
			float spacing = firstsParent.GetComponent<VerticalLayoutGroup>().spacing;
			// For example, three widgets with a last height of 120 and spacing 8 give 3*120 + 2*8
			// = 376, which is added to both heights. Spacing is counted only between widgets.
			float heightToAdd = (firstsCount * heightAdded) + ((firstsCount - 1) * spacing);

			firstsLayout.minHeight = firstsLayout.minHeight + heightToAdd;
			firstsLayout.preferredHeight = firstsLayout.preferredHeight + heightToAdd;
		}
	}

	private float AddDebutWidget(string title, string date, int playerTeamId, string playerTeamName, int otherTeamId, string otherTeamName, bool isInternational)
	{
		// Instantiates a DebutWidget under firstsParent, initialises it and returns its GetHeight
		// so the caller can size the section.
		GameObject debutWidgetPrefab = game.PrefabPool.GetPrefab("UI/Widgets/DebutWidget");
		GameObject debutWidgetContainer = GameObject.Instantiate(debutWidgetPrefab);
		debutWidgetContainer.transform.SetParent(firstsParent, false);
		DebutWidget debutWidget = debutWidgetContainer.GetComponent<DebutWidget>();
		
		debutWidget.Init(game, title, date, playerTeamId, playerTeamName, otherTeamId, otherTeamName, isInternational);
		return debutWidget.GetHeight();
	}

}
