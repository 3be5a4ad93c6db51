using System;
using System.Text.RegularExpressions;

namespace Utils
{
    public class StringUtils
    {
        /// <summary>
        /// 将\uXXXX转义还原为字符
        /// </summary>
        public static string UnicodeToString(string source)
        {
            return Regex.Replace(source, @"\\u([0-9a-fA-F]{4})", match => ((char)Convert.ToInt32(match.Groups[1].Value, 16)).ToString());
        }
    }
}
