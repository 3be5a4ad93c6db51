/*
 * Runs a single loopback WebSocket server that broadcasts each finished recognition result to all
 * connected clients as JSON, and hands text messages from clients to AsrNamePipe.parseReciveJson.
 * Callers use the one shared Instance. StartWebSocketServer picks the port from the launch-type
 * string. A lock-guarded flag turns a second start into a no-op until StopWebsocket or a failed
 * start clears it. Word_Completed rewrites timestamps relative to the start field before sending,
 * and Dispose stops the server.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

using Newtonsoft.Json;
using WebSocketSharp;
using WebSocketSharp.Server;

using CommonTools;
using CommonTools.Provider;
using AsrProvider.Model;
using MyLog.Log4;

namespace AsrProvider
{
    public class WebsocketSend : IDisposable
    {
        /// <summary>
        /// Set and cleared under lockobj by start and stop; true means a start has been claimed,
        /// even while the server is still being built.
        /// </summary>
        public bool isWebScoketStart = false;

        /// <summary>
        /// WebSocket类
        /// </summary>
        private WebSocketServer server;

        public static WebsocketSend Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Created once during static initialisation; Instance always returns this object.
        /// </summary>
        private static WebsocketSend instance = new WebsocketSend();

        private object lockobj = new object();

        /// <summary>
        /// Origin for the timestamps written in Word_Completed; it is set when the instance is
        /// created and nothing here resets it.
        /// </summary>
        public DateTime start = DateTime.Now;

        /// <summary>
        /// 专委会-外网-开关
        /// </summary>
        /// <returns>true：开启 false：关闭</returns>
        public bool SwitchRemote()
        {
            return GetConfigHelper.GetCommitteeRemoteSetting() == MediaUploader.committeeRemoteOpen;
        }

        private int getPortByStartBy(string startBy)
        {
            // Each known client type gets its own port, so several launched processes can listen
            // side by side; any other value falls through to 8201.
            if (startBy == ClientLogger.clientTypeWord)
                return 8198;
            else if (startBy == ClientLogger.clientTypeSpirit)
                return 8199;
            else if (startBy == ClientLogger.clientTypeSubtitle)
                return 8200;
            return 8201;
        }

        /// <summary>
        /// 开启websocket,websocket服务根据启动参数的不同，开启不同端口，达到多线程的目的
        /// </summary>
        public void StartWebSocketServer(string startBy)
        {
            try
            {
                // Checking and setting the flag in one locked step stops two concurrent callers
                // from both creating a server.
                lock (lockobj)
                {
                    if (!isWebScoketStart)
                    {
                        isWebScoketStart = true;
                    }
                    else
                        return;
                }
                int port = getPortByStartBy(startBy);
                // Bound to the loopback address, so only processes on the same machine can
                // connect.
                server = new WebSocketServer(IPAddress.Loopback, port);
                server.AddWebSocketService<Behavior>("/");
                server.Start();
            }
            catch (Exception e)
            {
                lock (lockobj)
                {
                    // Clearing the flag lets a later call try again after a failed bind or start.
                    isWebScoketStart = false;
                }
                Log.Error(e.ToString());
            }
        }

        /// <summary>
        /// 关闭websocket
        /// </summary>
        public void StopWebsocket()
        {
            lock (lockobj)
            {
                // Returns early when already stopped, so repeated stops call server.Stop only
                // once.
                if (isWebScoketStart)
                {
                    isWebScoketStart = false;
                }
                else return;
            }
            if (server != null)
                server.Stop();
        }

        /// <summary>
        /// 关闭websocket
        /// </summary>
        private void CloseWebsocketServer()
        {
            //关闭websocket
            isWebScoketStart = false;
        }

        /// <summary>
        /// 处理websocket连接异常
        /// </summary>
        public void DealWebSocketException(SocketException ex)
        {
            Log.Error(ex.ToString());
        }

        /// <summary>
        /// 发送一句话语音识别的结果
        /// </summary>
        /// <param name="commonWord"></param>
        public void Word_Completed(SucessModel commonWord)
        {
            // Working on a clone keeps the caller's object and its original times unchanged.
            var tmpWord = SucessModel.clone(commonWord);

            //起始时间要用开始语音识别到当前时间的时间段[tmpword.BeginTime,tmpword.EndTime](开始时间作为开始源点)
            var dt = (DateTime.Now - start);
            tmpWord.BeginTime = (int)dt.TotalMilliseconds;
            // Keeps the sentence's duration: 5000 ms after start, an input of 1200–1800 becomes
            // 5000–5600.
            tmpWord.EndTime = (int)dt.TotalMilliseconds + commonWord.EndTime - commonWord.BeginTime;

            // When the server is missing or not listening, the result is dropped without a log
            // entry.
            if (server != null&&server.IsListening)
            {
                WebSocketServiceHost host = null;
                // "/" must match the path registered in StartWebSocketServer, or the host lookup
                // fails.
                server.WebSocketServices.TryGetServiceHost("/", out host);
                if (host != null)
                {
                    host.Sessions.Broadcast(JsonConvert.SerializeObject(tmpWord));
                }
                else
                {
                    Log.Error("host 获取失败，无法发送语音识别内容！");
                }
            }
        }

        public class Behavior : WebSocketBehavior
        {
            protected override void OnMessage(WebSocketSharp.MessageEventArgs e)
            {
                // Binary frames and empty text messages are ignored.
                if (e.IsText && !string.IsNullOrEmpty(e.Data) )
                {
                    //获取消息
                    string message = e.Data;
                    AsrNamePipe.parseReciveJson(message);
                }
            }

            protected override void OnOpen()
            {
                base.OnOpen();
            }
            protected override void OnClose(CloseEventArgs e)
            {
                base.OnClose(e);
            }
            protected override void OnError(WebSocketSharp.ErrorEventArgs e)
            {
                base.OnError(e);
            }
        }

        /// <summary>
        /// Passes non-empty messages to the same parser that Behavior.OnMessage uses.
        /// </summary>
        private void ManageRemoteMessage(string message)
        {
            if (!string.IsNullOrEmpty(message))
            {
                AsrNamePipe.parseReciveJson(message);
            }
        }

        #region IDisposable
        private bool disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // The server is stopped only on an explicit Dispose, not when the finalizer calls
            // this.
            if (disposing)
            {
                StopWebsocket();
            }

            // Indicate that the instance has been disposed.
            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has no work left, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        ~WebsocketSend() // the finalizer -- this will only get called
                         // if the user forgets to call Dispose.
        {
            // pass false as the param because the managed objects in this class will be
            // GC'ed already
            Dispose(false);
        }
        #endregion
    }
}
