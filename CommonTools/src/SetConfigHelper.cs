/*
 * Persists application settings by writing string values into INI sections through
 * IniRelations.writeValueBySecKey, one public static setter per setting, with no validation or
 * conversion of the value passed in. Most setters fix both the section and the key, but some build
 * the key from an argument or let the caller pick the section, so one key name can repeat under
 * several sections. writeServerConfigs copies a batch of server-supplied name/value pairs into
 * whichever local sections already hold those names, and asynInitConfig runs that on a background
 * task. Two setters toggle a debug switch by creating or deleting a file rather than writing a
 * key.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
namespace CommonTools
{
    public class SetConfigHelper
    {
        /// <summary>
        /// Read once, when the class is first touched, so a later change to
        /// InicofigHelper.subConfigPath does not reach this copy.
        /// </summary>
        static string configPath = InicofigHelper.subConfigPath;

        public static void SetVolumeSetting(string volume)
        {
            IniRelations.writeValueBySecKey(AllSections.volumeSetting_h, AllKeys.h_commonMinVolume, volume);
        }

        //设置引擎选择
        public static void SetEngineSetting(string engineSelect)
        {
            IniRelations.writeValueBySecKey(AllSections.engineKinds_e, AllKeys.e_currentEngine, engineSelect);
        }

        //设置自动更新
        public static void SetCurrentVersion(string version)
        {
            IniRelations.writeValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_currentVersion, version);
        }

        //设置ip
        public static void SetIpAdressSetting(string ipAddress, string edition)
        {
            // The key is the edition string with a fixed suffix appended, so each edition gets its
            // own address entry in the same section.
            IniRelations.writeValueBySecKey(AllSections.ipAndPort_f, edition + "Ip", ipAddress);
        }
        public static void SetUpdateAdressSetting(string adress)
        {
            // Writes the same section and key as SetConfigUrl, so whichever of the two runs last
            // decides the stored address.
            IniRelations.writeValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_updateIp, adress);
        }
        public static void SetPortSetting(string port, string edition)
        {
            // Uses the same edition-plus-suffix pattern as SetIpAdressSetting, with a different
            // suffix, so an edition's address and port sit side by side.
            IniRelations.writeValueBySecKey(AllSections.ipAndPort_f, edition + "端口", port);
        }

        public static void SetShowDosSetting()
        {
            // This switch lives in whether debug.ini exists, not in an INI value, and
            // SetHidenDosSetting undoes it by deleting the same file name.
            InicofigHelper.CreatFile("debug.ini");
        }
        public static void SetConfigUrl(string url)
        {
            IniRelations.writeValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_updateIp, url);
        }
        public static void SetHidenDosSetting()
        {
            InicofigHelper.DeleteFile("debug.ini");
        }

        public static void SetConfigSn(string sn)
        {
            IniRelations.writeValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_serialNumber, sn);
        }

        /// <summary>
        /// 设置客户端关键字
        /// </summary>
        /// <param name="edition"></param>
        public static void SetEditionSetting(string edition)
        {
            IniRelations.writeValueBySecKey(AllSections.currentClient_b, AllKeys.b_currentClientKind, edition);
        }

        //创建远程关键字
        public static void SetRemoteSetting(string remoteSet)
        {
            IniRelations.writeValueBySecKey(AllSections.remoteShow_c, AllKeys.c_remoteStatus, remoteSet);

        }
        //远程ip
        public static void SetRemoteIpSetting(string remoteIp)
        {
            IniRelations.writeValueBySecKey(AllSections.remoteShow_c, AllKeys.c_remoteIp, remoteIp);
        }
        //创建库存储路径关键字
        public static void SetAudioSavePath(string path)
        {
            IniRelations.writeValueBySecKey(AllSections.soundSetting_d, AllKeys.d_soundPath, path);
        }
        //委员机的特殊配置
        public static void SetCommitteeRemote(string remoteSwitch)
        {
            IniRelations.writeValueBySecKey(AllSections.committee_l, AllKeys.l_committeeRemote, remoteSwitch);
        }

        public static void SetCommitteeRemoteIp(string ipAddress)
        {
            IniRelations.writeValueBySecKey(AllSections.committee_l, AllKeys.l_committeeServerIp, ipAddress);
        }

        public static void SetAsioSwitch(string asioSwitch)
        {
            IniRelations.writeValueBySecKey(AllSections.AsioMode_k, AllKeys.k_asioOpen, asioSwitch);
        }

        public static void SetAsioMacNum(string asioMicCount)
        {
            IniRelations.writeValueBySecKey(AllSections.AsioMode_k, AllKeys.k_asioMicCount, asioMicCount);
        }

        public static void SetAsioMacName(string asioNameNum, string asioMicName)
        {
            // The key is built per microphone. For example, asioNameNum "2" gives a key of "2"
            // followed by the value of AllKeys.k_asioMicName, so each numbered microphone keeps
            // its own name entry.
            IniRelations.writeValueBySecKey(AllSections.AsioMode_k, asioNameNum + AllKeys.k_asioMicName, asioMicName);
        }

        /// <summary>
        /// 批量写入服务器配置
        /// </summary>
        /// <param name="configs"></param>
        public static void writeServerConfigs(List<ServerConfigModel> configs)
        {
            string section;
            string configValue;
            foreach (ServerConfigModel config in configs)
            {
                // The section is found from the key name alone. A name that no local section holds
                // comes back empty and is skipped, so unknown server settings are dropped instead
                // of being added.
                section = IniRelations.getSectionByKey(config.cName);
                if(string.IsNullOrEmpty(section))
                {
                    continue;
                }
                configValue = IniRelations.getValueBySecKey(section, config.cName);
                // Entries go in list order, so if a name appears twice the later value is the one
                // left in the file. An empty list writes nothing, and a null list throws when the
                // foreach starts.
                IniRelations.writeValueBySecKey(section, config.cName, config.cValue);
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static void asynInitConfig()
        {
            // Fire-and-forget: the method returns before any write happens and gives the caller no
            // task to wait on, so exceptions inside the task never reach the caller. These writes
            // can also run at the same time as other setters.
            Task.Factory.StartNew(() =>
            {
                writeServerConfigs(GetConfigHelper.getAllServerConfig(""));
            });
        }
        //保存模糊搜索配置项
        public static void SetFuzzyOption(Dictionary<string, string> optionList)
        {
            // Each dictionary entry becomes its own key in the fuzzy section. Dictionary keys are
            // unique, so no key is written twice in one call, and an empty dictionary changes
            // nothing.
            foreach (var option in optionList)
            {
                IniRelations.writeValueBySecKey(AllSections.fuzzy_p, option.Key, option.Value);
            }
        }
        //配置模糊搜索的多音字开关
        public static void SetFuzzyPolyphony(string polyphonySwitch)
        {
            IniRelations.writeValueBySecKey(AllSections.fuzzy_p, AllKeys.p_polyponySwitch, polyphonySwitch);
        }

        //配置模糊搜索--总开关
        public static void SetFuzzyTotalSwitch(string totalSwitch)
        {
            IniRelations.writeValueBySecKey(AllSections.fuzzy_p, AllKeys.p_totalSwitch, totalSwitch);
        }
        #region 配置字幕

        /// <summary>
        /// 设置字幕宽度
        /// </summary>
        /// <param name="maxLength"></param>
        public static void SetSubtitlWidth(string maxLength)
        {
            // Width, height and the other subtitle values are stored as the caller's raw strings.
            // Whatever parses them later has to cope with text that is not a number.
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWidth, maxLength);
        }

        /// <summary>
        /// 设置字幕高度
        /// </summary>
        /// <param name="maxLength"></param>
        public static void SetSubtitlHeight(string maxLength)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subHight, maxLength);
        }
        /// <summary>
        /// 设置支持字数最大长度
        /// </summary>
        /// <param name="maxLength"></param>
        public static void SetSubtitleMaxFontLength(string maxLength)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWordNum, maxLength);
        }
        /// <summary>
        /// 设置字幕字体颜色
        /// </summary>
        /// <param name="fontColor"></param>
        public static void SetSubtitleFontColor(string fontColor)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWordColor, fontColor);
        }
        /// <summary>
        /// 设置字幕模糊匹配字体颜色
        /// </summary>
        /// <param name="hintColor"></param>
        public static void SetSubtitleHintFontColor(string hintColor)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subHintColor, hintColor);
        }
        /// <summary>
        /// 设置字幕背景颜色
        /// </summary>
        /// <param name="hintColor"></param>
        public static void SetSubtitleBackgroundColor(string hintColor)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subBackColor, hintColor);
        }
        /// <summary>
        /// 设置字幕窗体透明度
        /// </summary>
        /// <param name="opacity"></param>
        public static void SetSubtitleOpacity(string opacity)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subTrans, opacity);
        }

        public static void SetSubtitleShowModel(string showModel)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subShowWay, showModel);
        }
        public static void SetSubtitleFontSize(string fontSize)
        {
            IniRelations.writeValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWordSize, fontSize);
        }
        #endregion

        public static void SetWordVoiceType(string selection, string kindOfVoice)
        {
            // Here the caller supplies the section, so the same track keys can hold different
            // values under different sections.
            IniRelations.writeValueBySecKey(selection, AllKeys.soundTrack, kindOfVoice);
        }
        public static void SetWordSingleRollName(string selection, string roleName)
        {
            IniRelations.writeValueBySecKey(selection, AllKeys.singleTrackName, roleName);
        }
        public static void SetWordLeftRollName(string selection, string roleName)
        {
            IniRelations.writeValueBySecKey(selection, AllKeys.leftTrackName, roleName);
        }
        public static void SetWordRightRollName(string selection, string roleName)
        {
            IniRelations.writeValueBySecKey(selection, AllKeys.rightTrackName, roleName);
        }
        public static void SetWordMacVolume(string selection, string volume)
        {
            // Same caller-chosen section pattern as the track setters, holding that section's
            // minimum microphone volume.
            IniRelations.writeValueBySecKey(selection, AllKeys.microphoneMinVolume, volume);
        }
        public static void SetWordMultiPeople(string key, string value)
        {
            // The caller picks the key inside a fixed section, so any number of entries can be
            // stored there without a matching AllKeys constant.
            IniRelations.writeValueBySecKey(AllSections.macSingle_n, key, value);
        }
        public static void SetWordAllManText(string writeString)
        {
            // Hands the whole string to MicRoleName.writeALLMan with true, so how it is stored
            // depends on that method, not on IniRelations.
            MicRoleName.writeALLMan(writeString, true);
        }

        public static void SetWordSideFontSize(string size)
        {
            IniRelations.writeValueBySecKey(AllSections.wordSide_r, AllKeys.r_fontSize, size);
        }

        /// <summary>
        /// 设置侧屏最后位置
        /// </summary>
        /// <param name="left"></param>
        /// <param name="top"></param>            
        public static void Spirit_SetLastPosition(int screenIndex, int screenCount, int left, int top)
        {
            // Four separate writes, not one atomic update. A reader that runs between them, or a
            // failure partway through, can see a screen index, count and position that were never
            // saved together.
            IniRelations.writeValueBySecKey(AllSections.assiant_o, AllKeys.o_screenIndex, screenIndex.ToString());
            IniRelations.writeValueBySecKey(AllSections.assiant_o, AllKeys.o_screenCount, screenCount.ToString());
            IniRelations.writeValueBySecKey(AllSections.assiant_o, AllKeys.o_lastPosLeft, left.ToString());
            IniRelations.writeValueBySecKey(AllSections.assiant_o, AllKeys.o_lastPosTop, top.ToString());

        }
    }
}
