/*
 * Runs CommonTools against the PlatformServer that TestHome starts on a loopback port. The tests
 * cover settings sync, client logging, update checks and word splitting. Tests change what the
 * server answers by rewriting its platform.json copy, then call the library and, for background
 * work, poll with waitFor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using CommonTools;
using CommonTools.AutoHotWord.src;
using CommonTools.Provider;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Asr.Tests
{
    /// <summary>
    /// CommonTools against the speech platform server's stand-in (started by TestHome).
    /// </summary>
    public class PlatformServerTests
    {
        public PlatformServerTests()
        {
            TestHome.Prepare();
        }

        private static void setLatestVersion(string version)
        {
            // The whole JSON file is read, changed and written back. The test relies on the server
            // seeing the new value without a restart.
            JObject data = JObject.Parse(File.ReadAllText(TestHome.PlatformData));
            data["latestVersion"] = version;
            File.WriteAllText(TestHome.PlatformData, data.ToString());
        }

        private static void waitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15), "timed out");
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void ServerSettingsArePulledIntoTheIni()
        {
            Assert.Equal(new[] { "当前引擎", "无效词", "字体大小" }, GetConfigHelper.getAllServerConfig().Select(c => c.cName));

            // The pull runs in the background, so the values below are polled rather than read at
            // once.
            SetConfigHelper.asynInitConfig();

            waitFor(() => GetConfigHelper.GetCommonTone() == "嗯,啊,呃");
            waitFor(() => GetConfigHelper.GetSubtitleFontSize() == "18");
            // The ini is reloaded before the engine setting is read.
            IniRelations.refresh();
            Assert.Equal("嗯,啊,呃", GetConfigHelper.GetCommonTone());
            Assert.Equal("4", GetConfigHelper.GetEngineSetting());
        }

        [Fact]
        public void LicenceServerRefusesClientLogging()
        {
            // Both log types get the same refusal text, and no log uuid is kept.
            Assert.Equal("未授权", ClientLogger.LogClientConditon(ClientLogger.clientTypeWord, ClientLogger.LogType.logStartTpye));
            Assert.Equal("", ClientLogger.loguuid);
            Assert.Equal("未授权", ClientLogger.LogClientConditon(ClientLogger.clientTypeWord, ClientLogger.LogType.logEndTpye));
        }

        [Fact]
        public void CheckUpdateStartsUpdateWithThePackageOnlyForANewerVersion()
        {
            string packages = Path.Combine(Path.GetDirectoryName(TestHome.PlatformData), "packages");
            Directory.CreateDirectory(packages);
            // Random bytes make the package unique, so the byte comparison proves this run's copy
            // was fetched.
            byte[] package = Guid.NewGuid().ToByteArray();
            File.WriteAllBytes(Path.Combine(packages, "AsrSetup-2.5.2.0.zip"), package);
            // Update.exe sits one folder above the program and writes into UpdatePackage beside
            // itself.
            string fetched = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "UpdatePackage", "AsrSetup-2.5.2.0.zip"));
            // Deleting any copy from an earlier run means the wait below sees only a fresh fetch.
            File.Delete(fetched);

            setLatestVersion(VersionControl.currentVersion);
            // An equal version is not newer, so no update starts.
            Assert.False(VersionControl.Instance.checkUpdate());

            setLatestVersion("2.5.2.0");
            bool handled = false;
            Assert.True(VersionControl.Instance.checkUpdate(() => handled = true));
            Assert.True(handled);
            // Update.exe fetches in its own process, so the file appears later.
            waitFor(() => File.Exists(fetched));
            Assert.Equal(package, File.ReadAllBytes(fetched));

            // Without the updater nothing starts, so the client is not told to close.
            string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Update.exe");
            File.Move(updater, updater + ".away");
            try
            {
                handled = false;
                Assert.False(VersionControl.Instance.checkUpdate(() => handled = true));
                Assert.False(handled);
            }
            finally
            {
                // The updater is restored even on failure, so later tests and runs still find it.
                File.Move(updater + ".away", updater);
            }
        }

        private class Words : Participle
        {
            public Words(string sentence) : base(sentence)
            {
                // GetParticipleValues is called here so that Values is filled as soon as the
                // object is built.
                GetParticipleValues();
            }
        }

        [Fact]
        public void PostedTextComesBackAsWordsAndCounts()
        {
            // Values keeps each word once, in first-seen order: the five tokens collapse to four,
            // because the second "张三" repeats.
            Assert.Equal(new[] { "张三", "与", "李四", "，" }, new Words("张三与李四，张三").Values);

            var counted = new SF_Participle("张三与李四，张三");
            // The map counts repeats, so "张三" appearing twice gives 2. The type tags come from the
            // server's reply.
            Assert.Equal(2, counted.HotwordMap["张三"].Count);
            Assert.Equal("nr", counted.HotwordMap["张三"].Type);
            Assert.Equal("w", counted.HotwordMap["，"].Type);

            // A new sentence replaces the counts of the old one.
            counted.ModifySentence("李四和李四");
            Assert.Equal(new[] { "李四", "和" }, counted.HotwordMap.Keys);
            Assert.Equal(2, counted.HotwordMap["李四"].Count);
        }

        [Fact]
        public void FailedPostSwitchesAutoHotWordsOff()
        {
            string url = AI_URL.URL;
            AI_URL.URL = "http://127.0.0.1:1/api/ner";
            try
            {
                var counted = new SF_Participle("张三");
                // The post fails, leaving the map empty and switching automatic hot words off.
                Assert.Empty(counted.HotwordMap);
                Assert.False(AutoWord.Instance.IsOpen);
            }
            finally
            {
                // The URL and switch are shared static state, so they are restored for the tests
                // that follow.
                AI_URL.URL = url;
                AutoWord.Instance.IsOpen = true;
            }
        }
    }
}
