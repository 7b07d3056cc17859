/*
 * Boots the game from a scene object: Start keeps the screen awake, caps the frame rate at 30,
 * starts the client start-up coroutine and, depending on RunMode, initializes the SDK. APP_Start
 * is handed to that coroutine as its callback and starts LoadMain. LoadMain reads a code bundle,
 * drops fixed bytes from both ends, loads the rest as an assembly into the static MainAssembly and
 * attaches its com.game.Main type as a component. The remaining one-string methods record update
 * and login outcomes in SDKManager's static results, store device details, or quit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using com.game.SDK;
namespace com.game.start
{
    /// <summary>
    /// 渠道启动入口
    /// </summary>
    public class AppStart: MonoBehaviour
    {
        public const string InmobiPlatform = "inmobi_mycard_tw";
        public const string Inmobi75AppId = "YOUR_INMOBI_APP_ID";

        /// <summary>
        /// The test version is stored before the coroutine starts, and EndTestAssetUpdate, which
        /// quits the application, is passed to it as the callback.
        /// </summary>
        public void TestAssetUpdate(string version)
        {
            ClientUpdate.ServerAssetVersionForTest = version;
            StartCoroutine(ClientUpdate.TestAssetUpdate(this.gameObject, EndTestAssetUpdate));
        }

        private void EndTestAssetUpdate()
        {
            Application.Quit();
        }

        public readonly static string codeLibFileName = "Code/Assembly-CSharp.assetbundle";
        public static System.Reflection.Assembly MainAssembly;
        public static string LanguageMode = "tw" ;
        /// <summary>
        /// 0单机，1移动SDK，2联运SDK
        /// </summary>
        public static int RunMode = 0;

        private void Start()
        {

            Debug.Log("start: StartCoroutine(APPStart());");

            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            System.Collections.Generic.LinkedList<int> a = new System.Collections.Generic.LinkedList<int>();

            string nameSpace = typeof(XMLParser).ToString();

            Application.targetFrameRate = 30;

            StartCoroutine(ClientUpdate.ClientStart(this.gameObject, APP_Start, false));

            // On Android this overrides whatever RunMode held, so the checks below take the tw_UC
            // path.
            if(Application.platform == RuntimePlatform.Android)
            {
                RunMode = (int)AppRunMode.tw_UC;
            }

            // A RunMode value matching none of the three modes below skips SDK initialization
            // entirely.
            if (RunMode == (int)AppRunMode.移动SDK)
            {
                SDKManager.SDKInit();
                SDKInitEnd();
            }
            else if (RunMode == (int)AppRunMode.联运SDK)
            {
                // This mode only initializes the SDK; the other caller of SDKInitEnd in this class
                // is SDK91InitSucceed, on the message "normal".
                SDKManager.SDKInit();
            } else if (RunMode == (int)AppRunMode.tw_UC)
            {
                SDKManager.SDKInit();
                SDKInitEnd();
            }
    
        }

        /// <summary>
        /// Runs every frame to refresh the download size shown by UpdateView.
        /// </summary>
        private void Update()
        {
            UpdateView.Instance.UpdateDownLoadSize();
        }

        public void APP_Start()
        {
            StartCoroutine(LoadMain());

        }

        /// <summary>
        /// Yields until the request for the local code bundle completes; on error it only logs, so
        /// no Main component is added.
        /// </summary>
        public IEnumerator LoadMain()
        {
            //AB资源路径注意
            string codeAssetPath = ClientUpdate.GetLocalAssetBundlePath(codeLibFileName);
            WWW www = new WWW(codeAssetPath);
            yield return www;
            if (www.error != null)
            {
                www.Dispose();
                Debug.LogError("脚本文件加载错误");
            }
            else
            {
                // mainAsset must be a TextAsset, because the assembly image is taken from that
                // text asset's raw bytes.
                AssetBundle bundle = www.assetBundle;
                TextAsset txt = bundle.mainAsset as TextAsset;
                Debug.Log("txt size:" + txt.bytes.Length);
                try
                {
                    //3dll加密和解密
                    byte[] bArr = GetBytes(txt);
                    // If the trimmed bytes are not a valid assembly image, Assembly.Load throws
                    // and the catch below logs it.
                    Assembly assembly = Assembly.Load(bArr);

                    // MainAssembly is assigned before Main is added, so components created from
                    // then on, such as ButterflySkillData, can resolve types through it.
                    MainAssembly = assembly;

                    Debug.Log("load main: assembly == null " + (assembly == null));
                    Type type = assembly.GetType("com.game.Main");
                    Component com = this.gameObject.AddComponent(type);

                    Debug.Log("gameObject.AddComponent(type) main == null " + (com == null));
                    // Unload(false) frees the bundle but keeps the objects already loaded from it.
                    bundle.Unload(false);
                    www.Dispose();
                }
                catch (Exception ex)
                {
                    Debug.LogError("Exception:" + ex);
                }
            }
        }

        /// <summary>
        /// Returns a new array without the first 24 and last 8 bytes; for a 100-byte asset it
        /// copies indices 24 through 91 into a 68-byte array. Under 32 bytes the negative length
        /// makes the allocation throw, and LoadMain's catch reports it.
        /// </summary>
        public byte[] GetBytes(TextAsset text)
        {
            byte[] retArry = new byte[text.bytes.Length - 32];
            Array.Copy(text.bytes, 24, retArry, 0, retArry.Length);
            return retArry;
        }

        /// <summary>
        /// This handler and the six after it store an EnumUpdateResult in SDKManager.updateResult
        /// and ignore their string argument.
        /// </summary>
        public void NotNewVersion(string msg)
        {
            SDKManager.updateResult.result = (int)EnumUpdateResult.不需要更新;
        }

        public void NotSDCard(string msg)
        {
            SDKManager.updateResult.result = (int)EnumUpdateResult.更新发生异常;
            SDKManager.updateResult.msg = "没有SD卡";
        }

        public void CancelForceUpdate(string msg)
        {
            SDKManager.updateResult.result = (int)EnumUpdateResult.更新发生异常;
            SDKManager.updateResult.msg = "用户取消强制更新,退出游戏";
            Application.Quit();
        }

        public void CancelNormalUpdate(string msg)
        {
            SDKManager.updateResult.result = (int)EnumUpdateResult.取消了普通更新;
            SDKManager.updateResult.msg = "用户取消普通更新";
        }

        public void CheckVersionFailure(string msg)
        {
            // This stores the same result code as a cancelled normal update and differs only in
            // the message text.
            SDKManager.updateResult.result = (int)EnumUpdateResult.取消了普通更新;
            SDKManager.updateResult.msg = "新版本检测失败";
        }

        public void NetWorkError(string msg)
        {
            SDKManager.updateResult.result = (int)EnumUpdateResult.更新发生异常;
            SDKManager.updateResult.msg = "网络链接错误";
        }

        public void SsjjsyException(string msg)
        {
            SDKManager.updateResult.result = (int)EnumUpdateResult.更新发生异常;
            SDKManager.updateResult.msg = "更新发生异常";
        }

        public void LoginComplete(string msg)
        {
            // The message is split on commas and indexed by EnumLoginMessagePackIndex, so it needs
            // a field for every index used here or an IndexOutOfRangeException is thrown.
            string[] msgGroup = msg.Split(new char[] { ',' });
            SDKManager.UpdateLoginInfo(msgGroup[(int)EnumLoginMessagePackIndex.账号ID], msgGroup[(int)EnumLoginMessagePackIndex.登陆时间], msgGroup[(int)EnumLoginMessagePackIndex.账号名], msgGroup[(int)EnumLoginMessagePackIndex.校验码], msgGroup[(int)EnumLoginMessagePackIndex.其他参数], msgGroup[(int)EnumLoginMessagePackIndex.生日]);
            SDKManager.loginResult.result = (int)EnumLoginResult.登陆成功;
            // The flag is cleared before ReLoginCallback runs, so a relogin started from the
            // callback can set it again without being reset afterwards.
            if (SDKManager.isReLogin)
            {
                SDKManager.isReLogin = false;
                SDKManager.instance.ReLoginCallback();
            }
        }

        public void LoginError(string errmsg)
        {
        }

        public void PayFail_tw(string errmsg)
        {
            // If no PayFailCallback is registered, the failure message is dropped.
            if (SDKManager.instance.PayFailCallback != null)
            {
                SDKManager.instance.PayFailCallback(errmsg);
            }
        }

        public void LoginCancel(string msg)
        {
        }

        public void SetSDKName(string msg)
        {
            SDKManager.SDK_Name = msg;
            // Only the exact platform name in InmobiPlatform starts InMobiAndroid with the
            // Inmobi75AppId constant.
            if (msg.Equals(InmobiPlatform))
            {
                InMobiAndroid.initialize(Inmobi75AppId);
            }
        }

        public void LoginException(string msg)
        {
            SDKManager.loginResult.result = (int)EnumLoginResult.登陆发生异常;
            SDKManager.loginResult.msg = "登陆发生异常：" + msg;
            if (SDKManager.isReLogin)
            {
                SDKManager.isReLogin = false;
                SDKManager.instance.ReLoginCallback();
            }
        }

        public void ReceiveNetWorkType(string content)
        {
            SDKManager.PhoneInfo.netWorkType = content;
        }


        public void ReceiveOperator(string content)
        {
            SDKManager.PhoneInfo.phoneOperator = content;
        }

        //91
        private void SDK91InitSucceed(string msg)
        {
            // "normal" continues SDK setup and marks that no update is needed, "force_close"
            // quits, and any other message does nothing.
            if (msg == "normal")
            {
                SDKInitEnd();
                SDKManager.updateResult.result = (int)EnumUpdateResult.不需要更新;
            }
            else if (msg == "force_close")
            {
                QuitGame();
            }
        }

        private void Login91Success(string msg)
        {
            // Fields are positional: 0 fills the account ID, 1 the login time and 2 the name, with
            // "0" and empty strings for the rest. For example, "u1,t9,bob" gives
            // ("u1","t9","bob","0","",""); fewer than three fields throws.
            string[] msgGroup = msg.Split(new char[] { ',' });
            SDKManager.UpdateLoginInfo(msgGroup[0], msgGroup[1], msgGroup[2],"0",string.Empty,string.Empty);
            SDKManager.loginResult.result = (int)EnumLoginResult.登陆成功;
            if (SDKManager.isReLogin)
            {
                SDKManager.isReLogin = false;
                SDKManager.instance.ReLoginCallback();
            }
        }

        private void Login91Fail(string msg)
        {
            // A failure stores an exception result with the SDK message appended, then resumes a
            // pending relogin just as a success does.
            SDKManager.loginResult.result = (int)EnumLoginResult.登陆发生异常;
            SDKManager.loginResult.msg = "登陆发生错误：" + msg;
            if (SDKManager.isReLogin)
            {
                SDKManager.isReLogin = false;
                SDKManager.instance.ReLoginCallback();
            }
        }

        private void Login91Cancel(string msg)
        {
        }

        private void Login91GuestSuccess(string msg)
        {
            string[] msgGroup = msg.Split(new char[] { ',' });
            // Field 1 is passed as both the login time and the name, so "g7,t9" gives
            // ("g7","t9","t9","0","",""); two fields are enough.
            SDKManager.UpdateLoginInfo(msgGroup[0], msgGroup[1], msgGroup[1], "0", string.Empty, string.Empty);
            SDKManager.loginResult.result = (int)EnumLoginResult.登陆成功;
            if (SDKManager.isReLogin)
            {
                SDKManager.isReLogin = false;
                SDKManager.instance.ReLoginCallback();
            }
        }

        private void Login91GuestFail(string msg)
        {
            SDKManager.loginResult.result = (int)EnumLoginResult.登陆发生异常;
            SDKManager.loginResult.msg = "登陆发生错误：" + msg;
            if (SDKManager.isReLogin)
            {
                SDKManager.isReLogin = false;
                SDKManager.instance.ReLoginCallback();
            }
        }

        private void Login91GuestCancel(string msg)
        {
        }

        public void QuitGame()
        {
            Application.Quit();
        }

        /// <summary>
        /// Sends the SDK requests in a fixed order: auto update, pre-login activity log and login,
        /// then the network type, operator and SDK name queries.
        /// </summary>
        public void SDKInitEnd()
        {
            SDKManager.SDKAutoUpdate();
            SDKManager.SDKActivityBeforeLoginLog();
            SDKManager.SDKLogin();
            SDKManager.SDKNewWorkType();
            SDKManager.SDKOperator();
            SDKManager.SDKName();
        }
    }
}
