/*
 * Schedules one reminder notification, by default as soon as the component starts. PushNotify
 * first calls NotificationManager.CancelAll and then sends one notification. It is titled with the
 * product name and tells the player to play it now, after delay units of the chosen Timer. For
 * example, Timer.Hours with delay 3 gives a notification three hours after the call.
 */
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public class WelvitroPushNotification : MonoBehaviour
    {
        public Timer timer;
        public bool sendOnStart=true;
        /// <summary>
        /// Number of Timer units to wait before the notification; 1 by default.
        /// </summary>
        public int delay=1;
        public enum Timer { Seconds, Minutes, Hours, Days }

        // Use this for initialization
        void Start()
        {
            if (sendOnStart)
            {
                PushNotify();
            }
        }


        public void PushNotify()
        {
            NotificationManager.CancelAll();
            if (timer == Timer.Seconds)
            {
                // Only the TimeSpan factory changes between the branches; the text, the blue color
                // and the bell icon are the same in each.
                NotificationManager.SendWithAppIcon(TimeSpan.FromSeconds(delay), Application.productName, "Play "+ Application.productName +" now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);
            }
            else if (timer == Timer.Minutes)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromMinutes(delay), Application.productName, "Play " + Application.productName + " now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);

            }
            else if (timer == Timer.Hours)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromHours(delay), Application.productName, "Play " + Application.productName + " now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);

            }
            else if (timer == Timer.Days)
            {
                NotificationManager.SendWithAppIcon(TimeSpan.FromDays(delay), Application.productName, "Play " + Application.productName + " now!!!", new Color(0, 0.6f, 1), NotificationIcon.Bell);

            }

        }

    }
}
