using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.IO.Compression;
using fs = System.IO.FileStream;
using fm = System.IO.FileMode;
using System.Windows.Forms;
using MyLog;

namespace CommonTools.AutoHotWord.src
{
    /// <summary>
    /// Counts how often each word occurs in the segmentation result of a sentence.
    /// </summary>
    public class SF_Participle : Participle
    {
        
        public SF_Participle(string sentence)
            : base(sentence)
        {
            // The map must exist before GetParticipleValues runs, because it fills the map right
            // away.
            HotwordMap = new Dictionary<string, HotWodCount>();
            GetParticipleValues();
        }

        #region 属性
        public Dictionary<string, HotWodCount> HotwordMap
        {
            set;
            get;
        }
        #endregion

        #region 函数
        /// <summary>
        /// 将分词后的json的result值添加到字典里
        /// </summary>
        protected override void GetParticipleValues()
        {
            // The base class fills participleModel from the sentence before this method is called,
            // except when the sentence is empty.
            if (participleModel == null)
            {
                return;
            }
            // Rebuilt from the current sentence, so ModifySentence does not add to the old counts.
            HotwordMap.Clear();
            foreach (ResultModel item in participleModel.resultList)
            {
                AddDictionary(item);
            }
        }

        /// <summary>
        /// 往词典里添加元素
        /// </summary>
        /// <param name="resultModel"></param>
        private void AddDictionary(ResultModel resultModel)
        {
            // 如果字典里有该词,则该词的个数加1,否则,将这个词添加进字典里
            if (HotwordMap.ContainsKey(resultModel.Text))
            {
                HotwordMap[resultModel.Text].Count += 1;
            }
            else
            {
                HotwordMap.Add(resultModel.Text, new HotWodCount(resultModel.Type, 1));
            }
        }
        #endregion
    }
}
