/*
 * Event data for media file playback. It carries the event type and error code, the position and
 * total duration, the frame size and aspect ratio, and flags for audio and video presence.
 */
using System;

namespace WinRTCSDK
{
    public class MediaFileEventArgMananged
    {
        public MediaFileEventTypeMananged eventType; //!< 事件的类型
        public MediaFileErrorCodeMananged errorCode;     //!< 结果类型
        /// <summary>
        /// Position and duration are both in milliseconds, so position/duration gives progress; for
        /// example, 30000/120000 is 25%.
        /// </summary>
        public Int32 position;                          //!< 播放位置(毫秒)
        public Int32 duration;                          //!< 播放总时间(毫秒)
        public Int32 videoWidth;                        //!< 视频帧宽度
        public Int32 videoHeight;                       //!< 视频帧高度
        public Int32 aspectRatioW;                      //!< 视频帧宽方向比例
        public Int32 aspectRatioH;                      //!< 视频帧高方向比例
        public Boolean hasVideo;                        //!< 是否有视频
        public Boolean hasAudio;                        //!< 是否有音频
    }
}
