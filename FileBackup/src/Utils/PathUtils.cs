/*
 * Builds the full path of the upload log file inside the application's base directory.
 */
using System;

namespace SelriLia.src.Utils
{
    public class PathUtils
    {
        /// <summary>
        /// 程序日志的完整路径，文件名为UploadLog.log
        /// </summary>
        public static string getCMLogsPathName()
        {
            // The name is appended by plain concatenation, so no separator is added between
            // directory and file name.
            return AppDomain.CurrentDomain.BaseDirectory + "UploadLog.log";
        }
    }
}
