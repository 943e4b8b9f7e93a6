// Stand-in for the FCM plug-in com.solvelix.unity_fcm.FireBaseMessageManager: a fixed device token; subscribing does nothing.
namespace com.solvelix.unity_fcm
{
    public class FireBaseMessageManager
    {
        public static string GetToken()
        {
            return "standin-fcm-device-token";
        }

        public static void SubscribeToTopic(string topic)
        {
        }
    }
}
