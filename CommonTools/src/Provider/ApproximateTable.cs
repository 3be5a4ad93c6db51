/*
 * Builds a table that maps each pinyin syllable to a numeric similarity code, so that syllables
 * which sound alike can share a code. Fixed lists of initials, finals and capitalised vowel-led
 * syllables get consecutive numbers. Fuzzy options read from configuration then merge paired
 * sounds such as Z and Zh by copying one code onto the other. Every pinyin in
 * CourHotWordDefine.PhoneticizeValue is then encoded into ApproPhoneticTable, which hot-word code
 * reads through the singleton. Later calls to ModifyAllTable change the shared static tables and
 * rebuild the encoded table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommonTools.Provider
{
    /// <summary>
    /// 近似表
    /// </summary>
    class ApproximateTable
    {
        #region 单例模式
        private static ApproximateTable instance = null;
        private static readonly object syncRoot = new object();
        public static ApproximateTable Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking once the instance exists, and
                // the inner test stops two threads that both saw null from each building one.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ApproximateTable();
                        }
                    }
                }
                return instance;
            }
        }
        #endregion
        #region 构造函数
       /// <summary>
       /// Order matters here. Codes must exist before fuzzy merging rewrites them, and merging must
       /// finish before the pinyin table is encoded from them.
       /// </summary>
       private ApproximateTable()
        {
            InitAllTable();
            ModifyAllTable(GetModifyList());
            RecodePhoneticizeToApproTable();
        }
        #endregion

        #region 初始化近似表
       private void InitAllTable()
       {
           InitInitialsTable(); 
           InitSyllableTable(); 
           InitOtherPinYin();
       }
        
        /// <summary>
        /// 声母
        /// </summary>
        static readonly string[] Initials = new string[] { "B","P","M",
            "F","D","T","N","L","G",
            "K","H","J","Q","X","R","Z",
            "C","S","Zh", "Ch", "Sh","Y","W" };

       /// <summary>
       /// 音节
       /// </summary>
       static readonly string[] Syllable = new string[] { "a", "o", "e", "i", "u", "v",
            "ai", "ei","ui", "ao", "ou", "iu", "ie","ue", "er", "an", "en","in", "un", "ang", "eng", "ing", "ong",
            "ia", "iao", "ian", "iang", "iong", "uo", "ua","uai", "uan", "uang" };

       /// <summary>
       /// 非正常拼音扫描
       /// </summary>
       static readonly string[] OtherPinYin = new string[] {
            "A","Ai", "An", "Ang","O","Ao", "E","En", "Er", "Eng","Ou"};

       /// <summary>
       /// 声母近似表
       /// </summary>
       static Dictionary<string, int> InitialsTable = new Dictionary<string, int>();

       /// <summary>
       /// 音节近似表
       /// </summary>
       static Dictionary<string, int> SyllableTable = new Dictionary<string, int>();

       /// <summary>
       /// 其他近似表（估计不会出现）
       /// </summary>
       static Dictionary<string, int> OtherTable = new Dictionary<string, int>();
       
      /// <summary>
      /// 按顺序为拼音分配递增的编码
      /// </summary>
      /// <param name="mapIndex"></param>
      /// <param name="initTable"></param>
      /// <param name="codeBegin"></param>
       private void InitDictionaryTable(string[] mapIndex,
           Dictionary<string, int> initTable, int codeBegin)
       {
           // Codes run up from codeBegin in array order. Initials gives B=50 up to W=72, Syllable
           // gives a=100 up to uang=132, and OtherPinYin gives A=30 up to Ou=40. Add throws on a
           // repeated name, so this may run only once per table, which the private singleton
           // constructor provides.
           int begin = codeBegin;
           foreach(string name in mapIndex)
           {
               initTable.Add(name, begin);
               begin++;
           }
       }

       /// <summary>
       /// 声母
       /// </summary>
       private void InitInitialsTable()
       {
           InitDictionaryTable(Initials, InitialsTable,50);
       }

       /// <summary>
       /// 音节
       /// </summary>
       private void InitSyllableTable()
       {
           InitDictionaryTable(Syllable, SyllableTable,100);
       }

       /// <summary>
       /// 其他
       /// </summary>
       private void InitOtherPinYin()
       {
           InitDictionaryTable(OtherPinYin, OtherTable,30);
       }
       #endregion

        #region 修改表
       /// <summary>
       /// 相似性表，用来定义相似的双向关系
       /// </summary>
       static readonly Dictionary<string, string> positiveSimilarTable
           = new Dictionary<string, string>(){
                {"Z","Zh"},{"C","Ch"},{"S","Sh"},
                {"L","N"},{"F","H"},{"an","ang"},
                {"en","eng"},{"in","ing"},{"Zh","Z"},
                {"Ch","C"},{"Sh","S"},{"N","L"},
                {"H","F"},{"ang","an"},{"eng","en"},
                {"ing","in"}};

        #region 调用方法
        /// <summary>
        /// 返回需要修改的拼音列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetModifyList()
        {
            List<string> modifyList = new List<string>();
            Dictionary<string, string> modify = GetConfigHelper.GetFuzzyOption();
            foreach (KeyValuePair<string,string> kv in modify)
            {
                // Only options whose configured value is exactly "1" are returned; their keys are
                // used as letters for the similarity table.
                if(kv.Value == "1")
                    modifyList.Add(kv.Key);
            }
            return modifyList;
        }

       /// <summary>
       /// 开启模糊拼音，进行近似表修改
       /// </summary>
       /// <param name="modifyLetterList"></param>
        public void ModifyAllTable(List<string> modifyLetterList)
        {
            // Merges only add. Nothing here resets codes, so merges from an earlier call stay in
            // place when a later list omits them.
            foreach(string letter in modifyLetterList)
            {
                ModifyInitialsTable(letter);
                ModifySyllableTable(letter);
                ModifyOtherTable(letter);
            }
            RecodePhoneticizeToApproTable();
        }
        #endregion

        #region 修改声母近似表
        /// <summary>
        /// 修改声母近似表
        /// </summary>
        /// <param name="letter"></param>
        private void ModifyInitialsTable(string letter)
        {
            ModifyPhoneticizeTable(letter, InitialsTable);
        }
        
        /// <summary>
        /// 修改音节近似表
        /// </summary>
        /// <param name="letter"></param>
        private void ModifySyllableTable(string letter)
        {
            ModifyPhoneticizeTable(letter, SyllableTable);
        }
        
        /// <summary>
        /// 修改其他近似表
        /// </summary>
        /// <param name="letter"></param>
        private void ModifyOtherTable(string letter)
        {
            ModifyPhoneticizeTable(letter, OtherTable);
        }

        /// <summary>
        /// 先根据“相似性表”查出相似关系，按双向关系，直接对修改表进行修改
        /// </summary>
        /// <param name="letter"></param>
        private void ModifyPhoneticizeTable(string letter, Dictionary<string, int> modifyTable)
        {
            // The letter's code is copied onto its partner. With Z enabled, Zh (68) takes Z's code
            // 65. If Zh is also enabled, whichever runs second copies that same shared code back,
            // so both end up equal in either order. Letters absent from a given table, such as
            // initials sent to the syllable table, change nothing.
            if (positiveSimilarTable.ContainsKey(letter) && modifyTable.ContainsKey(letter))
            {
                int code = modifyTable[letter];
                string similar = positiveSimilarTable[letter];
                modifyTable[similar] = code;
            }
        }
        #endregion

        #region 生成近似表
       
        /// <summary>
        /// 转换拼音为拼音近似代码
        /// </summary>
        /// <param name="pinYin"></param>
        /// <returns></returns>
        public string GetPhoneticCode(string pinYin)
        {
            // Matching is case-sensitive, so the vowel-led entries match only a pinyin holding
            // such a capital. A match yields a two-digit code plus "000"; for example, "An" gives
            // "32000".
            string pinYinCode = CodeOtherPinYin(pinYin);
            if (!string.IsNullOrEmpty(pinYinCode))
            {
                return pinYinCode;
            }

            //处理声母
            for (int i = Initials.Length - 1; i >= 0; i--)
            {
                if (pinYin.Contains(Initials[i]))
                {
                    string tempStr = Initials[i];
                    pinYinCode += InitialsTable[tempStr];
                    pinYin.Remove(pinYin.IndexOf(tempStr), tempStr.Length);
                    break;
                }
            }

            //处理韵母拼音去声调
            for (int i = Syllable.Length - 1; i >= 0; i--)
            {
                if (pinYin.Contains(Syllable[i]))
                {
                    string tempStr = Syllable[i];
                    pinYinCode += SyllableTable[tempStr];
                    pinYin.Remove(pinYin.IndexOf(tempStr), tempStr.Length);
                    break;
                }
            }
            return pinYinCode; 
        }

       /// <summary>
       /// 对不是拼音的字符进行编码
       /// </summary>
       /// <param name="pinYin"></param>
       /// <returns></returns>
        private string CodeOtherPinYin(string pinYin)
        {
            // Scanning from the end means "Ang" is tried before "An", and "Eng" before "En" and
            // "E".
            for (int i = OtherPinYin.Length - 1; i >= 0; i--)
            {
                if (pinYin.Contains(OtherPinYin[i]))
                {
                     return OtherTable[OtherPinYin[i]] + "000";
                }
            }
            return "";      
        }

        /// <summary>
        /// 拼音到拼音近似代码编码表
        /// </summary>
        static Dictionary<string, string> ApproPhoneticTable
            = new Dictionary<string, string>();

        /// <summary>
        /// 重新编码编码近似表
        /// </summary>
        private void RecodePhoneticizeToApproTable()
       {
           // Clearing first lets this run repeatedly, but Add still throws if PhoneticizeValue
           // holds the same pinyin twice.
           ApproPhoneticTable.Clear();
           foreach(string pinYin in CourHotWordDefine.PhoneticizeValue)
           {
               string phoneticCode = GetPhoneticCode(pinYin);
               ApproPhoneticTable.Add(pinYin, phoneticCode);
           }
       }

        #endregion

        /// <summary>
        /// 供热词类调用，获取拼音近似表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetApproPhonceticTable()
        {

            // The live static dictionary is returned, so callers see later rebuilds and any change
            // they make to it.
            return ApproPhoneticTable;
        }
        #endregion
    }
}
