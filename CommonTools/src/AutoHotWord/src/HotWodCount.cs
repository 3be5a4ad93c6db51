/*
 * Holds one word's part-of-speech tag and how many times the word has appeared. SF_Participle
 * creates one with Count 1 the first time a word is seen and adds 1 to Count on each repeat, keyed
 * by the word text.
 */
using System;
using System.Runtime.Serialization.Json;
using System.IO;
using System.IO.Compression;
using fs = System.IO.FileStream;
using fm = System.IO.FileMode;
using System.Windows.Forms;
using CommonTools.Model;
using MyLog;

namespace CommonTools.AutoHotWord.src
{
    public class HotWodCount
    {
        /// <summary>
        /// 词的词性
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// 词计数器
        /// </summary>
        public int Count { get; set; }


        /// <summary>
        /// 初始化词计数器
        /// </summary>
        /// <param name="type">词性</param>
        /// <param name="count">第一次赋值</param>
        public HotWodCount(string type, int count)
        {
            Type = type;
            Count = count;
        }
    }
}
