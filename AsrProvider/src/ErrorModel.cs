/*
 * Data-contract shapes for the error and volume messages from the engine, plus the msgType values
 * that parseReciveJson branches on; the DataMember names are the JSON keys.
 */
using System.Runtime.Serialization;
namespace AsrProvider

{
    /// <summary>
    /// 错误类型
    /// </summary>
    [DataContract]
    public class ErrorModel
    {
        [DataMember(Name = "msgType")]
        public string MsgType { get; set; }

        /// <summary>
        /// Kept as text; the value "-1" clears isStarted in parseReciveJson, and AsrErrorProvider
        /// converts the text to an int.
        /// </summary>
        [DataMember(Name = "errorCode")]
        public string ErrorCode { get; set; }

        [DataMember(Name = "errorMsg")]
        public string ErrorMsg { get; set; }
    }

    /// <summary>
    /// 返回的音量信息
    /// </summary>
    [DataContract]
    public class VolumeMode
    {
        [DataMember(Name = "msgType")]
        public string MsgType { get; set; }
        [DataMember(Name = "value")]
        public string value { get; set; }

        [DataMember(Name = "micName")]
        public string micName { get; set; }
    }
    public class MsgType
    {
        public const string success = "success";
        public const string error = "error";
        public const string volume = "volume";
    }
}
