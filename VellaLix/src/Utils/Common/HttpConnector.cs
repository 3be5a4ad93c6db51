/*
 * Both request paths put an HMAC-SHA256 signature, keyed by the given key, in a header.
 * HttpPostData uploads in-memory files as a multipart body on the caller's thread and reports only
 * a bool. postExecuteForContentRecv runs a GET on a pool thread and reports either the status and
 * body or the exception through callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using VellaLix.Utils.http;

namespace VellaLix.Utils.Common
{
    /// <summary>
    /// Requests to the content server, signed with the resource's content key: the header
    /// X-Signature is the hex HMAC-SHA256 of the request's path and query under that key.
    /// </summary>
    public class HttpConnector
    {
        private const string SignatureHeader = "X-Signature";

        private static string sign(string pathAndQuery, string key)
        {
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key ?? "")))
            {
                byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(pathAndQuery));
                // BitConverter gives "AB-01-…", so the dashes are removed and the text lowercased:
                // bytes 0xAB, 0x01 become "ab01", and the 32-byte hash becomes 64 characters.
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Posts the files as multipart/form-data, one part per file named after it; true on a
        /// 2xx answer.
        /// </summary>
        public static bool HttpPostData(string url, string pathAndQuery, int timeoutMs, Dictionary<string, MemoryStream> files, string key)
        {
            try
            {
                // The boundary is the clock's ticks in hex; each part line adds two leading
                // dashes, and the closing line also adds two trailing dashes.
                string boundary = "----" + DateTime.Now.Ticks.ToString("x");
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.Timeout = timeoutMs;
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                // Signs the pathAndQuery argument as given; it is not taken from url.
                request.Headers[SignatureHeader] = sign(pathAndQuery, key);
                using (Stream body = request.GetRequestStream())
                {
                    foreach (KeyValuePair<string, MemoryStream> file in files)
                    {
                        // The dictionary key serves as both the field name and the filename.
                        byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Key
                            + "\"; filename=\"" + file.Key + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                        body.Write(head, 0, head.Length);
                        file.Value.WriteTo(body);
                        body.Write(Encoding.ASCII.GetBytes("\r\n"), 0, 2);
                    }
                    byte[] tail = Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");
                    body.Write(tail, 0, tail.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                {
                    // A non-2xx status usually throws from GetResponse, which lands in the catch,
                    // so any failure reason collapses into false.
                    return (int)response.StatusCode >= 200 && (int)response.StatusCode < 300;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Fetches the content asynchronously; the answer, or the exception, goes to a callback.
        /// </summary>
        public static void postExecuteForContentRecv(HttpGet get, string key, Action<HttpResponse> onDone, Action<Exception> onError)
        {
            Task.Run(() =>
            {
                HttpResponse result = new HttpResponse();
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(get.Uri);
                    request.Headers[SignatureHeader] = sign(get.Uri.PathAndQuery, key);
                    HttpWebResponse response;
                    try
                    {
                        // Error statuses throw a WebException that still carries the response.
                        // Using that response lets the status and body reach onDone, and only
                        // failures with no response go to onError.
                        response = (HttpWebResponse)request.GetResponse();
                    }
                    catch (WebException e) when (e.Response != null)
                    {
                        response = (HttpWebResponse)e.Response;
                    }
                    using (response)
                    using (var data = new MemoryStream())
                    {
                        response.GetResponseStream().CopyTo(data);
                        result.StatusCode = (int)response.StatusCode;
                        result.Data = data.ToArray();
                    }
                }
                catch (Exception e)
                {
                    onError(e);
                    return;
                }
                // Called outside the try, so an exception thrown by the callback is not routed to
                // onError.
                onDone(result);
            });
        }
    }
}
