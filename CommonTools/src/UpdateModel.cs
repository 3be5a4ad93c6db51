/*
 * Carries the update service's JSON reply. VersionControl deserializes into it, compares code with
 * successCode, and passes url to the updater as its argument.
 */
namespace CommonTools
{
    public class UpdateModel
    {
        public const string successCode = "success";
        public const string errorCode = "error";
        public const string failCode = "fail";

        public string code { get; set; }
        public int type { get; set; }
        public string msg { get; set; }
        public string url { get; set; } 

        public UpdateModel(string code, int type, string msg, string url)
        {
            this.code = code;
            this.type = type;
            this.msg = msg;
            this.url = url;
        }
    }
}
