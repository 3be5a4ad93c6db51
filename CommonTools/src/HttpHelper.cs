/*
 * Wraps blocking HTTP calls that return the response body as a string, or an empty string when the
 * call fails. The POST path sends form-encoded key-value pairs. On failure it optionally shows a
 * message, tells AutoWord to handle the failed post, and logs the error and the URL. The GET path
 * uses a three-second timeout and only logs failures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;

namespace CommonTools
{
    public class HttpHelper
    {
        /// <summary>
        /// 请求超时时间设置
        /// </summary>
        public static  int timeOut = 1500;

        /// <summary>
        /// 以Post请求发送Http内容（key-value）
        /// </summary>
        /// <param name="url">发送url</param>
        /// <param name="dictionary">内容dictionary</param> 
        /// <param name="errString">错误信息</param> 
        /// <returns></returns>
        public static string PostHttpRequest(string url, Dictionary<string, string> dictionary,string errString = "")
        {
            try
            {
                
                using (HttpClient client = new HttpClient())
                {
                    FormUrlEncodedContent content = new FormUrlEncodedContent(dictionary);
                    // Blocking on Result wraps errors in AggregateException, which the catch below
                    // still handles. A non-success status code does not throw, so its body is
                    // returned like any other.
                    HttpResponseMessage response = client.PostAsync(url, content).Result;
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
            catch (Exception er)
            {
                if(!string.IsNullOrEmpty(errString))
                    MessageBox.Show(errString);
                AutoHotWord.src.AutoWord.Instance.ErrorToCloseHttpPost(url, dictionary);
                MyLog.Log4.Log.Error(typeof(LicenseControl), er.ToString());
                MyLog.Log4.Log.Info(typeof(LicenseControl), url);
                return "";
            }
        }

        /// <summary>
        /// 以Get请求发送Http内容
        /// </summary>
        /// <param name="url">发送url</param>
        /// <returns></returns>
        public static  string GetHttpRequest(string url)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Timeout = 3000;
            HttpWebResponse res = null;
            try
            {
                res = (HttpWebResponse)req.GetResponse();
                // The body is always decoded as UTF-8, whatever charset the response declares.
                StreamReader stremr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
                string result = stremr.ReadToEnd();
                stremr.Close();
                return result;
            }
            catch (Exception er)
            {
                MyLog.Log4.Log.Error(typeof(LicenseControl), er.ToString());
                return "";
            }
        }
    }
}
