/*
 * One recognition result from the engine, read from JSON using the DataMember names as keys; the
 * JsonIgnore fields are skipped during serialization and deserialization and are set only in code.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace AsrProvider
{
    /// <summary>
    /// 成功返回
    /// </summary>
    [DataContract]
    public class SucessModel
    {
        [DataMember(Name = "soundPath")]
        public string SoundPath { get; set; }
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "asrType")]
        public AsrType m_AsrType { get; set; }
        [DataMember(Name = "text")]
        public string CurrentWord { get; set; }
        /// <summary>
        /// Only results with Status.Complete and non-blank text are saved to the session's
        /// transcript files.
        /// </summary>
        [DataMember(Name = "status_code")]
        public Status StatusCode { get; set; }
        [DataMember(Name = "sentence_id")]
        public int SentenceId { get; set; }
        [DataMember(Name = "begin_time")]
        public int BeginTime { get; set; }
        [DataMember(Name = "end_time")]
        public int EndTime { get; set; }
        [DataMember(Name = "msgType")]
        public string MsgType { get; set; }
        //以下字段不返回给上层(无[DataMember(Name = "")])
        [JsonIgnore]
        public bool isContainHotword { get; set; }
        //一个说话声音的最后一个数据包，不论是不是切割，都return true
        [JsonIgnore]
        public bool isSplited { get; set; }
        //二候选信息
        [JsonIgnore]
        public object nbest { get; set; }


        /// <summary>
        /// 将json转为对应模型
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static SucessModel getModelByJson(string json)
        {
            // Throws on malformed JSON; parseReciveJson catches the exception and logs it.
            return JsonConvert.DeserializeObject<SucessModel>(json);
        }


        /// <summary>
        /// Deserialization starts from these defaults, so any key missing from the JSON keeps its
        /// default; for example, a message without status_code counts as Status.Process and is not
        /// written to the transcript.
        /// </summary>
        public SucessModel()
        {
            SoundPath = "";
            Name = "";
            m_AsrType = AsrType.ALi;
            CurrentWord = "";
            StatusCode = Status.Process;
            SentenceId = 1;
            BeginTime = 1;
            EndTime = 1;
            MsgType = AsrProvider.MsgType.success;
            isContainHotword = false;
            isSplited = false;
        }


        /// <summary>
        /// Every field except nbest is copied, so nbest stays null on the copy; the copied values
        /// are strings, enums, ints and bools.
        /// </summary>
        public static SucessModel clone(SucessModel model)
        {
            var newModel = new SucessModel();
            newModel.SoundPath = model.SoundPath;
            newModel.Name = model.Name;
            newModel.m_AsrType = model.m_AsrType;
            newModel.CurrentWord = model.CurrentWord;
            newModel.StatusCode = model.StatusCode;
            newModel.SentenceId = model.SentenceId;
            newModel.BeginTime = model.BeginTime;
            newModel.EndTime = model.EndTime;
            newModel.MsgType = model.MsgType;
            newModel.isContainHotword = model.isContainHotword;
            newModel.isSplited = model.isSplited;
            return newModel;
        }
    }
}
