/*
 * Returns the running program's version, falling back to this assembly when there is no entry
 * assembly.
 */
using System.Reflection;

namespace VellaLix.Utils.Common
{
    public class VersionUtil
    {
        /// <summary>
        /// 程序版本号 "a.b.c.d"
        /// </summary>
        public static string getSoftwareVersion()
        {
            Assembly program = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return program.GetName().Version.ToString();
        }
    }
}
