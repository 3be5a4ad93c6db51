/*
 * Builds per-user directory paths under the roaming application-data folder. The folder name comes
 * from the entry assembly's company attribute and assembly name. The base path is computed once,
 * when the class is first used, and each getter only joins it with a fixed subfolder name. None of
 * these methods creates a directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace FenmeVex.Common
{
    public class PathUtils
    {
        private const string DevPostfix = "Dev";
        /// <summary>
        /// Computed once during type initialization. GetUserAppDataPath reads the first company
        /// attribute without checking for one, so the entry assembly is expected to declare
        /// AssemblyCompanyAttribute. Otherwise the first use of any member of the class fails.
        /// </summary>
        private static string gUserAppDataPath = GetUserAppDataPath();

        /// <summary>
        /// For example, company "Acme" and entry assembly "FenmeVex" give
        /// ApplicationData\Acme\FenmeVex.
        /// </summary>
        private static string GetUserAppDataPath()
        {
            string path = string.Empty;

            Assembly thisApp = Assembly.GetEntryAssembly();

            Type t = typeof(AssemblyCompanyAttribute);

            object[] temp = thisApp.GetCustomAttributes(t, false);
            AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)temp[0];

            path = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = path + "\\" + attribute.Company;
            path = path + "\\" + thisApp.GetName().Name.ToString();

            return path;
        }

        private const string portraitPath = "portrait";
        private const string logPath = "log";

        public static string GetAppDataPath()
        {
            return gUserAppDataPath;
        }

        public static string GetPortraitDir()
        {
            return Path.Combine(gUserAppDataPath, portraitPath);
        }   

        public static string GetLogDir()
        {
            return Path.Combine(gUserAppDataPath, logPath);
        }
    }
}
