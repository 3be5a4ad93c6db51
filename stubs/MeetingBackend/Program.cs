// Stand-in for the meeting backend, on 127.0.0.1, one port for all of it. Its data file
// (backend.json) holds the users, numbers, contacts, latest version, provision and web pages;
// changes made through it (passwords, names) live as long as the process.
//   REST, under /api/rest/v1 (the paths VellaLix's RestAPI defines), JSON in and out, the
//     securityKey that login gives in the query: login, logout, callUrlInfo, callee/validatePassword,
//     version, serverTime, user/password, user/displayName, log, meeting/handsup, meeting/handsdown,
//     enterpriseContacts?vs=, user/devices, user/cloudMeetingRooms, serverProvision, html5Urls.
//     Errors: 401 for a wrong password or key, 404 for an unknown number, 400 with the user's
//     errorCode where the data file gives one.
//   The access server's push channel: the WebSocket /access?securityKey=...; a run makes it send
//     an event with POST /stub/push?account=<account> and the event's JSON as the body
//     ({"type":"inviteCall","content":{...}}, ...), to every channel of that account.
//   The content server: POST /content_server/v1/putcontent?res_id= (multipart metadata.txt and
//     tiles) keeps the tiles per resource; GET /content_server/v1/getcontent?res_id=&origin_seq=
//     answers a zip of the tiles changed since origin_seq (all for -1) with their metadata.
//   The web pages that Html5Urls names, under /web/, with the links the data file lists for them.
// Usage: MeetingBackend.exe [port] [data file]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace MeetingBackend
{
    public class Backend
    {
        private const string Api = "/api/rest/v1";

        private readonly HttpServer mServer;
        private readonly JObject mData;
        private readonly string mUploads;
        private readonly ConcurrentDictionary<string, JObject> mSessions = new ConcurrentDictionary<string, JObject>();
        private readonly ConcurrentDictionary<string, ContentResource> mContents = new ConcurrentDictionary<string, ContentResource>();

        private class ContentResource
        {
            public long seq = -1;
            public JObject geometry;
            public readonly Dictionary<int, Tuple<long, byte[]>> tiles = new Dictionary<int, Tuple<long, byte[]>>();
        }

        private class AccessBehavior : WebSocketBehavior
        {
            public Backend backend;

            public string Account { get; private set; }

            protected override void OnOpen()
            {
                JObject user;
                if (!backend.mSessions.TryGetValue(Context.QueryString["securityKey"] ?? "", out user))
                {
                    Sessions.CloseSession(ID, CloseStatusCode.PolicyViolation, "unknown securityKey");
                    return;
                }
                Account = (string)user["account"];
            }
        }

        public Backend(string dataFile, int port)
        {
            mData = JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
            mUploads = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataFile)), "uploads");
            Port = port;
            mServer = new HttpServer(IPAddress.Loopback, port);
            mServer.AddWebSocketService<AccessBehavior>("/access", behavior => behavior.backend = this);
            mServer.OnGet += (sender, e) => serve(e);
            mServer.OnPost += (sender, e) => serve(e);
        }

        public int Port { get; private set; }

        public static void Main(string[] args)
        {
            var backend = new Backend(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backend.json"), args.Length > 0 ? int.Parse(args[0]) : 8060);
            backend.Start();
            Console.WriteLine("meeting backend stand-in on http://127.0.0.1:{0}/", backend.Port);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            mServer.Start();
        }

        public void Stop()
        {
            mServer.Stop();
        }

        private void serve(HttpRequestEventArgs e)
        {
            try
            {
                string path = e.Request.Url.AbsolutePath;
                if (path.StartsWith(Api + "/"))
                {
                    rest(e, path.Substring(Api.Length));
                }
                else if (path == "/stub/push")
                {
                    push(e.Request.QueryString["account"], readBody(e));
                    reply(e, 200, new { pushed = true });
                }
                else if (path == "/content_server/v1/putcontent")
                {
                    putContent(e);
                }
                else if (path == "/content_server/v1/getcontent")
                {
                    getContent(e);
                }
                else if (path.StartsWith("/web/"))
                {
                    var page = new StringBuilder("<html><body><h1>" + HttpUtility.HtmlEncode(path) + "</h1><p>" + HttpUtility.HtmlEncode(e.Request.Url.Query) + "</p>");
                    foreach (JToken link in mData["webPages"][path] ?? new JArray())
                    {
                        page.Append("<p><a href=\"" + HttpUtility.HtmlAttributeEncode((string)link["href"]) + "\">" + HttpUtility.HtmlEncode((string)link["text"]) + "</a></p>");
                    }
                    page.Append("</body></html>");
                    reply(e, 200, Encoding.UTF8.GetBytes(page.ToString()), "text/html; charset=utf-8");
                }
                else
                {
                    reply(e, 404, new { errorCode = 404 });
                }
            }
            catch (Exception ex)
            {
                reply(e, 500, new { errorCode = 500, message = ex.Message });
            }
        }

        private void rest(HttpRequestEventArgs e, string path)
        {
            JObject body = e.Request.HttpMethod == "POST" ? JObject.Parse(readBody(e)) : new JObject();
            NameValueCollection query = e.Request.QueryString;
            switch (path)
            {
                case "/login":
                    login(e, body);
                    return;
                case "/version":
                    reply(e, 200, mData["latestVersion"]);
                    return;
                case "/serverTime":
                    reply(e, 200, new { time = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds });
                    return;
            }
            JObject user;
            if (!mSessions.TryGetValue(query["securityKey"] ?? "", out user))
            {
                reply(e, 401, new { errorCode = 401 });
                return;
            }
            switch (path)
            {
                case "/logout":
                    mSessions.TryRemove(query["securityKey"], out user);
                    reply(e, 200, new { });
                    break;
                case "/callUrlInfo":
                    callUrlInfo(e);
                    break;
                case "/callee/validatePassword":
                    JToken number = findNumber((string)body["number"]);
                    bool right = number != null && (string)number["password"] == (string)body["password"];
                    reply(e, right ? 200 : 401, new { errorCode = right ? 0 : 401 });
                    break;
                case "/user/password":
                    bool matches = (string)user["password"] == (string)body["oldPassword"];
                    if (matches)
                    {
                        user["password"] = body["newPassword"];
                    }
                    reply(e, matches ? 200 : 401, new { errorCode = matches ? 0 : 401 });
                    break;
                case "/user/displayName":
                    user["displayName"] = body["displayName"];
                    reply(e, 200, new { });
                    break;
                case "/log":
                    string folder = Path.Combine(mUploads, user["account"] + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, "comment.txt"), (string)body["comment"], Encoding.UTF8);
                    foreach (JProperty file in ((JObject)body["files"]).Properties())
                    {
                        File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(file.Name)), Convert.FromBase64String((string)file.Value));
                    }
                    reply(e, 200, new { });
                    break;
                case "/meeting/handsup":
                case "/meeting/handsdown":
                    reply(e, body["meetingId"] == null ? 400 : 200, new { });
                    break;
                case "/enterpriseContacts":
                    reply(e, 200, enterpriseContacts(long.Parse(query["vs"] ?? "0")));
                    break;
                case "/user/devices":
                    reply(e, 200, user["devices"] ?? new JArray());
                    break;
                case "/user/cloudMeetingRooms":
                    reply(e, 200, user["cloudMeetingRooms"] ?? new JArray());
                    break;
                case "/serverProvision":
                    reply(e, 200, mData["serverProvision"]);
                    break;
                case "/html5Urls":
                    var urls = new JObject();
                    foreach (JProperty url in ((JObject)mData["html5Urls"]).Properties())
                    {
                        urls[url.Name] = "http://" + e.Request.Url.Authority + (string)url.Value;
                    }
                    reply(e, 200, urls);
                    break;
                default:
                    reply(e, 404, new { errorCode = 404 });
                    break;
            }
        }

        private void login(HttpRequestEventArgs e, JObject body)
        {
            JObject user = mData["users"].Cast<JObject>().FirstOrDefault(u => (string)u["account"] == (string)body["account"]);
            if (user == null)
            {
                reply(e, 400, new { errorCode = 400 });
            }
            else if ((string)user["password"] != (string)body["password"])
            {
                reply(e, 401, new { errorCode = 401 });
            }
            else if (user["errorCode"] != null)
            {
                reply(e, 400, new { errorCode = (int)user["errorCode"] });
            }
            else
            {
                string key = Guid.NewGuid().ToString("N");
                mSessions[key] = user;
                reply(e, 200, new
                {
                    securityKey = key,
                    isEnterprise = (bool)user["isEnterprise"],
                    userProfile = new { id = (long)user["id"], cellPhone = (string)user["account"], displayName = (string)user["displayName"], profilePicture = (string)user["profilePicture"], roundPicture = (string)user["roundPicture"] }
                });
            }
        }

        // The number comes URL-encoded with GB2312.
        private void callUrlInfo(HttpRequestEventArgs e)
        {
            string raw = e.Request.Url.Query.TrimStart('?').Split('&').Where(p => p.StartsWith("number=")).Select(p => p.Substring(7)).FirstOrDefault() ?? "";
            JToken number = findNumber(HttpUtility.UrlDecode(raw, Encoding.GetEncoding("GB2312")));
            if (number == null)
            {
                reply(e, 404, new { errorCode = 404 });
                return;
            }
            reply(e, 200, new
            {
                numberType = (string)number["numberType"], callUrl = (string)number["callUrl"], number = (string)number["number"],
                deviceId = (string)number["deviceId"], displayName = (string)number["displayName"], avatar = (string)number["avatar"],
                enablePwd = ((string)number["password"]).Length > 0
            });
        }

        private JToken findNumber(string number)
        {
            return mData["numbers"].FirstOrDefault(n => (string)n["number"] == number);
        }

        // Everything when the client's version is older, else "unchanged".
        private object enterpriseContacts(long vs)
        {
            JObject contacts = (JObject)mData["contacts"];
            long version = (long)contacts["version"];
            if (vs >= version)
            {
                return new { enterprises = new[] { new { id = (string)contacts["enterpriseId"], syncType = 3, vs = version } } };
            }
            var add = new { groups = contacts["groups"], nemos = contacts["nemos"], users = contacts["users"] };
            return new { enterprises = new[] { new { id = (string)contacts["enterpriseId"], syncType = 0, vs = version, add = add } } };
        }

        /// <summary>
        /// Sends the event to every access channel of the account (all channels without one).
        /// </summary>
        public void push(string account, string message)
        {
            WebSocketServiceHost host = mServer.WebSocketServices["/access"];
            foreach (IWebSocketSession session in host.Sessions.Sessions)
            {
                var access = (AccessBehavior)session;
                if (account == null || access.Account == account)
                {
                    host.Sessions.SendTo(message, session.ID);
                }
            }
        }

        private void putContent(HttpRequestEventArgs e)
        {
            ContentResource resource = mContents.GetOrAdd(e.Request.QueryString["res_id"] ?? "", id => new ContentResource());
            Dictionary<string, byte[]> parts = readMultipart(e);
            JObject metadata = JObject.Parse(Encoding.UTF8.GetString(parts["metadata.txt"]));
            JObject content = JObject.Parse((string)metadata["content"]);
            lock (resource)
            {
                var geometry = new JObject { ["width"] = content["width"], ["height"] = content["height"], ["sliceWidth"] = content["sliceWidth"], ["sliceHeight"] = content["sliceHeight"] };
                if (resource.geometry == null || !JToken.DeepEquals(resource.geometry, geometry))
                {
                    resource.tiles.Clear();
                    resource.geometry = geometry;
                }
                resource.seq = (long)content["seq"];
                foreach (JToken slice in content["slices"])
                {
                    resource.tiles[(int)slice["cellId"]] = Tuple.Create(resource.seq, parts[(string)slice["fileName"]]);
                }
            }
            reply(e, 200, new { });
        }

        private void getContent(HttpRequestEventArgs e)
        {
            ContentResource resource;
            if (!mContents.TryGetValue(e.Request.QueryString["res_id"] ?? "", out resource) || resource.geometry == null)
            {
                reply(e, 404, new { errorCode = 404 });
                return;
            }
            long origin = long.Parse(e.Request.QueryString["origin_seq"] ?? "-1");
            using (var zip = new MemoryStream())
            {
                lock (resource)
                {
                    using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                    {
                        var slices = new JArray();
                        foreach (KeyValuePair<int, Tuple<long, byte[]>> tile in resource.tiles.Where(t => origin < 0 || t.Value.Item1 > origin))
                        {
                            string name = tile.Key + ".jpg";
                            slices.Add(new JObject { ["cellId"] = tile.Key, ["fileName"] = name });
                            using (Stream entry = archive.CreateEntry(name).Open())
                            {
                                entry.Write(tile.Value.Item2, 0, tile.Value.Item2.Length);
                            }
                        }
                        JObject content = (JObject)resource.geometry.DeepClone();
                        content["seq"] = resource.seq;
                        content["slices"] = slices;
                        string metadata = JsonConvert.SerializeObject(new { type = "frames", content = content.ToString(Formatting.None) });
                        using (var writer = new StreamWriter(archive.CreateEntry("metadata.txt").Open(), new UTF8Encoding(false)))
                        {
                            writer.Write(metadata);
                        }
                    }
                }
                reply(e, 200, zip.ToArray(), "application/zip");
            }
        }

        private static Dictionary<string, byte[]> readMultipart(HttpRequestEventArgs e)
        {
            string boundary = "--" + e.Request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            byte[] body;
            using (var data = new MemoryStream())
            {
                e.Request.InputStream.CopyTo(data);
                body = data.ToArray();
            }
            var parts = new Dictionary<string, byte[]>();
            byte[] separator = Encoding.ASCII.GetBytes(boundary);
            int start = indexOf(body, separator, 0);
            while (start >= 0)
            {
                int headerStart = start + separator.Length + 2;
                int next = indexOf(body, separator, headerStart);
                if (next < 0)
                {
                    break;
                }
                int headerEnd = indexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart);
                string headers = Encoding.UTF8.GetString(body, headerStart, headerEnd - headerStart);
                string name = headers.Split(new[] { "name=\"" }, StringSplitOptions.None)[1].Split('"')[0];
                int dataStart = headerEnd + 4;
                parts[name] = body.Skip(dataStart).Take(next - 2 - dataStart).ToArray();
                start = next;
            }
            return parts;
        }

        private static int indexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static string readBody(HttpRequestEventArgs e)
        {
            using (var reader = new StreamReader(e.Request.InputStream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static void reply(HttpRequestEventArgs e, int status, object json)
        {
            reply(e, status, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(json)), "application/json; charset=utf-8");
        }

        private static void reply(HttpRequestEventArgs e, int status, byte[] body, string contentType)
        {
            e.Response.StatusCode = status;
            e.Response.ContentType = contentType;
            e.Response.ContentLength64 = body.Length;
            e.Response.OutputStream.Write(body, 0, body.Length);
            e.Response.Close();
        }
    }
}
