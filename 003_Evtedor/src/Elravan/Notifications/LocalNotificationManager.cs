using UnityEngine;

namespace Elravan.Notifications
{
    /// <summary>
    /// The reminders the device shows while the game is closed (a chest ready, work done). The
    /// player agrees to them once (RegisterForLocalNotification), which is kept in PlayerPrefs;
    /// until then nothing is planned. This build has no device notification service, so a plan
    /// asked for is dropped with a line in the log.
    /// </summary>
    public class LocalNotificationManager
    {
        private const string REGISTERED_KEY = "local_notifications_registered";

        private static LocalNotificationManager _instance;

        public static LocalNotificationManager Instance
        {
            get { return _instance ?? (_instance = new LocalNotificationManager()); }
        }

        private bool IsRegistered
        {
            get { return PlayerPrefs.GetInt(REGISTERED_KEY, 0) == 1; }
        }

        public void RegisterForLocalNotification()
        {
            if (IsRegistered)
            {
                return;
            }
            PlayerPrefs.SetInt(REGISTERED_KEY, 1);
            PlayerPrefs.Save();
        }

        public void PlanNotifications()
        {
            if (!IsRegistered)
            {
                return;
            }
            Debug.Log("Local notifications: no notification service on this device, nothing planned");
        }
    }
}
