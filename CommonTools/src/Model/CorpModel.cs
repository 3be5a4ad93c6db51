/*
 * Holds a licensing server reply deserialized by LicenseControl.getNeedLicenseUnit: a code
 * compared against the success and error constants, plus a type, a message and a URL.
 */
namespace CommonTools.Model
{
    public class CorpModel
    {
        public const string successCode = "success";
        public const string errorCode = "error";

        public string code { get; set; }
        public int type { get; set; }
        public string msg { get; set; }
        public string url { get; set; }

        public CorpModel(string code, int type, string msg, string url)
        {
            this.code = code;
            this.type = type;
            this.msg = msg;
            this.url = url;
        }
    }
}
