/*
 * Supplies the tables used to turn hot words into pinyin codes, all held in static fields. The
 * syllable list and digit map are fixed in code. The polyphone table is read once from
 * PolyphoneChinese.txt beside the executable when the class is first used. Static initializers run
 * in declaration order, so polyphoneFilePath is set before LoadPolyphoneTable reads it; moving the
 * table above the path would pass null, and File.Exists(null) is false, leaving the table empty.
 * Assigning polyphoneFilePath later does not reload the table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CommonTools.Provider
{
    /// <summary>
    /// Tables behind the fuzzy-pinyin hot-word codes: the toneless pinyin syllables, the digits'
    /// pinyin, the polyphone table read from PolyphoneChinese.txt, and the hot-word length limits.
    /// </summary>
    public class CourHotWordDefine
    {
        /// <summary>
        /// 热词最少汉字数
        /// </summary>
        public static int HotWordLengthMinLimit = 2;

        /// <summary>
        /// 热词最大长度
        /// </summary>
        public static int HotWordLengthMaxLimit = 20;

        /// <summary>
        /// 多音字表文件，每行"汉字=拼音"
        /// </summary>
        public static string polyphoneFilePath = AppDomain.CurrentDomain.BaseDirectory + "PolyphoneChinese.txt";

        /// <summary>
        /// 全部不带声调的拼音，首字母大写，ü写作v
        /// </summary>
        public static readonly string[] PhoneticizeValue = new string[] {
            "A", "Ai", "An", "Ang", "Ao", "Ba", "Bai", "Ban", "Bang", "Bao", "Bei", "Ben", "Beng", "Bi",
            "Bian", "Biang", "Biao", "Bie", "Bin", "Bing", "Bo", "Bu", "Ca", "Cai", "Can", "Cang", "Cao",
            "Ce", "Cei", "Cen", "Ceng", "Cha", "Chai", "Chan", "Chang", "Chao", "Che", "Chen", "Cheng", "Chi",
            "Chong", "Chou", "Chu", "Chua", "Chuai", "Chuan", "Chuang", "Chui", "Chun", "Chuo", "Ci", "Cong",
            "Cou", "Cu", "Cuan", "Cui", "Cun", "Cuo", "Da", "Dai", "Dan", "Dang", "Dao", "De", "Den", "Deng",
            "Di", "Dian", "Diao", "Die", "Din", "Ding", "Diu", "Dong", "Dou", "Du", "Duan", "Dui", "Dun",
            "Duo", "E", "Ei", "En", "Eng", "Er", "Fa", "Fan", "Fang", "Fei", "Fen", "Feng", "Fiao", "Fo",
            "Fou", "Fu", "Ga", "Gai", "Gan", "Gang", "Gao", "Ge", "Gei", "Gen", "Geng", "Gong", "Gou", "Gu",
            "Gua", "Guai", "Guan", "Guang", "Gui", "Gun", "Guo", "Ha", "Hai", "Han", "Hang", "Hao", "He",
            "Hei", "Hen", "Heng", "Hm", "Hong", "Hou", "Hu", "Hua", "Huai", "Huan", "Huang", "Hui", "Hun",
            "Huo", "Ji", "Jia", "Jian", "Jiang", "Jiao", "Jie", "Jin", "Jing", "Jiong", "Jiu", "Ju", "Juan",
            "Jue", "Jun", "Ka", "Kai", "Kan", "Kang", "Kao", "Ke", "Kei", "Ken", "Keng", "Kong", "Kou", "Ku",
            "Kua", "Kuai", "Kuan", "Kuang", "Kui", "Kun", "Kuo", "La", "Lai", "Lan", "Lang", "Lao", "Le",
            "Lei", "Leng", "Li", "Lia", "Lian", "Liang", "Liao", "Lie", "Lin", "Ling", "Liu", "Lo", "Long",
            "Lou", "Lu", "Luan", "Lun", "Luo", "Lv", "Lve", "M", "Ma", "Mai", "Man", "Mang", "Mao", "Me",
            "Mei", "Men", "Meng", "Mi", "Mian", "Miao", "Mie", "Min", "Ming", "Miu", "Mo", "Mou", "Mu", "N",
            "Na", "Nai", "Nan", "Nang", "Nao", "Ne", "Nei", "Nen", "Neng", "Ni", "Nian", "Niang", "Niao",
            "Nie", "Nin", "Ning", "Niu", "Nong", "Nou", "Nu", "Nuan", "Nun", "Nuo", "Nv", "Nve", "O", "Ou",
            "Pa", "Pai", "Pan", "Pang", "Pao", "Pei", "Pen", "Peng", "Pi", "Pian", "Piao", "Pie", "Pin",
            "Ping", "Po", "Pou", "Pu", "Qi", "Qia", "Qian", "Qiang", "Qiao", "Qie", "Qin", "Qing", "Qiong",
            "Qiu", "Qu", "Quan", "Que", "Qun", "Ran", "Rang", "Rao", "Re", "Ren", "Reng", "Ri", "Rong", "Rou",
            "Ru", "Rua", "Ruan", "Rui", "Run", "Ruo", "Sa", "Sai", "San", "Sang", "Sao", "Se", "Sen", "Seng",
            "Sha", "Shai", "Shan", "Shang", "Shao", "She", "Shei", "Shen", "Sheng", "Shi", "Shou", "Shu",
            "Shua", "Shuai", "Shuan", "Shuang", "Shui", "Shun", "Shuo", "Si", "Song", "Sou", "Su", "Suan",
            "Sui", "Sun", "Suo", "Ta", "Tai", "Tan", "Tang", "Tao", "Te", "Teng", "Ti", "Tian", "Tiao", "Tie",
            "Ting", "Tong", "Tou", "Tu", "Tuan", "Tui", "Tun", "Tuo", "Wa", "Wai", "Wan", "Wang", "Wei",
            "Wen", "Weng", "Wo", "Wong", "Wu", "Xi", "Xia", "Xian", "Xiang", "Xiao", "Xie", "Xin", "Xing",
            "Xiong", "Xiu", "Xu", "Xuan", "Xue", "Xun", "Ya", "Yan", "Yang", "Yao", "Ye", "Yi", "Yin", "Ying",
            "Yo", "Yong", "You", "Yu", "Yuan", "Yue", "Yun", "Za", "Zai", "Zan", "Zang", "Zao", "Ze", "Zei",
            "Zen", "Zeng", "Zha", "Zhai", "Zhan", "Zhang", "Zhao", "Zhe", "Zhen", "Zheng", "Zhi", "Zhong",
            "Zhou", "Zhu", "Zhua", "Zhuai", "Zhuan", "Zhuang", "Zhui", "Zhun", "Zhuo", "Zi", "Zong", "Zou",
            "Zu", "Zuan", "Zui", "Zun", "Zuo"
        };

        /// <summary>
        /// 数字的拼音
        /// </summary>
        public static readonly Dictionary<string, string> DigitPhoneticize = new Dictionary<string, string>()
        {
            {"0", "Ling"}, {"1", "Yi"}, {"2", "Er"}, {"3", "San"}, {"4", "Si"},
            {"5", "Wu"}, {"6", "Liu"}, {"7", "Qi"}, {"8", "Ba"}, {"9", "Jiu"}
        };

        /// <summary>
        /// 多音字表，从文件导入
        /// </summary>
        public static readonly Dictionary<string, string> PolyphoneChineseTable = LoadPolyphoneTable(polyphoneFilePath);

        /// <summary>
        /// Builds the character-to-pinyin map that PolyphoneChineseTable then keeps for the life of
        /// the process.
        /// </summary>
        private static Dictionary<string, string> LoadPolyphoneTable(string path)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            // A missing file yields an empty table instead of an exception, so the class still
            // initializes.
            if (!File.Exists(path))
            {
                return table;
            }
            // An existing file that cannot be read still throws here, which fails the type's
            // initialization.
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // Splits at the first '=', so a value may itself contain '='.
                int index = line.IndexOf('=');
                // index > 0 skips blank lines, lines without '=' and lines that start with '='.
                if (index > 0)
                {
                    // Both sides are trimmed, so " 长 = Chang " stores key "长" with value "Chang";
                    // the indexer overwrites instead of throwing on a repeated character, so the
                    // last line for that character wins.
                    table[line.Substring(0, index).Trim()] = line.Substring(index + 1).Trim();
                }
            }
            return table;
        }
    }
}
