using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using AsrPlatformServer;
using CommonTools;

namespace Asr.Tests
{
    /// <summary>
    /// The libraries keep their files under Documents\SpeechAddIn (HOME comes from test.runsettings)
    /// and talk to the speech platform server, whose stand-in runs here on 127.0.0.1 with its own
    /// copy of the data file; the settings point at it before any test runs.
    /// </summary>
    internal static class TestHome
    {
        public static readonly string SpeechAddIn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SpeechAddIn");

        public static readonly string PlatformData = Path.Combine(SpeechAddIn, "platform", "platform.json");

        public static readonly PlatformServer Platform;

        static TestHome()
        {
            // The libraries append file names to BaseDirectory, which ends with a separator on
            // .NET Framework; the test domain's base under Mono does not.
            if (!AppDomain.CurrentDomain.BaseDirectory.EndsWith("/"))
            {
                var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
                setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory + "/";
            }
            // Each run starts from empty settings.
            if (Directory.Exists(SpeechAddIn))
            {
                Directory.Delete(SpeechAddIn, true);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(PlatformData));
            File.WriteAllLines(Path.Combine(SpeechAddIn, "HotWord.txt"), new[] { "人民法院", "审判长" });
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform.json"), PlatformData);

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Platform = new PlatformServer(PlatformData, port);
            Platform.Start();
            SetConfigHelper.SetUpdateAdressSetting("127.0.0.1:" + port);
            IniRelations.writeValueBySecKey(AllSections.selfLearn_q, AllKeys.q_ServerIp, "http://127.0.0.1:" + port + "/api/ner");
        }

        public static void Prepare()
        {
        }
    }
}
