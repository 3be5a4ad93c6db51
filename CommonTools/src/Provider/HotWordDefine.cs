/*
 * Locates the user's hot-word file inside the same SpeechAddIn folder that holds the INI files.
 */
namespace CommonTools.Provider
{
    public class HotWordDefine
    {
        /// <summary>
        /// 用户热词文件，每行一个热词
        /// </summary>
        public static string localHotWordTextPath = PathProvider.Instance.getConfigDirectory() + "SpeechAddIn\\HotWord.txt";
    }
}
