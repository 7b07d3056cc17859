/*
 * Two plain data holders: an update outcome made of a result byte and a message, and a login
 * outcome made of a status byte, a message and six login detail strings.
 */
using UnityEngine;

namespace com.game.SDK
{
    /// <summary>
    /// 自动更新的结果
    /// </summary>
    public class AutoUpdateResult
    {

        public byte result;
        public string msg;
    }

    /// <summary>
    /// 平台登录结果
    /// </summary>
    public class PlatformLoginResult
    {
        /// <summary>
        /// Stored as a byte with no validation, so values outside the commented 0 to 2 range are
        /// possible.
        /// </summary>
        public byte result; //0登录失败，1登录成功,2用户中心登录成功
        public string msg;

        public string _platformName;
        public string _timestamp;
        public string _signStr;
        public string _suid;
        public string _targetServer;
        public string _verifyToken;
    }
}
