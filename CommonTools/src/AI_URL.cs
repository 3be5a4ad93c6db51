/*
 * Holds the self-learning server address, read from settings when the class is first used, and the
 * parameter name "text".
 */
namespace CommonTools
{
    public class AI_URL
    {
        public static string URL = CommonTools.GetConfigHelper.GetWordSelfLearnServerIp();
        public static string PARAM = "text";

    }
}
