using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary> Basic example of scheduling notification using SimpleAndroidNotifications plugin. </summary>	
    public class NotificationExample : MonoBehaviour
    {

        public void Notification_Ad_Map()
        {
            // Create and schedule notification which will show after one minute delay.		
            NotificationManager.SendWithAppIcon(
                System.TimeSpan.FromMinutes(1), "지도", "지도의 광고시간이 초기화되었습니다.",
                new Color(0, 0.6f, 1), NotificationIcon.Bell);
        }

        public void Notification_Ad_Coin()
        {
            // Create and schedule notification which will show after two hours delay.		
            NotificationManager.SendWithAppIcon(
                System.TimeSpan.FromHours(2), "코인", "코인의 광고시간이 초기화되었습니다.",
                new Color(0, 0.6f, 1), NotificationIcon.Bell);
        }

        public void Notification_Ad_Gem()
        {
            // Create and schedule notification which will show after four hours delay.		
            NotificationManager.SendWithAppIcon(
                System.TimeSpan.FromHours(4), "보석", "보석의 광고시간이 초기화되었습니다.",
                new Color(0, 0.6f, 1), NotificationIcon.Bell);
        }

        public void Notification_Ad_Potion()
        {
            // Create and schedule notification which will show after three hours delay.		
            NotificationManager.SendWithAppIcon(
                System.TimeSpan.FromHours(3), "포션", "포션의 광고시간이 초기화되었습니다.",
                new Color(0, 0.6f, 1), NotificationIcon.Bell);
        }

        /// <summary>
        /// Reuses the potion text with a 3 s delay so delivery can be checked quickly.
        /// </summary>
        public void Notification_Test()
        {
            // Create and schedule notification which will show after three seconds delay.		
            NotificationManager.SendWithAppIcon(
                System.TimeSpan.FromSeconds(3), "포션", "포션의 광고시간이 초기화되었습니다.",
                new Color(0, 0.6f, 1), NotificationIcon.Bell);
        }

        /// <summary>
        /// Scheduling calls keep no ids, so clearing everything is the only way to withdraw a
        /// reminder.
        /// </summary>
        public void CancelAll()
        {
            NotificationManager.CancelAll();
        }
    }
}
