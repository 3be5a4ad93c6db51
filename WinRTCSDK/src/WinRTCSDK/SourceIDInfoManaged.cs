/*
 * Names a data source by its id; isContent defaults to false, which marks a main stream.
 */
using System;

namespace WinRTCSDK
{
    public class SourceIDInfoManaged
    {
        public String	sourceId;     ///<!数据源Id
        public Boolean	isContent = false;         ///<!是否辅流
    }
}
