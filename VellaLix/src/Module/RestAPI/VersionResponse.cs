/*
 * The latest Windows client version as getLatestVersion reads it.
 */
namespace VellaLix.Module.RestAPI
{
    public class VersionResponse
    {
        public string versionName;          // "a.b.c.d"
        public string appUrl;
        public int minSupportVersion;
    }
}
