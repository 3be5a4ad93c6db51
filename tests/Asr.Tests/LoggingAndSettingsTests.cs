/*
 * Checks file logging and the settings helpers against real files on disk. Each test first makes
 * sure TestHome's setup has run, so the settings folder starts empty and the server addresses are
 * already set. The settings test writes through several setters, saves, reloads and reads every
 * value back. The remote-server and microphone tests control their input by deleting the
 * remote-server file or pointing an environment variable at a generated device list.
 */
using System;
using System.Collections;
using System.IO;
using CommonTools;
using Xunit;

namespace Asr.Tests
{
    public class LoggingAndSettingsTests
    {
        /// <summary>
        /// Prepare is empty, so calling it only forces TestHome's static constructor to run, once
        /// per process and before any test body. xUnit builds a new instance for each test, so
        /// later calls do nothing.
        /// </summary>
        public LoggingAndSettingsTests()
        {
            TestHome.Prepare();
        }

        [Fact]
        public void LogWritesToTheFileItsConfigNames()
        {
            // A fresh GUID in "N" form (32 hex digits, no dashes) lets the asserts match only this
            // run's lines, even if the log file holds earlier entries.
            string marker = Guid.NewGuid().ToString("N");
            // The Type overload is expected to write the level padded as "INFO  ", then the full
            // type name, " - " and the message.
            MyLog.Log4.Log.Info(typeof(LoggingAndSettingsTests), marker);
            // The two-string overload is expected to join its parts with ", ", giving "part one,
            // <marker>-2".
            MyLog.Log4.Log.Error("part one", marker + "-2");
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "MyLog.log"));
            Assert.Contains("INFO  Asr.Tests.LoggingAndSettingsTests - " + marker, log);
            Assert.Contains("part one, " + marker + "-2", log);
        }

        [Fact]
        public void NamedSettingsAreWrittenToTheIniFilesAndReadBack()
        {
            // Values go through several helpers. saveConfig and then refresh run before the reads,
            // so the asserts check what was saved and reloaded.
            SetConfigHelper.SetEngineSetting("2");
            // IP and port are keyed by a section name, and the same name is passed again when
            // reading them back below.
            SetConfigHelper.SetIpAdressSetting("127.0.0.2", "阿里");
            SetConfigHelper.SetPortSetting("8090", "阿里");
            SetConfigHelper.SetAudioSavePath(TestHome.SpeechAddIn);
            SetConfigHelper.SetVolumeSetting("30");
            SetConfigHelper.SetSubtitleFontColor("Red");
            SetConfigHelper.SetWordMultiPeople("1", "审判长");
            // The four numbers come back through the out parameters in the same order: screen
            // index, screen count, left, top.
            SetConfigHelper.Spirit_SetLastPosition(1, 2, 300, 400);
            // This value is set through GetConfigHelper, not SetConfigHelper, and is read back at
            // the matching getter.
            GetConfigHelper.SetRemoteServiceType("2");
            SetConfigHelper.SetFuzzyPolyphony("1");
            // Saving writes every section, the second fuzzy-sound entry included.
            IniRelations.saveConfig();

            IniRelations.refresh();

            Assert.Equal("2", GetConfigHelper.GetEngineSetting());
            Assert.Equal("127.0.0.2", GetConfigHelper.GetIpAdressSetting("阿里"));
            Assert.Equal("8090", GetConfigHelper.GetPortSetting("阿里"));
            // The audio path is read directly by its section and key constants instead of through
            // a getter.
            Assert.Equal(TestHome.SpeechAddIn, IniRelations.getValueBySecKey(AllSections.soundSetting_d, AllKeys.d_soundPath));
            Assert.Equal("30", GetConfigHelper.GetVolumeSetting());
            Assert.Equal("Red", GetConfigHelper.GetSubtitleFontColor());
            // Besides the getter, the colour must also appear as a key=value line in the file at
            // subConfigPath.
            Assert.Contains("字体颜色=Red", File.ReadAllText(InicofigHelper.subConfigPath));
            Assert.Equal("审判长", GetConfigHelper.GetWordMultiName("1"));
            GetConfigHelper.Spirit_GetLastPosition(out int screenIndex, out int screenCount, out int left, out int top);
            Assert.Equal(new[] { 1, 2, 300, 400 }, new[] { screenIndex, screenCount, left, top });
            Assert.Equal("2", GetConfigHelper.GetRemoteServiceType());
            Assert.Equal("1", GetConfigHelper.GetFuzzyPolyphonySwitch());
            // Keys nobody wrote keep their defaults.
            Assert.Equal("0.56", GetConfigHelper.GetSubtitleOpacity());
            // An unknown role name yields an empty string rather than null.
            Assert.Equal("", GetConfigHelper.GetWordMultiName("no such role"));
        }

        [Fact]
        public void RemoteServerIpIsWrittenOnlyWhenAbsent()
        {
            // Removing the file makes LoadRemoteServiceIp take its absent-file path, where the
            // test expects the local IP to be used.
            File.Delete(InicofigHelper.remoteServer);
            GetConfigHelper.LoadRemoteServiceIp();
            Assert.Equal(GetConfigHelper.GetLocalIp(), GetConfigHelper.GetRemoteServiceIp());
            // Once the key exists, the reload returns the stored value instead of overwriting it.
            InicofigHelper.WriteIniKeys("ASR服务设置", "服务器地址", "127.0.0.9", InicofigHelper.remoteServer);
            GetConfigHelper.LoadRemoteServiceIp();
            Assert.Equal("127.0.0.9", GetConfigHelper.GetRemoteServiceIp());
        }

        [Fact]
        public void MicListIsWhatTheWinmmStandInReports()
        {
            string pcm = Path.Combine(TestHome.SpeechAddIn, "pcm");
            // Of the three entries, only the two that list a capture device should appear, named
            // by the field after the id. "USB Mic" and "Desk Array" are kept; the HDMI line has
            // only playback.
            File.WriteAllLines(pcm, new[] {
                "00-00: ALC Analog : USB Mic : playback 1 : capture 1",
                "00-01: HDMI 0 : HDMI Out : playback 1",
                "01-00: Array : Desk Array : capture 1" });
            Environment.SetEnvironmentVariable("WINMM_PCM", pcm);
            try
            {
                ArrayList names = GetConfigHelper.GetAllMicName();
                Assert.Equal(new object[] { "USB Mic", "Desk Array" }, names.ToArray());
            }
            finally
            {
                // The variable is cleared in finally so later tests don't read this file.
                Environment.SetEnvironmentVariable("WINMM_PCM", null);
            }
        }
    }
}
