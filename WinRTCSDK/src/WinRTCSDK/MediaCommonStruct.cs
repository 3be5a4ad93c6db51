/// <summary>
/// WinRTC构件名
/// </summary>
namespace WinRTCSDK
{
    /// <summary>
    /// 媒体设备类型
    /// </summary>
    public enum MediaDevType
    {
        /// <summary>
        /// Members carry no explicit values, so eAudioCapture is 0 through eOtherDevice at 3; keep
        /// the order if the numbers are stored or compared.
        /// </summary>
        eAudioCapture, /// <summary>音频采集设备类型</summary>
        eAudioRender, /// <summary>音频播放设备类型</summary>
        eVideoCapture, /// <summary>视频采集设备类型</summary>
        eOtherDevice /// <summary>其它设备类型</summary>
    };

    /// <summary>
    /// 媒体设备事件
    /// </summary>
    public enum MediaDevEvent
    {
        eNewDevArrived, /// <summary>有新设备到达</summary>
        eDevRemoved, /// <summary>有设备被移除</summary>
        eCurrentDevLost, /// <summary>当前正在使用的设备丢失</summary>
        eUnknown /// <summary>未知事件</summary>
    };

    /// <summary>
    /// 关闭/打开功能类型
    /// </summary>
    public enum MediaMuteType
    {
        PeopleVideo, /// <summary>人视频</summary>
        ContentVideo, /// <summary>内容视频</summary>
        Audio, /// <summary>音频</summary>
        Speaker /// <summary>扬声器</summary>
    }

    /// <summary>
    /// 初始化结果
    /// </summary>
    public enum MediaInitResult
    {
        /// <summary>
        /// Only ENMEDIA_INIT_OK is pinned to 0; the failure codes take 1, 2 and 3 from their order,
        /// so inserting or reordering members changes their numbers.
        /// </summary>
        ENMEDIA_INIT_OK = 0,
        ENMEDIA_INIT_VIDEO_FAILED,
        ENMEDIA_INIT_AUDIO_FAILED,
        ENMEDIA_INIT_UNKNOWN_FAILED
    };
}
