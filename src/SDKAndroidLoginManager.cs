/*
 * Bridges the game to a Java login and payment SDK through the current Android activity. Calls
 * that expect an answer store a C# callback in a field and pass the names of the private SDK_
 * methods to Java as strings. Those SDK_ methods forward each result to the stored callback. Only
 * the latest callback of each kind is kept, and GetUserInfo copies the SDK's user object into a
 * JSON string.
 */
using System;
using UnityEngine;
using LitJson;

public class SDKAndroidLoginManager : MonoBehaviour
{
    static SDKAndroidLoginManager instance = null;

    /// <summary>
    /// Attaches the component to the scene object named "Main" on first use. Off Android it logs a
    /// warning on every access but still returns the instance.
    /// </summary>
    public static SDKAndroidLoginManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject gameObject = GameObject.Find("Main");
                instance = gameObject.AddComponent<SDKAndroidLoginManager>();
            }
            if (Application.platform != RuntimePlatform.Android)
            {
                Debug.LogWarning("please check platform cfg!!!");
            }

            return instance;
        }
    }
    /// <summary>
    /// 线程
    /// </summary>
    /// <param name="r"></param>
    public void RunOnUIThread(AndroidJavaRunnable r)
    {
        // Runs r on the activity's UI thread; DisableScreenLock uses this for its window change.
        Cls.Call("runOnUiThread", r);
    }

    /// <summary>
    /// 设备休眠时不会中断
    /// </summary>
    public void DisableScreenLock()
    {
        RunOnUIThread(delegate ()
        {
            Cls.Call<AndroidJavaObject>("getWindow").Call("addFlags", 128); //FLAG_KEEP_SCREEN_ON = 128;
        });
    }

    private AndroidJavaObject cls;
    private AndroidJavaObject Cls
    {
        get
        {
            // The current activity is fetched once from the Unity player class and reused by every
            // call.
            if (cls == null)
            {
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    cls = jc.GetStatic<AndroidJavaObject>("currentActivity");
                }
            }
            return cls;
        }
    }

    //-----------------------------------------------------------------------------
    //---  Login
    //-----------------------------------------------------------------------------
    private Action<bool> mLoginAction;
    public void Login(Action<bool> action)
    {
        // A second Login before the answer arrives replaces the first callback, so only the latest
        // caller hears the result.
        mLoginAction = action;
        // The two strings name SDK_LoginSuccess and SDK_LoginFailed below; renaming those methods
        // breaks the link.
        Cls.Call("login", "SDK_LoginSuccess", "SDK_LoginFailed");
    }

    public void LoginSuccess(String roleId, String roleName, String serverId, String serverName, int level, int vipLevel)
    {
        // Passes role and server details to the SDK; no callback is registered.
        Cls.Call("loginSuccess", roleId, roleName, serverId, serverName, level, vipLevel);
    }

    private Action<bool> mLoginOutAction;
    public void LoginOutCallBack(Action<bool> action)
    {
        mLoginOutAction = action;
        // The string names SDK_LoginOutCallBack, which reports true to the stored action.
        Cls.Call("loginOutCallBack", "SDK_LoginOutCallBack");
    }

    /// <summary>
    /// 退出当前账号
    /// </summary>
    public void LoginOut()
    {
        Cls.Call("loginOut");
    }

    /// <summary>
    /// 用户中心
    /// </summary>
    public string GetUserInfo()
    {
        // Writes every field as a string.
        AndroidJavaObject obj = Cls.Call<AndroidJavaObject>("getPelbeRexUserInfo");
        // Each value is read from the Java field with the same name, so the JSON keys match those
        // fields one to one.
        JsonData userinfo = new JsonData();
        userinfo["username"] = obj.Get<string>("username");
        userinfo["email"] = obj.Get<string>("email");
        userinfo["sex"] = obj.Get<string>("sex");
        userinfo["fbActivityId"] = obj.Get<string>("fbActivityId");
        userinfo["playid"] = obj.Get<string>("playid");
        userinfo["type"] = obj.Get<string>("type");
        userinfo["uid"] = obj.Get<string>("uid");
        userinfo["fbBirthday"] = obj.Get<string>("fbBirthday");
        userinfo["gameToken"] = obj.Get<string>("gameToken");
        userinfo["auToken"] = obj.Get<string>("auToken");
        userinfo["refreshToken"] = obj.Get<string>("refreshToken");
        userinfo["mobile"] = obj.Get<string>("mobile");
        userinfo["playerName"] = obj.Get<string>("playerName");
        userinfo["roleId"] = obj.Get<string>("roleId");
        userinfo["roleName"] = obj.Get<string>("roleName");
        userinfo["serverId"] = obj.Get<string>("serverId");
        userinfo["serverName"] = obj.Get<string>("serverName");
        userinfo["googleId"] = obj.Get<string>("googleId");
        userinfo["googleName"] = obj.Get<string>("googleName");
        userinfo["fbName"] = obj.Get<string>("fbName");
        userinfo["urlCustomerService"] = obj.Get<string>("urlCustomerService");
        userinfo["fbId"] = obj.Get<string>("fbId");
        String jsonToString = userinfo.ToJson();
        return jsonToString;
    }

    public void ShowAnnouncementView()
    {
        Cls.Call("ShowAnnouncementView");
    }

    /// <summary>
    /// 显示用户中心
    /// </summary>
    public void ShowUser()
    {
        Cls.Call("ShowUser");
    }

    /// <summary>
    /// 接收SDK日志
    /// </summary>
    public void SetSolvelixLog(bool boo)
    {
        Cls.Call("SetSolvelixLog", boo);
    }

    public void SetSDKLog(bool boo)
    {
        Cls.Call("SetSDKLog", boo);
    }

    /// <summary>
    /// 第三方Payment
    /// </summary>
    /// <param name="boo">If set to <c>true</c> boo.</param>
    public void SetPayThird(bool boo)
    {
        Cls.Call("setPayThird", boo);
    }

    /// <summary>
    /// 獲取商品id
    /// </summary>
    /// <param name="ids">Identifiers.</param>
    /// <param name="action">Action.</param>
    private Action<bool, string> mPurchaseInfoAction;
    public void GetPurchaseProducts(string[] ids, Action<bool, string> action)
    {
        mPurchaseInfoAction = action;
        // Example: ids {"a","b"} become "a,b".
        string strIds = string.Join(",", ids);
        // The last two strings name the private success and failure receivers below.
        Cls.Call("getPurchaseProducts", strIds, "SDK_GetPurchaseProductsSuccess", "SDK_GetPurchaseProductsFailed");
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="orderId">Order identifier.</param>
    /// <param name="productId">Product identifier.</param>
    /// <param name="price">Price.</param>
    /// <param name="successAction">Success action.</param>
    /// <param name="errorAction">Error action.</param>
    /// <param name="cancelAction">Cancel action.</param>
    private Action mPayOrderFormSucessAction;
    private Action mPayOrderFormErrorAction;
    private Action mPayOrderFormCancelAction;
    public void PayOrderForm(string orderId, string productId, string price, Action successAction, Action errorAction, Action cancelAction)
    {
        // All three callbacks are replaced on every call, so only the latest order's outcome is
        // delivered.
        mPayOrderFormSucessAction = successAction;
        mPayOrderFormErrorAction = errorAction;
        mPayOrderFormCancelAction = cancelAction;
        Cls.Call("payOrderForm", orderId, productId, price, "SDK_PayOrderFormSuccess", "SDK_PayOrderFormError", "SDK_PayOrderFormCancel");
    }

    private void SDK_LoginSuccess(String str)
    {
        if (mLoginAction != null)
        {
            mLoginAction(true);
        }
    }

    private void SDK_LoginFailed(String str)
    {
        if (mLoginAction != null)
        {
            mLoginAction(false);
        }
    }

    private void SDK_LoginOutCallBack(String str)
    {
        if (mLoginOutAction != null)
        {
            // Always reports true; the SDK's string is ignored.
            mLoginOutAction(true);
        }
    }

    private void SDK_GetPurchaseProductsSuccess(String str)
    {
        if (mPurchaseInfoAction != null)
        {
            // The SDK's string goes to the callback unchanged.
            mPurchaseInfoAction(true, str);
        }
    }

    private void SDK_GetPurchaseProductsFailed(String str)
    {
        if (mPurchaseInfoAction != null)
        {
            // On failure the SDK's string is dropped and the callback receives an empty string.
            mPurchaseInfoAction(false, string.Empty);
        }
    }

    private void SDK_PayOrderFormSuccess()
    {
        if (mPayOrderFormSucessAction != null)
        {
            mPayOrderFormSucessAction();
        }
    }

    private void SDK_PayOrderFormError()
    {
        if (mPayOrderFormErrorAction != null)
        {
            mPayOrderFormErrorAction();
        }
    }

    private void SDK_PayOrderFormCancel()
    {
        if (mPayOrderFormCancelAction != null)
        {
            mPayOrderFormCancelAction();
        }
    }
}
