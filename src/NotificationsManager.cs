/*
 * Registers this device with a notification hub through the UTNotifications plugin and records
 * what the user does with notifications. Initialize loads the hub settings from streaming assets
 * into the shared static azureHubData before it hands them to the native Android plugin and starts
 * the plugin. RegisterUserDataTemplate turns the user's favourites and notification preference
 * into a category list for the general template, while InitLocalNotifications schedules or cancels
 * the favourite-club reminders. A click is stored as ClickedNotificationData and the Game is told,
 * and the Game can then read it and clear it; Init must supply that Game before any click arrives.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using System;
using System.IO;

public sealed class NotificationsManager
{
    private const string TEMPLATE_GENERAL = "GeneralTemplate";

    private const string CATEGORY_GENERAL = "general";
    private const string CATEGORY_CLUB = "club";
    private const string CATEGORY_PLAYER = "player";
    private const string CATEGORY_TRANSFERS = "transfers";
    private const string CATEGORY_RUMOURS = "rumours";

    private const string PARAMETER_PLAYER_ID = "playerId";
    private const string PARAMETER_CATEGORY = "category";

    /// <summary>
    /// Keys for the three preference options, listed in the same order as the NotificationsSettings
    /// members All, TransfersOnly and RumoursOnly.
    /// </summary>
    private const string NOTIFICATIONS_ALL = "NotificationsAll";
    private const string NOTIFICATIONS_TRANSFERS_ONLY = "NotificationsTransfersOnly";
    private const string NOTIFICATIONS_RUMOURS_ONLY = "NotificationsRumoursOnly";

    private static List<string> NOTIFICATIONS_SETTINGS_LIST = new List<string>()
    {
        NOTIFICATIONS_ALL,
        NOTIFICATIONS_TRANSFERS_ONLY,
        NOTIFICATIONS_RUMOURS_ONLY
    };
    
    /// <summary>
    /// Read-only view over the list, so callers can enumerate the option keys but cannot add or
    /// remove any.
    /// </summary>
    public static ReadOnlyCollection<string> NOTIFICATIONS_SETTINGS = new ReadOnlyCollection<string>(NOTIFICATIONS_SETTINGS_LIST);

    // Local notifications IDs
    private const int LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_ONE_DAY_ID = 101;
    /// <summary>
    /// These two IDs are used to schedule the favourite-club reminders, to cancel them and to tell
    /// a reminder click apart from a push click.
    /// </summary>
    private const int LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_SEVEN_DAYS_ID = 102;

    // Timers constants
    private const int DAY_IN_SECONDS = 60 * 60 * 24;

    /// <summary>
    /// Filled by JsonUtility, which matches public field names to JSON keys, so renaming these
    /// fields stops them from loading.
    /// </summary>
    [Serializable]
    private class AzureHubData
    {
        public string HubName = null;
        public string HubListenConnectionString = null;
    }

    public enum NotificationsSettings 
    {
        All,
        TransfersOnly,
        RumoursOnly
    }

    public class ClickedNotificationData
    {
        public string name;
        public string type;
        public int playerId;
        public int clubId;
    }

    private Game game;
    /// <summary>
    /// Replaced on each click and kept until ResetClickedNotificationData clears it.
    /// </summary>
    private ClickedNotificationData clickedNotificationData = null;
    /// <summary>
    /// Static, so every instance shares the loaded hub settings; it stays null until a load
    /// succeeds.
    /// </summary>
    private static AzureHubData azureHubData = null;

    public NotificationsManager() { }

    /// <summary>
    /// Must run before any click is handled, because OnNotificationClicked calls back into this
    /// Game.
    /// </summary>
    public void Init(Game game) 
    {
        this.game = game;
    }

    public IEnumerator Initialize()
    {
        // Load the Azure hub configuration file
        IEnumerator task = LoadAzureConfigurationFile();
        // Drives the nested coroutine step by step and forwards each yielded value, so the
        // caller's coroutine runner waits on it as well.
        while (task.MoveNext())
            yield return task.Current;

        UTNotifications.Manager notificationsManager = UTNotifications.Manager.Instance;
        
        if(Application.platform == RuntimePlatform.Android)
        {
            // For iOS it's done in Azure.mm
            AndroidJavaObject javaObject = new AndroidJavaObject("universal.tools.notifications.Manager");
            // Reads azureHubData, which is why the configuration load above has to finish first;
            // this call also comes before the plugin's Initialize below.
            javaObject.CallStatic("setAzureHub", azureHubData.HubName, azureHubData.HubListenConnectionString);
        }
        
        // The handler is attached each time this coroutine runs and sends every click to
        // OnNotificationClicked.
        notificationsManager.OnNotificationClicked += delegate (UTNotifications.ReceivedNotification notification)
        {
            OnNotificationClicked(notification);
        };
        
        bool initialized = UTNotifications.Manager.Instance.Initialize(false, 0, false);
        // The badge count is reset only when the plugin reports that initialization succeeded.
        if (initialized)
        {
            UTNotifications.Manager.Instance.SetBadge(0);
        }

        yield return null;
    }

    private IEnumerator LoadAzureConfigurationFile() 
    {
        // Resolves to config/azure_hub.json under the streaming assets folder.
        string filePath = Path.Combine(Application.streamingAssetsPath, Path.Combine("config", "azure_hub.json"));
        string dataAsJson;
        
        // On Android, streaming assets are packed inside the application archive, so they are read
        // through WWW rather than File.
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW reader = new WWW(filePath);

            while (!reader.isDone) { }

            dataAsJson = reader.text;
        }
        else
        {
            dataAsJson = File.ReadAllText(filePath);
        }
        
        // A parse error is logged and ends the coroutine, and azureHubData keeps its previous
        // value.
        try
        {
            azureHubData = JsonUtility.FromJson<AzureHubData>(dataAsJson);

            Debug.Log("[NotificationsManager] Data loaded from " + filePath);
        }
        catch (Exception exception)
        {
            Debug.LogError("[NotificationsManager] Error reading the file " + filePath + " Exception: " + exception.ToString());
            yield break;
        }

        yield return null;
    }

    private void RegisterTemplate(string templateName, List<string> categories, string language)
    {
        // Platforms other than Android return without registering anything.
        if (Application.platform == RuntimePlatform.Android)
        {
            // For iOS it's done in Azure.mm
            AndroidJavaObject javaObject = new AndroidJavaObject("universal.tools.notifications.Manager");

            // For language "en", the payload takes its title and text from $(title_en) and
            // $(text_en), while playerId comes from $(playerId) for every language.
            string format = "{\"data\":{\"title\":\"$(title_" + language + ")\", \"text\":\"$(text_" + language + ")\",\"playerId\":\"$(playerId)\"}}";

            javaObject.CallStatic("registerTemplate", templateName, format, categories.ToArray());
        }
    }

    private void UnregisterTemplate(string templateName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // For iOS it's done in Azure.mm
            AndroidJavaObject javaObject = new AndroidJavaObject("universal.tools.notifications.Manager");
            javaObject.CallStatic("unregisterTemplate", templateName);
        }
    }

    /// <summary>
    /// Registers only when a language is set and the profile allows notifications; in every other
    /// case nothing is registered.
    /// </summary>
    public void RegisterUserDataTemplate(UserData userData)
    {
        if (userData != null && !userData.Equals(null)) 
        {
            if (userData.preferencesData != null && !userData.preferencesData.Equals(null)
                && !string.IsNullOrEmpty(userData.preferencesData.language))
            {
                if (userData.profile != null && !userData.profile.Equals(null)
                    && userData.profile.allowNotifications)
                {
                    // The general category always comes first. Each favourite player or club then
                    // adds one or two entries, depending on the preference.
                    List<string> categories = new List<string>();
                    categories.Add(CATEGORY_GENERAL);

                    if (userData.favouritePlayers != null && !userData.favouritePlayers.Equals(null))
                    {
                        foreach(Player player in userData.favouritePlayers)
                        {
                            categories.AddRange(AttachSecondCategory(userData, CATEGORY_PLAYER, player.StaffID));
                        }
                    }

                    // Main and other favourite clubs both use the club prefix, so their categories
                    // have the same form.
                    if (userData.mainFavouriteClubs != null && !userData.mainFavouriteClubs.Equals(null))
                    {
                        foreach (Club club in userData.mainFavouriteClubs)
                        {
                            categories.AddRange(AttachSecondCategory(userData, CATEGORY_CLUB, club.ClubID));
                        }
                    }

                    if (userData.favouriteClubs != null && !userData.favouriteClubs.Equals(null))
                    {
                        foreach(Club club in userData.favouriteClubs)
                        {
                            categories.AddRange(AttachSecondCategory(userData, CATEGORY_CLUB, club.ClubID));
                        }
                    }

                    // The language decides which localized title and text properties the template
                    // uses.
                    this.RegisterTemplate(TEMPLATE_GENERAL, categories, userData.preferencesData.language);
                }
            }
        }
    }

    //name, category_NUM
    //store it into a list and return it in order to attach to a main category
    private List<string> AttachSecondCategory(UserData userData, string mainCategory, int id)
    {
        // Categories take the form main_kind_id: mainCategory "player", id 42 and All give
        // player_transfers_42 and player_rumours_42, while TransfersOnly gives only the first of
        // these.
        List<string> categories = new List<string>();
		
        switch (userData.preferencesData.notifications)
        {
            case NotificationsSettings.All:
                {
                    categories.Add(mainCategory + "_" + CATEGORY_TRANSFERS + "_" + id);
                    categories.Add(mainCategory + "_" + CATEGORY_RUMOURS + "_" + id);
                }
                break;
                
            case NotificationsSettings.TransfersOnly:
                {
                    categories.Add(mainCategory + "_" + CATEGORY_TRANSFERS + "_" + id);
                }
                break;

            case NotificationsSettings.RumoursOnly:
                {
                    categories.Add(mainCategory + "_" + CATEGORY_RUMOURS + "_" + id);
                }
                break;
        }

        // A preference value outside the three cases returns an empty list, so that favourite adds
        // no categories.
        return categories;
    }

    public void OnNotificationClicked(UTNotifications.ReceivedNotification notification)
    {
        // These defaults describe a push notification that has no extra data, and the branches
        // below override them.
        string name = "notification";
        string type = "push";
        int playerId = 0;
        int clubId = 0;

        // Local notification clicked
        if (notification.id == LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_ONE_DAY_ID || notification.id == LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_SEVEN_DAYS_ID)
        {
            type = "local";
            // Only the two reminder IDs count as local; any other ID is handled as a push
            // notification.
            name = notification.id == LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_ONE_DAY_ID ? "select_favourite_club_1_day" : "select_favourite_club_7_days";
        }
        // Push notification clicked
        else
        {
            if (notification.userData != null)
            {
                if (notification.userData.ContainsKey(PARAMETER_PLAYER_ID))
                {
                    string valueText = notification.userData[PARAMETER_PLAYER_ID];
                    // A missing or non-numeric value leaves playerId at 0, because TryParse writes
                    // 0 when it fails.
                    int.TryParse(valueText, out playerId);
                }

                if (notification.userData.ContainsKey(PARAMETER_CATEGORY))
                {
                    // The category sent with the push replaces the default name "notification".
                    name = notification.userData[PARAMETER_CATEGORY];
                }
            }
        }

        // A new object is created on every click and replaces any previous one before the Game is
        // notified.
        clickedNotificationData = new ClickedNotificationData();
        clickedNotificationData.name = name;
        clickedNotificationData.type = type;
        clickedNotificationData.playerId = playerId;
        clickedNotificationData.clubId = clubId;

        game.OnNotificationClicked();
    }

    public ClickedNotificationData GetClickedNotificationData()
    {
        return clickedNotificationData;
    }

    public void ResetClickedNotificationData()
    {
        clickedNotificationData = null;
    }

    /// <summary>
    /// Translates each option key through LocalisationManager and keeps the NOTIFICATIONS_SETTINGS
    /// order, so position 0 is All, 1 is TransfersOnly and 2 is RumoursOnly.
    /// </summary>
    public static List<string> GetNotificationSettingsList()
    {
        List<string> notificationsOptions = new List<string>();
        foreach (string notificationsOption in NotificationsManager.NOTIFICATIONS_SETTINGS)
        {
            string notificationsOptionTranslated = Singleton<LocalisationManager>.Instance.GetSettingsString(notificationsOption);
            notificationsOptions.Add(notificationsOptionTranslated);
        }

        return notificationsOptions;
    }

    public void InitLocalNotifications(UserData userData)
    {
        if (userData != null && !userData.Equals(null)) 
        {
            if (userData.localNotifications != null && !userData.localNotifications.Equals(null))
            {
                if (userData.profile != null && !userData.profile.Equals(null)
                    && userData.profile.allowNotifications)
                {
                    // Reminders are scheduled once while no main club is chosen, and the saved
                    // flag makes later calls skip this step. The club check reads Game.userData,
                    // not the userData argument.
                    if (!userData.localNotifications.selectFavouriteClubScheduled && !IOHelper.HasUserMainClubSelected(Game.userData)) 
                    {
                        // The first reminder fires after DAY_IN_SECONDS, which is 86,400 s, and
                        // the second after 7 × 86,400 = 604,800 s.
                        this.ScheduleLocalNotification(LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_ONE_DAY_ID, NotificationsManager.DAY_IN_SECONDS, Singleton<LocalisationManager>.Instance.GetLocalNotificationsString("SelectFavouriteClubTitle"), Singleton<LocalisationManager>.Instance.GetLocalNotificationsString("SelectFavouriteClubText"));
                        this.ScheduleLocalNotification(LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_SEVEN_DAYS_ID, NotificationsManager.DAY_IN_SECONDS * 7, Singleton<LocalisationManager>.Instance.GetLocalNotificationsString("SelectFavouriteClubTitle"), Singleton<LocalisationManager>.Instance.GetLocalNotificationsString("SelectFavouriteClubText"));

                        userData.localNotifications.selectFavouriteClubScheduled = true;
                        IOHelper.SaveUserData(userData);
                    }
                    else if (userData.localNotifications.selectFavouriteClubScheduled && IOHelper.HasUserMainClubSelected(Game.userData))
                    {
                        // The flag stays true after cancelling, so the reminders are not scheduled
                        // again.
                        this.CancelSelectFavouriteClubLocalNotifications();
                    }
                }
            }
        }       
    }

    public void ScheduleLocalNotification(int notificationId, int seconds, string title, string text)
    {
        // Schedules the notification under the local_notifications category, with no user data and
        // no buttons.
        UTNotifications.Manager.Instance.ScheduleNotification(seconds, title, text, notificationId, (IDictionary<string, string>)null, "local_notifications", -1, (ICollection<UTNotifications.Button>)null);
    }

    public void CancelSelectFavouriteClubLocalNotifications()
    {
        UTNotifications.Manager.Instance.CancelNotification(LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_ONE_DAY_ID);
        UTNotifications.Manager.Instance.CancelNotification(LOCAL_NOTIFICATION_SELECT_FAVOURITE_CLUB_SEVEN_DAYS_ID);
    }
}
