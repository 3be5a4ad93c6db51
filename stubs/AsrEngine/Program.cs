// Stand-in for the speech engine AsrPrivateCommon.exe, which AsrNamePipe starts from
// <base>AsrService\ with one argument: the session's JSON (pipeName{sendPipe,receivePipe}, author,
// micConfigPath, audioPath, ipHost, enableFlowPunctuation, micType).
//
// It speaks AsrNamePipe's pipe protocol: it connects the receive pipe, then the send pipe; writes
// results as "json$" lines; reads commands {"commnadType":n,"data":...}$ and exits on 0.
// Its "microphone" is a text file: the file ASR_SPEECH_FILE names (default speech.txt in the
// working directory). Every line in it, and every line appended later, is one utterance, sent as
// a volume, partial results and a final result. A line "!error <code> <message>" is sent as an
// engine error instead. The speaker is the role of the first microphone section of micConfigPath
// (else the microphone's name) until command 3 renames it; command 1 reloads the user hot words
// (HotWord.txt beside micConfigPath), which mark the final results that hold one. Each command it
// receives is logged to "<speech file>.log".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace AsrPrivateCommon
{
    internal class Program
    {
        private static readonly JavaScriptSerializer json = new JavaScriptSerializer();
        private static readonly object writeLock = new object();
        private static StreamWriter results;
        private static string speechFile;
        private static string micConfigPath;
        private static string audioPath;
        private static string deviceName = "麦克风1";
        private static string speaker;
        private static List<string> hotWords = new List<string>();
        private static readonly DateTime started = DateTime.Now;
        private static volatile bool closed;

        private static int Main(string[] args)
        {
            // Mono parses the command line shell-style, which halves the JSON's escaped backslashes.
            string text = Environment.OSVersion.Platform == PlatformID.Unix ? args[0].Replace("\\", "\\\\") : args[0];
            var argument = (Dictionary<string, object>)json.DeserializeObject(text);
            var pipes = (Dictionary<string, object>)argument["pipeName"];
            micConfigPath = (string)argument["micConfigPath"];
            audioPath = (string)argument["audioPath"];
            speechFile = Environment.GetEnvironmentVariable("ASR_SPEECH_FILE") ?? "speech.txt";
            readMicConfig();
            loadHotWords();

            var receivePipe = new NamedPipeClientStream(".", (string)pipes["receivePipe"], PipeDirection.InOut);
            receivePipe.Connect(10000);
            var sendPipe = new NamedPipeClientStream(".", (string)pipes["sendPipe"], PipeDirection.InOut);
            sendPipe.Connect(10000);
            results = new StreamWriter(receivePipe, new UTF8Encoding(false));

            var commandThread = new Thread(() => readCommands(new StreamReader(sendPipe, Encoding.UTF8)));
            commandThread.IsBackground = true;
            commandThread.Start();

            int linesSpoken = 0;
            int sentenceId = 0;
            while (!closed)
            {
                string[] lines = File.Exists(speechFile) ? File.ReadAllLines(speechFile, Encoding.UTF8) : new string[0];
                for (; linesSpoken < lines.Length && !closed; linesSpoken++)
                {
                    string line = lines[linesSpoken].Trim();
                    if (line.StartsWith("!error "))
                    {
                        string[] parts = line.Split(new[] { ' ' }, 3);
                        send(new Dictionary<string, object> { { "msgType", "error" }, { "errorCode", parts[1] }, { "errorMsg", parts.Length > 2 ? parts[2] : "" } });
                    }
                    else if (line.Length > 0)
                    {
                        speak(line, ++sentenceId);
                    }
                }
                Thread.Sleep(50);
            }
            return 0;
        }

        // One utterance: its volume, growing partial results, then the final result.
        private static void speak(string text, int sentenceId)
        {
            int begin = (int)(DateTime.Now - started).TotalMilliseconds;
            send(new Dictionary<string, object> { { "msgType", "volume" }, { "value", Math.Min(100, 20 + 5 * text.Length).ToString() }, { "micName", deviceName } });
            int step = Math.Max(1, text.Length / 3);
            for (int length = step; length < text.Length; length += step)
            {
                send(result(text.Substring(0, length), 1, sentenceId, begin));
            }
            var final = result(text, 0, sentenceId, begin);
            final["isContainHotword"] = hotWords.Any(word => text.Contains(word));
            send(final);
        }

        private static Dictionary<string, object> result(string text, int status, int sentenceId, int begin)
        {
            return new Dictionary<string, object>
            {
                { "msgType", "success" }, { "name", speaker }, { "text", text }, { "status_code", status },
                { "sentence_id", sentenceId }, { "begin_time", begin }, { "end_time", begin + 200 * text.Length },
                { "asrType", 4 }, { "soundPath", audioPath }
            };
        }

        private static void send(Dictionary<string, object> message)
        {
            lock (writeLock)
            {
                if (closed)
                {
                    return;
                }
                results.Write(json.Serialize(message) + "$\n");
                results.Flush();
            }
        }

        private static void readCommands(StreamReader commands)
        {
            var command = new StringBuilder();
            int c;
            while ((c = commands.Read()) >= 0)
            {
                if (c != '$')
                {
                    command.Append((char)c);
                    continue;
                }
                var parsed = (Dictionary<string, object>)json.DeserializeObject(command.ToString());
                command.Clear();
                int type = Convert.ToInt32(parsed["commnadType"]);
                File.AppendAllText(speechFile + ".log", "command " + type + " " + json.Serialize(parsed["data"]) + "\n");
                if (type == 0)
                {
                    break;
                }
                if (type == 1)
                {
                    loadHotWords();
                }
                else if (type == 3)
                {
                    var data = (Dictionary<string, object>)parsed["data"];
                    if ((string)data["deviceName"] == deviceName)
                    {
                        speaker = (string)data["newMicName"];
                    }
                }
            }
            lock (writeLock)
            {
                closed = true;
            }
            Environment.Exit(0);
        }

        // The first section of the microphone settings that holds a mono-track role.
        private static void readMicConfig()
        {
            speaker = deviceName;
            if (!File.Exists(micConfigPath))
            {
                return;
            }
            string section = null;
            foreach (string line in File.ReadAllLines(micConfigPath, Encoding.UTF8))
            {
                string trimmed = line.Trim().TrimStart('\uFEFF');
                if (trimmed.StartsWith("["))
                {
                    section = trimmed.Trim('[', ']');
                }
                else if (section != null && trimmed.StartsWith("单声道角色="))
                {
                    deviceName = section;
                    speaker = trimmed.Substring("单声道角色=".Length);
                    return;
                }
            }
        }

        private static void loadHotWords()
        {
            string path = Path.Combine(Path.GetDirectoryName(micConfigPath.Replace('\\', '/')), "HotWord.txt");
            hotWords = File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8).Where(w => w.Trim().Length > 0).ToList() : new List<string>();
        }
    }
}
