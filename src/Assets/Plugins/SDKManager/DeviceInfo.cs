/*
 * Holds eleven descriptive strings about the device, such as network type, MAC address, operator,
 * IMSI, device ID, resolution, memory, OS name and version, brand and model. Each property is a
 * plain get/set over its private field, so values are stored exactly as assigned, with no parsing,
 * trimming or validation, and each stays null until set. It carries the same eleven values as the
 * public fields of com.game.SDK.PhoneInfo, but here they sit behind properties. Nothing in the
 * class fills it itself; whoever reads device data must assign each property.
 */
using System;

namespace Assets.Plugins.SDKManager
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// 网络类型
        /// </summary>
        private string _netWorkType;

        /// <summary>
        /// MAC地址
        /// </summary>
        private string _macAddress;

        /// <summary>
        /// 运营商信息
        /// </summary>
        private string _phoneOperator;

        /// <summary>
        /// IMSI信息
        /// </summary>
        private string _iMsi;

        /// <summary>
        /// 设备ID
        /// </summary>
        private string _deviceId;

        /// <summary>
        /// 宽高分辨率
        /// </summary>
        private string _widthAndHeight;

        /// <summary>
        /// 内存
        /// </summary>
        private string _memory;

        /// <summary>
        /// 设备系统版本信息
        /// </summary>
        private string _osVersion;

        /// <summary>
        /// 设备品牌
        /// </summary>
        private string _phoneBrand;

        /// <summary>
        /// 设备类型，型号
        /// </summary>
        private string _phoneType;

        /// <summary>
        /// 操作系统名称
        /// </summary>
        private string _osName;

        /// <summary>
        /// Any string is accepted here, including null or empty; callers must not assume a known
        /// set of network-type values.
        /// </summary>
        public string NetWorkType
        {
            get { return _netWorkType; }
            set { _netWorkType = value; }
        }

        public string MacAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }

        public string PhoneOperator
        {
            get { return _phoneOperator; }
            set { _phoneOperator = value; }
        }

        public string IMsi
        {
            get { return _iMsi; }
            set { _iMsi = value; }
        }

        public string DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// Width and height arrive together as one string, and the class does not split them, so
        /// readers must parse the combined text themselves.
        /// </summary>
        public string WidthAndHeight
        {
            get { return _widthAndHeight; }
            set { _widthAndHeight = value; }
        }

        /// <summary>
        /// Memory is kept as text, and the class fixes no unit or number format, so converting it
        /// to a number is the caller's job.
        /// </summary>
        public string Memory
        {
            get { return _memory; }
            set { _memory = value; }
        }

        public string OsVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
        }

        public string PhoneBrand
        {
            get { return _phoneBrand; }
            set { _phoneBrand = value; }
        }

        public string PhoneType
        {
            get { return _phoneType; }
            set { _phoneType = value; }
        }

        public string OsName
        {
            get { return _osName; }
            set { _osName = value; }
        }
    }
}
