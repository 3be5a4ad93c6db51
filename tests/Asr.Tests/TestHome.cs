using System;
using System.IO;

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
