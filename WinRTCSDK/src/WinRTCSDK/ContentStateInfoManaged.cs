/*
 * Reports a change in the content (secondary stream) state for a call and client. It carries the
 * reason, resource id, key and REST URL.
 */
using System;

namespace WinRTCSDK
{
    public class ContentStateInfoManaged
    {
        public Int32 callIndex;
        public Int32 clientId;
        public ContentStateManaged contentState;
        public ContentReasonManaged contentReason;
        public String contentResourceId;
        public String contentKey;
        public String restUrl;
    }
}
