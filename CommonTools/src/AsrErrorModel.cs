/*
 * Provides fixed Chinese user-facing text for speech-recognition failures and status events, and a
 * lookup table from errorCode values to that text. A static constructor sets each message field
 * and then fills errorDictionary from those fields, so the table and the fields hold the same
 * strings. Callers can read either a named field or look up a code in the dictionary.
 */
using System.Collections.Generic;

namespace CommonTools
{
    public static class AsrErrorModel
    {
        /// <summary>
        /// 默认错误提示
        /// </summary>
        public static readonly string defaultSeriousErrorMsg;
        /// <summary>
        /// 缓存溢出描述
        /// </summary>
        public static readonly string bufferFullMsg;
        /// <summary>
        /// 引擎启动失败描述
        /// </summary>
        public static readonly string cannotOpenAsrMsg;
        /// <summary>
        /// 音量过小描述
        /// </summary>
        public static readonly string volumeTooSmallMsg;
        /// <summary>
        /// 麦克风没有插入描述
        /// </summary>
        public static readonly string noMicrophoneMsg;
        /// <summary>
        /// 与服务器连接失败描述
        /// </summary>
        public static readonly string connectFailWithServerMsg;
        /// <summary>
        /// 心跳描述
        /// </summary>
        public static readonly string heartbeatMsg;
        /// <summary>
        /// 音频采集错误
        /// </summary>
        public static readonly string audioCollectionError;
        /// <summary>
        /// asr异常退出
        /// </summary>
        public static readonly string asrUnExpectedExitMsg;
        /// <summary>
        /// 没有插麦克风
        /// </summary>
        public static readonly string NoAsioMicMsg;
        /// <summary>
        /// 麦克风打开失败
        /// </summary>
        public static readonly string AsioMicOpenFailedMsg;
        /// <summary>
        /// 配置文件没有麦克风
        /// </summary>
        public static readonly string noConfigOpenMicMsg;

        /// <summary>
        /// 错误对应数据表
        /// </summary>
        public static Dictionary<errorCode, string> errorDictionary;

        /// <summary>
        /// A static constructor runs once, before any static member is first used, so the message
        /// fields are already assigned when the dictionary entries below read them.
        /// </summary>
        static AsrErrorModel()
        {
            //初始化描述
            bufferFullMsg = "网络连接过慢。";
            cannotOpenAsrMsg = "部分麦克风打开失败。";
            volumeTooSmallMsg = "说话声音过小。";
            noMicrophoneMsg = "麦克风没有插入，无法开启语音识别。";

            connectFailWithServerMsg = "与服务器连接错误,请检查引擎地址。";
            // The heartbeat text is stored in the same table as the error texts, so a lookup by
            // code covers this status event as well as failures.
            heartbeatMsg = "心跳";
            audioCollectionError = "音频采集错误,请检查麦克风。";
            asrUnExpectedExitMsg = "识别服务异常退出，请重新开启语音识别。";

            NoAsioMicMsg = "设备不支持防串音设置，或没有插入麦克风。";
            AsioMicOpenFailedMsg = "设备打开失败，不支持防串音模式。"; 

            noConfigOpenMicMsg = "设置中没有打开麦克风。"; 

            //重新构造字典
            errorDictionary = new Dictionary<errorCode, string>(15);

            // Add throws ArgumentException on a repeated key, so each errorCode member may be
            // added only once; eleven entries are added, within the initial capacity of 15.
            errorDictionary.Add(errorCode.bufferFull, bufferFullMsg);

            errorDictionary.Add(errorCode.cannotOpenAsr, cannotOpenAsrMsg);

            errorDictionary.Add(errorCode.volumeTooSmall, volumeTooSmallMsg);

            errorDictionary.Add(errorCode.noMicrophone, noMicrophoneMsg);

            errorDictionary.Add(errorCode.connectFailWithServer, connectFailWithServerMsg);

            errorDictionary.Add(errorCode.heartbeat, heartbeatMsg);

            errorDictionary.Add(errorCode.audioCollectionError, audioCollectionError);

            // Entry order does not affect lookups. Looking up a code that is not added here throws
            // KeyNotFoundException through the indexer, while TryGetValue returns false instead.
            errorDictionary.Add(errorCode.AsioMicOpenFailed, AsioMicOpenFailedMsg);           

            errorDictionary.Add(errorCode.NoAsioMic, NoAsioMicMsg);

            errorDictionary.Add(errorCode.asrUnExpectedExit, asrUnExpectedExitMsg);

            errorDictionary.Add(errorCode.noConfigOpenMic, noConfigOpenMicMsg);
        }
    }
}
