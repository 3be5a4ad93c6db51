/*
 * Reads a raw hot-word text file, sorts its lines into kept and rejected entries, and writes both
 * groups as new text files next to the source. A line is kept when it has enough digits or CJK
 * ideographs and is not too long. Kept lines are deduplicated by their digits-and-ideographs-only
 * form, and the longest original line wins. The constructor only opens the reader;
 * CodeHotWordDictionary does the loading and writing and reads the stream to its end. InvalidMatch
 * supplies the character test used for both the check and the deduplication key.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CommonTools.Provider
{
    public class CourHotWordFile
    {
        private string invalideHint =  "####此为无效的热词";

        private StreamReader fileReadStream;

        private string sourceFilePath = "";

        /// <summary>
        /// 热词表
        /// </summary>
        private Dictionary<string, string> hotWordTable = new Dictionary<string, string>();

        /// <summary>
        /// 无效热词表
        /// </summary>
        private List<string> invalidWordTable = new List<string>();

        public CourHotWordFile(string sourceFilePath)
        {
            this.sourceFilePath = sourceFilePath;
            fileReadStream = InicofigHelper.ReadTextFile(sourceFilePath);
        }

        /// <summary>
        /// 转化后的热词列表
        /// </summary>
        public Dictionary<string, string> HotwordList
        {
            get
            {
                return hotWordTable;
            }
        }

        /// <summary>
        /// 转换热词列表，并写入文件
        /// </summary>
        public void CodeHotWordDictionary()
        {
           LoadCourFileToDictionary();
           WriteRightWordToTextFile();
           WriteInvalidToTextFile();
        }

        private void WriteRightWordToTextFile()
        { 
            int count = 0;
            int index = 1;
            // Each file holds at most 10000 entries. Entry 10001 starts
            // "1CourHotWordDictionary.txt" and entry 20001 starts "2CourHotWordDictionary.txt", so
            // 25000 entries give files of 10000, 10000 and 5000 lines. Each line is written as
            // {"word"}, and existing files are overwritten.
            StreamWriter txtWrite = new StreamWriter(GetCourFilePath() + "CourHotWordDictionary.txt");
            List<string> sortedHotWord = SortList(hotWordTable.Values.ToList<string>());
            foreach(string hotword in sortedHotWord)
            {
                if (count < 10000)
                {
                    count++;
                    txtWrite.WriteLine("{\"" + hotword + "\"},");
                }
                else
                {
                    txtWrite.Close();
                    txtWrite = new StreamWriter(GetCourFilePath() + (index++) + "CourHotWordDictionary.txt");
                    txtWrite.WriteLine("{\"" + hotword + "\"},");
                    count = 1;
                }
            }
            txtWrite.Close();
        }

        private List<string> SortList(List<string> list)
        {
           // OrderBy is stable, so words of equal length keep the order in which the dictionary
           // yields them.
           return list.OrderBy(s => s.Length).ToList<string>();
        }

        private void WriteInvalidToTextFile()
        {
            StreamWriter invalidWrite = new StreamWriter(GetCourFilePath() + "InvalidDictionary.txt");
            invalidWrite.WriteLine(invalideHint);
            foreach(string hotword in invalidWordTable)
            {
                invalidWrite.WriteLine(hotword);
            }
            invalidWrite.Close();
        }

        private string GetCourFilePath()
        {
           // Output files go into the source file's directory; the trailing backslash lets file
           // names be joined by plain concatenation.
           return Path.GetDirectoryName(sourceFilePath) + "\\";
        }
        /// <summary>
        /// 从文件中导入热词到字典，热点核数
        /// </summary>
        private void LoadCourFileToDictionary( )
        {
            string templete = "";
            while ((templete = fileReadStream.ReadLine()) != null)
            {
                if (CheckCourHotWordInvalid(templete))
                {
                    string onlyChinese = InvalidMatch.SentenceOnlyChinese(templete);
                    // existCode is the longer of this line and the one already stored, with ties
                    // keeping the stored one; when the key is new it is an empty string and
                    // unused. For example, "你好！" then "你好" both have the key "你好", and "你好！"
                    // stays.
                    string existCode =  HotWordCodeExist(templete);
                    if (hotWordTable.ContainsKey(onlyChinese))
                    {
                        hotWordTable[onlyChinese] = existCode;
                    }
                    else
                    {
                        hotWordTable.Add(onlyChinese, templete);
                    }
                }
                else
                {
                    invalidWordTable.Add(templete);
                }
            }
        }

        /// <summary>
        /// 检查热词是否有效
        /// </summary>
        /// <param name="hotword"></param>
        /// <returns></returns>
        private bool CheckCourHotWordInvalid(string hotword)
        {
            // Returns true, meaning keep, when at least HotWordLengthMinLimit characters are
            // digits or ideographs and the whole line, punctuation included, is no longer than
            // HotWordLengthMaxLimit.
            if(InvalidMatch.CountChineseInSentence(hotword) < CourHotWordDefine.HotWordLengthMinLimit || hotword.Length > CourHotWordDefine.HotWordLengthMaxLimit)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 热词编码存在
        /// </summary>
        /// <param name="sentence"></param>
        /// <returns></returns>
        private string HotWordCodeExist(string sentence)
        {
            string onlyChinese = InvalidMatch.SentenceOnlyChinese(sentence);
            string existCode = "";
            if (hotWordTable.ContainsKey(onlyChinese))
            {
                existCode = sentence.Length > hotWordTable[onlyChinese].Length ? sentence : hotWordTable[onlyChinese];
            }
            return existCode;
        }

    }

    class InvalidMatch
    {
        /// <summary>
        /// Matches exactly one character that is an ASCII digit or lies in U+4E00 to U+9FA5;
        /// letters, punctuation and spaces fail.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex chineseRegex = new System.Text.RegularExpressions.Regex(@"^[0-9\u4e00-\u9fa5]$");

        public static bool DetermineIsValid(char word)
        {
            if (!chineseRegex.IsMatch(word.ToString()))
            {
                return false;
            }
            return true;
        }

        public static int CountChineseInSentence(string sentence)
        {
            int sum = 0;
            foreach (char letter in sentence)
            {
                if (DetermineIsValid(letter))
                {
                    sum++;
                }
            }
            return sum;
        }

        /// <summary>
        /// For example, "AI助手2" keeps "助手2", and CountChineseInSentence on the same text gives 3.
        /// </summary>
        public static string SentenceOnlyChinese(string sentence)
        {
            string result = "";
            foreach (char letter in sentence)
            {
                if (DetermineIsValid(letter))
                {
                    result += letter;
                }
            }
            return result;
        }
    }
}
