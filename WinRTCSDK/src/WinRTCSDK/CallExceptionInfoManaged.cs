/*
 * Reports an exception on a call, identified by its call index, together with a list of URIs.
 */
using System;

namespace WinRTCSDK
{
    public class CallExceptionInfoManaged
    {
        public Int32 callIndex;
        public String[] urilist;
        public String exception;
    }
}
