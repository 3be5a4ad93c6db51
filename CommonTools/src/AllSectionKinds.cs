/*
 * Holds the text of section names (AllSections) and key names (AllKeys) as public static strings,
 * plus one shared dictionary of defaults. The values are plain names of the kind IniModels passes
 * to InicofigHelper as the section and key of an INI read or write. Keys carry a letter prefix
 * that matches the letter suffix of an AllSections field, which groups them, though a few keys
 * have no prefix and t_ipAndPort has no section with a matching letter. Every field is writable
 * static state, so reassigning one at runtime changes it for all later readers.
 */
using MyLog;
using System.Collections.Generic;
namespace CommonTools
{
    /// <summary>
    /// Each field's letter suffix runs a through s and then x, skipping t through w. That letter is
    /// the prefix used on the related AllKeys fields.
    /// </summary>
    public static class AllSections
    {
        /// <summary>
        /// 自动更新
        /// </summary>
        public static string autoUpdate_a = "自动更新";

        /// <summary>
        /// 当前客户端
        /// </summary>
        public static string currentClient_b = "当前客户端设置";

        /// <summary>
        /// 远程显示设置
        /// </summary>
        public static string remoteShow_c = "远程显示设置";
        /// <summary>
        /// 音频设置
        /// </summary>
        public static string soundSetting_d = "音频设置";
        /// <summary>
        /// 引擎类型
        /// </summary>
        public static string engineKinds_e = "引擎种类";

        /// <summary>
        /// Ip地址和端口
        /// </summary>
        public static string ipAndPort_f = "Ip地址和端口";

        /// <summary>
        /// 热词设置
        /// </summary>
        public static string hotwordSetting_g = "热词设置";



        /// <summary>
        /// 音量设置
        /// </summary>
        public static string volumeSetting_h = "音量设置";

        /// <summary>
        /// 串口设置
        /// </summary>
        public static string serialPortSetting_i = "串口设置";

        /// <summary>
        /// 人名停用词
        /// </summary>
        public static string noUseWordSetting_j = "无效词设置";
        /// <summary>
        /// 防串音设置
        /// </summary>
        public static string AsioMode_k = "防串音设置";

        /// <summary>
        /// 审委会远程设置
        /// </summary>
        public static string committee_l = "审委会远程设置";

        /// <summary>
        /// 字幕设置
        /// </summary>
        public static string subtitles_m = "华宇字幕设置";

        /// <summary>
        /// 单麦多人设置
        /// </summary>
        public static string macSingle_n = "单麦多人设置";


        /// <summary>
        /// 小助手
        /// </summary>
        public static string assiant_o = "小羽助手";

        /// <summary>
        /// 模糊音
        /// </summary>
        public static string fuzzy_p = "模糊音设置";

        /// <summary>
        /// 自学习
        /// </summary>
        public static string selfLearn_q = "NPLServer";

        /// <summary>
        /// wordside设置
        /// </summary>
        public static string wordSide_r = "wordside";

        
        /// <summary>
        /// Paired by letter with s_courInfo and s_belongInfo. Unlike most sections, its name is
        /// plain ASCII text.
        /// </summary>
        public static string about_s = "about";

        /// <summary>
        /// 设备类型
        /// </summary>
        public static string deviceType_x = "设备类型";

    }



    /// <summary>
    /// Declared as a non-static class but holds only static members, so it is used through the type
    /// name and an instance carries no state.
    /// </summary>
    public class AllKeys
    {
        public static string a_updateIp = "自动更新地址";
        public static string a_serialNumber = "序列号";
        public static string a_currentVersion = "当前版本号";
        public static string b_currentClientKind = "当前客户端种类";
        public static string b_description = "描述";
        public static string c_remoteIp = "ip地址"; 
        public static string c_remoteStatus = "远程服务器状态";
        public static string d_soundPath = "音频存储路径";

        public static string e_currentEngine = "当前引擎";
        public static string f_aLiIp = "阿里Ip";
        public static string f_aLiPort = "阿里端口";
        public static string f_jieTongIp = "捷通Ip";
        public static string f_jieTongPort = "捷通端口";
        /// <summary>
        /// 引擎地址，"ip:端口"
        /// </summary>
        public static string t_ipAndPort = "引擎地址";
        public static string g_hotwordId = "热词Id";
        /// <summary>
        /// These track and microphone volume keys have no letter prefix, so their names do not tie
        /// them to any one section.
        /// </summary>
        public static string soundTrack= "声道类型";
        public static string singleTrackName = "单声道角色";
        public static string leftTrackName = "左声道角色";
        public static string rightTrackName = "右声道角色";
        public static string microphoneMinVolume = "麦克风最小音量";
        public static string h_commonMinVolume = "最小音量";

        public static string i_microphoneMarkBit = "麦克风标志位";
        public static string i_baudRate = "波特率";
        public static string i_dataLength = "数据长度";
        public static string i_serialIndex = "串口索引";

        public static string j_noUseWord = "无效词";

        public static string k_asioOpen = "开启";
        public static string k_asioMicCount = "麦克风数量";
        public static string k_asioMicName = "号麦角色";

        public static string l_committeeRemote="远程设置";
        public static string l_committeeServerIp = "远程服务器地址";

        public static string m_subHight = "最大高度";
        public static string m_subWidth = "最大宽度";
        public static string m_subShowWay="显示方式";
        public static string m_subWordNum="显示字数";
        public static string m_subWordSize = "字体大小";
        public static string m_subWordColor="字体颜色";
        public static string m_subHintColor="提示字体颜色";
        public static string m_subBackColor="背景颜色";
        public static string m_subTrans="透明度";


        public static string  o_screenIndex="screenIndex";
        public static string o_screenCount="screenCount";
        public static string o_lastPosLeft="lastPosLeft";
        public static string o_lastPosTop = "lastPosTop";

        public static string p_polyponySwitch = "近似音";
        public static string p_totalSwitch = "模糊音";
        /// <summary>
        /// Shared, mutable map of eight entries, each defaulting to "0". IniModels copies the
        /// dictionary it is given into a new one before merging stored values, so passing this map
        /// to IniModels leaves these defaults unchanged. Any direct write to it, however, is seen
        /// by every caller.
        /// </summary>
        public static Dictionary<string, string> p_FuzzyMap = new Dictionary<string, string>(){
         {"Z","0"},
         {"C","0"},
         {"S","0"},
         {"L","0"},
         {"F","0"},
         {"ang","0"},
         {"eng","0"},
         {"ing","0"}
        };

        public static string q_ServerIp = "ServerIp";

        /// <summary>
        /// Same text as m_subWordSize. The two stay separate settings only when used under
        /// different sections, since INI keys are looked up within a section.
        /// </summary>
        public static string r_fontSize = "字体大小";


        /// <summary>
        /// 法院名称
        /// </summary>
        public static string s_courInfo="courtInfo";
        /// <summary>
        /// 归属区域
        /// </summary>
        public static string s_belongInfo="belongInfo";

        /// <summary>
        /// 麦克风类型，MicTypeEnum的值
        /// </summary>
        public static string x_type = "麦克风类型";

    }
}
