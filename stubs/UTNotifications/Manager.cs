// Stands in for UTNotifications' Manager: keeps what is scheduled and cancelled, and raises
// OnNotificationClicked when the host or a test hands it a notification, as the device would
// (a click before Initialize is held until Initialize, as for a click that launched the app).
// It lives on its own GameObject, made on first use, so a fresh scene gets a fresh Manager.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UTNotifications
{
    public class Button { }

    public class ReceivedNotification
    {
        public int id;
        public string title;
        public string text;
        public IDictionary<string, string> userData;
    }

    public class ScheduledNotification
    {
        public int id;
        public int triggerInSeconds;
        public string title;
        public string text;
        public IDictionary<string, string> userData;
        public string notificationProfile;
        public int badgeNumber;
    }

    public class Manager : MonoBehaviour
    {
        static Manager instance;

        public static Manager Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("UTNotificationsManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<Manager>();
                }
                return instance;
            }
        }

        readonly List<ScheduledNotification> scheduled = new List<ScheduledNotification>();
        readonly List<int> cancelled = new List<int>();
        readonly List<ReceivedNotification> heldClicks = new List<ReceivedNotification>();

        public event Action<ReceivedNotification> OnNotificationClicked;
        public bool Initialized { get; private set; }
        public int Badge { get; private set; }
        /// <summary>The notifications scheduled and not cancelled.</summary>
        public IReadOnlyList<ScheduledNotification> Scheduled => scheduled;
        /// <summary>The ids passed to CancelNotification, in order.</summary>
        public IReadOnlyList<int> Cancelled => cancelled;

        public bool Initialize(bool willHandleReceivedNotifications, int startId, bool incrementalId)
        {
            Initialized = true;
            var held = heldClicks.ToArray();
            heldClicks.Clear();
            foreach (var n in held) OnNotificationClicked?.Invoke(n);
            return true;
        }

        public void SetBadge(int badgeNumber) { Badge = badgeNumber; }

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id,
            IDictionary<string, string> userData, string notificationProfile, int badgeNumber, ICollection<Button> buttons)
        {
            scheduled.RemoveAll(n => n.id == id);
            scheduled.Add(new ScheduledNotification
            {
                id = id, triggerInSeconds = triggerInSeconds, title = title, text = text,
                userData = userData, notificationProfile = notificationProfile, badgeNumber = badgeNumber
            });
        }

        public void CancelNotification(int id)
        {
            scheduled.RemoveAll(n => n.id == id);
            cancelled.Add(id);
        }

        /// <summary>Hands the app a notification the user clicked, as the device would.</summary>
        public void SimulateClick(ReceivedNotification notification)
        {
            if (Initialized) OnNotificationClicked?.Invoke(notification);
            else heldClicks.Add(notification);
        }
    }
}
