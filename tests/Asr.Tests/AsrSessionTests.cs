/*
 * Runs recognition sessions through AsrNamePipe and checks what reaches the callbacks, the record
 * files and the engine. Each test appends lines to its own speech file, starts a session whose
 * handlers only enqueue, then polls with waitFor until the expected messages arrive. Commands the
 * session sends to the engine are read back from the speech file's ".log" sibling. Dispose stops
 * the session and the WebSocket server and turns remote mode back off, so the next test starts
 * clean.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using AsrProvider;
using AsrProvider.Model;
using CommonTools;
using CommonTools.Provider;
using Xunit;

namespace Asr.Tests
{
    /// <summary>
    /// Recognition sessions through AsrNamePipe against the engine stand-in, which speaks the lines
    /// of the file ASR_SPEECH_FILE names.
    /// </summary>
    public class AsrSessionTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form gives each test instance its own speech file, so lines from one test
        /// never reach another.
        /// </summary>
        private readonly string speech = Path.Combine(TestHome.SpeechAddIn, Guid.NewGuid().ToString("N") + ".txt");
        /// <summary>
        /// The queues are filled from the session's side while the test thread polls them, hence
        /// the concurrent types.
        /// </summary>
        private readonly ConcurrentQueue<SucessModel> results = new ConcurrentQueue<SucessModel>();
        private readonly ConcurrentQueue<ErrorModel> errors = new ConcurrentQueue<ErrorModel>();
        private readonly ConcurrentQueue<VolumeMode> volumes = new ConcurrentQueue<VolumeMode>();
        private readonly Author author = new Author("", "", "", "", "");

        public AsrSessionTests()
        {
            // Calling the empty Prepare runs TestHome's static constructor first, which sets up
            // the settings folder and the platform server.
            TestHome.Prepare();
            File.WriteAllText(speech, "");
            // This is set before any start, so the session's engine reads this test's file.
            Environment.SetEnvironmentVariable("ASR_SPEECH_FILE", speech);
            // Record files are named by the second: each session starts in a second of its own.
            Thread.Sleep(1000 - DateTime.Now.Millisecond);
        }

        public void Dispose()
        {
            AsrNamePipe.stop();
            WebsocketSend.Instance.StopWebsocket();
            SetConfigHelper.SetCommitteeRemote("0");
        }

        private void say(params string[] lines)
        {
            // Lines may be appended after start; the session still speaks them, as the restart
            // test shows with its second line.
            File.AppendAllLines(speech, lines);
        }

        private void start()
        {
            // The final false is the flag the WebSocket tests pass as true.
            AsrNamePipe.start(author, ClientLogger.clientTypeWord, results.Enqueue, errors.Enqueue, volumes.Enqueue, false);
        }

        /// <summary>
        /// Polls every 20 ms. Once 15 s have passed, Assert.True throws, which ends the loop with a
        /// failure. A condition that already holds returns at once, without sleeping.
        /// </summary>
        private static void waitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(15), "timed out");
                Thread.Sleep(20);
            }
        }

        private string[] engineCommands()
        {
            // With no log yet, no command has been sent, and an empty array is returned.
            return File.Exists(speech + ".log") ? File.ReadAllLines(speech + ".log") : new string[0];
        }

        [Fact]
        public void StartDeliversVolumePartialFinalAndErrorAndRecordsFinals()
        {
            say("现在开庭", "!error -4 说话声音过小。");
            start();

            // The error line is spoken last, so once it arrives the earlier volume and result
            // messages are already queued.
            waitFor(() => errors.Count == 1);
            Assert.Equal("-4", errors.Single().ErrorCode);
            Assert.Equal("40", volumes.Single().value);
            // Four characters give three Process partials, each one character longer, then one
            // Complete with the whole sentence.
            Assert.Equal(new[] { "现", "现在", "现在开", "现在开庭" }, results.Select(r => r.CurrentWord));
            Assert.Equal(new[] { Status.Process, Status.Process, Status.Process, Status.Complete }, results.Select(r => r.StatusCode).ToArray());
            Assert.StartsWith(AppDomain.CurrentDomain.BaseDirectory + "WordRecord", AsrNamePipe.asrContentPath);
            // Only the final is written to the record, as three spaces, the mic name, a colon and
            // the text.
            Assert.Equal("   麦克风1:现在开庭", File.ReadAllLines(AsrNamePipe.asrContentPath).Single());
            Assert.Contains("\"text\":\"现在开庭\"", File.ReadAllText(AsrNamePipe.jsonContentPath));
        }

        [Fact]
        public void RawModeHandsEveryMessageToTheOneCallback()
        {
            var raw = new ConcurrentQueue<string>();
            say("开庭");
            AsrNamePipe.start(author, ClientLogger.clientTypeWord, raw.Enqueue);

            // For "开庭" this is one volume message, the partial "开" and the final, which carries
            // status_code 0.
            waitFor(() => raw.Count == 3);
            Assert.Contains("\"msgType\":\"volume\"", raw.First());
            Assert.Contains("\"status_code\":0", raw.Last());
            Assert.Empty(results);

            // A later start with handlers takes the messages from the raw callback.
            AsrNamePipe.stop();
            // This is the constructor's wait again, so the second session gets its own record
            // names.
            Thread.Sleep(1000 - DateTime.Now.Millisecond);
            start();
            waitFor(() => results.Any(r => r.StatusCode == Status.Complete));
            Assert.Equal(3, raw.Count);
        }

        [Fact]
        public void StartingAgainEndsTheRunningSessionAndTheNewOneGoesOn()
        {
            say("开庭");
            start();
            waitFor(() => results.Any(r => r.StatusCode == Status.Complete));
            // The old pipe and tasks are kept so the test can check that the second start ended
            // them.
            var oldPipe = AsrNamePipe.pipeReceiveContentServer;
            var oldTasks = new[] { AsrNamePipe.receiveMsgTask, AsrNamePipe.queueMsgTask };

            start();
            say("请坐");
            // The new session reads the file from the beginning, so the three finals are "开庭" from
            // the old session, "开庭" again, then "请坐".
            waitFor(() => results.Count(r => r.StatusCode == Status.Complete) == 3);
            // This gives any stray error or late message time to arrive before asserting that none
            // came.
            Thread.Sleep(500);

            Assert.Empty(errors);
            Assert.True(AsrNamePipe.isStarted);
            Assert.True(oldTasks.All(task => task.IsCompleted));
            Assert.False(oldPipe.IsConnected);
            Assert.Equal(new[] { "开庭", "开庭", "请坐" }, results.Where(r => r.StatusCode == Status.Complete).Select(r => r.CurrentWord));
        }

        [Fact]
        public void HotWordReloadAndMicRenameReachTheEngineAsCommandsOneAndThree()
        {
            say("开庭");
            start();
            waitFor(() => results.Any(r => r.StatusCode == Status.Complete));

            AsrNamePipe.sendAsrHotword();
            // The mic to rename is taken from the volume message, which names the device.
            AsrNamePipe.sendAsrChangeMicName(new ChangeMicNameCommand(volumes.First().micName, "书记员", ChangeMicNameCommand.micType.single));
            waitFor(() => engineCommands().Length == 2);
            say("请坐");
            waitFor(() => results.Count(r => r.StatusCode == Status.Complete) == 2);

            // Each command is logged as its number and a JSON argument. The hot-word reload
            // carries an empty JSON string, and micType single is written as 1.
            Assert.Equal(new[] { "command 1 \"\"", "command 3 {\"deviceName\":\"麦克风1\",\"newMicName\":\"书记员\",\"micType\":1}" }, engineCommands());
            Assert.Equal("书记员", results.Last().Name);
        }

        [Fact]
        public void StopClosesTheEngineAndPipesAndFilesTheRecords()
        {
            say("休庭");
            start();
            waitFor(() => results.Any(r => r.StatusCode == Status.Complete));
            // The name is taken before stop, because stopping moves the record. Backslashes become
            // slashes so that GetFileName splits correctly outside Windows.
            string record = Path.GetFileName(AsrNamePipe.asrContentPath.Replace('\\', '/'));

            AsrNamePipe.stop();

            Assert.Equal("command 0 \"\"", engineCommands().Last());
            Assert.False(AsrNamePipe.isStarted);
            Assert.False(AsrNamePipe.pipeReceiveContentServer.IsConnected);
            Assert.True(AsrNamePipe.receiveMsgTask.IsCompleted && AsrNamePipe.queueMsgTask.IsCompleted);
            // CleanQueit moves the records into Record under the audio save path. It runs as a
            // separate process, hence the wait that follows.
            string filed = Path.Combine(GetConfigHelper.GetAudioSavePath().Replace('\\', '/'), "Record", record);
            waitFor(() => !File.Exists(AsrNamePipe.asrContentPath));
            Assert.Equal("   麦克风1:休庭", File.ReadAllLines(filed).Single());
        }

        [Fact]
        public void WebSocketServerBroadcastsFinalResultsToLocalClients()
        {
            // A start while the port is taken fails; the next start opens the server.
            var taken = new TcpListener(IPAddress.Loopback, 8198);
            // The port is held only across the first server start and released before the session
            // start.
            taken.Start();
            WebsocketSend.Instance.StartWebSocketServer(ClientLogger.clientTypeWord);
            taken.Stop();
            AsrNamePipe.start(author, ClientLogger.clientTypeWord, results.Enqueue, errors.Enqueue, volumes.Enqueue, true);
            var broadcast = new ConcurrentQueue<string>();
            using (var client = new WebSocketSharp.WebSocket("ws://127.0.0.1:8198/"))
            {
                client.OnMessage += (sender, e) => broadcast.Enqueue(e.Data);
                client.Connect();
                say("现在开庭");
                // Only the final is broadcast: the three partials before it send nothing to the
                // client.
                waitFor(() => broadcast.Count == 1);
            }
            Assert.Contains("\"text\":\"现在开庭\"", broadcast.Single());
        }

        [Fact]
        public void RemoteModeStartsNoEngineAndTakesResultsFromLocalClients()
        {
            // In remote mode the start opens the WebSocket server but no engine, so the spoken
            // line is never read.
            SetConfigHelper.SetCommitteeRemote("1");
            say("开庭");
            AsrNamePipe.start(author, ClientLogger.clientTypeWord, results.Enqueue, errors.Enqueue, volumes.Enqueue, true);
            using (var client = new WebSocketSharp.WebSocket("ws://127.0.0.1:8198/"))
            {
                client.Connect();
                // A success message with status_code 0 from a local client becomes a result whose
                // text is its CurrentWord.
                client.Send("{\"msgType\":\"success\",\"name\":\"审判长\",\"text\":\"远程开庭\",\"status_code\":0}");
                waitFor(() => results.Count == 1);
            }
            Assert.Equal("远程开庭", results.Single().CurrentWord);
            Assert.Empty(engineCommands());
            Assert.False(AsrNamePipe.pipeReceiveContentServer.IsConnected);
        }
    }
}
