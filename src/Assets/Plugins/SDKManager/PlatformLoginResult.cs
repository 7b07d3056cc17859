/*
 * Carries the outcome of a platform login: a status byte, a message, and the platform name,
 * timestamp, signature, user id, channel mark and verify token that go with a successful login.
 * Every member is a plain property over a private field, with no checks and no logic between
 * fields. It holds the same eight values as com.game.SDK.PlatformLoginResult, which exposes them
 * as public fields instead.
 */
namespace Assets.Plugins.SDKManager
{
    public class PlatformLoginResult
    {
        /// <summary>
        /// 0:登录失败 1:登录成功 2:游戏中心登录成功
        /// </summary>
        private byte _result;
        /// <summary>
        /// 结果提示信息
        /// </summary>
        private string _msg;
        /// <summary>
        /// 登录平台的名字，当前如果对接的是适龄提示SDK，则为渠道名称，否则为为该平台SDK的名称
        /// </summary>
        private string _plantformName;
        /// <summary>
        /// 平台登录用户在登录平台SDK验证成功后时间
        /// </summary>
        private string _timeStamp;
        /// <summary>
        /// 平台登录用户在平台验证后发生的签名数据
        /// </summary>
        private string _signStr;
        /// <summary>
        /// 游戏玩家在平台的唯一标识
        /// </summary>
        private string _suid;
        /// <summary>
        /// (Android=1,Itunes=2,WP=3,其它=0）
        /// 区分玩家在哪个渠道登录的
        /// 1.83.1版本修改为上报渠道标识
        /// </summary>
        private string _targetServer;
        /// <summary>
        /// 用户登录平台的Token
        /// 用于给平台外部服务器验证
        /// </summary>
        private string _verifyToken;

        /// <summary>
        /// The field comment lists 0, 1 and 2, but the setter accepts any byte from 0 to 255
        /// unchecked, so readers should treat other values as unknown rather than as success.
        /// </summary>
        public byte Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public string PlantformName
        {
            get { return _plantformName; }
            set { _plantformName = value; }
        }

        public string TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public string SignStr
        {
            get { return _signStr; }
            set { _signStr = value; }
        }

        public string Suid
        {
            get { return _suid; }
            set { _suid = value; }
        }

        /// <summary>
        /// A string rather than a number, so both the older numeric codes and a channel mark fit,
        /// and comparisons must be done on text.
        /// </summary>
        public string TargetServer
        {
            get { return _targetServer; }
            set { _targetServer = value; }
        }

        public string VerifyToken
        {
            get { return _verifyToken; }
            set { _verifyToken = value; }
        }
    }
}
