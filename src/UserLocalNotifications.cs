/// <summary>
/// Serializable flag recording whether the select-favourite-club notification is scheduled.
/// </summary>
[System.Serializable]
public class UserLocalNotifications
{
    public bool selectFavouriteClubScheduled;
}
