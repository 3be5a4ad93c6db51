/*
 * Keeps contact portraits as files in a single local directory, keyed by the "k=" value in each
 * portrait URL. getPortait picks one of three results. With no usable key it returns the shared
 * default image. With a non-empty cached file it decodes that file. Otherwise it returns the
 * default at once and starts a background download, which writes the file and then calls the
 * caller's callback with the URL and the local path. The callback runs on a thread-pool thread, so
 * callers must marshal UI updates themselves.
 */
using System;
using System.Net;
using System.Windows.Media.Imaging;
using System.Windows;
using log4net;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System.Timers;
using System.Collections.Generic;
using FenmeVex.Common;

namespace FenmeVex.Model
{
    /// <summary>
    /// Single shared instance, reached through getInstance.
    /// </summary>
    class PortraitMgr
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(PortraitMgr).Name);

        /// <summary>
        /// Built once, with the class, so the portrait directory is created at most once per run.
        /// </summary>
        private static PortraitMgr gInstance = new PortraitMgr();

        /// <summary>
        /// Counts downloads started by getPortait.
        /// </summary>
        public int mDownloadCnt { get; set; }


        /// <summary>
        /// A failure here is only logged; later file writes into a missing directory then fail
        /// inside download and are logged there.
        /// </summary>
        private PortraitMgr()
        {
            try
            {
                String portPath = PathUtils.GetPortraitDir();
                if (!Directory.Exists(portPath))
                {
                    Directory.CreateDirectory(portPath);
                    log.Info("path " + portPath + " is created");
                }
            }
            catch (Exception e)
            {
                log.Info("fail to init PortraitMgr", e);
            }
        }


        public static PortraitMgr getInstance()
        {
            return gInstance;
        }

        /// <summary>
        /// Compares by reference with the shared resource, so only the exact instance handed out by
        /// getPortait counts as default.
        /// </summary>
        public bool isDefaultUserImage(BitmapImage img)
        {
            return (img == (BitmapImage)Application.Current.FindResource("imageDefaulContact"));
        }

        public BitmapImage getPortait(string url, Action<string, string> action)
        {
            BitmapImage defaultImg = (BitmapImage)Application.Current.FindResource("imageDefaulContact");
            BitmapImage bi = defaultImg;
            string fileName = retrivePortraitFileName(url);
            // URLs without a usable "k=" key are never cached or downloaded.
            if (fileName.Length == 0)
            {
                return bi;
            }

            string localPicName = string.Empty;
            // localPicName is filled even when false, so it serves as the download target.
            if (!getPortraitName(fileName, out localPicName))
            {
                try
                {
                    mDownloadCnt++;
                    // 下载完成时存储局部变量用于提供下载图片的文件名 "name.jpg",
                    // 若返回成员变量则下载过程中成员变量发生变化出现读写冲突
                    downloadPortrait(url, localPicName, action);
                }
                catch (Exception e)
                {
                    log.Warn("fail to download image " + e);
                }
            }
            else
            {
                try
                {
                    // Decoding failures fall back to the default image instead of propagating.
                    bi = new BitmapImage();
                    bi.BeginInit();
                    bi.UriSource = new Uri(localPicName, UriKind.Absolute);
                    bi.EndInit();
                }
                catch (Exception e)
                {
                    log.Warn("fail to decode image " + localPicName, e);
                    bi = defaultImg;
                }
            }

            return bi;
        }


        /// <summary>
        /// Returns immediately; errors inside the task are logged by download and never reach the
        /// caller.
        /// </summary>
        public void downloadPortrait(string url, string fileName, Action<string, string> action)
        {
            Task.Run(() =>
            {
                download(url, fileName, action);
            });
        }

        private void download(string url, string fileName, Action<string, string> action)
        {
            WebRequest request = null;
            try
            {
                Uri logoUri = new Uri(url);
                request = WebRequest.Create(logoUri);
                // -1 disables the timeout, so the request waits until the server answers or the
                // connection fails.
                request.Timeout = -1;
                WebResponse respones = request.GetResponse();
                using (Stream stream = respones.GetResponseStream())
                {
                    using (FileStream file = new FileStream(fileName, FileMode.Create))
                    {
                        stream.CopyTo(file);
                        file.Flush();
                    }
                    // Reached only after the file is fully written and closed; on any exception
                    // the callback is not called.
                    action(url, fileName);
                }
            }
            catch (Exception e)
            {
                log.Info("downloadPortrait fail with ", e);
            }
            finally
            {
                // Abort is called on success too, ending the request in every case.
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        public bool getPortraitName(string fileName, out string fullName)
        {
            string localFileName = getLocalFileName(fileName);
            fullName = localFileName;
            if (File.Exists(localFileName))
            {
                FileInfo fi = new FileInfo(localFileName);
                // A zero-length file counts as missing, so it is downloaded again.
                return fi.Length > 0;
            }
            return false;
        }

        private string getLocalFileName(string fileName)
        {
            string portPath = PathUtils.GetPortraitDir();
            // Joined with a backslash, matching Windows paths.
            return portPath + "\\" + fileName;
        }

        private string retrivePortraitFileName(string url)
        {
            try
            {
                Uri u = new Uri(url);
                string query = u.Query;
                // Any failure path returns an empty string, which getPortait treats as "use
                // default".
                if (null == query || query.Length == 0)
                {
                    return String.Empty;
                }
                int index = query.IndexOf("k=", 0);
                if (index == -1)
                {
                    return String.Empty;
                }

                string filterQuery = query.Substring(index + "k=".Length);

                if (filterQuery.Length == 0)
                {
                    return String.Empty;
                }
                int hitIndex = filterQuery.IndexOf('&');
                if (-1 == hitIndex)
                {
                    // No '&' means the key runs to the end of the query.
                    hitIndex = filterQuery.Length;
                }

                string name = filterQuery.Substring(0, hitIndex);
                // Rejecting such names keeps the result a single name inside the portrait
                // directory.
                if (!isPlainFileName(name))
                {
                    log.Info("portrait file name is not a plain file name: " + name);
                    return String.Empty;
                }
                return name;

            }
            catch (UriFormatException e)
            {
                log.Info("downloadPortrait fail with UriFormatException ", e);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// GetInvalidFileNameChars includes '\\' and '/', so names with separators fail here.
        /// </summary>
        private static bool isPlainFileName(string name)
        {
            return name.Length > 0
                && name != "."
                && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }
    }
}
