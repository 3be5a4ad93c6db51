/*
 * Request for video from one source at a given width, height and frame rate. A frame rate of 0
 * means no preference, and isContent defaults to false for a main stream.
 */
using System;

namespace WinRTCSDK
{
    public class VideoStreamRequestInfoManaged
    {
        public Boolean isContent = false;				///<!是否辅流
        public String sourceId;                         //!< 请求的视频源ID
        public Int32 width;							    //!< 宽,内部建议设置值： 176,224,352,720,768,1440
        public Int32 height;							//!< 高,内部建议设置值： 144,272,288,480,512,1080
        public float framerate;                           //!< 建议帧率, 0表示不要求
    }
}
