/*
 * Status code and body bytes of a reply; any 2xx status counts as success.
 */
namespace VellaLix.Utils.http
{
    public class HttpResponse
    {
        public int StatusCode;
        public byte[] Data;

        public bool isSuccess()
        {
            return StatusCode >= 200 && StatusCode < 300;
        }
    }
}
