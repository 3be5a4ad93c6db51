/*
 * Snapshot of the current video layout: content presence and visibility flags, a participant
 * count, and an array of per-participant layout entries.
 */
using System;

namespace WinRTCSDK
{
    public class LayoutChangedInfoManaged
    {
        public Boolean hasContent;									//<!当前是否有辅流
        public Boolean showContent;									//<!当前辅流是否显示
        public Boolean hasVideoContent;								//<!当前是否有视频辅流
        /// <summary>
        /// Stored on its own; nothing in this class ties it to the length of layoutInfos.
        /// </summary>
        public Int32 participantsCount;								//<!与会方个数
        public SDKLayoutInfoManaged[] layoutInfos;					//<!布局信息
    }
}
