/*
 * Starts the desktop client and keeps it to one running copy. OnStartup first sends log4net output
 * to a file in the log folder, then merges the string resources for the current culture, then
 * hooks unhandled exceptions so each one is logged and followed by a minidump. A named mutex
 * decides the path: the first instance creates the service and opens the login window, while a
 * later launch brings the running copy's main window forward, waits one second and exits with code
 * 1. OnExit shuts the service down before the base exit logic runs.
 */
using log4net;
using FenmeVex.Common;
using VellaLix.Module.RestAPI;
using VellaLix.Service;
using VellaLix.Service.Types;
using VellaLix.Utils.Common;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

namespace FenmeVex
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The logger is named by the type's short name, so log lines show "App" rather than the
        /// namespace-qualified name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(App).Name);
        /// <summary>
        /// 多开防止使用的Mutex的名字
        /// </summary>
        public const string STARTUP_MUTEXT_NAME = "com.evsalio.windows.app.mutext";

        /// <summary>
        /// These are bit flags that may be OR-ed together; CreateMiniDump passes only
        /// MiniDumpNormal, so the dump holds little beyond thread stacks and module lists.
        /// </summary>
        static class MINIDUMP_TYPE
        {
            public const int MiniDumpNormal = 0x00000000;
            public const int MiniDumpWithDataSegs = 0x00000001;
            public const int MiniDumpWithFullMemory = 0x00000002;
            public const int MiniDumpWithHandleData = 0x00000004;
            public const int MiniDumpFilterMemory = 0x00000008;
            public const int MiniDumpScanMemory = 0x00000010;
            public const int MiniDumpWithUnloadedModules = 0x00000020;
            public const int MiniDumpWithIndirectlyReferencedMemory = 0x00000040;
            public const int MiniDumpFilterModulePaths = 0x00000080;
            public const int MiniDumpWithProcessThreadData = 0x00000100;
            public const int MiniDumpWithPrivateReadWriteMemory = 0x00000200;
            public const int MiniDumpWithoutOptionalData = 0x00000400;
            public const int MiniDumpWithFullMemoryInfo = 0x00000800;
            public const int MiniDumpWithThreadInfo = 0x00001000;
            public const int MiniDumpWithCodeSegs = 0x00002000;
        };

        /// <summary>
        /// SingleInstance 处理 
        /// </summary>
        private Mutex mutex;

        /// <summary>
        /// MiniDumpWriteDump：Generates a user-mode minidump
        /// </summary>
        /// <param name="hProcess">A handle to the process for which the information is to be generated.</param>
        /// <param name="ProcessId">The identifier of the process for which the information is to be generated.</param>
        /// <param name="hFile">A handle to either a file or a pipe to receive minidump information.</param>
        /// <param name="DumpType">Additional data to include in the minidump.</param>
        /// <param name="ExceptionParam">An optional pointer to a structure of type MINIDUMP_EXCEPTION_INFORMATION.</param>
        /// <param name="UserStreamParam">An optional pointer to a structure of type MINIDUMP_USER_STREAM_INFORMATION.</param>
        /// <param name="CallackParam">An optional pointer to a structure of type MINIDUMP_CALLBACK_INFORMATION.</param>
        /// <returns>TRUE indicates that the minidump file was successfully written, FALSE otherwise.</returns>
        /// <remarks>https://msdn.microsoft.com/en-us/library/windows/desktop/ms680360(v=vs.85).aspx</remarks>
        [DllImport("dbghelp.dll")]
        static extern bool MiniDumpWriteDump(IntPtr hProcess, Int32 ProcessId, IntPtr hFile, Int32 DumpType, IntPtr ExceptionParam, IntPtr UserStreamParam, IntPtr CallackParam);

        #region override
        protected override void OnExit(ExitEventArgs e)
        {
            // Shuts the service down before base.OnExit runs, so it stops while the application
            // object still exists.
            NemoServiceFactory.getNemoService().shutdown();

            base.OnExit(e);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // The program's log goes to the folder that feedback uploads.
            log4net.Appender.FileAppender logFile = new log4net.Appender.FileAppender();
            logFile.File = Path.Combine(PathUtils.GetLogDir(), "FenmeVex.log");
            logFile.Layout = new log4net.Layout.PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            // ActivateOptions must follow the File and Layout assignments, because log4net applies
            // appender settings only when it is called; Configure then attaches this appender to
            // the root logger.
            logFile.ActivateOptions();
            log4net.Config.BasicConfigurator.Configure(logFile);

            // The resources are merged before any window opens, so lookups such as the settings
            // page's defaultDisplayName already resolve.
            SetLanguageDictionary();
            //全局异常监听器
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            String buildType = "prd";
            log.Info("OnStartup version is " + buildType + " " + VersionUtil.getSoftwareVersion());
            log.Info("process name " + Process.GetCurrentProcess().ProcessName);
            bool createdNew;
            //防多开
            this.mutex = new Mutex(true, STARTUP_MUTEXT_NAME, out createdNew);
            // createdNew is true only when no mutex with this name existed; the mutex is created
            // already owned and kept in a field, so any later launch gets false for as long as
            // this process runs.
            if (createdNew)
            {
                log.Info("This is a new session");

                String appDataPath = PathUtils.GetAppDataPath();

                // The service must exist before OpenLoginWindow and init run, because other code
                // reaches it through NemoServiceFactory.getNemoService().
                NemoServiceFactory.createNemoService(AppUIState.getIntance(), appDataPath, false, WinDeviceType.Desktop);

                AppUIState.getIntance().OpenLoginWindow();
                AppUIState.getIntance().init();
            }
            else
            {
                Process current = Process.GetCurrentProcess();
                // Only the first process with the same name and a different Id is raised. The loop
                // then stops. If that process has no main window, MainWindowHandle is IntPtr.Zero.
                foreach (Process process in Process.GetProcessesByName(current.ProcessName))
                {
                    if (process.Id != current.Id)
                    {
                        NativeMethods.SetForegroundWindow(process.MainWindowHandle);
                        NativeMethods.ShowMainWindow(process.MainWindowHandle);
                        break;
                    }
                }

                System.Threading.Thread.Sleep(1000);
                // Environment.Exit ends the process at once and does not return; exit code 1 marks
                // a launch that yielded to an existing instance.
                Environment.Exit(1);
            }
        }

        #endregion

        #region 使用Minidump进行异常dump

        /// <summary>
        /// 全局异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ToString on an exception object includes the type, the message and the stack trace,
            // so the crash cause is in the log before the dump is attempted.
            log.Error("app crash " + e.ExceptionObject.ToString());
            CreateMiniDump();
        }

        /// <summary>
        /// 创建minidump
        /// </summary>
        static void CreateMiniDump()
        {
            DateTime now = DateTime.Now;
            // The name follows the pattern process-version-year-month-day-hour-minute-second.dmp
            // in the log folder. The parts are not zero-padded, so hour 9 is written as "9". Two
            // crashes in the same second share a name, and FileMode.Create overwrites the earlier
            // file.
            String dmpFileName = PathUtils.GetLogDir() + "\\" + string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}.dmp",
                Process.GetCurrentProcess().ProcessName, VersionUtil.getSoftwareVersion(), 
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);

            log.Info("CreateMiniDump to " + dmpFileName);

            //包在try捕获里面
            try
            {
                // File or dump errors, such as a missing folder or denied access, are caught and
                // logged as warnings; "done" is logged either way.
                using (FileStream fileStream = new FileStream(dmpFileName, FileMode.Create))
                {
                    using (Process currentProc = Process.GetCurrentProcess())
                    {
                        MiniDumpWriteDump(currentProc.Handle, currentProc.Id, fileStream.SafeFileHandle.DangerousGetHandle(), MINIDUMP_TYPE.MiniDumpNormal, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Warn("CreateMiniDump ", ex);
            }

            log.Info("CreateMiniDump done ");
        }
        #endregion

        /// <summary>
        /// 根据系统语言地区来加载不同语言的文本资源文件
        /// </summary>
        private void SetLanguageDictionary()
        {
            // Two dictionaries are built, one for UI strings and one for country codes, and both
            // point at files from the same culture group.
            ResourceDictionary second = new ResourceDictionary();
            ResourceDictionary secondCountry = new ResourceDictionary();

            // The switch uses the thread's CurrentCulture name. For example, "zh-CN" loads the
            // simplified files, "zh-TW" loads the traditional files, and "en-US" or any other name
            // falls to the default files.
            switch (System.Threading.Thread.CurrentThread.CurrentCulture.ToString())
            {
                case "zh-CN":
                case "zh-Hans":

                    second.Source = new Uri("..\\Resources\\string\\string.zh-CN.xaml", UriKind.Relative);
                    secondCountry.Source = new Uri("..\\Resources\\string\\CountryCode.zh-CN.xaml", UriKind.Relative);
                    break;
                case "zh-HK":
                case "zh-MO":
                case "zh-TW":
                case "zh-Hant":

                    second.Source = new Uri("..\\Resources\\string\\string.zh-TW.xaml", UriKind.Relative);
                    secondCountry.Source = new Uri("..\\Resources\\string\\CountryCode.zh-TW.xaml", UriKind.Relative);
                    break;
                default:
                    second.Source = new Uri("..\\Resources\\string\\string.zh-EN.xaml", UriKind.Relative);
                    secondCountry.Source = new Uri("..\\Resources\\string\\CountryCode.zh-EN.xaml", UriKind.Relative);
                    break;
            }
            // The dictionaries are appended to the application's merged dictionaries. WPF lets a
            // later merged dictionary win on duplicate keys, so these override earlier entries
            // with the same key.
            this.Resources.MergedDictionaries.Add(second);
            this.Resources.MergedDictionaries.Add(secondCountry);
        }

    }
}
