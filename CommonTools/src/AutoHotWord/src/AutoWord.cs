using System.Collections.Generic;

namespace CommonTools.AutoHotWord.src
{
    /// <summary>
    /// Switch of the auto hot-word service; a failed POST to it switches auto hot words off.
    /// </summary>
    public class AutoWord
    {
        private static AutoWord instance = new AutoWord();

        public static AutoWord Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 自动热词是否开启
        /// </summary>
        public bool IsOpen { get; set; } = true;

        /// <summary>
        /// 分词服务请求失败时关闭自动热词
        /// </summary>
        public void ErrorToCloseHttpPost(string url, Dictionary<string, string> dictionary)
        {
            if (url == AI_URL.URL)
            {
                IsOpen = false;
                MyLog.Log4.Log.Info(typeof(AutoWord), "自动热词服务请求失败，已关闭自动热词: " + url);
            }
        }
    }
}
