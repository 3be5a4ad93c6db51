/*
 * The enterprise contacts answer from getEnterpriseContacts, with field names matching the JSON
 * keys so Json.NET fills them by name. Each enterprise entry carries an id, a sync type, the
 * contacts version vs and, under add, the groups, nemos and users it brings. A group refers to its
 * nemos and users only by strings.
 */
namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// 企业通讯录
    /// </summary>
    public class EntContResponse
    {
        public contactProfile[] enterprises;
    }

    public class contactProfile
    {
        public string id;
        public int syncType;                // 0 全量，2 清空，3 未变
        public long vs;
        public AddProfile add;
    }

    public class AddProfile
    {
        public ContactGroup[] groups;
        public ContactNemo[] nemos;
        public ContactUser[] users;
    }

    public class ContactGroup
    {
        public string id;
        public string conferenceNumber;
        public string name;
        public string[] nemos;
        public string[] users;
    }

    public class ContactNemo
    {
        public string id;
        public string systemId;
        public string number;
        public string name;
        public string avatar;
        public int type;                    // 2 nemo，6 h323，7 bruce，8 tvbox
    }

    public class ContactUser
    {
        public string id;
        public string uId;
        public string phone;
        public string name;
        public string pic;
    }
}
