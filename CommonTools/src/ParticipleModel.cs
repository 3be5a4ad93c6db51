/*
 * JSON data contracts for a word segmentation reply. The reply has a status message under "msg"
 * and a "result" array of objects, each holding a word's "text" and its part-of-speech "type".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CommonTools
{
    [DataContract]
    public class ParticipleModel
    {
        [DataMember(Name = "msg")]
        public string statusMsg { set; get; }
        [DataMember(Name = "result")]
        public List<ResultModel> resultList { set; get; }
        /// <summary>
        /// These defaults apply only to objects created with new; DataContract deserialization does
        /// not run constructors.
        /// </summary>
        public ParticipleModel()
        {
            statusMsg = "";
            resultList = new List<ResultModel>();
        }
    }


    [DataContract]
    public class ResultModel
    {
        [DataMember(Name = "text")]
        public string Text { set; get; }
        [DataMember(Name = "type")]
        public string Type { set; get; }
        public ResultModel()
        {
            Text = "";
            Type = "";
        }
    }
}
