/*
 * Talks to the server's REST API with blocking HTTP calls whose JSON answers are parsed into the
 * type each caller asks for. Each server call goes through request, which builds the URL from
 * getServerUrl, ApiRoot and the path, sends a JSON body where needed and sets a RestAPIResults:
 * Success on a success status, toResult's mapping on an HTTP error status, and RAIL_FAIL_NETWORK
 * on anything else. On failure the returned object is null. login keeps its answer in loginData,
 * and while loginData is set request adds its securityKey to each URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VellaLix.Module.RestAPI
{
    /// <summary>
    /// The REST client: plain HTTP and JSON against http://{server address}/api/rest/v1/. Every call
    /// is synchronous and gives its answer with a RestAPIResults; after login the security key
    /// goes with each call.
    /// </summary>
    public class RestAPI
    {
        static ILog log = LogManager.GetLogger(typeof(RestAPI).Name);

        /// <summary>
        /// Joined between getServerUrl() and the path, so login goes to {server}/api/rest/v1/login.
        /// </summary>
        public const string ApiRoot = "/api/rest/v1";

        private string mServerAddress = GlobalDefs.ServerHost;
        /// <summary>
        /// Null leaves each request on HttpWebRequest's default proxy.
        /// </summary>
        private IWebProxy mProxy = null;

        /// <summary>
        /// 登录信息，登录成功后有效
        /// </summary>
        public LoginResponse loginData;

        public void setServerAddress(string serverAddress)
        {
            // Null or empty goes back to GlobalDefs.ServerHost instead of clearing the address.
            mServerAddress = string.IsNullOrEmpty(serverAddress) ? GlobalDefs.ServerHost : serverAddress;
        }

        public void setWebProxy(string host, int port)
        {
            // An empty host clears the proxy, and the port is then ignored.
            mProxy = string.IsNullOrEmpty(host) ? null : new WebProxy(host, port);
        }

        public RestAPIResults login(string account, string password, string version)
        {
            RestAPIResults result;
            // If an earlier login is still held, this request also carries that login's key.
            LoginResponse response = request<LoginResponse>("POST", "/login", new { account = account, password = password, version = version }, out result);
            if (result == RestAPIResults.Success)
            {
                // A failed login leaves loginData as it was.
                loginData = response;
            }
            return result;
        }

        public RestAPIResults logout()
        {
            RestAPIResults result;
            // The key still goes with this request; loginData is cleared afterwards even when the
            // call fails, so later requests go without a key.
            request<JToken>("POST", "/logout", null, out result);
            loginData = null;
            return result;
        }

        /// <summary>
        /// The number comes URL-encoded already.
        /// </summary>
        public CallUrlInfoResponse getCallUrlInfo(string number, out RestAPIResults result)
        {
            return request<CallUrlInfoResponse>("GET", "/callUrlInfo?number=" + number, null, out result);
        }

        public RestAPIResults validateCalleePassword(string number, string password)
        {
            RestAPIResults result;
            request<JToken>("POST", "/callee/validatePassword", new { number = number, password = password }, out result);
            return result;
        }

        public VersionResponse getLatestVersion(out RestAPIResults result)
        {
            return request<VersionResponse>("GET", "/version?platform=windows", null, out result);
        }

        /// <summary>
        /// 服务器时间，毫秒（自1970年起）
        /// </summary>
        public long getServerTime(out RestAPIResults result)
        {
            JToken time = request<JToken>("GET", "/serverTime", null, out result);
            // Gives 0 on any failure, so check result before trusting the time.
            return result == RestAPIResults.Success ? (long)time["time"] : 0;
        }

        public RestAPIResults modifyPassword(string oldPassword, string newPassword)
        {
            RestAPIResults result;
            request<JToken>("POST", "/user/password", new { oldPassword = oldPassword, newPassword = newPassword }, out result);
            return result;
        }

        public RestAPIResults setDisplayName(string displayName)
        {
            RestAPIResults result;
            request<JToken>("POST", "/user/displayName", new { displayName = displayName }, out result);
            // Keeps the held profile in step with the server, and only after Success.
            if (result == RestAPIResults.Success && loginData != null && loginData.userProfile != null)
            {
                loginData.userProfile.displayName = displayName;
            }
            return result;
        }

        /// <summary>
        /// The log files go up as Base64 beside the comment.
        /// </summary>
        public RestAPIResults uploadLog(string comment, IEnumerable<string> files)
        {
            // Keyed by file name without folder, so two paths ending in the same name leave only
            // the last file's data.
            var logs = new Dictionary<string, string>();
            foreach (string file in files)
            {
                // A file that can't be opened throws out of uploadLog here, before any request is
                // sent, instead of becoming a RestAPIResults.
                logs[Path.GetFileName(file)] = Convert.ToBase64String(readShared(file));
            }
            RestAPIResults result;
            request<JToken>("POST", "/log", new { comment = comment, files = logs }, out result);
            return result;
        }

        public RestAPIResults handsup(string meetingId)
        {
            RestAPIResults result;
            request<JToken>("POST", "/meeting/handsup", new { meetingId = meetingId }, out result);
            return result;
        }

        public RestAPIResults handsdown(string meetingId)
        {
            RestAPIResults result;
            request<JToken>("POST", "/meeting/handsdown", new { meetingId = meetingId }, out result);
            return result;
        }

        /// <summary>
        /// What changed since the contacts version vs.
        /// </summary>
        public EntContResponse getEnterpriseContacts(long vs, out RestAPIResults result)
        {
            return request<EntContResponse>("GET", "/enterpriseContacts?vs=" + vs, null, out result);
        }

        public List<UserDevice> getUserDevices(out RestAPIResults result)
        {
            // Null on failure, not an empty list.
            return request<List<UserDevice>>("GET", "/user/devices", null, out result);
        }

        public List<CloudMeetingRoom> getCloudMeetingRooms(out RestAPIResults result)
        {
            return request<List<CloudMeetingRoom>>("GET", "/user/cloudMeetingRooms", null, out result);
        }

        public ServerProvisionResponse getServerProvision(out RestAPIResults result)
        {
            return request<ServerProvisionResponse>("GET", "/serverProvision", null, out result);
        }

        public Html5Urls getHtml5Urls(out RestAPIResults result)
        {
            return request<Html5Urls>("GET", "/html5Urls", null, out result);
        }

        /// <summary>
        /// The base URL of the server, "http://host:port".
        /// </summary>
        public string getServerUrl()
        {
            return "http://" + mServerAddress;
        }

        /// <summary>
        /// T must be a class so failures can return null; result is set on every path that returns.
        /// </summary>
        private T request<T>(string method, string path, object body, out RestAPIResults result) where T : class
        {
            string url = getServerUrl() + ApiRoot + path;
            if (loginData != null)
            {
                // A path that already has a query joins with &: /callUrlInfo?number=123 becomes
                // /callUrlInfo?number=123&securityKey=..., and a null key goes as empty.
                url += (path.Contains("?") ? "&" : "?") + "securityKey=" + Uri.EscapeDataString(loginData.securityKey ?? "");
            }
            try
            {
                var http = (HttpWebRequest)WebRequest.Create(url);
                http.Method = method;
                // Ten seconds, in milliseconds, for getting the request stream and the response; a
                // timeout carries no response, so it ends in the general catch as
                // RAIL_FAIL_NETWORK.
                http.Timeout = 10000;
                if (mProxy != null)
                {
                    http.Proxy = mProxy;
                }
                // GETs without a body send nothing, but a POST always writes a body, {} when none
                // is given, as logout does.
                if (body != null || method == "POST")
                {
                    byte[] data = Encoding.UTF8.GetBytes(body == null ? "{}" : JsonConvert.SerializeObject(body));
                    http.ContentType = "application/json; charset=utf-8";
                    using (Stream stream = http.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                // Only success statuses get here; an error status makes GetResponse throw a
                // WebException that carries the response.
                using (var response = (HttpWebResponse)http.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    result = RestAPIResults.Success;
                    // Result is set before parsing, but a body that isn't valid JSON for T throws
                    // to the general catch and ends as RAIL_FAIL_NETWORK although the server
                    // answered.
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                // The filter lets in only exceptions that have an HTTP response; disposing it
                // closes that response.
                using (var response = (HttpWebResponse)e.Response)
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    // For example status 400 with body {"errorCode":4105} gives RAIL_FAIL_VERSION.
                    result = toResult((int)response.StatusCode, reader.ReadToEnd());
                }
                log.Warn(method + " " + path + " failed: " + result);
                return null;
            }
            catch (Exception e)
            {
                log.Warn(method + " " + path + " failed: " + e.Message);
                // Timeouts, unreachable hosts and parse failures all end here alike.
                result = RestAPIResults.RAIL_FAIL_NETWORK;
                return null;
            }
        }

        /// <summary>
        /// The server's error code, where it gives one, decides; else the HTTP status.
        /// </summary>
        private static RestAPIResults toResult(int status, string body)
        {
            // 0 stands for no error code, and stays when the body is not a JSON object.
            int errorCode = 0;
            try
            {
                // A missing or null errorCode gives 0; a value that isn't an integer throws and is
                // swallowed, also leaving 0.
                errorCode = (int?)JObject.Parse(body)["errorCode"] ?? 0;
            }
            catch (Exception)
            {
            }
            // A known code wins over the status: 4103 with status 403 gives
            // RAIL_NOTIFY_ENOSERVICESETTING, not RAIL_EINVALIDCRED.
            switch (errorCode)
            {
                case 2018: return RestAPIResults.RAIL_NOTIFY_EINVALID_ISP_OPERATE_NO;
                case 4103: return RestAPIResults.RAIL_NOTIFY_ENOSERVICESETTING;
                case 4104: return RestAPIResults.RAIL_NOTIFY_ENOWORKGROUP;
                case 4105: return RestAPIResults.RAIL_FAIL_VERSION;
            }
            if (status == 401 || status == 403)
            {
                return RestAPIResults.RAIL_EINVALIDCRED;
            }
            // Every remaining status falls here, so a 500 also reports RAIL_NOTIFY_400.
            return status == 404 ? RestAPIResults.RAIL_NOTIFY_404 : RestAPIResults.RAIL_NOTIFY_400;
        }

        private static byte[] readShared(string file)
        {
            // FileShare.ReadWrite lets the file be read while another handle still has it open for
            // writing.
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var data = new MemoryStream())
            {
                stream.CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
