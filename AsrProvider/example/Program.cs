using System;
using System.IO;
using System.Threading;
using AsrProvider;
using AsrProvider.Model;
using CommonTools.Provider;

namespace AsrExample
{
    /// <summary>
    /// One recognition session: prints what the engine hands back, reloads the hot words, renames
    /// the microphone's speaker and stops. Usage: AsrExample.exe [speech file] [new speaker name]
    /// (the engine stand-in reads its speech from that file).
    /// </summary>
    internal class Program
    {
        private static void Main(string[] args)
        {
            Environment.SetEnvironmentVariable("ASR_SPEECH_FILE", Path.GetFullPath(args.Length > 0 ? args[0] : "speech.txt"));
            string newSpeaker = args.Length > 1 ? args[1] : "书记员";
            string device = null;

            AsrNamePipe.start(new Author("", "", "", "", ""), ClientLogger.clientTypeWord,
                result => Console.WriteLine("{0} {1}: {2}", result.StatusCode == Status.Complete ? "final" : "partial", result.Name, result.CurrentWord),
                error => Console.WriteLine("error {0}: {1}", error.ErrorCode, error.ErrorMsg),
                volume => { device = volume.micName; Console.WriteLine("volume {0}: {1}", volume.micName, volume.value); });
            Thread.Sleep(3000);

            AsrNamePipe.sendAsrHotword();
            if (device != null)
            {
                AsrNamePipe.sendAsrChangeMicName(new ChangeMicNameCommand(device, newSpeaker, ChangeMicNameCommand.micType.single));
            }
            Thread.Sleep(2000);

            AsrNamePipe.stop();
            WebsocketSend.Instance.StopWebsocket();
            Console.WriteLine("records: {0}, {1}", AsrNamePipe.asrContentPath, AsrNamePipe.jsonContentPath);
        }
    }
}
