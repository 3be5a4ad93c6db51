/*
 * Keeps an in-memory table of INI sections, each holding key/value pairs, and reads and writes it
 * through static methods. The static constructor fills the shared `relations` list by calling
 * `initRelation`, which adds every section with its default values. `initRelation` then adds
 * per-microphone sections and loads the single-device and ASIO microphone keys. Lookups scan
 * `relations` in list order, so the first matching entry wins. `writeValueBySecKey` changes one
 * value and writes it to the INI file at once, while `saveConfig` writes every value held in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using Newtonsoft.Json.Linq;
using System.Net.Http;
namespace CommonTools
{
    /// <summary>
    /// 获取配置    section，key,value 父子关系
    /// </summary>
    public class IniRelations
    {
        /// <summary>
        /// Static initializers run before the static constructor body, so this instance exists
        /// before `relations` is built; every other member is static.
        /// </summary>
        static IniRelations instance = new IniRelations();

        #region   get
        /// <summary>
        /// Returns the shared instance, although every other member is reached statically.
        /// </summary>
        public static IniRelations Instace
        {
            get { return instance; }
        }
        /// <summary>
        /// Shared list of section models used by every method here; lookups take the first match,
        /// so the order of the `Add` calls decides which duplicate section is found.
        /// </summary>
        public static List<IniModels> relations;
        #endregion
        /// <summary>
        /// Rebuilds the whole table by clearing and re-adding every section, which also
        /// re-enumerates the microphones and re-reads the single-device and ASIO keys.
        /// </summary>
        public static void refresh()
        {
            initRelation();
        }
        static IniRelations()
        {
            // The capacity of 40 is only an initial size; the list grows with each microphone
            // section added later.
            relations = new List<IniModels>(40);
            initRelation();
        }

        private static void initRelation()
        {
            // Clearing first lets `refresh` call this again without stacking a second copy of
            // every section.
            relations.Clear();


            // The serial number default is empty, and the update address carries its port after
            // the colon.
            relations.Add(new IniModels(AllSections.autoUpdate_a, new KeyValuePair<string, string>[]{new KeyValuePair<string,string>(AllKeys.a_updateIp,"203.0.113.10:8196"),
             new KeyValuePair<string,string>(AllKeys.a_serialNumber,""),
             new KeyValuePair<string,string>(AllKeys.a_currentVersion,"2.5.1.11")}));
            // The description value lists the allowed client kinds for the key before it;
            // `b_description` is used again under `noUseWordSetting_j`, and `getValueByKey`
            // returns this earlier one.
            relations.Add(new IniModels(AllSections.currentClient_b, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.b_currentClientKind, "1"), new KeyValuePair<string, string>(AllKeys.b_description, "1 私有云普通版 2 私有云审委会版 3 公有云普通版") }));
            relations.Add(new IniModels(AllSections.remoteShow_c, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.c_remoteIp, ""), new KeyValuePair<string, string>(AllKeys.c_remoteStatus, "0") }));
            // The default sound path is taken from `PathProvider` each time the table is built.
            relations.Add(new IniModels(AllSections.soundSetting_d, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.d_soundPath, PathProvider.Instance.getAsrServicePath()) }));
            relations.Add(new IniModels(AllSections.engineKinds_e, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.e_currentEngine, "4") }));
            relations.Add(new IniModels(AllSections.ipAndPort_f, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.f_aLiIp, "203.0.113.11"), new KeyValuePair<string, string>(AllKeys.f_aLiPort, "80"), new KeyValuePair<string, string>(AllKeys.f_jieTongIp, "172.16.12.130"), new KeyValuePair<string, string>(AllKeys.f_jieTongPort, "12000"), new KeyValuePair<string, string>(AllKeys.t_ipAndPort, "127.0.0.1:8101") }));
            // Each rebuild creates a fresh default id: a GUID with its hyphens removed, 32 hex
            // characters.
            relations.Add(new IniModels(AllSections.hotwordSetting_g, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.g_hotwordId, Guid.NewGuid().ToString().Replace("-", "")) }));
            relations.Add(new IniModels(AllSections.volumeSetting_h, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.h_commonMinVolume, "50") }));
            relations.Add(new IniModels(AllSections.serialPortSetting_i, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.i_microphoneMarkBit, "26"), new KeyValuePair<string, string>(AllKeys.i_baudRate, "9600"), new KeyValuePair<string, string>(AllKeys.i_dataLength, "11"), new KeyValuePair<string, string>(AllKeys.i_serialIndex, "1") }));
            relations.Add(new IniModels(AllSections.noUseWordSetting_j, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.j_noUseWord, "唉,哎,嘿,啊,哦,呃,额,恩,嗯,喔,呵,啥,吁,嘘,切,哼,哈,呼,咦,呦,呀,吧,阿,嗨,嚯"), new KeyValuePair<string, string>(AllKeys.b_description, "无效词以英文逗号隔开,禁止换行，单独一个$符表示不设置无效词,空无效词表示恢复默认") }));
            relations.Add(new IniModels(AllSections.AsioMode_k, new KeyValuePair<string, string>[] 
            { new KeyValuePair<string, string>(AllKeys.k_asioOpen, "0"), new KeyValuePair<string, string>(AllKeys.k_asioMicCount, "8") 
            }));

            relations.Add(new IniModels(AllSections.committee_l, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.l_committeeRemote, "0"), new KeyValuePair<string, string>(AllKeys.l_committeeServerIp, "127.0.0.1") }));

            // Unlike most sections, subtitles are given their own file path, so writes and saves
            // for this section go to `subConfigPath`.
            relations.Add(new IniModels(AllSections.subtitles_m, InicofigHelper.subConfigPath, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.m_subHight, "26"), new KeyValuePair<string, string>(AllKeys.m_subWidth, "55"), new KeyValuePair<string, string>(AllKeys.m_subShowWay, "3"), new KeyValuePair<string, string>(AllKeys.m_subWordNum, "28"), new KeyValuePair<string, string>(AllKeys.m_subWordSize, "47"), new KeyValuePair<string, string>(AllKeys.m_subWordColor, "White"), new KeyValuePair<string, string>(AllKeys.m_subHintColor, "LightSalmon"), new KeyValuePair<string, string>(AllKeys.m_subBackColor, "Black"), new KeyValuePair<string, string>(AllKeys.m_subTrans, "0.56") }));

            // Starts with no keys; `initSigleDeviceMutiMan` fills it from `sigleDevicePath`, so it
            // must be added before that call.
            relations.Add(new IniModels(AllSections.macSingle_n, InicofigHelper.sigleDevicePath, new KeyValuePair<string, string>[] { }));
            relations.Add(new IniModels(AllSections.assiant_o, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.o_screenIndex, "-1"), new KeyValuePair<string, string>(AllKeys.o_screenCount, "-1"), new KeyValuePair<string, string>(AllKeys.o_lastPosLeft, "-1"), new KeyValuePair<string, string>(AllKeys.o_lastPosTop, "-1") }));
            // Order matters: the single-device and ASIO steps look up sections added above, and
            // `getIniModelBySec` throws if they are missing.
            initMicConfig();
            initSigleDeviceMutiMan();
            initAsioMic();
            initFuzzyConfig();

            // This is a second `fuzzy_p` entry after the one from `initFuzzyConfig`;
            // `getValueBySecKey` can reach keys in both, but `getIniModelBySec` and
            // `writeValueBySecKey` use only the first.
            relations.Add(new IniModels(AllSections.fuzzy_p, new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(AllKeys.p_polyponySwitch, "0"), new KeyValuePair<string, string>(AllKeys.p_totalSwitch, "1") }));
            relations.Add(new IniModels(AllSections.selfLearn_q, new KeyValuePair<string, string>[] {
            new KeyValuePair<string, string>(AllKeys.q_ServerIp,  "http://203.0.113.12:83/api/ner") }));
            relations.Add(new IniModels(AllSections.deviceType_x, new KeyValuePair<string, string>[] {
            new KeyValuePair<string, string>(AllKeys.x_type, "2") }));
            relations.Add(new IniModels(AllSections.wordSide_r, new KeyValuePair<string, string>[] {
            new KeyValuePair<string, string>(AllKeys.r_fontSize, "16") }));

            // `about_s` is added twice, once per key; a write to `s_belongInfo` goes to this first
            // entry and adds the key there.
            relations.Add(new IniModels(AllSections.about_s, new KeyValuePair<string, string>[] {
            new KeyValuePair<string, string>(AllKeys.s_courInfo, "暂无信息") }));
            relations.Add(new IniModels(AllSections.about_s, new KeyValuePair<string, string>[] {
            new KeyValuePair<string, string>(AllKeys.s_belongInfo, "暂无信息") }));
        }

        private static void initFuzzyConfig()
        {
            // Builds the fuzzy section from the key/value set in `AllKeys.p_FuzzyMap`; this
            // becomes the first `fuzzy_p` in the list.
            relations.Add(new IniModels(AllSections.fuzzy_p, AllKeys.p_FuzzyMap));
            getIniModelBySec(AllSections.fuzzy_p);
        }


        private static void initMicConfig()
        {
            // Each microphone name becomes its own section name.
            ArrayList all = GetConfigHelper.GetAllMicName();
            // The counter runs across all microphones and rises by three per microphone: the first
            // gets roles 1, 2 and 3, and the second gets 4, 5 and 6.
            int i = 1;
            foreach (var name in all)
            {
                // C# evaluates the array initializer from left to right, so the single, left and
                // right role names take consecutive numbers.
                relations.Add(new IniModels(name.ToString(), new KeyValuePair<string, string>[] {
                        new KeyValuePair<string,string>(AllKeys.soundTrack, "1"),

                        new KeyValuePair<string, string>(AllKeys.singleTrackName,"单声道角色"+i++),
                        new KeyValuePair<string, string>(AllKeys.leftTrackName,"左声道角色"+i++),
                        new KeyValuePair<string, string>(AllKeys.rightTrackName,"右单声道角色"+i++),
                        new KeyValuePair<string, string>(AllKeys.microphoneMinVolume, "50")
                            }

                    ));
            }
        }
        public static IniModels getIniModelBySec(string sec)
        {
            // `First` throws if no section matches, so callers must only ask for sections that
            // were added.
            return relations.First(a => a.section == sec);
        }
        private static void initSigleDeviceMutiMan()
        {
            // Reads every raw "key=value" line of the section from the single-device file.
            string[] cfg = InicofigHelper.ReadIniAllKeys(AllSections.macSingle_n, InicofigHelper.sigleDevicePath);
            IniModels o = getIniModelBySec(AllSections.macSingle_n);

            foreach (var v in cfg)
            {
                // The line is split at its first '=': "a=b=c" gives key "a" and value "b=c".
                string key = v.Substring(0, v.IndexOf("="));
                string value = v.Substring(v.IndexOf("=") + 1);
                // The keys are added to the model already in `relations`, so lookups by section
                // see them.
                o.keyValues.Add(key, value);
            }


        }
        public static void initAsioMic()
        {
            // The count comes from the in-memory table, with a default of "8"; a non-numeric value
            // makes `Convert.ToInt32` throw.
            int count = Convert.ToInt32(getValueBySecKey(AllSections.AsioMode_k, AllKeys.k_asioMicCount));

            IniModels model = getIniModelBySec(AllSections.AsioMode_k);
            for (int i = 1; i <= count; i++)
            {
                // Number plus string is concatenation, so the keys are `1` + `k_asioMicName` up to
                // count + `k_asioMicName`.
                string keyname = i + AllKeys.k_asioMicName;
                string value = InicofigHelper.ReadIniKeys(AllSections.AsioMode_k, keyname, "");
                // A missing or empty stored name falls back to "麦" plus the index, for example
                // "麦3".
                if (string.IsNullOrEmpty(value))
                {
                    value = "麦" + i;
                }
                model.keyValues.Add(keyname, value);
            }
        }

        public static string getValueBySecKey(string section, string key)
        {
            // Wraps the three-argument overload and drops its found flag, so a missing key and an
            // empty value both return "".
            bool a;
            return getValueBySecKey(section, key, out a);
        }

        //select value from dic where key = key
        public static string getValueByKey(string key)
        {
            // Finds the first section that has the key and then reads from it; if no section has
            // the key, the section is empty and the result is "".
            return getValueBySecKey(getSectionByKey(key), key);
        }

        //有值，写入满足section 满足key的 value，无覆盖，有覆盖 section 不存在直接报错，key不存在创建
        public static void writeValueBySecKey(string section, string key, string value)
        {
            // Only the first model with this section name is used, so a duplicated section
            // receives all writes in its first entry.
            IniModels model = relations.FirstOrDefault(a => a.section == section);
            if (model == null)
            {
                MyLog.Log4.Log.Error(typeof(IniModels), "section " + section + "不存在，无法写入。");
                return;
            }
            // An existing key is overwritten and a new key is added, so a section can gain keys it
            // did not have by default.
            if (model.keyValues.ContainsKey(key))
            {
                model.keyValues[key] = value;
            }
            else
            {
                model.keyValues.Add(key, value);
            }
            // Writes this one value to the model's own INI file straight away, without waiting for
            // `saveConfig`.
            InicofigHelper.WriteIniKeys(section, key, value, model.IniPath);
        }

        public static void clearKeyAndValuse(string section)
        {
            IniModels model = relations.FirstOrDefault(a => a.section == section);
            if (model == null)
            {
                MyLog.Log4.Log.Error(typeof(IniModels), "section " + section + "不存在，无法写入。");
                return;
            }
            // Only the in-memory keys of the first matching section are removed; the file is not
            // touched here.
            model.keyValues.Clear();
        }

        //从字典中找，select value from dic where section = sec and key = key;
        //如果添加了key 字典也能找出
        public static string getValueBySecKey(string section, string key, out bool isFound)
        {

            // Scans every model in order instead of stopping at the first with this section name,
            // so keys in a later duplicate section such as the second `fuzzy_p` can still be
            // found.
            foreach (var rela in relations)
            {
                if (rela.section == section && rela.keyValues.ContainsKey(key))
                {
                    isFound = true;
                    return rela.keyValues[key];
                }
            }
            // The flag tells a missing key apart from a key stored with an empty value, since both
            // return "".
            isFound = false;
            return "";
        }

        //select section from dic where key = key
        public static string getSectionByKey(string key)
        {
            // Returns the first section holding the key, or an empty string if none does; for a
            // key present in two sections, the earlier one is returned.
            IniModels model = relations.FirstOrDefault(a => a.keyValues.ContainsKey(key));
            if (model == null)
            {
                return string.Empty;
            }
            return model.section;
        }
        /// <summary>
        /// 写入文件  保存配置
        /// </summary>
        public static void saveConfig()
        {
            // Writes every in-memory key of every model back to that model's own INI path.
            foreach (var item in relations)
            {
                foreach (var kv in item.keyValues)
                {
                    // The value is looked up again by section and key rather than taken from `kv`,
                    // so for a duplicated section the first model holding the key supplies it.
                    InicofigHelper.WriteIniKeys(item.section, kv.Key, getValueBySecKey(item.section, kv.Key), item.IniPath);
                }

            }

        }
    }
}
