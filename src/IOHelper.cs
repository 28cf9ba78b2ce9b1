/*
 * Keeps one UserData object in a binary file under Unity's persistent data path and answers
 * questions about it: favourite and main clubs, favourite and recently searched players, and the
 * chosen language. SaveUserData and LoadUserData both resolve the file through GetUserDataPath.
 * Loading falls back to a new default object when the file is missing or cannot be read, and it
 * fills in missing sub-objects. The Store methods take UserData by ref, so a null variable in the
 * caller is replaced by a default before the change. List edits go through private helpers that
 * put new entries first, reject duplicate ids and trim the oldest entries once a cap is passed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class IOHelper
{
    /// <summary>
    /// Serialises the whole object graph with BinaryFormatter. File.Create replaces any earlier
    /// file. A null argument is saved as a new default object, but only inside this method: the
    /// caller's variable stays null because the ref here points at the local parameter. Exceptions
    /// are logged, not rethrown.
    /// </summary>
    public static void SaveUserData (UserData userData)
    {
        Debug.Log("Trying to Save User Data in: " + GetUserDataPath());

        try
        {
            BinaryFormatter bf = new BinaryFormatter();        
            FileStream file = File.Create(GetUserDataPath());
            // Runs after the file is opened, so the stream already exists when a null argument is
            // swapped for a default that carries the device language.
            CreateUserDataIfNotExists(ref userData);
            bf.Serialize(file, userData);
            file.Close();
        }
        catch (Exception ex)
        {
            Debug.Log("EXCEPTION Saving User Data: " + ex.ToString ());
        }

        Debug.Log("User Data saved successfully in: " + GetUserDataPath());
    }

    /// <summary>
    /// Returns a non-null object in every case: a missing file, a deserialisation exception or a
    /// stored null all end in a fresh default. That default is not written to disk here;
    /// SaveUserData must be called for it to persist.
    /// </summary>
    public static UserData LoadUserData ()
    {
        Debug.Log("Trying to load User Data from: " + GetUserDataPath());

        UserData userData = null;
        if (File.Exists(GetUserDataPath()))
        {
            Debug.Log("Found User Data. Loading...");
            BinaryFormatter bf = new BinaryFormatter();  
            // The stream is opened before the try block. A read or cast failure is caught below,
            // and the stream is then closed after the catch.
            FileStream file = File.Open(GetUserDataPath(), FileMode.Open);

            try 
            {  
                userData = (UserData)bf.Deserialize(file);
                // Runs only after a successful cast, so later calls can reach profile and
                // localNotifications without null checks.
                InitialiseUserDataAfterLoading(ref userData);
            }
            catch(Exception ex)
            {     
                Debug.Log(ex.ToString());
            }

            file.Close();
        }

        // Covers both a missing file and a failed or null deserialisation.
        if (userData == null)
        {
            Debug.Log("Not User Data found. Creating a new one...");
            CreateUserDataIfNotExists(ref userData);
        }


        return userData;
    }

    public static string GetUserDataPath()
    {
        // Path.Combine inserts the platform separator between the directory and the file name, so
        // one path is shared by save and load.
        return Path.Combine (Application.persistentDataPath, "UserData.fmd");
    }

    /// <summary>
    /// Builds a new object only when the current one is null. An existing object is left alone even
    /// when its sub-objects are null. Only profile, localNotifications and preferencesData are
    /// assigned here; the list helpers create their lists when they find them null. Reading the
    /// device language requires the LocalisationManager singleton.
    /// </summary>
    private static void CreateUserDataIfNotExists (ref UserData userData)
    {
        // Don't create a user data until it's really required
        if (userData == null || userData.Equals (null))
        {
            userData = new UserData();
            userData.profile = new UserProfile();
            userData.localNotifications = new UserLocalNotifications();
            userData.preferencesData = new UserPreferencesData();

            // Store user device language
            userData.preferencesData.language = Singleton<LocalisationManager>.Instance.GetDeviceLanguage();
		}
    }

    /// <summary>
    /// Repairs only profile and localNotifications; every other member keeps its deserialised
    /// value. The argument must be non-null, because it is dereferenced straight away.
    /// </summary>
    private static void InitialiseUserDataAfterLoading (ref UserData userData)
    {
        if (userData.profile == null)
        {
            userData.profile = new UserProfile();
        }

        if (userData.localNotifications == null)
        {
            userData.localNotifications = new UserLocalNotifications();
        }
    }

    public static bool HasUserFavouriteClubs (UserData userData)
    {
        // True only for a non-null user whose favouriteClubs list holds at least one entry.
        if (userData != null && !userData.Equals (null) && userData.favouriteClubs != null && !userData.favouriteClubs.Equals (null) && userData.favouriteClubs.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// When clubs exist, this returns the stored list itself, not a copy, so changes to the result
    /// change userData. In every other case it returns a new empty list that is not attached to
    /// userData.
    /// </summary>
    public static List<Club> GetUserFavouriteClubs (UserData userData)
    {
        List<Club> clubs = new List<Club> ();

        if (userData != null && !userData.Equals (null) && userData.favouriteClubs != null && !userData.favouriteClubs.Equals (null) && userData.favouriteClubs.Count > 0)
        {
            clubs = userData.favouriteClubs;
        }

        return clubs;
    }

    public static bool HasUserMainFavouriteClubs(UserData userData)
    {
        if (userData != null && !userData.Equals (null) && userData.mainFavouriteClubs != null && !userData.mainFavouriteClubs.Equals (null) && userData.mainFavouriteClubs.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The first entry of mainFavouriteClubs is treated as the main club. Returns null when there
    /// is none.
    /// </summary>
    public static Club GetUserMainFavouriteClub (UserData userData)
    {
        if (HasUserMainFavouriteClubs(userData))
        {
            return userData.mainFavouriteClubs[0];
        }

        return null;
    }

    /// <summary>
    /// Returns 0 when there is no main club. For example, a null userData gives 0, and a list whose
    /// first club has ClubID 42 gives 42.
    /// </summary>
    public static int GetUserMainFavouriteClubId (UserData userData)
    {
        if (HasUserMainFavouriteClubs(userData))
        {
            return userData.mainFavouriteClubs[0].ClubID;
        }

        return 0;
    }

    /// <summary>
    /// A first entry with ClubID 0 or less counts as no selection, which matches the 0 that
    /// GetUserMainFavouriteClubId returns for a missing club.
    /// </summary>
    public static bool HasUserMainClubSelected (UserData userData)
    {
        if (HasUserMainFavouriteClubs(userData))
        {
            return userData.mainFavouriteClubs[0].ClubID > 0;
        }

        return false;
    }

    /// <summary>
    /// Linear scan by ClubID. A null or empty list gives false.
    /// </summary>
    public static bool IsUserFavouriteClub(UserData userData, int clubId)
    {
        if (userData != null && !userData.Equals (null) && userData.favouriteClubs != null && !userData.favouriteClubs.Equals (null) && userData.favouriteClubs.Count > 0)
        {
            for (int i = 0; i < userData.favouriteClubs.Count; i++) 
            {
                if (clubId == userData.favouriteClubs[i].ClubID)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Checks every entry in mainFavouriteClubs, not only the first one that the getters above use.
    /// </summary>
    public static bool IsUserMainFavouriteClub (UserData userData, int clubId)
    {
        if (userData != null && !userData.Equals (null) && userData.mainFavouriteClubs != null && !userData.mainFavouriteClubs.Equals (null) && userData.mainFavouriteClubs.Count > 0)
        {
            for (int i = 0; i < userData.mainFavouriteClubs.Count; i++) 
            {
                if (clubId == userData.mainFavouriteClubs[i].ClubID)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static bool IsUserMainOrFavouriteClub (UserData userData, int clubId)
    {
        return (IsUserMainFavouriteClub(userData, clubId) || IsUserFavouriteClub(userData, clubId));
    }

    /// <summary>
    /// A null userData or a null list counts as having room, so this returns true.
    /// </summary>
    public static bool CanUserAddMainFavouriteClub (UserData userData)
    {
        // Cannot have more than one main club
        if (userData != null && !userData.Equals (null)  && userData.mainFavouriteClubs != null && !userData.mainFavouriteClubs.Equals (null) && userData.mainFavouriteClubs.Count >= GameConstants.MAX_MAIN_FAVOURITE_CLUBS)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same rule as above, compared against GameConstants.MAX_FAVOURITE_CLUBS. The list is full
    /// once Count reaches that value.
    /// </summary>
    public static bool CanUserAddFavouriteClub (UserData userData)
    {
        // Cannot have more than 10 favourite clubs
        if (userData != null && !userData.Equals (null)  && userData.favouriteClubs != null && !userData.favouriteClubs.Equals (null) && userData.favouriteClubs.Count >= GameConstants.MAX_FAVOURITE_CLUBS)
        {
            return false;
        }

        return true;
    }

    public static bool CanUserAddMainOrFavouriteClub (UserData userData)
    {
        // True when either list has room. It does not say which list, so callers must check the
        // two methods separately to choose one.
        return (CanUserAddMainFavouriteClub(userData) || CanUserAddFavouriteClub(userData));
    }

    /// <summary>
    /// Returns the first club whose ClubID matches, or null.
    /// </summary>
    public static Club GetUserFavouriteClub (UserData userData, int clubId)
    {
        if (userData != null && !userData.Equals (null) && userData.favouriteClubs != null && !userData.favouriteClubs.Equals (null) && userData.favouriteClubs.Count > 0)
        {
            for (int i = 0; i < userData.favouriteClubs.Count; i++) 
            {
                if (clubId == userData.favouriteClubs[i].ClubID)
                {
                    return userData.favouriteClubs[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The field is passed by ref, so a list created inside the helper is stored back in userData.
    /// Returns false, with no reordering, when a player with the same StaffID is already listed.
    /// </summary>
    public static bool StoreRecentPlayerSearched (ref UserData userData, Player player)
    {
        CreateUserDataIfNotExists(ref userData);

        return AddPlayerToPlayerList(ref userData.recentPlayersSearched, player, GameConstants.RECENT_SEARCHES_MAX_PLAYERS);
    }

    public static bool StoreRecentClubSearched (ref UserData userData, Club club)
    {
        CreateUserDataIfNotExists(ref userData);

        // The cap is the literal 10 here, not a GameConstants value as in the player counterpart.
        return AddClubToClubsList(ref userData.recentClubsSearched, club, 10);
    }

    public static bool HasRecentPlayersSearched(UserData userData)
    {
        // True only for a non-null, non-empty recent players list.
        if (userData != null && userData.recentPlayersSearched != null && userData.recentPlayersSearched.Count > 0)
        {
            return true;
        }

        return false;
    }

    public static bool HasRecentClubsSearched(UserData userData)
    {
        if (userData != null && userData.recentClubsSearched != null && userData.recentClubsSearched.Count > 0)
        {
            return true;
        }

        return false;
    }

    public static bool CanUserAddFavouritePlayer (UserData userData)
    {
        // A null userData or a null list counts as having room; the list is full once Count
        // reaches MAX_FAVOURITE_PLAYERS.
        if (userData != null && !userData.Equals (null)  && userData.favouritePlayers != null && !userData.favouritePlayers.Equals (null) && userData.favouritePlayers.Count >= GameConstants.MAX_FAVOURITE_PLAYERS)
        {
            return false;
        }

        return true;
    }

    public static bool HasFavouritePlayers(UserData userData)
    {
        if (userData != null && !userData.Equals (null) && userData.favouritePlayers != null && !userData.favouritePlayers.Equals (null) && userData.favouritePlayers.Count > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Matches by StaffID. A null userData or list gives false.
    /// </summary>
    public static bool IsPlayerInFavouritePlayersList (UserData userData, int playerId)
    {
        if (userData == null || userData.Equals (null))
        {
            return false;
        }

        return IsPlayerInPlayerList(userData.favouritePlayers, playerId);
    }

    /// <summary>
    /// Replaces each stored copy of the player, matched by StaffID, in both the recent and the
    /// favourite lists, so cached entries show the newer data. A player who is not listed is not
    /// added.
    /// </summary>
    public static void CheckUpdatePlayerFromPlayerLists (ref UserData userData, Player player)
    {
        if (userData != null && !userData.Equals (null))
        {
            UpdatePlayerFromPlayerList(ref userData.recentPlayersSearched, player);
            UpdatePlayerFromPlayerList(ref userData.favouritePlayers, player);
        }
    }

    /// <summary>
    /// The new player goes to the front and the list is trimmed from the end. Example with
    /// maxPlayers 3: [A,B,C] plus D gives [D,A,B,C], then C is removed to leave [D,A,B]. player
    /// must be non-null, because its StaffID is read.
    /// </summary>
    private static bool AddPlayerToPlayerList (ref List<Player> playersList, Player player, int maxPlayers)
    {
        if (playersList == null || playersList.Equals (null))
        {
            playersList = new List<Player> ();
        }

        // Check player isn't already in the list
        if (IsPlayerInPlayerList(playersList, player.StaffID))
        {
            return false;
        }

        // Insert the player at the beginning of the list
        playersList.Insert (0, player);

        // Check the list isn't bigger than the maximum capacity
        if (playersList.Count > maxPlayers)
        {
            // Remove the last one
            do
            {
                // Usually runs once, since only one entry was added. It removes more when the list
                // was already over the cap, down to exactly maxPlayers.
                playersList.RemoveAt (playersList.Count - 1);
            }
            while (playersList.Count > maxPlayers);
        }

        return true;
    }

    private static bool IsPlayerInPlayerList (List<Player> playersList, int playerId)
    {
        if (playersList == null || playersList.Equals (null))
        {
            return false;
        }

        foreach (Player player in playersList)
        {
            if (player.StaffID == playerId)
            {
                return true;
            }
        }
        
        return false;
    }

    /// <summary>
    /// Removes only the first match. Returning right after Remove also avoids going on with a
    /// foreach over a list that has been changed, which would throw InvalidOperationException.
    /// </summary>
    private static bool RemovePlayerFromPlayerList (ref List<Player> playersList, int playerId)
    {
        if (playersList == null || playersList.Equals (null))
        {
            return false;
        }

        foreach (Player player in playersList)
        {
            if (player.StaffID == playerId)
            {
                playersList.Remove(player);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Replaces every entry with a matching StaffID, not just the first. newPlayer must be
    /// non-null.
    /// </summary>
    private static void UpdatePlayerFromPlayerList (ref List<Player> playersList, Player newPlayer)
    {
        if (playersList == null || playersList.Equals (null))
        {
            return;
        }

        for (int i = 0; i < playersList.Count; i++)
        {
            if (playersList[i].StaffID == newPlayer.StaffID)
            {
                playersList[i] = newPlayer;
            }
        }
    }

    /// <summary>
    /// Club counterpart of AddPlayerToPlayerList, keyed by ClubID. Example with capacity 10 and 10
    /// clubs listed: a new club goes in first and the eleventh, the oldest, is dropped.
    /// </summary>
    private static bool AddClubToClubsList (ref List<Club> clubsList, Club club, int maxCapacity)
    {
        if (clubsList == null || clubsList.Equals (null))
        {
            clubsList = new List<Club> ();
        }

        // Check club isn't already in the list
        if (IsClubInClubsList(clubsList, club.ClubID))
        {
            return false;
        }

        // Insert the club at the beginning of the list
        clubsList.Insert (0, club);

        // Check the list isn't bigger than the maximum capacity
        if (clubsList.Count > maxCapacity)
        {
            // Remove the last one
            do
            {
                clubsList.RemoveAt (clubsList.Count - 1);
            }
            while (clubsList.Count > maxCapacity);
        }

        return true;
    }

    private static bool IsClubInClubsList (List<Club> clubsList, int clubId)
    {
        if (clubsList == null || clubsList.Equals (null))
        {
            return false;
        }

        foreach (Club club in clubsList)
        {
            if (club.ClubID == clubId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Changes only the in-memory object; SaveUserData must be called to keep the language. The
    /// method relies on preferencesData being non-null.
    /// </summary>
    public static void StoreLanguage (ref UserData userData, string language)
    {
		CreateUserDataIfNotExists(ref userData);

        userData.preferencesData.language = language;
    }
}
