/*
 * User hot words kept across runs. Add and Delete update FileHotWord, which HotWord writes to
 * disk, as well as this category's own list and the shared AllHotWord.
 */
using System.Collections.Generic;
using CommonTools.Provider;

namespace CommonTools.Model
{
    public class SaveWord : AbstractHotWord
    //保存的热词
    {
        public SaveWord()
        {
        }

        /// <summary>
        /// Fills only this category's list; HotWord's constructor adds the same words to the shared
        /// lists itself.
        /// </summary>
        public void Init(List<string> wordList)
        {
            wordlist.SingleAddRange(wordList);
        }

        public override void Add(string hotword)
        {
            HotWord.Instance.FileHotWord.SingleAdd(hotword);
            wordlist.SingleAdd(hotword);
            totalAdd(hotword);
        }

        public override void Delete(string hotword)
        {
            HotWord.Instance.FileHotWord.Remove(hotword);
            wordlist.Remove(hotword);
            totalDelete(hotword);
        }

        public override void Add(List<string> hotword)
        {
            foreach (string word in hotword)
            {
                Add(word);
            }
        }
    }
}
