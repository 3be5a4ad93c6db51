/*
 * Reports client start and close to the license platform over HTTP. A start call posts the machine
 * code and client type, and when the reply's code is "success" it keeps the returned log id in the
 * static loguuid. A later end call posts that id to the close URL. Both calls return the reply's
 * msg text, or a fixed error text or an empty string on failure, so start must come before end for
 * the close to carry an id.
 */
using System;
using System.Collections.Generic;
using Log4 = MyLog.Log4;

namespace CommonTools.Provider
{
    public class ClientLogger
    {
        public const string clientLoggerUrl = "/asrServer/license/clientlogger";
        public const string clientCloseLogger = "/asrServer/license/clientCloseLogger";
        public const string logId = "logid";
        public const string parmaType = "clientype";
        public const string parmaGid = "logid";
        public const string parmaName = "name";
        public const string corpName = "corpname";

        public const string clientTypeWord = "1";
        public const string clientTypeSpirit = "2";
        public const string clientTypeSubtitle = "3";
        public const string clientTypePhone = "4";

        public enum LogType
        {
            logStartTpye,
            logEndTpye
        }

        /// <summary>
        /// Shared static state; loguuid stays empty until a start call succeeds.
        /// </summary>
        public static string ClientType = "1";
        public static string loguuid = "";

        /// <summary>
        /// A reply missing "msg", or missing "code" on a start call, makes the indexer return null
        /// and ToString throw. The catch turns that into an empty string.
        /// </summary>
        private static string ManageLoggerJson(string jsonString,LogType logType)
        {
            try
            {
                if (string.IsNullOrEmpty(jsonString))
                {
                    return "";
                }

                Newtonsoft.Json.Linq.JObject jb = Newtonsoft.Json.Linq.JObject.Parse(jsonString);

                if (logType == LogType.logStartTpye && "success" == jb["code"].ToString())
                {
                    loguuid = jb[logId].ToString();
                }

                return jb["msg"].ToString();

            }
            catch (Exception ex)
            {
                LogError(ex);
                return "";
            }
        }

        public static string LogClientConditon(string clientType, LogType logType)
        {
            try
            {
                string remoteHeader = "http://" + LicenseControl.platformIpAndPort;
                Dictionary<string, string> reqParameters = new Dictionary<string, string>();
                if (logType == LogType.logStartTpye)
                {
                    remoteHeader += clientLoggerUrl;
                    reqParameters.Add("jqm", LicenseControl.machineCode);
                    reqParameters.Add(parmaType, clientType);
                }
                else
                {
                    remoteHeader += clientCloseLogger;
                    reqParameters.Add(logId, loguuid);
                }
                string isSuccess =   ManageLoggerJson(HttpHelper.PostHttpRequest(remoteHeader, reqParameters, ""),
                    logType);

                // Only close replies other than "成功" are logged, including an empty result from a
                // failed parse. Start replies are returned without logging.
                if (LogType.logEndTpye == logType && isSuccess != "成功")
                {
                    LogInfo(isSuccess);
                }
                return isSuccess;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return "请求服务器时出错";
            }
        }

        private static void LogError(Exception ex)
        {
            Log4.Log.Error(typeof(ClientLogger), ex.ToString());
        }

        private static void LogInfo(string info)
        {
            Log4.Log.Info(typeof(ClientLogger), info);
        }
    }
}
