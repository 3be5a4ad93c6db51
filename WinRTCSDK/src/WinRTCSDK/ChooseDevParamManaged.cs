/*
 * Parameters for choosing a media device: type, symbolic link and capture ordinal.
 */
using System;

namespace WinRTCSDK
{
    public class ChooseDevParamManaged
    {
        public MediaDevTypeManaged devType;
        public String symbolicLink;
        public VideoCaptureOrdinalManaged vidCapOrdinal;
    }
}
