using System;

/// <summary>
/// WinRTC构件名
/// </summary>
namespace WinRTCSDK
{
    /// <summary>
    /// 视频流相关参数类
    /// </summary>
    public class VideoStreamInfo
    {
        /// <summary>
        /// 显示视频的容器
        /// </summary>
        public IntPtr viewHandle;

        /// <summary>
        /// 视频流对应的视频源id
        /// </summary>
        public string sourceID;

        /// <summary>
        /// 视频对应视频源静音状态
        /// </summary>
        public bool bAudioMuted;
    }
}
