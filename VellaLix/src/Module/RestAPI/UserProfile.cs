/*
 * The logged-in user's profile; setDisplayName updates its display name after a successful call.
 */
namespace VellaLix.Module.RestAPI
{
    public class UserProfile
    {
        public long id;
        public string cellPhone;            // "国家码-号码"
        public string displayName;
        public string profilePicture;
        public string roundPicture;
    }
}
