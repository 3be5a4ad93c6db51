/*
 * Hands a finished transcript and its recorded sound files to an external upload.exe. setTxtFile
 * must be called first: it stores the transcript path and builds the sound folder from the startBy
 * prefix and the configured sound path. upload then picks sound files by creation time, builds a
 * command line of -src, -memo, -url and -zipfile arguments, and starts the uploader hidden without
 * waiting for it. There is one shared instance, so the stored paths are shared by all callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Log4 = MyLog.Log4;

namespace CommonTools
{
    public class MediaUploader
    {
        public static readonly MediaUploader instance = new MediaUploader();

        /// <summary>
        /// Client type codes passed to upload and written into the memo JSON under clientype.
        /// </summary>
        public static String ClientType_WordAddin = "1";
        public static String ClientType_Sprit = "2";
        public static String ClientType_Subtitle = "3";
        public static String ClientType_Phone = "4";

        /// <summary>
        /// Values compared against GetConfigHelper.GetCommitteeRemoteSetting. Only
        /// committeeRemoteOpen is actually tested.
        /// </summary>
        public static readonly String committeeRemoteClose = "0"; // 关
        public static readonly String committeeRemoteOpen = "1";  // 开
        private string m_txtFile;

        // 记录要上传的mp3文件
        private ArrayList m_mp3Files = new ArrayList();

        private string m_mp3File;

        private MediaUploader()
        {
        }

        public void setTxtFile(string txtFile, string startBy)
        {
            m_txtFile = txtFile;
            // 找到与txtFile同一时间点的mp3文件
            m_mp3File = getSoundPath(startBy);
        }

        /// <summary>
        /// Uploading is skipped when the committee remote setting equals "1"; any other value
        /// allows it.
        /// </summary>
        private Boolean CheckIsNeedUpload()
        {
            if (GetConfigHelper.GetCommitteeRemoteSetting() == committeeRemoteOpen)
            {
                return false;
            }
            return true;
        }

        public void upload(String clientType)
        {
            if (!CheckIsNeedUpload())
            {
                return;
            }
            string uploadFilePara = "";
            // Without an earlier setTxtFile call there is nothing to upload. Returning here also
            // keeps m_mp3File from being used while it is still null.
            if (String.IsNullOrEmpty(m_txtFile))
            {
                return;
            }

            // 读取mp3路径下所有的文件
            var mp3Dir = new DirectoryInfo(m_mp3File);
            // A newly created folder is empty, so the count check below then logs an error and
            // returns.
            if (!mp3Dir.Exists)
            {
                mp3Dir.Create();
            }

            // 获取文件的创建时间
            var txtFileInfo = new FileInfo(m_txtFile);
            var txtCreateTime = txtFileInfo.CreationTime;

            m_mp3Files.Clear();
            // 创建时间不早于该文件7秒前的都认为是该文件对应的转写记录生成的mp3文件
            txtCreateTime = txtCreateTime.AddSeconds(-7);
            foreach (FileInfo file in mp3Dir.GetFiles())
            {
                if (file.CreationTime >= txtCreateTime)
                {
                    m_mp3Files.Add(file.FullName);
                }
            }

            if (m_mp3Files.Count == 0)
            {
                Log4.Log.Error(typeof(MediaUploader), "找不到要上传的文件！");
                return;
            }

            // 处理-src参数
            string src = "-src=\"" + m_txtFile + "\"";
            foreach (string f in m_mp3Files)
            {
                // Each path is wrapped in quotes so a path containing spaces stays one value.
                src = src + ";\"" + f + "\""; // -src="c:/a.txt";"c:/a.mp3"
            }
            uploadFilePara = uploadFilePara + " " + src;

            // 处理-memo参数
            var dict_jgm = new Dictionary<string, string>();
            dict_jgm.Add("jqm", LicenseControl.machineCode);
            dict_jgm.Add("clientype", clientType);
            dict_jgm.Add("timelength", "123");

            var memoTemp = Newtonsoft.Json.JsonConvert.SerializeObject(dict_jgm);
            // The quotes are backslash-escaped so the JSON keeps them inside a single unquoted
            // command-line argument.
            memoTemp = memoTemp.Replace("\"", "\\\"");

            var memo = "-memo=" + memoTemp;
            uploadFilePara = uploadFilePara + " " + memo;

            // 处理-url参数
            var url = "-url=\"" + ConstStrings.getClientUrl() + "uploadClientFile\"";
            uploadFilePara = uploadFilePara + " " + url;

            // 处理-zipfile参数
            var zipFile = "-zipfile=" + "\"" + getZipPath() + "\"";
            uploadFilePara = uploadFilePara + " " + zipFile;

            // The uploader path is relative to the application base folder, one level up in
            // AsrService. A failure to start the process is only logged.
            var exeName = AppDomain.CurrentDomain.BaseDirectory + "..\\AsrService\\upload.exe";
            Log4.Log.Info(typeof(MediaUploader), String.Format("Upload exe: {0}", exeName));
            Log4.Log.Info(typeof(MediaUploader), String.Format("Upload command: {0}", uploadFilePara));
            var psi = new ProcessStartInfo
            {
                FileName = exeName,
                Arguments = uploadFilePara, 
                            WindowStyle = ProcessWindowStyle.Hidden,
                            UseShellExecute = true
            };
            try
            {
                Process.Start(psi);
            }
            catch (Exception exp)
            {
                Log4.Log.Error(typeof(MediaUploader), exp.ToString());
            }
        }

        private string getBasePath()
        {
            var basePath = InicofigHelper.ReadIniKeys(AllSections.soundSetting_d, AllKeys.d_soundPath, "");
            return basePath;
        }

        private string getSoundPath(string startBy)
        {
            return getBasePath() + "\\" + startBy + "Sound\\";
        }

        private string getZipPath()
        {
            return getBasePath() + "\\temp\\temp.zip";
        }
    }
}
