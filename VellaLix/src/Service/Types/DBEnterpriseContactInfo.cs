/*
 * A stored enterprise contact, built in one step by its constructor. The constructor copies all
 * six string values into the public fields without checking them, and the fields stay writable
 * afterwards.
 */
namespace VellaLix.Service.Types
{
    /// <summary>
    /// 企业通讯录联系人
    /// </summary>
    public class DBEnterpriseContactInfo
    {
        public string id;
        public string sid;
        public string number;
        public string name;
        public string url;
        public string deviceType;           // group, nemo, user, h323, bruce, tvbox

        public DBEnterpriseContactInfo(string id, string sid, string number, string name, string url, string deviceType)
        {
            this.id = id;
            this.sid = sid;
            this.number = number;
            this.name = name;
            this.url = url;
            this.deviceType = deviceType;
        }
    }
}
