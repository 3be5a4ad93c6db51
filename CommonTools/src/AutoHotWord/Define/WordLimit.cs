namespace CommonTools.AutoHotWord.Define
{
    /// <summary>
    /// 词相关限制
    /// </summary>
    public class WordLimit
    {
        /// <summary>
        /// 最小字数
        /// </summary>
        public static int MinLength = 3;
        /// <summary>
        /// 最小出现次数
        /// </summary>
        public static int MinCount = 3;

        /// <summary>
        /// 人名最小出现次数
        /// </summary>
        public static int NrLength = 1;
    }
}
