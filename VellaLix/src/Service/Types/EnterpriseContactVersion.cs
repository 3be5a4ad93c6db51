/*
 * A contacts version per user and enterprise; vs is sent when requesting contacts.
 */
namespace VellaLix.Service.Types
{
    public class EnterpriseContactVersion
    {
        public string userID;
        public string enterpriseId;
        public long vs;
    }
}
