/*
 * Base class for SDK adapters. It exposes do-nothing virtual hooks for init, login, end-of-init
 * and notice saving, plus relogin state that subclasses can build on. The only behaviour in the
 * base is ReLogin, which records that a relogin is under way and keeps the callback for later.
 * Subclasses override the hooks; calling them on the base itself does nothing.
 */
using UnityEngine;
namespace Assets.Plugins.SDKManager
{
    /// <summary>
    /// SDK库接口基础类
    /// </summary>
    public class SdkAccessBase
    {
        /// <summary>
        /// Java class name and static field name used to reach the current Android activity through
        /// Unity's JNI bridge.
        /// </summary>
        public const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        public const string CurrentActivity = "currentActivity";
        /// <summary>
        /// SDK是否在重连中。
        /// </summary>
        private bool _isReLogin = false;

        /// <summary>
        /// Set to true by ReLogin; nothing in this class sets it back to false, so a subclass or
        /// caller must clear it once the relogin ends.
        /// </summary>
        public bool IsReLogin
        {
            get { return _isReLogin; }
            set { _isReLogin = value; }
        }

        /// <summary>
        /// SDK重连回调
        /// </summary>
        private SDKCallback _ReLoginCallback;

        public SDKCallback ReLoginCallback
        {
            get { return _ReLoginCallback; }
            set { _ReLoginCallback = value; }
        }


        /// <summary>
        /// Takes no arguments and returns nothing, so a relogin callback cannot receive a login
        /// result through its parameters.
        /// </summary>
        public delegate void SDKCallback();

        /// <summary>
        /// SDK初始化。
        /// 注意：请在初始化成功或初始化失败两种情况下，调用UI.LoadUIManager.SdkInitCallback接口。
        /// </summary>
        public virtual void Init() { }

        /// <summary>
        /// Empty in the base class; a subclass must override it for login to do anything.
        /// </summary>
        public virtual void Login() { }

        /// <summary>
        /// 在登陆界面初始化调用，用来触发SDK初始化情况下本来要在登录界面触发的操作。
        /// </summary>
        public virtual void InitEnd() { }

        /// <summary>
        /// 首充通知存储
        /// </summary>
        /// <param name="noticeTime">通知时间，单位毫秒</param>
        /// <param name="noticeContent">通知内容</param>
        public virtual void SaveNoticeData(string noticeTime, string noticeContent) { }

        /// <summary>
        /// 重新登录。取消当前用户登录认证结果，并重新登录。
        /// 该接口在游戏中注销账户时候调用，游戏不需要关闭或者重启.
        /// </summary>
        /// <param name="loginCallback">重新登录成功后的回调函数</param>
        public virtual void ReLogin(SDKCallback loginCallback)
        {
            // The flag is set before the callback is stored, and both are only recorded here; this
            // method neither starts a login nor invokes the callback.
            this._isReLogin = true;
            this.ReLoginCallback = loginCallback;
        }
    }
}
