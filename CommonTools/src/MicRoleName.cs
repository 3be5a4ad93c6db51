/*
 * Keeps the role names used in meeting mode: a fixed map from each role's full name to its short
 * name, and the participant list. The participant list is loaded from allMan.txt in the config
 * directory and rewritten through writeALLMan. All MicRoleName state is static and is filled in
 * the static constructor, which creates the file holding every role name on first run. FilterWord
 * builds a regex from the configured filler words to strip them and punctuation from text, and
 * AI_HotType lists part-of-speech tags for hot words.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using CommonTools.Model;
using CommonTools.Provider;
using Log4 = MyLog.Log4;

namespace CommonTools
{
    public class ServerConfigModel
    {
        public string cName;
        public string cValue;
    }

    public class MicRoleName
    {

        // 会议模式下的全称和简称 关闭/打开麦克风时需要使用
        public static Dictionary<string, string> nameAndShortName { get; set; }
        //会议模式下所有参与人全称列表
        public static List<string> allManNamesList;

        /// <summary>
        /// Computed once, when the class is first used, so a later change to the config directory
        /// does not move the file.
        /// </summary>
        public static string allManPath = PathProvider.Instance.getConfigDirectory() + "SpeechAddIn\\allMan.txt";


        //添加事件
        // 定义委托
        public delegate void allManNamesListChange(List<string> newNames);
        // 定义事件
        public static event allManNamesListChange allManNamesListChange_Event;


        /// <summary>
        /// Two pairs of full names share a short name (原代 and 被代), so the map cannot be reversed
        /// without losing entries. setAllManNames runs last because the default file content is
        /// built from these keys.
        /// </summary>
        static MicRoleName()
        {
            allManNamesList = new List<string>(12);
            nameAndShortName = new Dictionary<string, string>();
            nameAndShortName.Add("审判长", "长");
            nameAndShortName.Add("审判员", "员");
            nameAndShortName.Add("人民陪审员", "陪");
            nameAndShortName.Add("书记员", "书");
            nameAndShortName.Add("原告", "原告");
            nameAndShortName.Add("上诉人", "上诉");
            nameAndShortName.Add("被诉人", "被诉");
            nameAndShortName.Add("被告", "被告");
            nameAndShortName.Add("原告诉讼代理人", "原代");
            nameAndShortName.Add("被告诉讼代理人", "被代");
            nameAndShortName.Add("原告委托代理人", "原代");
            nameAndShortName.Add("被告委托代理人", "被代");
            nameAndShortName.Add("公诉人", "公诉");
            nameAndShortName.Add("辩护人", "辩护");
            nameAndShortName.Add("申诉人", "申诉");
            nameAndShortName.Add("证人", "证人");
            nameAndShortName.Add("抗诉机关", "抗诉");
            nameAndShortName.Add("刑事被告", "刑被");
            nameAndShortName.Add("申请再审人", "申审");
            nameAndShortName.Add("被申请人", "被申");

            setAllManNames("");
        }

        
        #region  参与人员文件
        private static string readALLMan()
        {
            string path = allManPath;
            // On first run the file is created holding every full name joined by commas. It is
            // written with autoEvent false so no listener is notified, and the same text is
            // returned so the list is filled from it.
            if (!File.Exists(path))
            {
                string newAllMan = "";
                foreach (string fullname in nameAndShortName.Keys)
                {
                    newAllMan += fullname +",";
                }
                newAllMan = newAllMan.Remove(newAllMan.Length - 1, 1);
                writeALLMan(newAllMan, false);
                return newAllMan;
            }

            string allManString = "";
            StreamReader sr = null;
            // A read failure is logged and gives an empty string, which leaves the current list
            // unchanged.
            try
            {
                sr = new StreamReader(allManPath, Encoding.UTF8);
                allManString = sr.ReadToEnd();
            }
            catch (Exception ex)
            {           
                Log4.Log.Error(typeof(MicRoleName), ex.ToString());
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }

            return allManString;
        }

        /// <summary>
        /// Parses comma-separated names into allManNamesList, reading the file when newNames is
        /// empty. Newlines are removed, full-width commas become ASCII commas and empty entries are
        /// skipped, so "审判长，" + newline + "书记员,," gives two names. When the text to parse is empty,
        /// the list keeps its old contents.
        /// </summary>
        private static void setAllManNames(string newNames = "")
        {
            string temple = newNames;
            if (string.IsNullOrEmpty(newNames))
            {
                temple = readALLMan();
            }

            if (!string.IsNullOrEmpty(temple))
            {
                allManNamesList.Clear();
                string replaceEnter = System.Environment.NewLine;
                temple = temple.Replace(replaceEnter, "");
                temple = temple.Replace("，", ",");
                string[] temples = temple.Split(',');
                foreach (string row in temples)
                {
                    if (!string.IsNullOrEmpty(row))
                    {
                        allManNamesList.Add(row);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the file with guestName as given and parses it into the list. Unless
        /// autoEvent is false, it then raises allManNamesListChange_Event with the live list object
        /// itself. Writing an empty string empties the file but keeps the old list, because parsing
        /// an empty string falls back to the file, which now reads as empty.
        /// </summary>
        public static void writeALLMan(string guestName,bool autoEvent=true)
        {
            string path =allManPath;
            if (!File.Exists(path))
            {
                File.Create(path).Close();
            }

            StreamWriter writer= new StreamWriter(path, false, Encoding.UTF8);

            try
            {
                writer.Write(guestName);
                writer.Close();
            }
            catch (Exception ex)
            {
                Log4.Log.Error(typeof(MicRoleName), ex.ToString());
            }
            finally
            {
                writer.Close();
            }

            setAllManNames(guestName);
            if (autoEvent && allManNamesListChange_Event != null)
                allManNamesListChange_Event(allManNamesList);
        }

        #endregion
    }

    /// <summary>
    /// Part-of-speech tags accepted for hot words, and tags treated as invalid. Both lists are
    /// public and can be changed.
    /// </summary>
    public class AI_HotType
    {
        //热词合法的词性
        public static List<string> ValidType = new List<string>(){"ns","nt","nr","nz","nah","nfydz","najlx","nfy","njcy","nay",};
        //无效的词性
        public static List<string> InValidType = new List<string>() { "w"  , "null"};
    }

    public class FilterWord
    {
        public string filterRegex;

        private string section = "无效词设置";
        private string valueKey = "无效词";
        private string descriptionKey = AllKeys.b_description;
        private string descriptionContent = "无效词以英文逗号隔开,禁止换行，单独一个$符表示不设置无效词,空无效词表示恢复默认";

        #region filterword singleton
        private static FilterWord instance = new FilterWord();
        public static FilterWord Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion


        /// <summary>
        /// The tone words are read once here, so Instance does not pick up later configuration
        /// changes.
        /// </summary>
        public FilterWord()
        {
            string commTone = getCommonTone();
            string allChar = "[\\,\\.\\!\\?\\，\\。\\！\\？]";

            // Filler words go into a character class, so each character counts on its own, e.g.
            // tone "嗯,啊" gives ^[嗯,啊]+ and not whole words; punctuation elsewhere is
            // removed too.
            string regex = string.Format("(^[{0}]+{1}*)|({1})", commTone, allChar);
            filterRegex = regex;
        }

        #region [转写记录界面		替语气词显示、删除语气词菜单相关]

        //从配置中读取语气词，中文逗号统一替换为英文逗号
        private string getCommonTone()
        {
            string tone = GetConfigHelper.GetCommonTone();
            tone = tone.Replace("，", ",");
            return tone;
        }

        #endregion


        // 去除语气词
        public string removeTone(string text)
        {
            // 去除开始的语气词及标点符号
            Regex re = new Regex(Instance.filterRegex);
            // The pattern comes from the shared Instance, not from this object. A separately
            // constructed FilterWord therefore filters with the tone words read when Instance was
            // built.
            text = re.Replace(text, "");
            return text;
        }

        /// <summary>
        /// Returns true when currentword is a suffix of lastword. ("你好啊", "好啊") gives true, while
        /// ("好啊", "你好啊") gives false because the current word is longer. A null argument throws.
        /// </summary>
        public bool isSameWord(string lastword, string currentword)
        {
            int lastlen = lastword.Length;
            int curlen = currentword.Length;

            if (lastlen >= curlen)
            {
                string strtemp = lastword.Substring(lastlen - curlen);
                if (strtemp == currentword)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
