/*
 * Supports client licensing. It builds the licensing server address from the stored update URL and
 * derives a machine identifier hashed with MD5. It also offers helpers that read one field from a
 * server JSON reply, RSA-decrypt a Base64 string, and post a request whose reply becomes a
 * CorpModel. Static fields are filled when the class is first used, so the address and hashed
 * machine code reflect the configuration at that moment. The helpers that parse, hash, decrypt or
 * call the server catch their own exceptions, log them, and return a fallback value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using MyLog.Log4;

namespace CommonTools
{
    public class LicenseControl
    {
        #region 字段配置
        /// <summary>
        /// Read once when the class initialises. SetConfigUrl writes the setting but does not
        /// update this field.
        /// </summary>
        public static string platformIpAndPort = GetConfigUrl();
        public const string licenseUrlHead = "http://";
        /// <summary>
        /// Server paths for the licensing endpoints.
        /// </summary>
        public const string licenseActivateUrl = "/asrServer/license/activateClient";
        public const string licenseCheckUrl = "/asrServer/license/checkClient";
        public const string licneseGetLocation = "/asrServer/license/getCorp4Activate";
        public const string licenseUpdateCorp = "/asrServer/license/updateCorp";
        public const string licenseUpdateName = "/asrServer/license/updateName";
        public const string licenseLicenseInfo = "/asrServer/license/getLicenseInfo";
        private static string xmlPrivateKey = "0xfffff";

        /*传参常量*/
        public const string parmaJqm = "jqm";

        /*json字符定义*/
        public const string jsonCode = "code";
        public const string jsonMsg = "msg";
        public const string jsonSn = "sn";
        public const string jsonServiceError = "serviceError";
        public const string jsonParammiss = "parammiss";
        public const string jsonDberror = "dberro";
        public const string jsonError = "error";
        public const string jsonOverdue = "overdue";
        public const string jsonSuccess = "success";
        public const string jsonOverflow = "overflow";

        public const string jsonLogSuccess = "成功";

        /// <summary>
        /// Computed once from GetEncryptGUI when the class initialises.
        /// </summary>
        public static string machineCode = GetEncryptGUI();
        #endregion

        #region 文件操作方法
        /// <summary>   
        /// 识别更新地址 
        /// </summary>
        public static string GetConfigUrl()
        {
            return GetConfigHelper.GetUpdateUrl();
        }

        public static void SetConfigUrl(string url)
        {
            SetConfigHelper.SetConfigUrl(url);
        }


        /// <summary>
        /// 获取本机的GUI号
        /// </summary>
        /// <returns></returns>
        public static string GetGUI()
        {

            try
            {
                return MachineCode.GetMachineCode();
            }
            catch (Exception ex)
            {
                Log.Error(typeof(LicenseControl
                    ), ex.ToString());
                // When the machine code cannot be read, the error is logged and an empty string is
                // returned.
                return "";
            }
        }
        /// <summary>
        /// 获取本机的加密GUI
        /// </summary>
        /// <returns></returns>
        public static string GetEncryptGUI()
        {
            return MdFiveEncrypt(GetGUI());
        }
        /// <summary>
        /// 接收到服务器返回的json  并处理解析， 将key值传入  匹配结果返回
        /// </summary>
        /// <param name="jsonString">服务端json</param>
        /// <param name="select">key值</param>
        /// <returns></returns>
        public static string ManageReturnJson(string jsonString, string select)
        {
            try
            {
                JObject o = JObject.Parse(jsonString);
                // A missing key yields a null token whose ToString throws; that case, like
                // unparsable JSON, ends in an empty string. A string value comes back without
                // quotes.
                return o[select].ToString();
            }
            catch (Exception ex)
            {
                Log.Error(typeof(LicenseControl
                    ), ex.ToString());
                return "";
            }
        }
        #endregion

        #region 加密解密方法
        /// <summary>
        /// 加密串和本机的GUI匹配 
        /// </summary>
        /// <param name="decryptString">Json传回的加密串</param>
        /// <returns></returns>
        public static string RSADecrypt(string decryptString)
        {
            try
            {
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(xmlPrivateKey);
                byte[] ResultData = null;
                // The input is Base64-decoded, decrypted with PKCS#1 v1.5 padding (false selects
                // it over OAEP), and read as UTF-16 text. Any failure is logged and returns an
                // empty string.
                byte[] EncryptedData = Convert.FromBase64String(decryptString);
                ResultData = rsa.Decrypt(EncryptedData, false);
                string result = (new UnicodeEncoding()).GetString(ResultData);
                return result;
            }
            catch (Exception ex)
            {
                Log.Error(typeof(LicenseControl
                    ), ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 将标准输入转化为md5
        /// </summary>
        /// <param name="key">标准输入</param>
        /// <returns></returns>
        public static string MdFiveEncrypt(string key)
        {
            try
            {
                // The text is encoded with the system default code page, so the same input can
                // hash differently on machines with different code pages.
                byte[] b = Encoding.Default.GetBytes(key);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // The digest is hashed a second time, so the result is MD5 of MD5 rather than a
                // plain MD5 of the input.
                byte[] md5data = md5.ComputeHash(b); md5data = md5.ComputeHash(md5data);
                //注：产生的每个字符串字节数都是一样的,把加密后的字符串数组转化为字符串 
                string str_md5 = "";
                for (int i = 0; i < md5data.Length; i++)
                {
                    // Each byte becomes two lowercase hex digits, giving 32 characters in all.
                    str_md5 += md5data[i].ToString("x2");    //加密的字符串 
                }
                //将加密后的字符串返回 
                return str_md5;
            }
            catch (Exception ex)
            {
                Log.Error(typeof(LicenseControl
                    ), ex.ToString());
                // On failure, the input is returned unhashed.
                return key;
            }
        }
        #endregion

        #region HTTP方法
        /// <summary>
        /// 获取服务器激活用户列表
        /// </summary>
        /// <param name="url">激活地址</param>
        /// <param name="clientype">请求参数</param>
        /// <returns></returns>
        public static Model.CorpModel getNeedLicenseUnit(string url, Dictionary<string, string> clientype)
        {
            Model.CorpModel locationLicenseModel = null;
            try
            {
                // clientype is sent as the POST parameters and the reply is deserialized into
                // CorpModel. On any exception, null is returned.
                string httpJson = HttpHelper.PostHttpRequest(url, clientype, "");
                locationLicenseModel = JsonConvert.DeserializeObject<Model.CorpModel>(httpJson);
                return locationLicenseModel;
            }
            catch (Exception ex)
            {
                Log.Error(typeof(LicenseControl
                    ), ex.ToString());
                return locationLicenseModel;
            }
        }
        #endregion
    }
}
