/*
 * Command envelope that is serialized to JSON and written to the engine's command pipe; without a
 * string converter the enum goes out as its number, so close is 0 and changeMicName is 3.
 */
using System.Runtime.Serialization;

namespace AsrProvider.Model
{
    [DataContract]
    public class AsrCommand
    {
        [DataMember(Name = "commnadType")]
        public code CommnadType { get; set; }
       [DataMember(Name = "data")]
        public object  Data { get; set; }

        public AsrCommand(code commandCode, object data)
        {
            CommnadType = commandCode;
            Data = data;
        }

        public enum code
        {
            close, //关闭识别进程
            reloadHotword,// 重新载入热词
            restart, //重启识别
            changeMicName, //修改麦克名称
        }
    }
}
