// Stand-in for the speech platform's HTTP server, on 127.0.0.1. Its data file (platform.json) holds
// the settings, the latest client version with its package, and the word list of the segmenter;
// it is read again for every request.
//   GET  /asrServer/client/getAllConfig           the settings, [{cName, cValue}]
//   GET  /asrServer/update/getupdate/v<version>   {code, type, msg, url}: "success" with the package
//                                                 URL when the data file's latest version is newer
//   GET  /asrServer/update/package/<name>         the file packages/<name> beside the data file
//   POST /api/ner  text=...                       the auto-hot-word service: {msg, result:[{text, type}]}
//   any  /asrServer/license/...                   the licence server: always refuses
// Usage: AsrPlatformServer.exe [port] [data file]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AsrPlatformServer
{
    public class PlatformServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFile;

        public PlatformServer(string dataFile, int port)
        {
            this.dataFile = Path.GetFullPath(dataFile);
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; private set; }

        public static void Main(string[] args)
        {
            var server = new PlatformServer(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform.json"), args.Length > 0 ? int.Parse(args[0]) : 8196);
            server.Start();
            Console.WriteLine("speech platform stand-in on http://127.0.0.1:{0}/", server.Port);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(onRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void onRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(onRequest, null);
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                handle(context);
            }
            catch (Exception e)
            {
                reply(context, 500, JsonConvert.SerializeObject(new { code = "error", msg = e.Message }));
            }
        }

        private void handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            JObject data = JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
            if (path.StartsWith("/asrServer/license/"))
            {
                reply(context, 403, JsonConvert.SerializeObject(new { code = "error", msg = "未授权" }));
            }
            else if (path == "/asrServer/client/getAllConfig")
            {
                reply(context, 200, data["configs"].ToString(Formatting.None));
            }
            else if (path.StartsWith("/asrServer/update/getupdate/v"))
            {
                var asked = new Version(path.Substring("/asrServer/update/getupdate/v".Length));
                var latest = new Version((string)data["latestVersion"]);
                bool newer = latest > asked;
                string url = "http://" + context.Request.Url.Authority + "/asrServer/update/package/" + (string)data["package"];
                reply(context, 200, JsonConvert.SerializeObject(new { code = newer ? "success" : "fail", type = newer ? 1 : 0, msg = newer ? "有新版本" + latest : "已是最新版本", url = newer ? url : "" }));
            }
            else if (path.StartsWith("/asrServer/update/package/"))
            {
                string file = Path.Combine(Path.GetDirectoryName(dataFile), "packages", Path.GetFileName(path));
                if (File.Exists(file))
                {
                    reply(context, 200, File.ReadAllBytes(file), "application/octet-stream");
                }
                else
                {
                    reply(context, 404, JsonConvert.SerializeObject(new { code = "error", msg = "no package" }));
                }
            }
            else if (path == "/api/ner" && context.Request.HttpMethod == "POST")
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                NameValueCollection form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                var words = data["words"].ToObject<Dictionary<string, string>>();
                reply(context, 200, JsonConvert.SerializeObject(new { msg = "success", result = segment(form["text"] ?? "", words) }));
            }
            else
            {
                reply(context, 404, JsonConvert.SerializeObject(new { code = "error", msg = "not found" }));
            }
        }

        // Forward maximum matching over the word list; other characters stand alone, typed
        // "w" (punctuation), "m" (digit) or "x".
        private static List<object> segment(string text, Dictionary<string, string> words)
        {
            var result = new List<object>();
            int longest = words.Keys.Select(w => w.Length).DefaultIfEmpty(1).Max();
            for (int i = 0; i < text.Length;)
            {
                string word = null;
                for (int length = Math.Min(longest, text.Length - i); length > 1 && word == null; length--)
                {
                    if (words.ContainsKey(text.Substring(i, length)))
                    {
                        word = text.Substring(i, length);
                    }
                }
                word = word ?? text.Substring(i, 1);
                string type;
                if (!words.TryGetValue(word, out type))
                {
                    type = char.IsPunctuation(word[0]) ? "w" : char.IsDigit(word[0]) ? "m" : "x";
                }
                result.Add(new { text = word, type = type });
                i += word.Length;
            }
            return result;
        }

        private static void reply(HttpListenerContext context, int status, string json)
        {
            reply(context, status, Encoding.UTF8.GetBytes(json), "application/json; charset=utf-8");
        }

        private static void reply(HttpListenerContext context, int status, byte[] body, string contentType)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
