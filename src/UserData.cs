/*
 * Serializable aggregate of a user's stored data: favourite and recently searched clubs and
 * players, free players with their expiry dates, preferences, profile and local-notification
 * state.
 */
using System.Collections.Generic;

[System.Serializable]
public class UserData
{
	public List<Club> mainFavouriteClubs;
	public List<Club> favouriteClubs;
	public List<Player> freePlayers;
	public List<ExpiryDate> freePlayersExpiryDates;
	public List<Player> recentPlayersSearched;
	public List<Club> recentClubsSearched;
	public List<Player> favouritePlayers;
    public UserPreferencesData preferencesData;
	public UserProfile profile;
	public UserLocalNotifications localNotifications;
}
