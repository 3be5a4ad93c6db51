using System;
using System.IO;
using System.Reflection;

namespace Asr.Tests
{
    /// <summary>
    /// The libraries keep their files under Documents\SpeechAddIn (HOME comes from test.runsettings).
    /// </summary>
    internal static class TestHome
    {
        public static readonly string SpeechAddIn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SpeechAddIn");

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
            Directory.CreateDirectory(SpeechAddIn);
        }

        public static void Prepare()
        {
        }
    }
}
