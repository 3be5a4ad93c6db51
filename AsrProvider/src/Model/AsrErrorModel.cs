/*
 * Static lookup from error codes to user-facing messages, filled once by the static constructor.
 */
using System.Collections.Generic;
using AsrProvider.Model;

namespace AsrProvider.Model
{
    public static class AsrErrorModel
    {
        //错误信息如下
        public static readonly string defaultSeriousErrorMsg;
        public static readonly string bufferFullMsg = "网络连接过慢。";
        public static readonly string cannotOpenAsrMsg = "部分麦克风打开失败。";
        public static readonly string volumeTooSmallMsg = "说话声音过小。";
        public static readonly string noMicrophoneMsg = "麦克风没有插入，无法开启语音识别。";
        public static readonly string connectFailWithServerMsg = "无法连接服务器,请检查引擎地址。";
        /// <summary>
        /// Heartbeat has a message here, but AsrErrorProvider drops that code without calling
        /// either callback.
        /// </summary>
        public static readonly string heartbeatMsg = "心跳";
        public static readonly string audioCollectionError = "音频采集错误,请检查麦克风。";
        public static readonly string asrUnExpectedExitMsg = "识别服务异常退出，请重新开启语音识别。";
        public static readonly string NoAsioMicMsg= "设备不支持防串音设置，或没有插入麦克风。";
        public static readonly string AsioMicOpenFailedMsg= "设备打开失败，不支持防串音模式。";
        public static readonly string noConfigOpenMicMsg= "设置中没有打开麦克风。";
        /// <summary>
        /// 15 is only the initial capacity; eleven entries are added, and since Add throws on a
        /// duplicate key, each code can appear only once.
        /// </summary>
        public static Dictionary<errorCode, string> errorDictionary = new Dictionary<errorCode, string>(15);
        static AsrErrorModel()
        {
           
            errorDictionary.Add(errorCode.bufferFull, bufferFullMsg);
            errorDictionary.Add(errorCode.cannotOpenAsr, cannotOpenAsrMsg);
            errorDictionary.Add(errorCode.volumeTooSmall, volumeTooSmallMsg);
            errorDictionary.Add(errorCode.noMicrophone, noMicrophoneMsg);
            errorDictionary.Add(errorCode.connectFailWithServer, connectFailWithServerMsg);
            errorDictionary.Add(errorCode.heartbeat, heartbeatMsg);
            errorDictionary.Add(errorCode.audioCollectionError, audioCollectionError);
            errorDictionary.Add(errorCode.AsioMicOpenFailed, AsioMicOpenFailedMsg);
            errorDictionary.Add(errorCode.NoAsioMic, NoAsioMicMsg);
            // This is the same text that asrProcess_Exited puts in its synthetic error message.
            errorDictionary.Add(errorCode.asrUnExpectedExit, asrUnExpectedExitMsg);
            errorDictionary.Add(errorCode.noConfigOpenMic, noConfigOpenMicMsg);
        }

    }
}
