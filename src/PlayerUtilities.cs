/*
 * Static helpers that turn player data into display values and text. They pick attribute bytes by
 * group, name attributes, rescale ability between 0–100 and 0–200, and convert banded negative
 * potential codes to and from the 0–200 scale. They also format weight, height and wage using the
 * user's units, wage period and currency. Unit and wage-period options are held as string keys
 * that the localisation singleton turns into display text, and each key list is ordered to match
 * its enum's numeric values. The two list helpers either pick random players or filter players,
 * and the filter edits the caller's list in place.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

public static class PlayerUtilities {

	// when updating this, remember for localisation
	public enum UnitsValue
	{
		/// <summary>
		/// The explicit values 0 and 1 match the positions of the Metric and Imperial keys in the
		/// units list below.
		/// </summary>
		Metric = 0,
		Imperial = 1
	}

	/// <summary>
	/// These are settings lookup keys: GetAvailableUnitsNamesList passes each one to
	/// GetSettingsString, so renaming one changes which localised entry is shown.
	/// </summary>
	private const string METRIC_UNITS = "Metric";
	private const string IMPERIAL_UNITS = "Imperial";

	/// <summary>
	/// These three-letter codes are returned by GetUnitsShortName, and the metric code is also its
	/// fallback.
	/// </summary>
	private const string METRIC_UNITS_SHORT_NAME = "MET";
	private const string IMPERIAL_UNITS_SHORT_NAME = "IMP";

	private static List<string> AVAILABLE_UNITS_LIST = new List<string>()
	{
		METRIC_UNITS, IMPERIAL_UNITS
	};
	/// <summary>
	/// This is a read-only view over the list above, iterated in Metric-then-Imperial order so each
	/// localised name's index equals its UnitsValue.
	/// </summary>
	private static ReadOnlyCollection<string> AVAILABLE_UNITS = new ReadOnlyCollection<string>(AVAILABLE_UNITS_LIST);

	/// <summary>
	/// Only GetUnitsShortName reads this map; a UnitsValue missing here falls back to the metric
	/// code with a warning.
	/// </summary>
	private static IDictionary<UnitsValue, string> AVAILABLE_UNITS_SHORT_NAMES_MAP = new Dictionary<UnitsValue, string>()
	{
		{ UnitsValue.Metric, METRIC_UNITS_SHORT_NAME },
		{ UnitsValue.Imperial, IMPERIAL_UNITS_SHORT_NAME }
	};

	// when updating this, remember for localisation
	public enum WageValue
	{
		/// <summary>
		/// Weekly starts at 0 and the rest count up, giving Monthly 1 and Yearly 2, the same order
		/// as the wage key list.
		/// </summary>
		Weekly = 0,
		Monthly,
		Yearly
	}

	/// <summary>
	/// These are also settings lookup keys, localised by GetAvailableWageNamesList.
	/// </summary>
	private const string WAGE_WEEKLY = "Weekly";
	private const string WAGE_MONTHLY = "Monthly";
	private const string WAGE_YEARLY = "Yearly";

	private static List<string> AVAILABLE_WAGE_LIST = new List<string>()
	{
		WAGE_WEEKLY, WAGE_MONTHLY, WAGE_YEARLY
	};
	/// <summary>
	/// This read-only view is iterated in Weekly, Monthly, Yearly order.
	/// </summary>
	private static ReadOnlyCollection<string> AVAILABLE_WAGES = new ReadOnlyCollection<string>(AVAILABLE_WAGE_LIST);

	/// <summary>
	/// Builds a new list of raw attribute bytes for one group, in a fixed order per group.
	/// Goalkeepers get 13 mental values instead of 8 and 6 technique values instead of 11, so both
	/// the list length and the meaning of each index depend on IsGoalkeeper. A group without a case
	/// yields an empty list.
	/// </summary>
	public static List<byte> GetAttributesForGroup(Player player, Player.ATTRIBUTES_GROUP attributesGroup)
	{
		List<byte> attributesForGroup = new List<byte>();

		switch (attributesGroup)
		{
			case Player.ATTRIBUTES_GROUP.ATTACK:
				attributesForGroup.Add(player.StaffPlayerFinishing);
				attributesForGroup.Add(player.StaffPlayerComposure);
				attributesForGroup.Add(player.StaffPlayerMovement);
				break;
			case Player.ATTRIBUTES_GROUP.DEFENCE:
				attributesForGroup.Add(player.StaffPlayerConcentration);
				attributesForGroup.Add(player.StaffPlayerDecisions);
				attributesForGroup.Add(player.StaffPlayerBravery);
				attributesForGroup.Add(player.StaffPlayerMarking);
				attributesForGroup.Add(player.StaffPlayerPositioning);
				attributesForGroup.Add(player.StaffPlayerTackling);
				break;
			case Player.ATTRIBUTES_GROUP.PHYSICAL:
				attributesForGroup.Add(player.StaffPlayerAcceleration);
				attributesForGroup.Add(player.StaffPlayerAgility);
				attributesForGroup.Add(player.StaffPlayerBalance);
				attributesForGroup.Add(player.StaffPlayerJumping);
				attributesForGroup.Add(player.StaffPlayerNaturalFitness);
				attributesForGroup.Add(player.StaffPlayerPace);
				attributesForGroup.Add(player.StaffPlayerStamina);
				attributesForGroup.Add(player.StaffPlayerStrength);
				break;
			case Player.ATTRIBUTES_GROUP.MENTAL:
				attributesForGroup.Add(player.StaffPlayerAggression);
				attributesForGroup.Add(player.StaffPlayerAnticipation);
				attributesForGroup.Add(player.StaffDetermination);
				attributesForGroup.Add(player.StaffPlayerFlair);
				attributesForGroup.Add(player.StaffPlayerLeadership);
				attributesForGroup.Add(player.StaffPlayerTeamwork);
				attributesForGroup.Add(player.StaffPlayerVision);
				attributesForGroup.Add(player.StaffPlayerWorkRate);
				// goalkeeper
				if (player.IsGoalkeeper())
				{
					attributesForGroup.Add(player.StaffPlayerComposure);
					attributesForGroup.Add(player.StaffPlayerConcentration);
					attributesForGroup.Add(player.StaffPlayerDecisions);
					attributesForGroup.Add(player.StaffPlayerBravery);
					attributesForGroup.Add(player.StaffPlayerPositioning);
				}
				break;
			case Player.ATTRIBUTES_GROUP.TECHNIQUE:
				attributesForGroup.Add(player.StaffPlayerFirstTouch);
				attributesForGroup.Add(player.StaffPlayerPassing);
				// The two goalkeeper checks remove the outfield-only entries while keeping the
				// rest in place: first touch and passing come first, then crossing, free kicks,
				// long shots and penalties.
				if (!player.IsGoalkeeper())
				{
					attributesForGroup.Add(player.StaffPlayerHeading);
					attributesForGroup.Add(player.StaffPlayerTechnique);
				}
				attributesForGroup.Add(player.StaffPlayerCrossing);
				attributesForGroup.Add(player.StaffPlayerFreeKicks);
				attributesForGroup.Add(player.StaffPlayerLongShots);
				attributesForGroup.Add(player.StaffPlayerPenalties);
				if (!player.IsGoalkeeper())
				{
					attributesForGroup.Add(player.StaffPlayerCorners);
					attributesForGroup.Add(player.StaffPlayerDribbling);
					attributesForGroup.Add(player.StaffPlayerLongThrows);
				}
				break;
			// goalkeeper only
			case Player.ATTRIBUTES_GROUP.HANDLING:
				// Any player that reaches this case gets these values; the switch itself does not
				// check IsGoalkeeper.
				attributesForGroup.Add(player.StaffPlayerGKAerialAbility);
				attributesForGroup.Add(player.StaffPlayerGKCommandOfArea);
				attributesForGroup.Add(player.StaffPlayerGKCommunication);
				attributesForGroup.Add(player.StaffPlayerGKEccentricity);
				attributesForGroup.Add(player.StaffPlayerHandling);
				attributesForGroup.Add(player.StaffPlayerOneOnOnes);
				attributesForGroup.Add(player.StaffPlayerGKPenaltySaving);
				attributesForGroup.Add(player.StaffPlayerReflexes);
				break;
			// goalkeeper only
			case Player.ATTRIBUTES_GROUP.KICKING:
				attributesForGroup.Add(player.StaffPlayerGKKicking);
				attributesForGroup.Add(player.StaffPlayerGKRushingOut);
				attributesForGroup.Add(player.StaffPlayerGKTendencyToPunchBall);
				attributesForGroup.Add(player.StaffPlayerGKThrowing);
				break;
		}

		return attributesForGroup;
	}

	/// <summary>
	/// Maps an attribute to its English display label, and any value without a case returns an
	/// empty string. Goalkeeper attributes drop the GK prefix, so GK_HANDLING gives Handling.
	/// </summary>
	public static string GetAttributeName(Player.ATTRIBUTE attribute)
	{
		string attributeName = "";

		switch (attribute)
		{
			case Player.ATTRIBUTE.ACCELRATION:
				attributeName = "Acceleration";
				break;
			case Player.ATTRIBUTE.AGGRESSION:
				attributeName = "Aggression";
				break;
			case Player.ATTRIBUTE.AGILITY:
				attributeName = "Agility";
				break;
			case Player.ATTRIBUTE.ANTICIPATION:
				attributeName = "Anticipation";
				break;
			case Player.ATTRIBUTE.BALANCE:
				attributeName = "Balance";
				break;
			case Player.ATTRIBUTE.BRAVERY:
				attributeName = "Bravery";
				break;
			case Player.ATTRIBUTE.COMPOSURE:
				attributeName = "Composure";
				break;
			case Player.ATTRIBUTE.CONCENTRATION:
				attributeName = "Concentration";
				break;
			case Player.ATTRIBUTE.CORNERS:
				attributeName = "Corners";
				break;
			case Player.ATTRIBUTE.CROSSING:
				attributeName = "Crossing";
				break;
			case Player.ATTRIBUTE.DECISIONS:
				attributeName = "Decisions";
				break;
			case Player.ATTRIBUTE.DETERMINATION:
				attributeName = "Determination";
				break;
			case Player.ATTRIBUTE.DRIBBLING:
				attributeName = "Dribbling";
				break;
			case Player.ATTRIBUTE.FINISHING:
				attributeName = "Finishing";
				break;
			case Player.ATTRIBUTE.FIRST_TOUCH:
				attributeName = "First Touch";
				break;
			case Player.ATTRIBUTE.FLAIR:
				attributeName = "Flair";
				break;
			case Player.ATTRIBUTE.FREE_KICKS:
				attributeName = "Free Kicks";
				break;
			case Player.ATTRIBUTE.HEADING:
				attributeName = "Heading";
				break;
			case Player.ATTRIBUTE.JUMPING:
				attributeName = "Jumping";
				break;
			case Player.ATTRIBUTE.LEADERSHIP:
				attributeName = "Leadership";
				break;
			case Player.ATTRIBUTE.LONG_SHOTS:
				attributeName = "Long Shots";
				break;
			case Player.ATTRIBUTE.LONG_THROWS:
				attributeName = "Long Throws";
				break;
			case Player.ATTRIBUTE.MARKING:
				attributeName = "Marking";
				break;
			case Player.ATTRIBUTE.NATURAL_FITNESS:
				attributeName = "Natural Fitness";
				break;
			case Player.ATTRIBUTE.OFF_THE_BALL:
				attributeName = "Off The Ball";
				break;
			case Player.ATTRIBUTE.PACE:
				attributeName = "Pace";
				break;
			case Player.ATTRIBUTE.PASSING:
				attributeName = "Passing";
				break;
			case Player.ATTRIBUTE.PENALTIES:
				attributeName = "Penalties";
				break;
			case Player.ATTRIBUTE.POSITIONING:
				attributeName = "Positioning";
				break;
			case Player.ATTRIBUTE.STAMINA:
				attributeName = "Stamina";
				break;
			case Player.ATTRIBUTE.STRENGTH:
				attributeName = "Strength";
				break;
			case Player.ATTRIBUTE.TACKLING:
				attributeName = "Tackling";
				break;
			case Player.ATTRIBUTE.TEAMWORK:
				attributeName = "Teamwork";
				break;
			case Player.ATTRIBUTE.TECHNIQUE:
				attributeName = "Technique";
				break;
			case Player.ATTRIBUTE.VISION:
				attributeName = "Vision";
				break;
			case Player.ATTRIBUTE.WORK_RATE:
				attributeName = "Work Rate";
				break;
			case Player.ATTRIBUTE.GK_AERIAL_ABILITY:
				attributeName = "Aerial Ability";
				break;
			case Player.ATTRIBUTE.GK_COMMAND_AREA:
				attributeName = "Command Of Area";
				break;
			case Player.ATTRIBUTE.GK_COMMUNICATION:
				attributeName = "Communication";
				break;
			case Player.ATTRIBUTE.GK_ECCENTRICITY:
				attributeName = "Eccentricity";
				break;
			case Player.ATTRIBUTE.GK_HANDLING:
				attributeName = "Handling";
				break;
			case Player.ATTRIBUTE.GK_KICKING:
				attributeName = "Kicking";
				break;
			case Player.ATTRIBUTE.GK_ONE_ON_ONES:
				attributeName = "One On Ones";
				break;
			case Player.ATTRIBUTE.GK_PENALTY_SAVING:
				attributeName = "Penalty Saving";
				break;
			case Player.ATTRIBUTE.GK_REFLEXES:
				attributeName = "Reflexes";
				break;
			case Player.ATTRIBUTE.GK_RUSHING_OUT:
				attributeName = "Rushing Out";
				break;
			case Player.ATTRIBUTE.GK_TENDENCY_PUNCH:
				attributeName = "Tendency To Punch";
				break;
			case Player.ATTRIBUTE.GK_THROWING:
				attributeName = "Throwing";
				break;
		}

		return attributeName;
	}

	/// <summary>
	/// Rescales 0–200 to 0–100 with float division and truncates toward zero: 199 gives 199/200 ×
	/// 100 = 99.5, returned as 99, and 1 gives 0.5, returned as 0. Inputs outside 0–200 are scaled
	/// the same way without clamping.
	/// </summary>
	public static int GetAbilityZeroToOneHundred(int abilityZeroTwoHundred)
	{
		float abilityValueOnTwo = abilityZeroTwoHundred / 200f;

		float abilityOneHundred = abilityValueOnTwo * 100f;

		return (int)abilityOneHundred;
	}

	/// <summary>
	/// Doubles a 0–100 value; with plusOne it also adds one unless the doubled value has reached
	/// 200. For example, 50 gives 100, or 101 with plusOne, while 100 gives 200 either way.
	/// </summary>
	public static int GetAbilityZeroToTwoHundred(int abilityZeroOneHundred, bool plusOne = false)
	{
		int abilityZeroTwoHundred = abilityZeroOneHundred * 2;

		if (plusOne && abilityZeroTwoHundred < 200)
		{
			abilityZeroTwoHundred++;
		}

		return abilityZeroTwoHundred;
	}

	public static int GetNegativePotentialAbilityAverage(int potentialAbility)
	{
		// Zero and positive values are not codes here; they log a warning and return 0, the same
		// result as an unknown negative code.
		if (potentialAbility >= 0)
		{
			Debug.LogWarning("Calling GetNegativePotentialAbilityAverage with a positive PA!");
			return 0;
		}


		// Two code sets share this table: -1 to -10, and -15 to -95 in steps of ten. Each returns
		// a point on the 0–200 scale whose half lies in the band GetNegativePotentialAbilityRange
		// gives for the same code, e.g. -10 → 185, halved to 92, inside 85-100, and -15 → 15,
		// halved to 7, inside 0-15.
		switch (potentialAbility)
		{
			case -10: return 185;
			case -9: return 165;
			case -8: return 145;
			case -7: return 125;
			case -6: return 105;
			case -5: return 85;
			case -4: return 65;
			case -3: return 45;
			case -2: return 25;
			case -1: return 10;
			case -95: return 175;
			case -85: return 155;
			case -75: return 135;
			case -65: return 115;
			case -55: return 95;
			case -45: return 75;
			case -35: return 55;
			case -25: return 35;
			case -15: return 15;
		}

		return 0;
	}

	/// <summary>
	/// Returns the 0–100 band as text for the same codes; non-negative and unmatched input both
	/// give "0".
	/// </summary>
	public static string GetNegativePotentialAbilityRange(int potentialAbility)
	{
		if (potentialAbility >= 0)
		{
			Debug.LogWarning("Calling GetNegativePotentialAbilityRange with a positive PA!");
			return "0";
		}

		// Most bands are 15 wide and overlap their neighbour by 5, e.g. 85-100 and 75-90, or 80-95
		// and 70-85; the band for -1, 0-10, is only 10 wide.
		switch (potentialAbility)
		{
			case -10: return "85-100";
			case -9: return "75-90";
			case -8: return "65-80";
			case -7: return "55-70";
			case -6: return "45-60";
			case -5: return "35-50";
			case -4: return "25-40";
			case -3: return "15-30";
			case -2: return "5-20";
			case -1: return "0-10";
			case -95: return "80-95";
			case -85: return "70-85";
			case -75: return "60-75";
			case -65: return "50-65";
			case -55: return "40-55";
			case -45: return "30-45";
			case -35: return "20-35";
			case -25: return "10-25";
			case -15: return "0-15";
		}

		return "0";
	}

	/// <summary>
	/// Converts a 0–200 min/max pair into the -1 to -10 codes, leaving both outputs at 0 when the
	/// pair is rejected.
	/// </summary>
	public static void GetNegativeMinMaxPaPreFm16(int minPaZeroToTwoHundred, int maxPaZeroToTwoHundred, out int minPa, out int maxPa)
	{
		minPa = 0;
		maxPa = 0;

		// they can't be the same
		if (minPaZeroToTwoHundred >= maxPaZeroToTwoHundred)
		{
			Debug.LogWarning("Min is bigger or equal than max!");
			return;
		}

		// out of range
		if (minPaZeroToTwoHundred > 185 && maxPaZeroToTwoHundred > 185)
		{
			// invalid result
			return;
		}

		// out of range
		if (maxPaZeroToTwoHundred < 10 && minPaZeroToTwoHundred < 10)
		{
			// invalid result
			return;
		}

		// The range checks above reject a pair only when both values fall outside, so a single
		// outlier lands on the end code of its chain. Min uses strict greater-than thresholds, so
		// a boundary value takes the lower code: 165 gives -9, 166 gives -10, and 10 or below
		// gives -1.
		if (minPaZeroToTwoHundred > 165)
		{
			minPa = -10;
		}
		else if (minPaZeroToTwoHundred > 145)
		{
			minPa = -9;
		}
		else if (minPaZeroToTwoHundred > 125)
		{
			minPa = -8;
		}
		else if (minPaZeroToTwoHundred > 105)
		{
			minPa = -7;
		}
		else if (minPaZeroToTwoHundred > 85)
		{
			minPa = -6;
		}
		else if (minPaZeroToTwoHundred > 65)
		{
			minPa = -5;
		}
		else if (minPaZeroToTwoHundred > 45)
		{
			minPa = -4;
		}
		else if (minPaZeroToTwoHundred > 25)
		{
			minPa = -3;
		}
		else if (minPaZeroToTwoHundred > 10)
		{
			minPa = -2;
		}
		else
		{
			minPa = -1;
		}

		// Max uses strict less-than thresholds: 24 gives -1, 25 gives -2, and 185 or above gives
		// -10. For example, min 100 and max 150 produce min -6 (above 85) and max -8 (below 165).
		if (maxPaZeroToTwoHundred < 25)
		{
			maxPa = -1;
		}
		else if (maxPaZeroToTwoHundred < 45)
		{
			maxPa = -2;
		}
		else if (maxPaZeroToTwoHundred < 65)
		{
			maxPa = -3;
		}
		else if (maxPaZeroToTwoHundred < 85)
		{
			maxPa = -4;
		}
		else if (maxPaZeroToTwoHundred < 105)
		{
			maxPa = -5;
		}
		else if (maxPaZeroToTwoHundred < 125)
		{
			maxPa = -6;
		}
		else if (maxPaZeroToTwoHundred < 145)
		{
			maxPa = -7;
		}
		else if (maxPaZeroToTwoHundred < 165)
		{
			maxPa = -8;
		}
		else if (maxPaZeroToTwoHundred < 185)
		{
			maxPa = -9;
		}
		else
		{
			maxPa = -10;
		}
	}

	/// <summary>
	/// Has the same shape as the pre version but yields the -15 to -95 codes. Min thresholds are
	/// 155, 135 … 15 and max thresholds are 35, 55 … 175, and a pair is rejected when both values
	/// exceed 175 or both are under 15.
	/// </summary>
	public static void GetNegativeMinMaxPaPostFm16(int minPaZeroToTwoHundred, int maxPaZeroToTwoHundred, out int minPa, out int maxPa)
	{
		minPa = 0;
		maxPa = 0;

		// they can't be the same
		if (minPaZeroToTwoHundred >= maxPaZeroToTwoHundred)
		{
			Debug.LogWarning("Min is bigger or equal than max!");
			return;
		}

		// out of range
		if (minPaZeroToTwoHundred > 175 && maxPaZeroToTwoHundred > 175)
		{
			// invalid result
			return;
		}

		// out of range
		if (maxPaZeroToTwoHundred < 15 && minPaZeroToTwoHundred < 15)
		{
			// invalid result
			return;
		}

		// For example, min 100 and max 150 produce min -65 (above 95) and max -75 (below 155); a
		// min of exactly 15 is not above 15 and gives -15.
		if (minPaZeroToTwoHundred > 155)
		{
			minPa = -95;
		}
		else if (minPaZeroToTwoHundred > 135)
		{
			minPa = -85;
		}
		else if (minPaZeroToTwoHundred > 115)
		{
			minPa = -75;
		}
		else if (minPaZeroToTwoHundred > 95)
		{
			minPa = -65;
		}
		else if (minPaZeroToTwoHundred > 75)
		{
			minPa = -55;
		}
		else if (minPaZeroToTwoHundred > 55)
		{
			minPa = -45;
		}
		else if (minPaZeroToTwoHundred > 35)
		{
			minPa = -35;
		}
		else if (minPaZeroToTwoHundred > 15)
		{
			minPa = -25;
		}
		else
		{
			minPa = -15;
		}

		if (maxPaZeroToTwoHundred < 35)
		{
			maxPa = -15;
		}
		else if (maxPaZeroToTwoHundred < 55)
		{
			maxPa = -25;
		}
		else if (maxPaZeroToTwoHundred < 75)
		{
			maxPa = -35;
		}
		else if (maxPaZeroToTwoHundred < 95)
		{
			maxPa = -45;
		}
		else if (maxPaZeroToTwoHundred < 115)
		{
			maxPa = -55;
		}
		else if (maxPaZeroToTwoHundred < 135)
		{
			maxPa = -65;
		}
		else if (maxPaZeroToTwoHundred < 155)
		{
			maxPa = -75;
		}
		else if (maxPaZeroToTwoHundred < 175)
		{
			maxPa = -85;
		}
		else
		{
			maxPa = -95;
		}
	}

	/// <summary>
	/// Returns "-" when the weight is zero or negative, and also for any units value without a
	/// case. Imperial converts kilos to pounds, then splits them into whole stones and truncated
	/// leftover pounds: 80 kg → 176.37 lb → 12 st 8 lb. Metric shows kilos to one decimal place
	/// with the localised kg suffix.
	/// </summary>
	public static string GetWeightInPreferredUnit(Player player, UnitsValue units)
	{
		double weight = player.GetWeightInKilos();

		if (weight > 0)
		{
			switch (units)
			{
				case UnitsValue.Imperial:
					// Both parts are truncated rather than rounded, so 13.9 leftover pounds shows
					// as 13.
					double imperialWeight = weight * 2.20462247f;
					int stones = (int)(imperialWeight / 14.0);
					int pounds = (int)(imperialWeight % 14.0);
					return string.Format("{0} {1} {2} {3}", stones, Singleton<LocalisationManager>.Instance.GetSettingsString("st"), pounds, Singleton<LocalisationManager>.Instance.GetSettingsString("lb"));
				case UnitsValue.Metric:
					return string.Format("{0:N1} {1}", weight, Singleton<LocalisationManager>.Instance.GetSettingsString("kg"));
			}
		}

		return "-";
	}

	/// <summary>
	/// Returns "-" for a non-positive height or an unhandled units value. Imperial adds half an
	/// inch before splitting so the total rounds to the nearest inch: 1.80 m → 70.87 in + 0.5 =
	/// 71.37 → 5'11. Metric shows centimetres to one decimal place, e.g. 180.0 cm.
	/// </summary>
	public static string GetHeightInPreferredUnit(Player player, UnitsValue units)
	{
		double height = player.GetHeightInMeters();

		if (height > 0)
		{
			switch (units)
			{
				case UnitsValue.Imperial:
					double imperialHeight = (height * 100.0 / 2.54) + 0.5;
					return string.Format("{0}'{1}", (int)(imperialHeight / 12.0), (int)(imperialHeight % 12.0));
				case UnitsValue.Metric:
					return string.Format("{0:N1} {1}", (height * 100.0), Singleton<LocalisationManager>.Instance.GetSettingsString("cm"));
			}
		}

		return "-";
	}

	// we receive in WEEKLY
	// convert based on the preferred wage format to be displayed
	public static double GetWageValueInPreferredFormat(int wage, WageValue format)
	{
		// Monthly spreads 52 weeks over 12 months, so 1000 a week gives 4333.33 a month and 52000
		// a year; unknown formats fall through to weekly.
		switch (format)
		{
			case WageValue.Monthly:
				return ((wage * 52.0) / 12.0);
			case WageValue.Yearly:
				return (wage * 52.0);
			case WageValue.Weekly:
			default:
				return wage;
		}
	}	

	/// <summary>
	/// This suffix pairs with GetWageValueInPreferredFormat, and both send unknown formats to
	/// weekly, so the amount and its label always agree.
	/// </summary>
	public static string GetWageDisplayInPreferredFormat(WageValue format)
	{
		switch (format)
		{
			case WageValue.Monthly:
				return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("PerMonth");
			case WageValue.Yearly:
				return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("PerYear");
			case WageValue.Weekly:
			default:
				return Singleton<LocalisationManager>.Instance.GetPlayerOverviewString("PerWeek");
		}
	}

	/// <summary>
	/// Localises each unit key in list order and returns a new list whose index matches UnitsValue.
	/// </summary>
	public static List<string> GetAvailableUnitsNamesList()
	{
		List<string> localisedUnitStrings = new List<string>();

		foreach (string unit in AVAILABLE_UNITS)
		{
			string localisedString = Singleton<LocalisationManager>.Instance.GetSettingsString(unit);
			localisedUnitStrings.Add(localisedString);
		}

		return localisedUnitStrings;
	}

	/// <summary>
	/// Enum values missing from the map, such as an integer 2 cast to UnitsValue, log a warning and
	/// get the metric code.
	/// </summary>
	public static string GetUnitsShortName(UnitsValue unitsValue)
	{
		if (AVAILABLE_UNITS_SHORT_NAMES_MAP.ContainsKey(unitsValue))
		{
			return AVAILABLE_UNITS_SHORT_NAMES_MAP[unitsValue];
		}
		else
		{
			Debug.LogWarning("Short Name for Units not defined!");
			return METRIC_UNITS_SHORT_NAME;
		}
	}

	/// <summary>
	/// Follows the same pattern as the units list and gives names in WageValue order.
	/// </summary>
	public static List<string> GetAvailableWageNamesList()
	{
		List<string> localisedWageStrings = new List<string>();

		foreach (string wage in AVAILABLE_WAGES)
		{
			string localisedString = Singleton<LocalisationManager>.Instance.GetSettingsString(wage);
			localisedWageStrings.Add(localisedString);
		}

		return localisedWageStrings;
	}

	public static string GetPlayerWageWithUserPreferences(Player player)
	{
		// a wage of zero is shown as '-'
		// Do not want 0 on Free Agents
		if (player.StaffEstimatedWage > 0)
		{
			// Order matters here: the weekly wage is first converted to the user's currency as an
			// int, then scaled to the chosen period, then formatted in that currency and followed
			// by the period label.
			int playerWageConvertedToUserCurrency = CurrencyUtilities.GetValueForCurrency(player.StaffEstimatedWage, player.StaffEstimatedWageCurrency, Game.userData.preferencesData.currencyId);
			double playerWageApplyingPreferredFormat = PlayerUtilities.GetWageValueInPreferredFormat(playerWageConvertedToUserCurrency, Game.userData.preferencesData.wage);
			return StringUtilities.FormatCurrency(playerWageApplyingPreferredFormat, Game.userData.preferencesData.currencyId) + " " + GetWageDisplayInPreferredFormat(Game.userData.preferencesData.wage);
		}
		else
		{
			// A negative estimated wage also lands here, skipping currency conversion entirely.
			return "-";
		}
	}

	/// <summary>
	/// Picks numberOfRandomPlayers distinct indices at random and returns those players in a new
	/// list. If the list holds no more players than requested, the input list itself is returned,
	/// not a copy, so changes to the result also change the caller's list.
	/// </summary>
	public static List<Player> GetRandomPlayersFromList(List<Player> playersList, int numberOfRandomPlayers)
	{
		List<Player> randomPlayersList = new List<Player>();

		if (playersList.Count > numberOfRandomPlayers)
		{
			HashSet<int> randomPlayersIndexes = new HashSet<int>();

			// The loop ends because the list holds more players than requested, so enough distinct
			// indices exist. Random.Range with int bounds excludes the upper bound, which keeps
			// indices below Count. A zero or negative request skips the loop and gives an empty
			// list.
			while (randomPlayersIndexes.Count < numberOfRandomPlayers)
			{
				int randomPlayerIndex = UnityEngine.Random.Range(0, playersList.Count);

				if (!randomPlayersIndexes.Contains(randomPlayerIndex))
				{
					randomPlayersIndexes.Add(randomPlayerIndex);
				}
			}

			List<int> randomPlayersIndexesList = randomPlayersIndexes.ToList<int>();

			for (int randomPlayerIndexListIndex = 0; randomPlayerIndexListIndex < randomPlayersIndexesList.Count; randomPlayerIndexListIndex++)
			{
				int randomPlayerIndex = randomPlayersIndexesList[randomPlayerIndexListIndex];
				Player randomPlayer = playersList[randomPlayerIndex];
				randomPlayersList.Add(randomPlayer);
			}
		}
		else
		{
			randomPlayersList = playersList;
		}

		return randomPlayersList;
	}

	/// <summary>
	/// Edits the given list in place. It removes every entry that shares player1's StaffID, then
	/// keeps only players of player1's kind: goalkeepers when player1 is a goalkeeper, outfield
	/// players otherwise.
	/// </summary>
	public static void RemovePlayer1AndPlayersOfDifferentTypeGkOrNotGk(Player player1, List<Player> players)
	{
		// remove player 1 from the list
		players.RemoveAll(player => player.StaffID == player1.StaffID);

		// depending the kind of player 1, remove all players from the list that are gk or not gk
		if (!player1.IsGoalkeeper())
		{
			players.RemoveAll(player => player.IsGoalkeeper());
		}
		else
		{
			players.RemoveAll(player => !player.IsGoalkeeper());
		}
	}
}
