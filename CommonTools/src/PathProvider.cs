/*
 * Gives, through one eagerly created instance, three base paths. They are the user's Documents
 * folder with a trailing backslash, the application base directory with a backslash appended, and
 * the AsrPlatForm\AsrService folder under the user profile, which has no trailing separator.
 */
using System;

namespace CommonTools
{
    public class PathProvider
    {
        #region 单例
        private static PathProvider instance = new PathProvider();

        public static PathProvider Instance
        {
            get { return PathProvider.instance; }
        }

        private PathProvider()
        {
        }
        #endregion

        public string getConfigDirectory()
        {
            string strPersonal = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            return strPersonal;
        }

        
        /// <summary>
        /// 获取当前程序的运行位置
        /// </summary>
        /// <returns></returns>
        public string getAppCurrentPath()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "\\";
            return path;
        }

        public string getAsrServicePath()
        {
            string strPersonal = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile)
                + @"\AsrPlatForm\AsrService";
            return strPersonal;
        }
    }
}
