/*
 * One stored call history entry per user; date holds DateTime ticks, while type and category are
 * plain integer codes.
 */
namespace VellaLix.Service.Types
{
    /// <summary>
    /// 通话记录
    /// </summary>
    public class DBCallRecordInfo
    {
        public string id;
        public string userID;
        public string displayName;
        public string dialNumber;
        public string portrailUrl;
        public int type;
        public bool needPassword;
        public long date;                   // Ticks
        public int category;
    }
}
