/*
 * Reads the application's settings through IniRelations by section and key constants, mostly
 * returning the raw strings. It also lists Windows wave-in microphones, finds the local IPv4
 * address, keeps the ASR server address file filled in, fetches the server-side configuration list
 * over HTTP, and tracks which roles may not speak. The getters keep no cache of their own, so each
 * call goes back to IniRelations. The forbidden-role list is the only state held here, in a static
 * list that lasts for the process. Numbers are parsed in a few places with Convert.ToInt32, which
 * throws on non-numeric text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using MyLog.Log4;
using System.Windows.Forms;
using System.Net;
using System.Collections;
using Newtonsoft.Json;
using CommonTools.Model;
using System.Runtime.InteropServices;

namespace CommonTools
{
    /// <summary>
    /// Mirrors the Win32 WAVEINCAPS layout so that a wave-in device's capabilities can be
    /// marshalled. The field order and types must stay as they are for the native layout to match.
    /// </summary>
    public struct WAVEINCAPS
    {
        public ushort wMid;
        public ushort wPid;
        public uint vDriverVersion;
        /// <summary>
        /// The device name arrives as an inline buffer of 32 characters, which the marshaller turns
        /// into a managed string.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szPname;
        public Int32 dwFormats;
        public ushort wChannels;
        public ushort wReserved1;
    };

    /// <summary>
    /// All codes are negative and each value is distinct, so changing a number changes which
    /// failure it reports.
    /// </summary>
    public enum errorCode
    { bufferFull = -2, cannotOpenAsr = -3, volumeTooSmall = -4, noMicrophone = -5, connectFailWithServer = -6, heartbeat = -7, audioCollectionError = -8, NoAsioMic = -9, AsioMicOpenFailed = -10, asrUnExpectedExit = -1,noConfigOpenMic=-11 };

    public class GetConfigHelper
    {
        /// <summary>
        /// Route appended to the client base URL by getAllServerConfig when no URL is given.
        /// </summary>
        public const string httpRoute = "getAllConfig";

        /// <summary>
        /// 获得ip.ini的配置路径
        /// </summary>
        private static string subConfigPath = InicofigHelper.subConfigPath;

        /// <summary>
        /// 是否生效过
        /// </summary>
        public static bool isValueChanged = false;


        #region 基本配置
        public static string GetVolumeSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.volumeSetting_h, AllKeys.h_commonMinVolume);
        }

        public static string GetEngineSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.engineKinds_e, AllKeys.e_currentEngine);
        }

        public static string GetUpdateAdressSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_updateIp);
        }

        /// <summary>
        /// The key is built from the engine name: engine "X" reads key "XIp" in the ipAndPort
        /// section. GetPortSetting pairs with it, using the suffix 端口 on the same name.
        /// </summary>
        public static string GetIpAdressSetting(string engion)
        {
            return IniRelations.getValueBySecKey(AllSections.ipAndPort_f, engion + "Ip");
        }

        public static string GetPortSetting(string engion)
        {
            return IniRelations.getValueBySecKey(AllSections.ipAndPort_f, engion + "端口");
        }

        public static bool GetShowDosSetting()
        {
            // Debug output is switched by whether debug.ini exists, not by a value inside the
            // settings.
            return InicofigHelper.IsFileExist("debug.ini");
        }

        public static string GetSerialNumber()
        {
            return IniRelations.getValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_serialNumber);
        }

        /// <summary>
        /// 许可证专用， 获取当前用户所在的httpAddress
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateUrl()
        {
            // Reads the same section and key as GetUpdateAdressSetting.
            return IniRelations.getValueBySecKey(AllSections.autoUpdate_a, AllKeys.a_updateIp);
        }

        public static string GetCommonTone()
        {
            return IniRelations.getValueBySecKey(AllSections.noUseWordSetting_j, AllKeys.j_noUseWord);
        }

        //getCurrentClientKind
        public static string GetEditionSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.currentClient_b, AllKeys.b_currentClientKind);
        }

        public static string GetRemoteSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.remoteShow_c, AllKeys.c_remoteStatus);
        }


        public static string GetRemoteIpSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.remoteShow_c, AllKeys.c_remoteIp);
        }

        public static string GetAudioSavePath()
        {
            return IniRelations.getValueBySecKey(AllSections.soundSetting_d, AllKeys.d_soundPath);
        }
        #endregion

        #region 委员会配置

        public static string GetCommitteeRemoteSetting()
        {
            return IniRelations.getValueBySecKey(AllSections.committee_l, AllKeys.l_committeeRemote);
        }
        public static string GetCommitteeIp()
        {
            return IniRelations.getValueBySecKey(AllSections.committee_l, AllKeys.l_committeeServerIp);
        }
        public static List<string> GetLocalHotWord()
        {
            // Hot words come from the HotWord model singleton rather than from the settings file.
            return CommonTools.Model.HotWord.Instance.AllHotWord;
        }

        #endregion

        public static string GetAsioSwitch()
        {
            return IniRelations.getValueBySecKey(AllSections.AsioMode_k, AllKeys.k_asioOpen);
        }
        public static string GetAsioMacNum()
        {
            return IniRelations.getValueBySecKey(AllSections.AsioMode_k, AllKeys.k_asioMicCount);
        }

        public static string GetAsioMacName(string NameNum)
        {
            return IniRelations.getValueBySecKey(AllSections.AsioMode_k, NameNum + AllKeys.k_asioMicName);
        }

        public static ArrayList GetAllAsioMacName()
        {

            // A null count becomes 0 and gives an empty list. Non-numeric text throws
            // FormatException, which is not caught here.
            int asioMicCount = Convert.ToInt32(GetAsioMacNum());
            ArrayList asioMicNames = new ArrayList();
            for (int i = 0; i < asioMicCount; i++)
            {
                // Names are numbered from 1. With a count of 2, the keys read are
                // "1"+k_asioMicName and "2"+k_asioMicName, in that order.
                asioMicNames.Add(GetAsioMacName((i + 1).ToString()));
            }
            return asioMicNames;
        }

        #region 模糊读取
        public static Dictionary<string, string> GetFuzzyOption()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            // There is one entry per key of AllKeys.p_FuzzyMap, each read from the fuzzy section
            // under that same key.
            foreach (var map in AllKeys.p_FuzzyMap.Keys)
            {
                string keyValue = IniRelations.getValueBySecKey(AllSections.fuzzy_p, map);
                result.Add(map, keyValue);
            }
            return result;
        }
        public static string GetFuzzyTotalSwitch()
        {
            return IniRelations.getValueBySecKey(AllSections.fuzzy_p, AllKeys.p_totalSwitch);
        }
        public static string GetFuzzyPolyphonySwitch()
        {
            return IniRelations.getValueBySecKey(AllSections.fuzzy_p, AllKeys.p_polyponySwitch);
        }

        #endregion

        #region 字幕设置
        public static string GetSubtitleWidth()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWidth);
        }
        public static string GetSubtitleHeight()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subHight);
        }
        public static string GetSubtitleShowModel()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subShowWay);
        }
        public static string GetSubtitleMaxFontLength()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWordNum);
        }
        public static string GetSubtitleFontSize()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWordSize);
        }
        public static string GetSubtitleFontColor()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subWordColor);
        }
        public static string GetSubtitleHintFontColor()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subHintColor);
        }
        public static string GetSubtitleBackgroundColor()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subBackColor);
        }
        public static string GetSubtitleOpacity()
        {
            return IniRelations.getValueBySecKey(AllSections.subtitles_m, AllKeys.m_subTrans);
        }

        #endregion

        #region 通用麦克风
        public static ArrayList GetAllMicName()
        {
            // waveInGetNumDevs gives the number of wave-in devices. Each index from 0 to count-1
            // is then asked for its name, so a name's list position matches its device index.
            uint count = InicofigHelper.waveInGetNumDevs();
          
            ArrayList names = new ArrayList();
            for (int i = 0; i < count; i++)
            {
                string micName = InicofigHelper.GetMicphoneName(i);
                names.Add(micName);
            }
            return names;
        }
        #endregion

        #region 单录音词条
        /// <summary>
        /// 获取所选词条配置所设置的语音录制通道
        /// </summary>
        /// <param name="selection">词条选择</param>
        /// <returns></returns>
        public static string GetWordVoiceType(string selection)
        {
            // The section is the caller's selection rather than a fixed constant. Each entry
            // therefore has its own section holding the same track and volume keys, which the
            // other getters in this region read too.
            return IniRelations.getValueBySecKey(selection, AllKeys.soundTrack);
        }

        public static string GetWordSingleRollName(string selection)
        {
            return IniRelations.getValueBySecKey(selection, AllKeys.singleTrackName);
        }

        public static string GetWordLeftRollName(string selection)
        {
            return IniRelations.getValueBySecKey(selection, AllKeys.leftTrackName);
        }

        public static string GetWordRightRollName(string selection)
        {
            return IniRelations.getValueBySecKey(selection, AllKeys.rightTrackName);
        }

        public static string GetWordMacVolume(string selection)
        {
            return IniRelations.getValueBySecKey(selection, AllKeys.microphoneMinVolume);
        }
        #endregion

        #region 多发言人管理

        /// <summary>
        /// 获取所有的会议角色key-val
        /// </summary>
        /// <returns>返回所有的 key-val</returns>
        public static Dictionary<string, string> GetWordMultiPeople()
        {
            // Returns the whole key-value map of the role section, not a single value.
            return IniRelations.getIniModelBySec(AllSections.macSingle_n).keyValues;
        }

        /// <summary>
        /// 获取对应的key的名字，
        /// </summary>
        /// <param name="keys">调用对应的会议角色key</param>
        /// <returns>对应会议的人名</returns>
        public static string GetWordMultiName(string keys)
        {
            return IniRelations.getValueBySecKey(AllSections.macSingle_n, keys);
        }
        /// <summary>
        /// 获得所有与会议相关的名字字符串
        /// </summary>
        /// <returns>英文逗号隔开的与会议相关名字</returns>
        public static string GetWordAllMainList()
        {
            string allNames = "";
            // Joins the role names with commas and adds none after the last. ["A","B","C"] yields
            // "A,B,C", and an empty list yields an empty string.
            for (var i = 0; i < MicRoleName.allManNamesList.Count; i++) { 
                if (i == MicRoleName.allManNamesList.Count-1)
                {
                    allNames += MicRoleName.allManNamesList[i];
                }
                else
                {
                    allNames = allNames + MicRoleName.allManNamesList[i] + ",";
                }
            }
            return allNames;
        }
        #endregion

        public static string GetWordSelfLearnServerIp()
        {
            return IniRelations.getValueBySecKey(AllSections.selfLearn_q,AllKeys.q_ServerIp);
        }

        #region 侧边字幕
        public static int GetWordSideFontSize()
        {
            string fontSize = IniRelations.getValueBySecKey(AllSections.wordSide_r, AllKeys.r_fontSize);
            // A null value gives 0, while non-numeric text throws FormatException to the caller.
            return Convert.ToInt32(fontSize);
        }
        #endregion

        /// <summary>
        /// 本机ip地址(如果无法获取，将返回127.0.0.1)
        /// </summary>
        public static string GetLocalIp()
        {
            try
            {
                string main_host_ip = string.Empty;
                // Takes the first address whose family is InterNetwork, which is the first IPv4
                // address; IPv6 addresses are skipped.
                foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        main_host_ip = ip.ToString(); break;
                    }
                }
                // With no IPv4 address, or when name resolution throws, the loopback address is
                // returned instead.
                if (string.IsNullOrEmpty(main_host_ip))
                {
                    return "127.0.0.1";
                }
                else
                {
                    return main_host_ip;
                }
            }
            catch
            {
                return "127.0.0.1";
            }
        }

        public static void LoadRemoteServiceIp()
        {
            // Writes only when the ASR server address is missing or empty, so an address set
            // earlier is kept.
            if (!string.IsNullOrEmpty(InicofigHelper.ReadIniKeys("ASR服务设置", "服务器地址", InicofigHelper.remoteServer)))
            {
                return;
            }
            RemoteServiceWrite();
        }

        /// <summary>
        /// Overwrites the stored ASR server address with this machine's IPv4 address, or with the
        /// loopback address when none is found.
        /// </summary>
        public static void RemoteServiceWrite()
        {
            //创建ini
            //ini存储地址
            InicofigHelper.WriteIniKeys("ASR服务设置", "服务器地址", GetLocalIp(), InicofigHelper.remoteServer);
        }

        public static string GetRemoteServiceIp()
        {
            string ipAdress = InicofigHelper.ReadIniKeys("ASR服务设置", "服务器地址", InicofigHelper.remoteServer);
            // The address is logged on every read.
            Log.Info(typeof(GetConfigHelper), "IP地址：" + ipAdress);
            return ipAdress;
        }

        public static string GetRemoteServiceType()
        {
            string result = InicofigHelper.ReadIniKeys("ASR服务设置", "客户端种类", InicofigHelper.remoteServer);
            return result;
        }

        public static void SetRemoteServiceType(string value)
        {
            InicofigHelper.WriteIniKeys("ASR服务设置", "客户端种类", value
                , InicofigHelper.remoteServer);
            // A second key holding explanatory text for the client type is written alongside the
            // value on each call.
            InicofigHelper.WriteIniKeys("ASR服务设置", "客户端种类说明", "1 普通麦克风 2 手拉手麦克风"
                , InicofigHelper.remoteServer);
        }



        /// <summary>
        /// 获取服务器的所有配置
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static List<ServerConfigModel> getAllServerConfig(string url = "")
        {
            // Without a URL, the request goes to the client base URL plus the getAllConfig route.
            if (string.IsNullOrEmpty(url))
            {
                url = ConstStrings.getClientUrl() + httpRoute;
            }
            List<ServerConfigModel> allServerConfigs = new List<ServerConfigModel>();
            try
            {
                string httpReturn = HttpHelper.GetHttpRequest(url);
                // An empty reply, or any exception (which is logged), leaves the empty list to be
                // returned. A JSON reply of null would deserialize to null and be returned as
                // null.
                if (!string.IsNullOrEmpty(httpReturn))
                {
                    allServerConfigs = JsonConvert.DeserializeObject<List<ServerConfigModel>>(httpReturn);
                    return allServerConfigs;
                }
            }
            catch (Exception ex)
            {
                Log.Error(typeof(GetConfigHelper), ex.ToString());
            }
            return allServerConfigs;
        }



        /// <summary>
        /// 判断角色名是否禁止说话
        /// </summary>
        public static bool isRoleForbidden(string roleName)
        {
            // ArrayList.Contains uses string equality here, so role matching is exact and
            // case-sensitive.
            return rolesSpeechForbidden.Contains(roleName);
        }

        /// <summary>
        /// 清除说话禁用标记
        /// </summary>
        public static void rolesSpeechForbiddenClear()
        {
            rolesSpeechForbidden.Clear();
        }

        /// <summary>
        /// 设置说话禁用标记
        /// </summary>
        /// <param name="roleName">角色名</param>
        /// <param name="forbidden">禁止说话才为true</param>
        public static void setRoleSpeechForbidden(string roleName, bool forbidden)
        {
            // The Contains checks keep each role at most once. Forbidding a role already listed,
            // or allowing one not listed, changes nothing.
            if (forbidden && !rolesSpeechForbidden.Contains(roleName))
            {
                rolesSpeechForbidden.Add(roleName);
                return;
            }
            if (!forbidden && rolesSpeechForbidden.Contains(roleName))
            {
                rolesSpeechForbidden.Remove(roleName);
                return;
            }
        }


        /// <summary>
        /// Because the list is static, forbidden roles are shared by all callers until
        /// rolesSpeechForbiddenClear empties it.
        /// </summary>
        private static ArrayList rolesSpeechForbidden = new ArrayList();


        #region 悬浮窗
        private static int Helper_ConvertStringToInt(string inputString, int defaultValue)
        {
            // Null or empty text gives the default. Any other non-numeric text throws
            // FormatException to the caller.
            if (inputString != null && inputString != "")
            {
                return Convert.ToInt32(inputString);
            }
            return defaultValue;
        }
        public static void Spirit_GetLastPosition(out int screenIndex, out int screenCount, out int left, out int top)
        {
            // Each of the four values falls back to -1 when its key has no value, so -1 marks a
            // position part that was never stored.
            screenIndex = Helper_ConvertStringToInt(IniRelations.getValueBySecKey(AllSections.assiant_o, AllKeys.o_screenIndex), -1);
            screenCount = Helper_ConvertStringToInt(IniRelations.getValueBySecKey(AllSections.assiant_o, AllKeys.o_screenCount), -1);
            left = Helper_ConvertStringToInt(IniRelations.getValueBySecKey(AllSections.assiant_o, AllKeys.o_lastPosLeft), -1);
            top = Helper_ConvertStringToInt(IniRelations.getValueBySecKey(AllSections.assiant_o, AllKeys.o_lastPosTop), -1);
        }
        #endregion
    }
}
