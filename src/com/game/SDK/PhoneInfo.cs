/*
 * Public mutable fields for the device's network, operator, identity, screen, memory, OS and
 * brand/model values, all kept as strings.
 */
using UnityEngine;

namespace com.game.SDK
{
    /// <summary>
    /// 手机信息
    /// </summary>
    public class PhoneInfo
    {
        public string netWorkType;
        public string macAddress;
        public string phoneOperator;
        public string IMSI;
        public string deviceID;
        public string widthAndHeight;
        public string memory;
        public string OSversion;
        public string phoneBrand;
        public string phoneType;
        public string OSName;
    }

}
