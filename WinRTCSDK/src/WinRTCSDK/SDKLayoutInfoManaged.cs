/*
 * Describes one participant's entry in a video layout. It holds the participant id and SSRC, the
 * remote identity, mute, speaker and content flags, the video state, and a native view handle
 * wrapped in UILayoutResourceManaged.
 */
using System;

namespace WinRTCSDK
{
		public class UILayoutResourceManaged
			{
					/// <summary>
					/// Native view handle held as an IntPtr; the shown code neither creates nor
					/// releases it.
					/// </summary>
					public IntPtr viewId;
			}

	
    public class SDKLayoutInfoManaged
    {
        public UInt32 participantId;
        /// <summary>
        /// RTP synchronization source identifier of this participant's stream.
        /// </summary>
        public UInt32 ssrc;
        public UInt32 feccOri;
        public DevTypeManaged remoteType;				//< 远端厂商类型
        public String remoteName;						//< 远端别名
        public String remoteID;							//< 与会方ID
        public String remoteAlias;						//< 远端URI
        public String dataSourceID;						//< 本地图像的数据源ID，主要用于本地预览
        public Boolean isAudioMute;						//< 是否静音
        public Boolean isVideoMute;						//< 是否已闭像
        public Boolean isActiveSpeaker;					//< 是否主会场
        public Boolean isContent;						//< 是否辅流
        public LayoutVideoStateManaged layoutVideoState;
        public UILayoutResourceManaged layoutUIResources;
        public MuteReasonManaged videoMuteReason;				//< 视频闭像原因
    }
}
