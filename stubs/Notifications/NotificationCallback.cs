// Stand-in for the Simple Android Notifications plug-in's NotificationCallback (what GetNotificationCallback hands back).
namespace Assets.SimpleAndroidNotifications
{
    public class NotificationCallback
    {
        public int Id;
    }
}
