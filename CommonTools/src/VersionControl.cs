/*
 * Checks for a newer client version and hands over to an external updater. checkUpdate calls
 * ifNeedUpdate, which stores the current version in the settings, asks the update service about
 * currentVersion, and keeps the parsed reply in updateModel. checkUpdate then reads the download
 * URL from that field, so the two must run in that order. When an update is reported, the updater
 * process is started with that URL, the optional callback runs, and true is returned so the caller
 * can close.
 */
using System;
using System.Diagnostics;
using System.IO;
using MyLog.Log4;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace CommonTools
{
    public class VersionControl
    {
        public const string currentVersion = "2.5.1.11";

        #region 单例
        private static VersionControl instance = new VersionControl();

        public static VersionControl Instance
        {
            get { return VersionControl.instance; }
        }
        #endregion

        /// <summary>
        /// 是否能转换成url
        /// </summary>
        public bool IsUri(string s)
        {
            Uri uri;
            return Uri.TryCreate(s, UriKind.RelativeOrAbsolute, out uri);
        }

        /// <summary>
        /// 是否需要升级
        /// </summary>
        private bool ifNeedUpdate()
        {
            //update获取url 
            SetConfigHelper.SetCurrentVersion(currentVersion);
            string url = LicenseControl.licenseUrlHead + LicenseControl.platformIpAndPort + "/asrServer/update/getupdate/";
            if (IsUri(url) == false)
            {
                Log.Error(typeof(VersionControl), "自动更新地址无效，无法自动更新");
                return false;
            }
            //拼接字符串
            url = url + "v" + currentVersion;
            // The request runs outside the try, so an exception from it reaches checkUpdate's
            // catch, which returns false.
            string httpReturnResult = HttpHelper.GetHttpRequest(url);
            try
            {
                if (string.IsNullOrEmpty(httpReturnResult))
                {
                    return false;
                }
                updateModel = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateModel>(httpReturnResult);
                // Only the code "success" counts as an update being available.
                return updateModel.code == UpdateModel.successCode ? true : false;
            }
            catch (Exception ex)
            {
                Log.Error(typeof(VersionControl), ex.ToString());
                return false;
            }
        }

        private UpdateModel updateModel;

        /// <summary>
        /// 升级检查
        /// </summary>
        public bool checkUpdate(Action updateHandle = null)
        {
            try
            {
                //检查升级
                if (ifNeedUpdate())
                {
                    //启动update程序
                    ProcessStartInfo proc = new ProcessStartInfo();
                    proc.Arguments = updateModel.url;
                    // Update.exe is looked for in the directory above the application's base
                    // directory.
                    proc.FileName = AppDomain.CurrentDomain.BaseDirectory + @"..\Update.exe";
                    Process.Start(proc);

                    //客户端主调用
                    if (updateHandle != null)
                    {
                        updateHandle();
                    }

                    //指导关闭
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Log.Error(typeof(VersionControl), ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 从服务器获取版本号(运行Python脚本)，并读取Version文件
        /// </summary>
        /// <returns></returns>
        private string getNewVersion()
        {
            //获取服务器版本
            Process p = Process.Start(@"..\..\..\VersionWriter\reloadVersion.py");
            p.WaitForExit();


            //版本读取
            return File.ReadAllText("version.txt");
        }
    }
}
