/*
 * A static façade that forwards game requests to Java methods on the current Android activity.
 * Most methods follow one path: return silently unless running on Android, fetch
 * UnityPlayer.currentActivity, then choose a Java method name from AppStart.RunMode among the
 * 移动SDK, 联运SDK and tw_UC modes. A mode with no case, or an empty case, makes no call at all.
 * SDKName, SDKNewWorkType, SDKOperator and SaveNoticeData skip the mode check and call on every
 * Android run. Shared state lives in static fields: device info, update and login results, a
 * relogin flag, and a singleton instance that holds the callbacks. Pay maps a product to the
 * payment call for each mode, UpdateLoginInfo fills loginResult, and ReLogin sets the flag and
 * callback before starting a login.
 */
using UnityEngine;
using com.game.start;
namespace com.game.SDK
{
    /// <summary>
    /// SDK管理
    ///提供SDK接口，用来SDK方法间回调
    /// </summary>
    public class SDKManager
    {
        /// <summary>
        /// One shared object created when the type loads, so every reader sees the same device info
        /// instead of a copy.
        /// </summary>
        public static PhoneInfo PhoneInfo = new PhoneInfo();
        /// <summary>
        /// 自动更新的结果
        /// 1.78.3修改为全局变量，用于更新时点击提示确定后提示重新启动游戏
        /// </summary>
        public static AutoUpdateResult updateResult = new AutoUpdateResult();
        /// <summary>
        /// Shared login record; UpdateLoginInfo overwrites its six detail strings, but leaves
        /// result and msg as they were.
        /// </summary>
        public static PlatformLoginResult loginResult = new PlatformLoginResult();
        /// <summary>
        /// Set to true by ReLogin; nothing in this class resets it.
        /// </summary>
        public static bool isReLogin = false;
        public static bool isAssiantCreated = false;
        /// <summary>
        /// An instance field, so the static methods reach it through instance; ReLogin stores the
        /// callback here but does not invoke it.
        /// </summary>
        public SDKCallback ReLoginCallback;
        /// <summary>
        /// Takes a message string; no method in this class assigns or calls it.
        /// </summary>
        public SDKPayFailCallback PayFailCallback;

        public static string SDK_Name = string.Empty;

        /// <summary>
        /// The single object that holds the instance-level callbacks; static code uses it to get at
        /// ReLoginCallback.
        /// </summary>
        public static SDKManager instance = new SDKManager();

        public delegate void SDKCallback();

