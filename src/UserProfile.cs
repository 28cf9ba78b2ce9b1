/*
 * Serializable profile holding the ad counter, token wallet, token price list, rewarded-video
 * count with its day string, and first-run and notification flags; the constructor gives each
 * field its starting value.
 */
using System.Collections.Generic;

[System.Serializable]
public class UserProfile
{
	public UserProfile()
	{
		adsCounter = GameConstants.INITIAL_NUMBER_OF_PLAYERS_VISITED_FOR_INTERSTITIAL_AD;
		tokens = new UserTokens();
		tokensPriceList = new List<TokenRule>();
		rewardedVideosWatchedToday = 0;
		rewardedVideosTodayString = string.Empty;
		seenFtue = false;
		allowNotifications = false;
	}

	public int adsCounter;
	public UserTokens tokens;
	public List<TokenRule> tokensPriceList;
	public int rewardedVideosWatchedToday;
	public string rewardedVideosTodayString;
	public bool seenFtue;
    public bool allowNotifications;

	public int GetTokenPriceForAction(string tokensAction)
	{
		// Linear search that returns the value of the first rule whose key matches exactly. A null
		// list or no match returns 0, so an unknown action is priced at zero.
		if (tokensPriceList != null)
		{
			for (int i = 0; i < tokensPriceList.Count; i++)
			{
				var tokenRule = tokensPriceList[i];
				if (tokenRule.TokenRuleVerbKey == tokensAction)
				{
					return tokenRule.TokenRuleVerbValue;					
				}
			}
		}

        return 0;
	}
}
