/*
 * Raises the Windows GDIProcessHandleQuota value under HKEY_LOCAL_MACHINE to at least count and
 * never lowers it. Opening the key needs write rights to it. Any failure is only logged, including
 * a missing value, whose null cannot be unboxed to int.
 */
using System;
using Microsoft.Win32;
using System.Security.AccessControl;
using Log4 = MyLog.Log4;

namespace CommonTools
{
    static public class Regedit
    {
        static public void setGdiHandleVaule(int count)
        {
            try
            {
                string registryPath = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Windows";
                string key = "GDIProcessHandleQuota";
                RegistryKey local = Registry.LocalMachine;
                RegistryKey runKey = local.OpenSubKey(registryPath, RegistryKeyPermissionCheck.ReadWriteSubTree,RegistryRights.FullControl);
                int value = (int)runKey.GetValue(key);
                if (value <= count)
                {
                    runKey.SetValue(key, count);
                }
                runKey.Close();
            }
            catch (Exception ex)
            {
                //添加EXCEPTION日志
                Log4.Log.Error(typeof(Regedit), ex.ToString());
            }          
        }
    }
}
