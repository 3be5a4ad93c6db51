/*
 * Declares callbacks through which server configuration URIs and a media profile string are
 * delivered.
 */
using VellaLix.Module.RestAPI;

namespace VellaLix.Service
{
    public interface IRestAPICallBacks
    {
        void onServerConfigResponse(RestUris uris);
        void onMediaProfile(string profile);
    }
}
