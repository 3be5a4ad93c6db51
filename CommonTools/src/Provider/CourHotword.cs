/*
 * Turns Chinese sentences into strings of pinyin similarity codes and keeps two tables from such
 * codes back to hot-word sentences: one for the built-in list and one for the local list. Each
 * digit or CJK ideograph becomes pinyin, from the polyphone table when that switch is on or
 * otherwise from the normal converters. The pinyin is then mapped through ApproximateTable's
 * encoded table, and other characters are dropped. The singleton fills both tables on creation.
 * ModifyCourHotWord re-applies fuzzy options and rebuilds both tables, so their codes match the
 * current similarity table.
 */
using System;
using System.Collections.Generic;
using CommonTools.Provider;
using Microsoft.International.Converters.PinYinConverter;

namespace CommonTools.Provider
{
    class IntellInfoLog
    {
        /// <summary>
        /// Entries are logged with typeof(CodeSentence) as the source type.
        /// </summary>
        public static void LogInfo(string info)
        {
            MyLog.Log4.Log.Info(typeof(CodeSentence), info);
        }
    }
    class CodeSentence
    {
        #region 单例模式
        private static CodeSentence instance = null;
        private static readonly object syncRoot = new object();
        public static CodeSentence Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new CodeSentence();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// The switch must be read before loading, since both loads use it to decide whether a
        /// second, polyphone-based code is stored per sentence.
        /// </summary>
        private CodeSentence()
        {
            isPolyphony = GetPolyphonySwitch();
            LoadCourHotword();
            LoadLocalHotword();
        }
        #endregion

        public bool GetPolyphonySwitch()
        {
            // Any configured value other than "1", including null, turns the polyphone codes off.
            if(GetConfigHelper.GetFuzzyPolyphonySwitch() != "1")
            {
                return false;
            }
            return true;
        }
        #region 整理句子
        /// <summary>
        /// 将一个字符转化为拼音
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        private string LetterConvertToPhoneticize(char letter)
        {
            string onlyChar = letter.ToString();
            string pinYin = "";
            // Only digits and CJK ideographs accepted by InvalidMatch get pinyin. Any other
            // character returns an empty string, which the caller skips. Digits are looked up in
            // DigitPhoneticize before any converter is tried.
            if (InvalidMatch.DetermineIsValid(letter))
            {
                if (CourHotWordDefine.DigitPhoneticize.ContainsKey(onlyChar))
                {
                    return CourHotWordDefine.DigitPhoneticize[onlyChar];
                }
                pinYin = GetLetterPinYin(letter);
            }
            return pinYin;
        }

        /// <summary>
        /// 获得汉字的拼音
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        private string GetLetterPinYin(char letter)
        {
            // When the first converter gives nothing, the first reading from the ChineseChar
            // library is used; its readings end in a tone digit, which DealMcsPinYin strips.
            string pinYin = PinYinCovert.Get(letter);
            if(string.IsNullOrEmpty(pinYin))
            {
                ChineseChar chcj = new ChineseChar(letter);
                pinYin = DealMcsPinYin(chcj.Pinyins[0]);
            }
            return pinYin;
        }
        
        /// <summary>
        /// 从文件导入多音字表，进行匹配
        /// </summary>
        /// <param name="letter"></param>
        /// <returns></returns>
        private string LetterConvertToPolyphony(char letter)
        {
            if (CourHotWordDefine.PolyphoneChineseTable.ContainsKey(letter.ToString()))
            {
                return CourHotWordDefine.PolyphoneChineseTable[letter.ToString()];
            }
            return "";
        }

        /// <summary>
        /// 处理微软官方库带数字的拼音啊
        /// </summary>
        /// <param name="pinYin"></param>
        /// <returns></returns>
        private string DealMcsPinYin(string pinYin)
        {
            // Drops the last character, the tone number, and capitalises only the first letter:
            // "ZHANG1" becomes "Zhang", and "A4" becomes "A". This is the case pattern that
            // ApproximateTable's lists are matched against.
            string str = pinYin.Substring(0, pinYin.Length - 1).ToLower();
            if(str.Length > 1)
            {
                return str[0].ToString().ToUpper() + str.Substring(1);
            }
            else
            {
               return  str.ToUpper();
            }
        }


        /// <summary>
        /// 将拼音转化为近似代码
        /// </summary>
        /// <param name="phonetic"></param>
        /// <returns></returns>
        private string PhoneticizeConverToHashCode(string phonetic)
        {
             // The Dictionary indexer throws KeyNotFoundException for a pinyin absent from the
             // encoded table, so every pinyin produced here must appear in
             // CourHotWordDefine.PhoneticizeValue.
             return ApproximateTable.Instance.GetApproPhonceticTable()[phonetic];
        }

        /// <summary>
        /// 将整句的拼音转化为哈希值
        /// </summary>
        /// <param name="sentence"></param>
        /// <returns></returns>
        public string SentenceConvertToNormalCode(string sentence)
        {

           return SentenceConvertToCode(sentence, false);
        }

        /// <summary>
        ///  按多音字表将整句转化为近似代码
        /// </summary>
        /// <param name="sentence"></param>
        public string SentenceConverToPolyphony(string sentence)
        {
            return SentenceConvertToCode(sentence, true);
        }

