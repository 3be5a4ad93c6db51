/*
 * Central hot-word store reached through a lazily created singleton guarded by a lock. It owns
 * three category objects (automatic, self-learned and user) and three shared lists: all words,
 * temporary words, and words saved to disk. On construction, the saved file is read into the user
 * category and into the all-words and saved lists. The saved list is written back to the same file
 * when the process exits and again from the finalizer. Only FileHotWord is written, so temporary
 * words last for one run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows;
using CommonTools.Provider;
using Log4 = MyLog.Log4;

namespace CommonTools.Model
{
    public class HotWord
    //热词
    {
        /// <summary>
        /// volatile makes the first null check, outside the lock, read the latest published
        /// reference. The second check inside the lock stops two threads from both constructing the
        /// object.
        /// </summary>
        private static volatile HotWord instance = null;
        private static readonly object syncRoot = new Object();

        private TempWord autoHotWord;
        private TempWord selfLearnHotWord;
        private SaveWord userHotWord;

        private SingleList<string> allHotWord;//全部热词with权重1
        private SingleList<string> tempHotWord;//临时热词with权重2
        private SingleList<string> fileHotWord;//保存的热词with权重3

        public static HotWord Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new HotWord();
                    }
                }
                return instance;
            }
        }

        public TempWord AutoHotWord
        {
            get { return autoHotWord; }
        }

        public TempWord SelfLearnHotWord
        {
            get { return selfLearnHotWord; }
        }

        public SaveWord UserHotWord
        {
            get { return userHotWord; }
        }

        public SingleList<string> AllHotWord
        {
            get { return allHotWord; }
        }

        public SingleList<string> TempHotWord
        {
            get { return tempHotWord; }
        }

        public SingleList<string> FileHotWord
        {
            get { return fileHotWord; }
        }

        private HotWord()
        {
            autoHotWord = new TempWord();
            selfLearnHotWord = new TempWord();
            userHotWord = new SaveWord();

            allHotWord = new SingleList<string>();
            tempHotWord = new SingleList<string>();
            fileHotWord = new SingleList<string>();

            // Loading goes through userHotWord.Init rather than Add. Add reaches HotWord.Instance,
            // which is still null while this constructor runs and would start building another
            // HotWord.
            InitUserHotWord();
            // The handler captures this object, so the static ProcessExit event keeps it reachable
            // for the life of the AppDomain.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => SaveHotWord();
        }

        private void InitUserHotWord()
        {
            List<string> hotWordFileList= ReadHotWordFile();
            userHotWord.Init(hotWordFileList);
            allHotWord.SingleAddRange(hotWordFileList);
            fileHotWord.SingleAddRange(hotWordFileList);
        }

        /// <summary>
        /// 读取保存热词文件
        /// </summary>
        /// <returns></returns>
        private List<string> ReadHotWordFile()
        {
            List<string> hotWordFileList = new List<string>();

            StreamReader sr = null;
            try
            {
                string hotword = "";
                // Each line becomes one hot word, empty lines included. A missing or unreadable
                // file is logged and gives an empty list.
                sr = new StreamReader(HotWordDefine.localHotWordTextPath, Encoding.UTF8);
                while((hotword=sr.ReadLine())!=null)
                {
                    hotWordFileList.Add(hotword);
                }
            }
            catch (Exception ex)
            { LogError(ex); }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            return hotWordFileList;
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="ex"></param>
        private void LogError(Exception ex)
        {
            //添加EXCEPTION日志
            Log4.Log.Error(typeof(Model.HotWord), ex.ToString());
        }

        /// <summary>
        /// 保存热词
        /// </summary>
        private void SaveHotWord()
        {
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // FileMode.Create truncates the file, so afterwards it holds exactly the current
                // FileHotWord contents, one word per line.
                fs = new FileStream(HotWordDefine.localHotWordTextPath, FileMode.Create);
                sw = new StreamWriter(fs, Encoding.UTF8);
                foreach(string hotword in FileHotWord)
                {
                    sw.WriteLine(hotword);
                }
            }
            catch (Exception ex)
            { LogError(ex); }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// Saving happens when the process exits and in the finalizer, whose timing is up to the
        /// garbage collector; a file error there is only logged.
        /// </summary>
        ~HotWord()
        {
            SaveHotWord();
        }
    }
}
