/*
 * Base for one category of hot words. Each subclass keeps its own wordlist and also adds words to,
 * or removes them from, the shared HotWord.Instance.AllHotWord through totalAdd and totalDelete.
 */
using System.Collections.Generic;
using CommonTools.Provider;

namespace CommonTools.Model
{
    public abstract class AbstractHotWord
    //热词基类
    {
        protected SingleList<string> wordlist = new SingleList<string>();

        public SingleList<string> WordList
        {
            get { return wordlist; }
        }

        protected AbstractHotWord()
        {
        }

        public abstract void Add(string hotword);

        public abstract void Delete(string hotword);

        public abstract void Add(List<string> hotword);

        /// <summary>
        /// 加入全部热词
        /// </summary>
        protected void totalAdd(string hotword)
        {
            HotWord.Instance.AllHotWord.SingleAdd(hotword);
        }

        /// <summary>
        /// 从全部热词中删除
        /// </summary>
        protected void totalDelete(string hotword)
        {
            HotWord.Instance.AllHotWord.Remove(hotword);
        }

        /// <summary>
        /// Removes this category's words from AllHotWord only; TempHotWord and FileHotWord keep
        /// them. A word that another category also holds is still removed from AllHotWord.
        /// </summary>
        public void Clear()
        {
            foreach (string hotword in wordlist)
            {
                HotWord.Instance.AllHotWord.Remove(hotword);
            }
            wordlist.Clear();
        }
    }
}
