// Stand-in for the game's Android activity as UnityPlayer.currentActivity: its window and the sign-in and billing SDK calls, which answer failure.
using UnityEngine;

namespace com.unity3d.player
{
    // The SDKs answer the way UnitySendMessage does, by a message to the object and callback names given.
    // No sign-in or billing service is rebuilt: sign-in fails and billing is unpaid unless a test sets the switches below.
    public class UnityPlayerActivity
    {
        // Test switch: true makes login answer with the success callback.
        public static bool SignInSucceeds;

        // Test switch: null (the default) means billing is unavailable, so the product list fails and payment
        // errors; a test that sets it gets it back as the product list, and payments succeed.
        public static string BillingProducts;

        private const string ReceiverObject = "Main";

        private readonly android.view.Window window = new android.view.Window();
        private readonly UserInfo userInfo = new UserInfo();
        private bool signedIn;
        private string loginOutCallback;
        private bool solvelixLog;
        private bool sdkLog;
        private bool payThird;

        public void runOnUiThread(AndroidJavaRunnable runnable)
        {
            runnable();
        }

        public android.view.Window getWindow()
        {
            return window;
        }

        public void login(string successCallback, string failureCallback)
        {
            signedIn = SignInSucceeds;
            if (signedIn)
            {
                Answer(successCallback, "");
            }
            else
            {
                Answer(failureCallback, "sign-in service not available");
            }
        }

        // The role the game reports after sign-in; it comes back in the user info.
        public void loginSuccess(string roleId, string roleName, string serverId, string serverName, int level, int vipLevel)
        {
            userInfo.roleId = roleId;
            userInfo.roleName = roleName;
            userInfo.serverId = serverId;
            userInfo.serverName = serverName;
        }

        public void loginOutCallBack(string callback)
        {
            loginOutCallback = callback;
        }

        public void loginOut()
        {
            if (signedIn && loginOutCallback != null)
            {
                signedIn = false;
                Answer(loginOutCallback, "");
            }
        }

        public UserInfo getPelbeRexUserInfo()
        {
            return userInfo;
        }

        // There is no SDK screen to show.
        public void ShowAnnouncementView()
        {
        }

        public void ShowUser()
        {
        }

        public void SetSolvelixLog(bool on)
        {
            solvelixLog = on;
        }

        public void SetSDKLog(bool on)
        {
            sdkLog = on;
        }

        public void setPayThird(bool on)
        {
            payThird = on;
        }

        public void getPurchaseProducts(string productIds, string successCallback, string failureCallback)
        {
            if (BillingProducts != null)
            {
                Answer(successCallback, BillingProducts);
            }
            else
            {
                Answer(failureCallback, "billing service not available");
            }
        }

        public void payOrderForm(string orderId, string productId, string price, string successCallback, string errorCallback, string cancelCallback)
        {
            if (BillingProducts != null)
            {
                Answer(successCallback, orderId);
            }
            else
            {
                Answer(errorCallback, "billing service not available");
            }
        }

        private static void Answer(string callback, string message)
        {
            GameObject receiver = GameObject.Find(ReceiverObject);
            if (ReferenceEquals(receiver, null) || !receiver)
            {
                Debug.LogWarning("Android SDK stand-in: no \"" + ReceiverObject + "\" object for " + callback);
                return;
            }
            receiver.SendMessage(callback, message, SendMessageOptions.DontRequireReceiver);
        }
    }

    // The user record that getPelbeRexUserInfo returns; empty until the game reports its role.
    public class UserInfo
    {
        public string username = "";
        public string email = "";
        public string sex = "";
        public string fbActivityId = "";
        public string playid = "";
        public string type = "";
        public string uid = "";
        public string fbBirthday = "";
        public string gameToken = "";
        public string auToken = "";
        public string refreshToken = "";
        public string mobile = "";
        public string playerName = "";
        public string roleId = "";
        public string roleName = "";
        public string serverId = "";
        public string serverName = "";
        public string googleId = "";
        public string googleName = "";
        public string fbName = "";
        public string urlCustomerService = "";
        public string fbId = "";
    }
}
