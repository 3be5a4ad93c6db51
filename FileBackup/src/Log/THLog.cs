/*
 * Appends one timestamped UTF-8 line per message to the path from PathUtils. The lock stops
 * concurrent writers in this process from interleaving on the file.
 */
using System;
using System.IO;
using System.Text;

namespace SelriLia.Log
{
    /// <summary>
    /// 程序自己的日志，追加写入PathUtils.getCMLogsPathName()
    /// </summary>
    public class THLog
    {
        private static readonly object syncRoot = new object();

        public static void WriteLog(string msg)
        {
            lock (syncRoot)
            {
                File.AppendAllText(SelriLia.src.Utils.PathUtils.getCMLogsPathName(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine, Encoding.UTF8);
            }
        }
    }
}
