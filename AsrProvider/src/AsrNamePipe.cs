/*
 * Runs a speech recognition engine as a separate process and exchanges messages with it over two
 * named pipes whose random names are passed on its command line. start creates the pipes and the
 * result files. Unless the remote switch is on, it launches the process and receiveMsg, which
 * reads '$'-terminated messages into a shared queue. dequeOriginMsg drains that queue into either
 * the raw-message callback or the JSON parser, which writes finished sentences to text and JSON
 * files and calls the success, error or volume callbacks. Commands go back through the other pipe.
 * The static isStarted flag keeps both loops running, and stop ends them before closing the files
 * and launching the upload.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MyLog.Log4;
using AsrProvider.Model;
using AsrProvider.Provider;
using CommonTools;
using CommonTools.Provider;
namespace AsrProvider
{
    /// <summary>
    /// Session state lives in static fields, so one recognition session exists per application
    /// domain at a time, and calling start again tears the running one down first.
    /// </summary>
    public class AsrNamePipe
    {
        //引擎进程名
        private const string asrName = "AsrPrivateCommon";
        /// <summary>
        /// These callbacks are invoked from the queue task's thread, not from the thread that
        /// registered them.
        /// </summary>
        static Action<SucessModel> successHandle;
        static Action<ErrorModel> errorHandle;
        static Action<VolumeMode> volumeHandle;
        /// <summary>
        /// When non-null, this callback receives every message unparsed, and the success, error and
        /// volume callbacks are bypassed.
        /// </summary>
        static Action<string> originMsg;

        /// <summary>
        /// Server ends of the two pipes, with the engine connecting as client; start recreates them
        /// under new names for each session.
        /// </summary>
        public static NamedPipeServerStream pipeReceiveContentServer,pipeSendMsgServer;
        /// <summary>
        /// Created by receiveMsg only after both pipes are connected, so they are null until the
        /// engine has attached.
        /// </summary>
        public static StreamWriter sw;
        public static StreamReader sr;

        static string pipeReceiveContentServerName;

        static string pipeSendMsgServerName;

        public static string mAsrName;

        public static string mStartBy;
        //记录每次启动的引擎进程
        static  Process asrProcess;

        //识别结果保存
        static StreamWriter asrContentWriter;
        static StreamWriter asrJsonWriter;
        /// <summary>
        /// Paths of the current session's transcript files, handed to the upload when stop runs.
        /// </summary>
        public static string asrContentPath;
        public static string jsonContentPath;
        /// <summary>
        /// The startBy value of the current session, forwarded to the upload process.
        /// </summary>
        static string startClient;
        //收原始数据
        static ConcurrentQueue<string> orignMsgQue = new ConcurrentQueue<string>();

        /// <summary>
        /// start and stop each wait up to 2 seconds for these tasks to end after isStarted is
        /// cleared.
        /// </summary>
        public static Task queueMsgTask;
        public static Task receiveMsgTask;
        /// <summary>
        /// 识别开启状态
        /// </summary>
        public static volatile bool isStarted = false;
        object lockOb = new object();
        static object lockStop = new object();

        #region 命令
        //停止和重新加载热词的命令
        public static string stopCode = "00";

        public static string postHotword = "01";

        public static string changeRoleName = "03";

        //远端监控数据
        public static string RemoteClose = "0"; //远程监控关闭
        public static string RemoteOpen = "1"; //远程监控开启
       #endregion

        //是否启动WebSocket发送数据，当转第三方平台时需要设置为false
        static bool isStartWebSocket = false;

        //设置句柄
        public static void setHandle(Action<SucessModel> m_successHandle=null, Action<ErrorModel> m_errorHandle=null, Action<VolumeMode> m_volumeHandle = null, Action<string> m_originMsg = null)
        {
            // All four callbacks are replaced at once, so any argument left out becomes null and
            // clears the handler set before.
            successHandle = m_successHandle;
            errorHandle = m_errorHandle;
            originMsg = m_originMsg;
            volumeHandle = m_volumeHandle;
        }

        /// <summary>
        ///  开启识别服务，并注册消息回复函数
        /// </summary>
        /// <param name="authorInfo"></param>
        /// <param name="startBy"></param>
        /// <param name="m_successHandle"></param>
        /// <param name="m_errorHandle"></param>
        /// <param name="m_volumeHandle"></param>
        /// <param name="isStartWS"></param>
        public static void start(Author authorInfo,string startBy,Action<SucessModel> m_successHandle, Action<ErrorModel> m_errorHandle, Action<VolumeMode> m_volumeHandle = null, bool isStartWS =true)
        {
            // isStartWS decides further down whether the WebSocket server is started.
            isStartWebSocket = isStartWS;

            startClient = startBy;
            //生成管道名
            pipeReceiveContentServerName = Guid.NewGuid().ToString("N");
            // Format "N" gives 32 hex digits without hyphens, and new names each session mean the
            // new engine attaches to new pipes rather than to ones from an earlier session.
            pipeSendMsgServerName = Guid.NewGuid().ToString("N");
            //赋值
            successHandle = m_successHandle;
            errorHandle = m_errorHandle;
            volumeHandle = m_volumeHandle;
            // The full start clears the raw-message callback; the overload that takes a string
            // callback assigns it again after this returns.
            originMsg = null;
            mAsrName = asrName;

            if (isStarted)
            {
                // isStarted is cleared before the old engine is killed, so its exit is not
                // reported, and the old tasks end on their closed pipes before new ones start.
                isStarted = false;
                killAsrExe();
                CloseAllPipe();
                queueMsgTask.Wait(2000);
                if (receiveMsgTask != null)
                {
                    receiveMsgTask.Wait(2000);
                }
            }
            //检测debug模式开启
            var myDocumentFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // If SpeechAddIn\debug.ini exists in the user's Documents folder, debug mode is on:
            // the engine window is shown and killAsrExe leaves the process running.
            var debugFile = myDocumentFolder + "\\SpeechAddIn\\debug.ini";
            if (File.Exists(debugFile))
            {
                isDebug = true;
            }
            else
            {
                isDebug = false;
            }
            #region 管道建立
            // A failure to create the pipes is only logged, and start carries on.
            try
            {
                //创建NamedPipeServerStream实例
                pipeSendMsgServer = new NamedPipeServerStream(pipeSendMsgServerName, PipeDirection.InOut);
                pipeReceiveContentServer = new NamedPipeServerStream(pipeReceiveContentServerName, PipeDirection.InOut);
            }
            catch (Exception e)
            {
                MyLog.Log4.Log.Info("管道打开失败", e.ToString());
            }
            #endregion
            #region 音频保存
            // Both files are named from the current time to the second, so each session gets a new
            // .txt and .json pair unless two starts fall within the same second.
            asrContentPath = getRecordPath(".txt");
            jsonContentPath = getRecordPath(".json");
            // Append false truncates any existing file, and AutoFlush pushes each result line to
            // disk as soon as it is written.
            asrContentWriter = new StreamWriter(asrContentPath, false, Encoding.UTF8);
            asrContentWriter.AutoFlush = true;

            asrJsonWriter = new StreamWriter(jsonContentPath, false, Encoding.UTF8);
            asrJsonWriter.AutoFlush = true;
            #endregion
            // Set before the tasks are started, because both loops exit as soon as they read it as
            // false.
            isStarted = true;
            mStartBy = startBy;


        
            //启动进程
            if (!WebsocketSend.Instance.SwitchRemote())
            {
                // The send pipe name goes first and the receive pipe name second; this side writes
                // commands to pipeSendMsgServer and reads results from pipeReceiveContentServer.
                var Pipes = new Pipe(pipeSendMsgServerName, pipeReceiveContentServerName);
                // The microphone type is read from the device-type section of the ini file;
                // Convert.ToInt32 throws on non-numeric text and gives 0 for null.
                var argument = new StartAsrArgument(Pipes, authorInfo, InicofigHelper.configPath
                    , IniRelations.getValueByKey(AllKeys.d_soundPath)
                    , IniRelations.getValueByKey(AllKeys.t_ipAndPort)
                    ,(MicTypeEnum)Convert.ToInt32( IniRelations.getValueBySecKey(AllSections.deviceType_x, AllKeys.x_type)));

                // receiveMsg is started only together with a local engine, so in remote mode this
                // code does not read the pipes.
                asrExeStart(asrName, argument);
                //启动路由任务
                receiveMsgTask = Task.Factory.StartNew(new Action(receiveMsg));
            }


            //启动webSocket用于主动监听
            if (isStartWebSocket)
            {
                WebsocketSend.Instance.StartWebSocketServer(startBy);
            }
            //发送转出去的语音数据
            queueMsgTask = Task.Factory.StartNew(new Action(dequeOriginMsg));

        }

        //有WS或原始数据需要发送
        static void dequeOriginMsg()
        {
            // Messages left over from an earlier session are drained first.
            string flush;
            do
            {
                //do nothing

            }
            while (orignMsgQue.TryDequeue(out flush));
            // While the queue is empty the loop sleeps 10 ms between polls; messages go to
            // sendToClient one at a time, in arrival order, on this task's thread.
            while (isStarted)
            {
                String msg;
                bool result = orignMsgQue.TryDequeue(out msg);
                if (result)
                {
                    sendToClient(msg);
                }
                else
                {
                    Thread.Sleep(10);
                }
            }
        }


        //只注册回调所有语音数据的方式
        public static void start(Author authorInfo, string startBy,Action<string> m_originMsg)
        {
            // With null success and error handlers, sendToClient can deliver only through
            // originMsg, which is assigned after start returns; a message dequeued before then,
            // with no handler set, is dropped.
            start(authorInfo, startBy, null, null);
            originMsg = m_originMsg;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        private static  void sendMsg(string msg,bool isExit=true)
        {
            try
            {
                // '$' marks the end of a message, the same terminator that receiveMsg looks for on
                // the other pipe.
                msg = msg + "$";
                // If the engine is not attached, isExit decides the outcome: with it the process
                // is killed, without it the message is simply dropped.
                if (pipeSendMsgServer.IsConnected)
                {
                    sw.Write(msg);
                    sw.Flush();
                }
                else
                {
                    if (isExit)
                    {
                        killAsrExe();
                    }
                }
            }
            catch (Exception e)
            {
                // Write errors are logged and are not passed on to the caller.
                Log.Error(e.ToString());
            }
        }

        /// <summary>
        /// 收到识别进程标志，并将信息返回
        /// </summary>
        public static void receiveMsg()
        {
            try
            {
                // Blocks until the engine connects to both pipes, receive pipe first; if either
                // wait throws, the engine is killed and the task ends.
                pipeReceiveContentServer.WaitForConnection();
                pipeSendMsgServer.WaitForConnection();
                
                sr = new StreamReader(pipeReceiveContentServer, Encoding.UTF8);
                // Commands are written with Encoding.Default while results are read as UTF-8.
                sw = new StreamWriter(pipeSendMsgServer, Encoding.Default);
            }
            catch (Exception e)
            {
                Log.Error("读取管道错误，可能是开关管道的时候线程执行一半，不管，直接退出。" + e.ToString());
                killAsrExe();
                return;
            }

            String originMsg;
            while (isStarted)
            {
                originMsg = "";
                try
                {
                    String rawData;
                    if (pipeReceiveContentServer.IsConnected)
                    {
                        // A message can span several lines, which are joined with no separator
                        // until one ends with '$'. Example: lines {"a": and 1}$ join to {"a":1}$,
                        // and cutting the '$' leaves {"a":1}. Empty lines keep the loop reading.
                        do
                        {
                            rawData = sr.ReadLine();
                            if (rawData != null)
                            {
                                originMsg = originMsg + rawData;
                            }
                            else
                            {
                                // ReadLine returns null at end of stream, which happens when the
                                // engine closes its end.
                                break;
                            }
                        }
                        while ((string.IsNullOrEmpty(rawData) || !rawData.EndsWith("$")) && pipeReceiveContentServer.IsConnected);
                        if (rawData != null)
                        {
                            if (rawData.EndsWith("$"))
                            {
                                //去掉$
                                originMsg = originMsg.Substring(0, originMsg.Length - 1);
                            }
                            else
                            {
                                // Text with no closing '$' at the point the loop stopped is
                                // discarded.
                                originMsg = "";
                            }
                        }

                    }
                    else
                    {
                        originMsg = "";
                    }
                    // Empty messages are never queued.
                    if (!string.IsNullOrEmpty(originMsg))
                    {
                        orignMsgQue.Enqueue(originMsg);
                    }

                }
                catch (Exception e)
                {
                    // A read error is logged, and the loop tries again for as long as isStarted
                    // stays true.
                    Log.Error(e.ToString());
                }
            }
        }


        //处理数据
        static  void sendToClient(string str)
        {
            // originMsg takes precedence; when it is set, messages are not parsed and the other
            // callbacks are not used.
            if (originMsg != null)
            {
                originMsg(str);
                return;
            }
            if (successHandle != null)
            {
                parseReciveJson(str);
            }
        }

        static string getRecordPath(String extension)
        {
            // Files go into a WordRecord folder under the application directory, which is created
            // if it does not exist.
            String fileFolder = AppDomain.CurrentDomain.BaseDirectory + @"WordRecord\";
            if (!Directory.Exists(fileFolder))
            {
                Directory.CreateDirectory(fileFolder);
            }
            String fileName = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + extension;

            String filePath = fileFolder + fileName;
            if (!File.Exists(filePath))
            {
                // File.Create returns an open stream; closing it releases the file so the
                // StreamWriter in start can open it.
                File.Create(filePath).Close();
            }
            return filePath;
        }

        /// <summary>
        /// 解析数据
        /// </summary>
        /// <param name="json"></param>
        public static void parseReciveJson(string json)
        {
            try
            {
                JObject jo = JObject.Parse(json);
                // If msgType is missing, the indexer returns null and ToString throws; this, like
                // any other parse failure, is caught below, so the bad message is skipped.
                var result = jo["msgType"].ToString();
                if (result == "success")
                {
                    SucessModel successModel = SucessModel.getModelByJson(json);
                    // Only complete sentences with non-blank text are saved, as "   name:text" in
                    // the transcript and as the raw message in the JSON file; partial results
                    // still reach successHandle.
                    if (successModel.StatusCode == Status.Complete && !string.IsNullOrWhiteSpace(successModel.CurrentWord))
                    {
                        asrContentWriter.WriteLine(string.Format("   {0}:{1}", successModel.Name, successModel.CurrentWord));

                        asrJsonWriter.WriteLine(json);

                        asrContentWriter.Flush();
                        asrJsonWriter.Flush();
                      //先过滤空网条包
                        WebsocketSend.Instance.Word_Completed(successModel);
                    }
                    //触发成功回调
                    successHandle(successModel);
                }
                else if (result == "error")
                {
                    //error
                    ErrorModel errorModel = JsonConvert.DeserializeObject<ErrorModel>(json);

                    //触发错误回调
                    errorHandle(errorModel);
                    // Error code -1, which asrProcess_Exited also produces, clears isStarted so
                    // that both worker loops end.
                    if (errorModel.ErrorCode == "-1")
                    {
                        isStarted = false;
                    }
                }
                else if (result == "volume" && volumeHandle != null)
                {
                    //volume
                    VolumeMode volumeMode = JsonConvert.DeserializeObject<VolumeMode>(json);
                    //触发音量回调
                    volumeHandle(volumeMode);
                }
            }
            catch (Exception e)
            {
               MyLog.Log4.Log.Error("语音识别内容解析失败", e.ToString());
            }
        }


        /// <summary>
        /// 停止语音识别
        /// </summary>
        public static void stop(string guid="")
        {
            // Does nothing unless a session is running.
            if (!isStarted)
            {
                return;
            }
            // The close command must be sent while isStarted is still true, because
            // SendAsrCloseMsg checks it; if the send pipe is not connected, sendMsg kills the
            // engine instead.
            SendAsrCloseMsg();
            isStarted = false;
            if (pipeReceiveContentServer != null)
            {
                if (pipeReceiveContentServer.IsConnected)
                {
                    pipeReceiveContentServer.Disconnect();
                }
                pipeReceiveContentServer.Close();
            }
            if (pipeSendMsgServer != null)
            {
                if (pipeSendMsgServer.IsConnected)
                {
                    pipeSendMsgServer.Disconnect();
                }
                pipeSendMsgServer.Close();
            }
            if (queueMsgTask != null)
            {
                queueMsgTask.Wait(2000);
            }
            if (receiveMsgTask != null)
            {
                receiveMsgTask.Wait(2000);
            }
            // The writers close once the tasks are done, so results parsed until then are kept.
            asrContentWriter.Close();
            asrJsonWriter.Close();
            Upload.uploadFile(asrContentPath, jsonContentPath, startClient,ClientLogger.ClientType,guid);
        }
        /// <summary>
        /// 杀死引擎进程
        /// </summary>
        static void  killAsrExe()
        {
            //杀死语音识别进程
            Thread.Sleep(1000);
            // The one-second sleep happens on every call, so start, stop and sendMsg all block for
            // at least that long when they reach here; in debug mode nothing is killed.
            try
            {
                if (!isDebug)
                {
                    // A process that has already exited is not killed; if it exits between the
                    // check and Kill, the exception is logged.
                    if ((asrProcess != null) && (!asrProcess.HasExited))
                    {
                        asrProcess.Kill();
                    }
                }
            }
            catch (Exception e)
            {
                MyLog.Log4.Log.Error("没能杀死Asr进程" + e.ToString());
            }
        }

        /// <summary>
        ///  启动引擎exe
        /// </summary>
        /// <param name="asrName"></param>
        /// <param name="argument"></param>
        static void asrExeStart(string asrName, StartAsrArgument argument)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory + @"AsrService\";
            startInfo.FileName = startInfo.WorkingDirectory + asrName + ".exe";
            // The whole argument JSON, with its quotes already escaped by toJsonStr, is passed as
            // a single quoted command-line argument.
            startInfo.Arguments = string.Format("\"{0}\"", argument.toJsonStr());
            
            if (isDebug)
            {
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
            }
            else
            {
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            }
            try
            {
                // The Exited handler is removed from the previous process, so exits of the old
                // engine no longer call it once it is replaced.
                if (asrProcess != null)
                {
                    asrProcess.Exited -= asrProcess_Exited;
                }
                asrProcess = Process.Start(startInfo);

                // EnableRaisingEvents must be true for Exited to fire.
                asrProcess.EnableRaisingEvents = true;
                asrProcess.Exited += asrProcess_Exited;
            }
            catch (Exception e)
            {
                MyLog.Log4.Log.Error(e.ToString());
            }
        }

        /// <summary>
        /// 检测到引擎退出，返回错误信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        static void asrProcess_Exited(object sender, EventArgs e)
        {
      
                // An exit is reported only while a session is running. A synthetic error with code
                // -1 is queued; when the JSON path is in use, it reaches errorHandle on the queue
                // thread, and the -1 branch of parseReciveJson then ends the session.
                if (isStarted)
                {
                    //弹窗语音识别自动退出
                    string originStr = "{\"errorMsg\":\"识别服务异常退出，请重新开启语音识别。\",\"errorCode\":\"-1\",\"msgType\":\"error\"}";

                    orignMsgQue.Enqueue(originStr);
                }
        
          
        }

        //关闭对进程的管道
        public static  void  CloseAllPipe()
        {
            // Unlike stop, this closes the pipes without calling Disconnect; start uses it when
            // tearing down a running session.
            if (pipeReceiveContentServer != null)
            {
                pipeReceiveContentServer.Close();
            }
            if (pipeSendMsgServer != null)
            {
                pipeSendMsgServer.Close();
            }
        }

        /// <summary>
        /// 改变麦克名称
        /// </summary>
        /// <param name="micCommand"></param>
        public static void sendAsrChangeMicName(ChangeMicNameCommand micCommand)
        {
            // Commands are sent only while a session runs; with isExit false, a missing connection
            // drops the command instead of killing the engine.
            if (isStarted)
            {
                var command = new AsrCommand(AsrCommand.code.changeMicName, micCommand);
                var json = JsonConvert.SerializeObject(command);
                sendMsg(json,false);
            }
        }

        //向识别进程发送指令
        public static void sendAsrHotword()
        {
            if (isStarted)
            {
                // The reload command carries empty data.
                var command = new AsrCommand(AsrCommand.code.reloadHotword, "");
               
                var json = JsonConvert.SerializeObject(command);

                sendMsg(json,false);
            }
        }

        /// <summary>
        /// Unlike the other commands, a close sent when no engine is connected kills the process.
        /// </summary>
        public static void SendAsrCloseMsg()
        {
            if (isStarted)
            {
                var command = new AsrCommand(AsrCommand.code.close, "");

                var json = JsonConvert.SerializeObject(command);

                sendMsg(json, true);
            }
        }

        /// <summary>
        /// Set by each start from the presence of debug.ini, and read by asrExeStart and
        /// killAsrExe.
        /// </summary>
        public static bool isDebug = false;
    }
}
