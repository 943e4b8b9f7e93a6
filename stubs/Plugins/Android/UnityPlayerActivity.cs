// Stand-in for the game's Android activity as UnityPlayer.currentActivity: its window and the sign-in and billing SDK calls, which answer failure.
using UnityEngine;

namespace com.unity3d.player
{
    // The SDKs answer the way UnitySendMessage does, by a message to "Main" with the callback name given.
    // No sign-in or billing service is rebuilt: sign-in fails, the product list fails and payment errors.
    public class UnityPlayerActivity
    {
        private readonly android.view.Window window = new android.view.Window();
        private readonly UserInfo userInfo = new UserInfo();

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
            Answer(failureCallback, "sign-in service not available");
        }

        // The role the game reports; it comes back in the user info.
        public void loginSuccess(string roleId, string roleName, string serverId, string serverName, int level, int vipLevel)
        {
            userInfo.roleId = roleId;
            userInfo.roleName = roleName;
            userInfo.serverId = serverId;
            userInfo.serverName = serverName;
        }

        // Nobody is signed in, so there is never a sign-out to report.
        public void loginOutCallBack(string callback)
        {
        }

        public void loginOut()
        {
        }

        public UserInfo getPelbeRexUserInfo()
        {
            return userInfo;
        }

        // There is no SDK screen to show and no SDK log or third-party payment to switch.
        public void ShowAnnouncementView()
        {
        }

        public void ShowUser()
        {
        }

        public void SetSolvelixLog(bool on)
        {
        }

        public void SetSDKLog(bool on)
        {
        }

        public void setPayThird(bool on)
        {
        }

        public void getPurchaseProducts(string productIds, string successCallback, string failureCallback)
        {
            Answer(failureCallback, "billing service not available");
        }

        public void payOrderForm(string orderId, string productId, string price, string successCallback, string errorCallback, string cancelCallback)
        {
            Answer(errorCallback, "billing service not available");
        }

        private static void Answer(string callback, string message)
        {
            GameObject.Find("Main").SendMessage(callback, message, SendMessageOptions.DontRequireReceiver);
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
