/*
 * Flags whether a video data source is in an exception state, and says which source.
 */
namespace WinRTCSDK
{
    public class VideoExceptionInfoManaged
    {
        public bool inException;
        public DataSourceManaged dataSource;
    }
}
