using System;
using WinRTCSDK;

namespace FenmeVex
{
    /// <summary>
    /// Mode of a call session
    /// </summary>
    public enum UICallSessionMode
    {
        /// <summary>
        /// The explicit values fix each member's number regardless of declaration order.
        /// </summary>
        CallOnly = 0,
        NemoLive = 1
    }

    /// <summary>
    /// Type of video call
    /// </summary>
    public enum UIDialType
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps their numbers.
        /// </summary>
        Undefined = -1,         // 不在通话中
        ContentOnly = 0,
        MediaOnly = 1,
        AudioVideo = 2,
        MeetingOnly = 3
    }

    /// <summary>
    /// Source shared in the dual stream
    /// </summary>
    public enum UIDualStreamSharingType
    {
        /// <summary>
        /// Numbering is explicit; a new source should take the next unused value.
        /// </summary>
        Screen = 0,
        Camera = 1,
        MediaLocal = 2,
        MediaUrl = 3
    }
}
