/*
 * Hands the finished session's transcript files to a separate CleanQueit.exe, started in a hidden
 * window, and returns without waiting for it.
 */
using CommonTools;
using CommonTools.Provider;
using System;
using System.Diagnostics;
using MyLog.Log4;

namespace AsrProvider.Provider
{
    public class Upload
    {
        public static void uploadFile(string txtFile, string jsonFile, string startBy,string clientType,string uuid)
        {
            string currentAudioFolder = GetConfigHelper.GetAudioSavePath();
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            startInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + @"CleanQueit.exe";

            // Six quoted arguments in fixed order: text file, JSON file, startBy, client type,
            // uuid and audio folder.
            startInfo.Arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\" \"{5}\""
                , txtFile, jsonFile, startBy, clientType,uuid, currentAudioFolder);
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            try
            {
                // A failure to start the process is only logged.
                var p = Process.Start(startInfo); 
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
        }
    }
}