        public delegate void SDKPayFailCallback(string msg);
        /// <summary>
        /// Uses the same byte values, 0 to 3, as ResultState.State, so a value can be cast between
        /// the two enums.
        /// </summary>
        public enum resultState : byte
        {
            wait = 0,
            success = 1,
            warn = 2,
            error = 3,
        }
        /// <summary>
        /// Runs regardless of run mode: on Android it always forwards both strings to the
        /// activity's SaveNoticeCondition, and on any other platform it does nothing.
        /// </summary>
        public static void SaveNoticeData(string noticeTime, string noticeContent)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Each call builds a new UnityPlayer class handle and reads the current activity
                // afresh; the same lookup is repeated in every method below.
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                jc_o.Call("SaveNoticeCondition", new object[] { noticeTime, noticeContent });
            }
        }
        /// <summary>
        /// Starts SDK initialisation, using a different Java init method for each of the three
        /// modes.
        /// </summary>
        public static void SDKInit()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                // RunMode is compared with AppRunMode values cast to int; if it matches none of
                // the cases, no Java call is made and no error is raised.
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("InitSDK");
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Init91SDK");
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("InitSDK_tw");
                        break;
                }
            }
        }
        /// <summary>
        /// Starts login in all three modes; ReLogin and SDKChangeLoginUser also rely on this path.
        /// </summary>
        public static void SDKLogin()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("Login");
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("SDK91Login");
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("Login_tw");
                        break;
                }
            }
        }
        /// <summary>
        /// Only 联运SDK makes a call; 移动SDK breaks without a call, and tw_UC has no case at all.
        /// </summary>
        public static void SDKGetLoginState()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Get91LoginState");
                        break;
                }
            }
        }
        /// <summary>
        /// Guest login exists only in 联运SDK mode; in the other modes the method does nothing.
        /// </summary>
        public static void SDK91GuestLogin()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("SDK91GuestLogin");
                        break;
                }
            }
        }
        /// <summary>
        /// money is passed as an int and payInfo as a string, so the Java PayNew methods must
        /// accept a String, int and String in that order.
        /// </summary>
        public static void SDKPay(string serverId, int money, string payInfo)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("PayNew", serverId, money, payInfo);
                        break;
                    case (int)AppRunMode.联运SDK:
                        // No call in this mode; Pay sends 联运SDK purchases to SDK91Pay instead, so
                        // calling SDKPay directly here does nothing.
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("PayNew_tw", serverId, money, payInfo);
                        break;
                }
            }
        }
        public static void SDKTwPay()
        {
        }
        /// <summary>
        /// Only 移动SDK starts the update; the result is not returned by this call.
        /// </summary>
        public static void SDKAutoUpdate()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("AutoUpdate");
                        break;
                    case (int)AppRunMode.联运SDK:
                        break;
                }
            }
        }
        /// <summary>
        /// Reports entry to a server; all three modes pass only the server id, each to its own Java
        /// method.
        /// </summary>
        public static void SDKLoginServerLog(string serverId)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("LoginServerLog", serverId);
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("LoginServerLog_91", serverId);
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("LoginServerLog_tw", serverId);
                        break;
                }
            }
        }
        #region 判断SDK .dll .jar name  调用SDK方法
        /// <summary>
        /// The non-generic Call returns nothing to C#, so the SDK name does not come back through
        /// this call and SDK_Name is not assigned here.
        /// </summary>
        public static void SDKName()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                jc_o.Call("GetSDKName");
            }
        }
        #endregion
        #region 切换用户

        /// <summary>
        /// Switches the logged-in user through a different sequence in each mode.
        /// </summary>
        public static void SDKChangeLoginUser()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        // Stored login data is cleared before Login is called, so the new login
                        // does not run against the previous account's data.
                        jc_o.Call("CleanLoginData");
                        jc_o.Call("Login");
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("ChangeLoginUser");
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("ChangeLoginUser_tw");
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// 统计打开游戏
        /// 开始游戏时需要回传，用来统计打开游戏数量
        /// </summary>
        public static void SDKActivityOpenLog()
        {
            // Only 移动SDK reports the open; in 联运SDK and tw_UC nothing is sent.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("ActivityOpenLog");
                        break;
                    case (int)AppRunMode.联运SDK:
                        break;
                }
            }
        }

        /// <summary>
        /// 统计打开游戏
        /// 开始游戏时需要回传，用来统计新增用户
        /// </summary>
        public static void SDKActivityBeforeLoginLog()
        {
            // Like SDKActivityOpenLog, this sends only in 移动SDK mode, but it goes to a separate
            // Java method for the before-login count.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("ActivityBeforeLoginLog");
                        break;
                    case (int)AppRunMode.联运SDK:
                        break;
                }
            }
        }
        #region 助手
        /// <summary>
        /// 移动SDK passes serverId to ShowAssistant, while 联运SDK creates its assistant with no
        /// arguments, so serverId is ignored in that mode.
        /// </summary>
        public static void SDKCreateAssistant(string serverId)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("ShowAssistant", serverId);
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Create91Assistant");
                        break;
                }
            }
        }
        /// <summary>
        /// Show, hide and destroy below act only in 联运SDK mode; 移动SDK shows its assistant at create
        /// time instead.
        /// </summary>
        public static void SDKShowAssistant()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Show91Assistant");
                        break;
                }
            }
        }
        public static void SDKHideAssistant()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Hide91Assistant");
                        break;
                }
            }
        }
        public static void SDKDestroyAssistant()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Destroy91Assistant");
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// 移动SDK sends only roleName, while 联运SDK and tw_UC send roleName and serverId together; an
        /// explicit object array is the same as passing the two values as separate params.
        /// </summary>
        public static void SDKCreateRoleLog(string roleName, string serverId)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("CreateRoleLog", roleName);
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("CreateRoleLog_91", new object[] { roleName, serverId });
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("CreateRoleLog_tw", new object[] { roleName, serverId });
                        break;
                }
            }
        }
        /// <summary>
        /// The level is passed as a string, not a number, and follows the same per-mode argument
        /// pattern as SDKCreateRoleLog.
        /// </summary>
        public static void SDKRoleLevelLog(string roleLevel, string serverId)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("RoleLevelLog", roleLevel);
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("RoleLevelLog_91", new object[] { roleLevel, serverId });
                        break;
                    case (int)AppRunMode.tw_UC:
                        jc_o.Call("RoleLevelLog_tw", new object[] { roleLevel, serverId });
                        break;
                }
            }
        }
        /// <summary>
        /// The user center, forum, pause and pause-tip calls below act only in 联运SDK mode; in the
        /// other modes they do nothing.
        /// </summary>
        public static void SDKOpenUserCenter()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Open91UserCenter");
                        break;
                }
            }
        }
        public static void SDKEnterBbs()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("Enter91Bbs");
                        break;
                }
            }
        }
        public static void SDKPauseGame()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("SDK91Pause");
                        break;
                }
            }
        }
        public static void SDKOpenPauseTips()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("SDKOpen91PauseTips");
                        break;
                }
            }
        }
        /// <summary>
        /// 移动SDK and 联运SDK each call their own quit hook; tw_UC has no case, so nothing runs before
        /// quitting in that mode.
        /// </summary>
        public static void SDKBeforeQuitGame()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        jc_o.Call("SDK4399BeforeQuitGame");
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("SDK91BeforeQuitGame");
                        break;
                }
            }
        }
        /// <summary>
        /// No mode switch, so every Android run calls getNetWorkType; any result must arrive by
        /// some path other than this void call.
        /// </summary>
        public static void SDKNewWorkType()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                jc_o.Call("getNetWorkType");
            }
        }
        /// <summary>
        /// Like SDKNewWorkType, this calls on Android in every mode and gets no value back.
        /// </summary>
        public static void SDKOperator()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                jc_o.Call("getOperator");
            }
        }
        /// <summary>
        /// All seven values go as strings in a fixed order, and the call happens only in 联运SDK
        /// mode.
        /// </summary>
        public static void SDK91Pay(string money, string oldMoney, string productId, string productName, string productNum, string serverId, string orderCallbackMsg)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jc_o = jo.GetStatic<AndroidJavaObject>("currentActivity");
                switch (com.game.start.AppStart.RunMode)
                {
                    case (int)AppRunMode.移动SDK:
                        break;
                    case (int)AppRunMode.联运SDK:
                        jc_o.Call("SDK91Recharge", new object[] { money, oldMoney, productId, productName, productNum, serverId, orderCallbackMsg });
                        break;
                }
            }
        }
        #region 支付
        /// <summary>
        /// The single entry point for purchases. It has no platform check of its own, relying
        /// instead on the Android guard inside SDKPay and SDK91Pay.
        /// </summary>
        public static void Pay(string serverId, int productId, int money)
        {
            switch (com.game.start.AppStart.RunMode)
            {
                case (int)AppRunMode.移动SDK:
                    // 移动SDK always sends the fixed payInfo "diamond", whatever productId is.
                    SDKPay(serverId, money, "diamond");
                    break;
                case (int)AppRunMode.联运SDK:
                    // Example: productId 300 and money 30 become money "30", oldMoney "30",
                    // product id "300", name "300钻石" and quantity "1", with the fixed success
                    // message.
                    SDK91Pay(money.ToString(), money.ToString(), productId.ToString(), productId.ToString() + "钻石", "1", serverId, "充值成功!");
                    break;
                case (int)AppRunMode.tw_UC:
                    // Example: productId 900 maps to the third fixed product string; an id not in
                    // the table yields an empty string, which is still passed on to SDKPay.
                    SDKPay(serverId, money, getTwProductID(productId));
                    break;
            }
        }

        /// <summary>
        /// Maps only the six listed productId values to tw product strings; the lookup is an exact
        /// match.
        /// </summary>
        private static string getTwProductID(int productId)
        {
            switch (productId)
            {
                case 100:
                    return "mxqy1_product_1";
                case 300:
                    return "mxqy1_product_2";
                case 900:
                    return "mxqy1_product_3";
                case 2000:
                    return "mxqy1_product_4";
                case 4000:
                    return "mxqy1_product_5";
                case 6000:
                    return "mxqy1_product_6";
                // An unmatched id does not throw; the empty string is returned to the caller.
                default:
                    return string.Empty;
            }
        }

        #endregion

        /// <summary>
        /// Overwrites all six detail fields on each call. Any parameter left out takes its default,
        /// an empty string or "0" for timestamp, so earlier values are replaced, not kept.
        /// </summary>
        public static void UpdateLoginInfo(string suid, string verifyToken, string platformName = "", string timestamp = "0", string signStr = "", string targetServer = "")
        {
            SDKManager.loginResult._platformName = platformName;
            SDKManager.loginResult._timestamp = timestamp;
            SDKManager.loginResult._signStr = signStr;
            SDKManager.loginResult._suid = suid;
            SDKManager.loginResult._targetServer = targetServer;
            SDKManager.loginResult._verifyToken = verifyToken;
        }

        /// <summary>
        /// SDK重连
        /// SDK应提供中断连接后的重连机制
        /// 普通方式：在重连之前先调用玩家登出游戏后再在用户主动登录调用Login方法
        /// 或快速方式ReLogin
        /// 源注释：SDK在断开连接后，由游戏端调用，进行重新登录连接操作。
        /// </summary>
        /// <param name="loginCallback">重连成功后的回调，该回调函数并不负责游戏内的重新登录</param>
        public static void ReLogin(SDKCallback loginCallback)
        {
            // The flag and callback are set before SDKLogin runs, so both are already in place
            // once the login call is made.
            SDKManager.isReLogin = true;

            // Stored on the singleton because the field belongs to the instance; a second ReLogin
            // replaces the earlier callback.
            instance.ReLoginCallback = loginCallback;

            // On a non-Android platform, or in a mode SDKLogin has no case for, no login starts,
            // yet the flag and callback stay set.
            SDKManager.SDKLogin();
        }
    }
}
