/*
 * Describes a media device by its name and link, and each new instance builds its own audio-info
 * object, so audioDevInfo is not null unless it is reassigned.
 */
using System;

namespace WinRTCSDK
{
    public class AudioDevInfoManaged
    {
        public Boolean bCommunicationsRole;         //!< 是否为通信默认设备
    }

    public class MediaDevInfoManaged
    {
        public String devFriendlyName;              //!< 设备名称
        public String symbolicLink;                 //!< 设备标识
        public AudioDevInfoManaged audioDevInfo = new AudioDevInfoManaged();
    }
}
