/*
 * Posts a sentence to the AI_URL service and turns the JSON reply into a list of distinct word
 * texts. Each constructor stores the sentence and posts it at once, and the parsed reply is kept
 * in participleModel. Values is filled only by GetParticipleValues, which the constructors do not
 * call. After construction, a caller or subclass must trigger it, as ModifySentence does by
 * re-posting and then extracting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CommonTools.AutoHotWord.src
{
    public class Participle
    {
        /// <summary>
        /// 接口返回数据转模型
        /// </summary>
        protected  ParticipleModel participleModel;

        /// <summary>
        /// 返回数据分词列表
        /// </summary>
        public  List<string> Values
        {
            get;
            set;
        }

        /// <summary>
        /// 等待发送分词语句
        /// </summary>
        protected string analysisStr = "";

        /// <summary>
        /// 服务端异常返回时显示条目
        /// </summary>
        protected string errorStr = "";

        /// <summary>
        /// 带参构造,只传参数
        /// </summary>
        /// <param name="sentence"></param>
        public Participle(string sentence)
        {
            analysisStr = sentence;
            RequestParticipleByPost();
        }

        /// <summary>
        /// 带参构造,传入发送语句和异常时输出的字符串
        /// </summary>
        /// <param name="sentence"></param>
        /// <param name="errorStr"></param>
        protected Participle(string sentence,string errorStr)
        {
            // A non-empty errorStr is passed through to HttpHelper, which shows it in a message
            // box when the request fails.
            this.errorStr = errorStr;
            analysisStr = sentence;
            RequestParticipleByPost();
        }

        /// <summary>
        /// 修改分词语句
        /// </summary>
        /// <param name="sentence"></param>
        public void ModifySentence(string sentence)
        {
            analysisStr = sentence;
            RequestParticipleByPost();
            GetParticipleValues();
        }

        /// <summary>
        /// 请求分词
        /// </summary>
        protected void RequestParticipleByPost()
        {
            // With a null or empty sentence no request is made and participleModel keeps its
            // previous value, which stays null if it was never set.
            if(string.IsNullOrEmpty(analysisStr))
            {
                return;
            }
            Dictionary<string, string> dict = new Dictionary<string, string>
            {
                {AI_URL.PARAM,analysisStr}
            };
            // HttpHelper returns an empty string on any failure; that case yields an empty
            // ParticipleModel instead of calling the JSON parser.
            string str = HttpHelper.PostHttpRequest(AI_URL.URL, dict,errorStr);
            if(!string.IsNullOrEmpty(str))
            {
                participleModel = JsonConvert.DeserializeObject<ParticipleModel>(str);
            }
            else
            {
                participleModel = new ParticipleModel();
            }
        }

        /// <summary>
        /// 根据模型获取分词
        /// </summary>
        protected virtual void GetParticipleValues()
        {
            // Subclasses may override this; the base version keeps the Text of each result once.
            Values = FileterRepetition(participleModel.resultList);
        }
        
        /// <summary>
        /// 过滤重复的分词
        /// </summary>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        protected List<string> FileterRepetition(List<ResultModel> sourceList)
        {
            List<string> removedList = new List<string>();

            // Keeps the first occurrence of each text in input order: "上海", "天气", "上海" give "上海",
            // "天气". The List.Contains check makes this quadratic in the list length.
            foreach(ResultModel rmodel in sourceList)
            {
                if(!removedList.Contains(rmodel.Text))
                {
                    removedList.Add(rmodel.Text);
                }
            }
            return removedList;
        }

        /// <summary>
        /// 过滤重复的分词
        /// </summary>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        protected List<string> FileterRepetition(List<string> sourceList)
        {
            List<string> removedList = new List<string>();
            foreach (string value in sourceList)
            {
                if (!removedList.Contains(value))
                {
                    removedList.Add(value);
                }
            }
            return removedList;
        }
    }
}
