using UnityEngine;
using System.Collections.Generic;

/*
 * Utility class to help evaluate searches.
 */ 
public static class SearchUtilities
{
	/*
	 * Evaluates the player response and sets a message to the caller to show.
	 */ 
	public static bool EvaluatePlayerResults(DataResponseTypes.PLAYERS_RESPONSE_TYPE playerResponseType, List<Player> players, out string outcomeText, out string playersOutcomeText, bool apiLinkFeedbackEnabled = false, bool apiLinkFeedbackIsPlayer = false)
	{
		bool hasResults = true;


		// default values
		outcomeText = string.Empty;
		playersOutcomeText = string.Empty;

		// When API link feedback is on, only player searches go through here; club feedback stops
		// at once with empty texts.
		if (apiLinkFeedbackEnabled && !apiLinkFeedbackIsPlayer)
		{
			hasResults = false;

			// just exit the function, don't do anything
			return hasResults;
		}

		// might happen on some silly scenario, but just as a test
		switch (playerResponseType)
		{
			case DataResponseTypes.PLAYERS_RESPONSE_TYPE.NONE:
				outcomeText = "ERROR";
				hasResults = false;
				break;
			case DataResponseTypes.PLAYERS_RESPONSE_TYPE.NORMAL:
				if (players.Count == 0)
				{
					hasResults = false;
				}
				break;
			case DataResponseTypes.PLAYERS_RESPONSE_TYPE.TOO_MANY_RESULTS:
				playersOutcomeText = Singleton<LocalisationManager>.Instance.GetSearchString("TooManyPlayers");
				break;
			case DataResponseTypes.PLAYERS_RESPONSE_TYPE.TOO_MANY_RESULTS_WITH_SUGGESTIONS:
				playersOutcomeText = Singleton<LocalisationManager>.Instance.GetSearchString("TooManyPlayersSuggestions");
				break;
		}

		return hasResults;
	}

	/*
	 * Evaluates the club response and sets a message to the caller to show.
	 */
	public static bool EvaluateClubResults(DataResponseTypes.CLUBS_RESPONSE_TYPE clubResponseType, List<Club> clubs, out string outcomeText, out string clubsOutcomeText, bool apiLinkFeedbackEnabled = false, bool apiLinkFeedbackIsPlayer = false)
	{
		bool hasResults = true;

		// default values
		outcomeText = string.Empty;
		clubsOutcomeText = string.Empty;

		// Mirror of the player check: with feedback on, a player feedback link stops club
		// evaluation.
		if (apiLinkFeedbackEnabled && apiLinkFeedbackIsPlayer)
		{
			hasResults = false;

			// just exit the function, don't do anything
			return hasResults;
		}

		// might happen on some silly scenario, but just as a test
		switch (clubResponseType)
		{
			case DataResponseTypes.CLUBS_RESPONSE_TYPE.NONE:
				outcomeText = "ERROR";
				hasResults = false;
				break;
			case DataResponseTypes.CLUBS_RESPONSE_TYPE.NORMAL:
				if (clubs.Count == 0)
				{
					hasResults = false;
				}
				break;
			case DataResponseTypes.CLUBS_RESPONSE_TYPE.TOO_MANY_RESULTS:
				clubsOutcomeText = Singleton<LocalisationManager>.Instance.GetSearchString("TooManyClubs");
				break;
			case DataResponseTypes.CLUBS_RESPONSE_TYPE.TOO_MANY_RESULTS_WITH_SUGGESTIONS:
				clubsOutcomeText = Singleton<LocalisationManager>.Instance.GetSearchString("TooManyClubsSuggestions");
				break;
		}

		return hasResults;
	}
}
