/*
 * Start-up settings for the engine, serialized to camel-case JSON and passed by asrExeStart as its
 * single command-line argument.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;

namespace AsrProvider.Model
{
    /// <summary>
    /// 传入语音识别进程的参数
    /// </summary>
    public class StartAsrArgument
    {
        /// <summary>
        /// 管道名（语音识别进程启动后，通过此管道传入数据）
        /// </summary>
        public Pipe PipeName { get; set; }
        public Author Author { get; set; }

        /// <summary>
        /// 麦克风配置文件路径
        /// </summary>
        public string MicConfigPath { get; set; }
        /// <summary>
        /// 声音文件保存路径
        /// </summary>
        public String AudioPath { get; set; }

        /// <summary>
        /// 引擎地址（IP和端口）
        /// </summary>
        public string IpHost { get; set; }

        /// <summary>
        /// 启用流式标点
        /// </summary>
        public bool EnableFlowPunctuation { get; set; }
        /// <summary>
        /// Serialized as its numeric value; the constructor defaults it to WSD when no value is
        /// passed.
        /// </summary>
        public MicTypeEnum MicType { get; set; }
        public StartAsrArgument(Pipe pipeName, Author authorInfo, string micConfigPath,string audioPath,string IpHost, MicTypeEnum micType = MicTypeEnum.WSD)
        {
            PipeName = pipeName;
            Author = authorInfo;
           MicConfigPath = micConfigPath;
            this.AudioPath = audioPath;
            this.IpHost = IpHost;
            // Flow punctuation is always off after construction; it can be enabled only by setting
            // the property afterwards.
            this.EnableFlowPunctuation = false;
            this.MicType = micType;
        }

        /// <summary>
        /// 此json用于传递给进程启动
        /// </summary>
        /// <returns></returns>
        public string toJsonStr()
        {
            var setting = new JsonSerializerSettings() { ContractResolver = new CamelCasePropertyNamesContractResolver() };
            var json = JsonConvert.SerializeObject(this, Formatting.None, setting);
            // Each double quote becomes backslash-quote so the JSON survives being wrapped in
            // quotes on the command line. Example: {"a":1} becomes {\"a\":1}, which asrExeStart
            // then passes as "{\"a\":1}".
            json = json.Replace("\"", "\\\"");
            return json;
        }
    }


}
