namespace WinRTCSDK
{
    /// <summary>
    /// 初始化SDK的参数类
    /// </summary>
    public class WinRTCSDKParam
    {
        /// <summary>
        /// 设置SDK日志路径
        /// </summary>
        public string logpath;

        /// <summary>
        /// 设置SDK日志级别
        /// </summary>
        public int logLevel;

        /// <summary>
        /// 系统类型
        /// </summary>
        public int sysType;

        /// <summary>
        /// 机型
        /// </summary>
        public string nemoMachineType;

        /// <summary>
        /// 设备型号
        /// </summary>
        public string deviceModel;

        /// <summary>
        /// 系统版本
        /// </summary>
        public string osVersion;

        /// <summary>
        /// 软件版本
        /// </summary>
        public string swVersion;

        /// <summary>
        /// 硬件版本
        /// </summary>
        public string hwVersion;

        /// <summary>
        /// dump debuginfo文件路径
        /// </summary>
        public string mpDebugFodler;
        /// <summary>
        /// dump第三方库debuginfo的掩码 (默认不dump)
        /// </summary>
        public uint mpDebugMask;
            
        /// <summary>
        /// 录制使用的存储目录
        /// </summary>
        public string recordingStorageFolder;

        /// <summary>
        /// sdk安装目录
        /// </summary>
        public string sdkFolder;
    }
}
