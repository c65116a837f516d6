using UnityEngine;
using System;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary> Parameters of a local Android notification. </summary>	
    public class NotificationParams
    {
        /// <summary> Notification identifier. it can be used to cancel notification before showing it. </summary>	
        public int Id;

        /// <summary> Local time delay between notification scheduling and showing. </summary>	
        public TimeSpan Delay;

        /// <summary> Title notification text which will be displayed in drop-down notification bar. </summary>	
        public string Title;

        /// <summary> Message notification text which will be displayed in drop-down notification bar. </summary>	
        public string Message;

        /// <summary> A short description of the notification, which will be displayed in the status bar when the notification is first fired. 
        /// If null, then just Title will be used. </summary>	
        public string Ticker;

        /// <summary> Notification icon. It will be visible in drop-down bar. Possible values: NotificationIcon.Bell or NotificationIcon.Heart. </summary>	
        public NotificationIcon SmallIcon;

        /// <summary> Color in which SmallIcon (bell or heart) will be colored. </summary>	
        public Color SmallIconColor;

        /// <summary> Custom texture name to be used as large icon. It will not be shown in drop-down bar if not set. </summary>	
        public string LargeIcon;

        /// <summary> Use default notification sound. </summary>	
        public bool Sound = true;

        /// <summary> Vibrate on notification arrived. </summary>	
        public bool Vibrate = true;

        /// <summary> Use device LED to indicate inarrived notification. </summary>	
        public bool Light = true;
    }

}