        private string SentenceConvertToCode(string sentence , bool isPolyphone)
        {
            string phoneticHashCode = "";
            // Codes are appended per character with no separator. Suppose 张三 gives "Zhang" and
            // "San" and no fuzzy option is on. The result is "68119" plus "67115", giving
            // "6811967115". Characters without pinyin add nothing.
            foreach (char letter in sentence)
            {
                string pinYin = "";
                if(isPolyphone)
                {
                    // In polyphone mode the polyphone table wins, and a character missing from it
                    // falls back to normal conversion.
                    pinYin = LetterConvertToPolyphony(letter);
                }
                if(!isPolyphone || string.IsNullOrEmpty(pinYin))
                {
                    pinYin = LetterConvertToPhoneticize(letter);
                }
                if (!string.IsNullOrEmpty(pinYin))
                {
                    phoneticHashCode +=  PhoneticizeConverToHashCode(pinYin);
                }
            }
            return phoneticHashCode;
        }
        #endregion

        #region 热词码添加
       /// <summary>
       /// 导入热词库
       /// </summary>
        private void LoadCourHotword()
        {
            List<string> hotWordList = CourHotword.CourHotword.GetHotWordTable();
            LoadSentenceToTable(hotWordList, CourHotWordTable,isPolyphony);            
        }

        static private Dictionary<string, string> CourHotWordTable = new Dictionary<string,string>();

        /// <summary>
        /// 导入个人热词
        /// </summary>
        public void LoadLocalHotword()
        {
            // Only the local table is cleared here, so this public method can refresh personal hot
            // words alone. The built-in table is cleared only by ReaLoadTotalHotWordTable.
            LocalHotWordTable.Clear();        
            List<string> localHotWordLsit = GetConfigHelper.GetLocalHotWord();

            LoadSentenceToTable(localHotWordLsit, LocalHotWordTable, isPolyphony);
        }

        static private Dictionary<string, string> LocalHotWordTable = new Dictionary<string,string>();

        /// <summary>
        /// 将候选热词句子加入表中
        /// </summary>
        /// <param name="sentenceList"></param>
        /// <param name="targeMap"></param>
        /// <param name="isPolyphony"></param>
        private void LoadSentenceToTable(List<string> sentenceList,Dictionary<string,string> targeMap , bool isPolyphony)
        {
            foreach (string sentence in sentenceList)
            {
                // The normal code goes in first. With polyphony on, a second code for the same
                // sentence is added, and when both codes are equal the second add is skipped.
                LoadNormalCodeToMap(sentence, targeMap);
                if (isPolyphony)
                {
                    LoadPolyphonyCodeToMap(sentence,targeMap);
                }
            }
        }

        /// <summary>
        /// 向字典中添加元素
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="targeMap"></param>
        private void AddToDictionary(string key, string value, Dictionary<string,string> targeMap)
        {
            // Empty codes, from sentences with no convertible characters, are skipped. The first
            // sentence stored under a code keeps it, so later sentences with the same code are
            // dropped instead of throwing.
            if (!string.IsNullOrEmpty(key) && !targeMap.ContainsKey(key))
            {
                targeMap.Add(key, value);
            }
        }

        /// <summary>
        /// 将没经过多音字处理的句子加入列表
        /// </summary>
        /// <param name="sentence"></param>
        /// <param name="targeMap"></param>
        private void LoadNormalCodeToMap(string sentence, Dictionary<string, string> targeMap)
        {
            string phoneticHashCode = SentenceConvertToNormalCode(sentence);
            AddToDictionary(phoneticHashCode, sentence, targeMap);
        }

        /// <summary>
        /// 将经过多音字处理的句子加入列表
        /// </summary>
        /// <param name="sentence"></param>
        /// <param name="targeMap"></param>
        private void LoadPolyphonyCodeToMap(string sentence, Dictionary<string, string> targeMap)
        {
           string phoneticHashCode = SentenceConverToPolyphony(sentence);
           AddToDictionary(phoneticHashCode, sentence, targeMap);
        }
        #endregion

        #region mix 混淆使用
        /// <summary>
        /// 修改热词近似表
        /// </summary>
        /// <param name="modifyList"></param>
        public void ModifyCourHotWord(List<string> modifyList)
        {
            // The steps run in this order so the similarity table is merged and re-encoded before
            // the hot words are recoded from it.
            isPolyphony = GetPolyphonySwitch();
            ApproximateTable.Instance.ModifyAllTable(modifyList);
            ReaLoadTotalHotWordTable();
        }

        /// <summary>
        /// 重置整个热词表
        /// </summary>
        private void ReaLoadTotalHotWordTable()
        {
            LocalHotWordTable.Clear();
            CourHotWordTable.Clear();
            LoadCourHotword();
            LoadLocalHotword();
        }


        /// <summary>
        /// 获取系统热词表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCourHotWordTable()
        {
            // Both getters hand out the live static dictionaries, which a reload clears and
            // refills in place.
            return CourHotWordTable;
        }

        /// <summary>
        /// 获取本地热词表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetLocalHotWordTable()
        {
            return LocalHotWordTable;
        }

        #endregion

        /// <summary>
        /// Static and shared by the singleton; both load methods read it to decide on polyphone
        /// codes.
        /// </summary>
        static private bool isPolyphony = false;
    }
}
