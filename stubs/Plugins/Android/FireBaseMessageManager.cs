// Stand-in for the FCM plug-in com.solvelix.unity_fcm.FireBaseMessageManager: a fixed device token and the topics subscribed to.
using System.Collections.Generic;

namespace com.solvelix.unity_fcm
{
    public class FireBaseMessageManager
    {
        internal static readonly List<string> topics = new List<string>();

        public static string GetToken()
        {
            return "standin-fcm-device-token";
        }

        public static void SubscribeToTopic(string topic)
        {
            if (!topics.Contains(topic))
            {
                topics.Add(topic);
            }
        }
    }
}
