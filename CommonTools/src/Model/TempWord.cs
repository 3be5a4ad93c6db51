/*
 * Hot words for the current run only. Add and Delete update this category's list, the shared
 * TempHotWord and AllHotWord, but never FileHotWord, so these words are not saved.
 */
using System.Collections.Generic;
using CommonTools.Provider;

namespace CommonTools.Model
{
    public class TempWord : AbstractHotWord
    //临时热词
    {
        public TempWord()
        {
        }

        public override void Add(string hotword)
        {
            wordlist.SingleAdd(hotword);
            HotWord.Instance.TempHotWord.SingleAdd(hotword);
            totalAdd(hotword);
        }

        public override void Add(List<string> hotword)
        {
            foreach (string word in hotword)
            {
                Add(word);
            }
        }

        public override void Delete(string hotword)
        {
            wordlist.Remove(hotword);
            HotWord.Instance.TempHotWord.Remove(hotword);
            totalDelete(hotword);
        }
    }
}
