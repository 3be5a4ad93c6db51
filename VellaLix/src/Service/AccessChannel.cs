/*
 * Keeps one WebSocket to the access server at a time and turns its pushed JSON messages into
 * observer calls. connect closes any earlier socket first, and the open and close handlers report
 * only while their socket is still mSocket, so a replaced or closed socket does not report. Each
 * message goes through dispatch, which switches on its type; a message that fails to parse or
 * convert is logged and dropped. closeWith clears the socket before it reports, so the close event
 * that follows stays silent and the observer hears the error once.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using log4net;
using Newtonsoft.Json.Linq;
using VellaLix.Module.RestAPI;
using WebSocketSharp;

namespace VellaLix.Service
{
    /// <summary>
    /// The access server's push channel: a WebSocket to ws://{server}/access?securityKey=... whose
    /// JSON messages {type, content, messageType} become the observer's onAccessServer* calls.
    /// Connection changes go to onAccessServerConnChanged; "kickout" and "loginTimeout" close the
    /// channel with WSError.TickOut and WSError.LoginTimeout.
    /// </summary>
    public class AccessChannel
    {
        static ILog log = LogManager.GetLogger(typeof(AccessChannel).Name);

        private readonly INemoServiceObserver mObserver;
        /// <summary>
        /// Read by the event handlers to tell the current socket from older ones, hence volatile.
        /// </summary>
        private volatile WebSocket mSocket;

        public AccessChannel(INemoServiceObserver observer)
        {
            mObserver = observer;
        }

        public void connect(string serverUrl, string securityKey)
        {
            // Clearing the old socket first keeps its late open or close events from matching.
            close();
            var socket = new WebSocket(serverUrl.Replace("http://", "ws://") + "/access?securityKey=" + Uri.EscapeDataString(securityKey ?? ""));
            // Only the current socket reports: one closed by us, or replaced, is no longer mSocket.
            socket.OnOpen += (sender, e) =>
            {
                if (sender == mSocket)
                {
                    reportConnection(true, WSError.None);
                }
            };
            socket.OnClose += (sender, e) =>
            {
                if (sender == mSocket)
                {
                    reportConnection(false, WSError.None);
                }
            };
            socket.OnMessage += (sender, e) =>
            {
                try
                {
                    // Parse errors, missing fields and bad casts inside dispatch all end in this
                    // catch.
                    dispatch(JObject.Parse(e.Data));
                }
                catch (Exception ex)
                {
                    log.Warn("bad access server message " + e.Data + ": " + ex.Message);
                }
            };
            // Set before ConnectAsync so the OnOpen check already sees this socket.
            mSocket = socket;
            socket.ConnectAsync();
        }

        public void close()
        {
            // Clearing mSocket before CloseAsync makes the coming close event fail the sender
            // check.
            WebSocket socket = mSocket;
            mSocket = null;
            if (socket != null)
            {
                socket.CloseAsync();
            }
        }

        private void reportConnection(bool connected, WSError error)
        {
            // LocalIP is looked up anew on each report.
            mObserver.onAccessServerConnChanged(new WSConnectionStatus { IsConnected = connected, ErrorCode = error, LocalIP = localIp() });
        }

        private void dispatch(JObject message)
        {
            // Null for messages without content; only the cases that read it then throw.
            JToken content = message["content"];
            switch ((string)message["type"])
            {
                case "deviceConfig":
                    mObserver.onAccessServerDeviceConfigChangedNotify(content.ToObject<DeviceConfigs>());
                    break;
                case "scheduleMeeting":
                    mObserver.onAccessServerScheduleMeetingNotify(content.ToObject<ScheduleMeetingContent>(),
                        (ScheduledMeetingMsgType)Enum.Parse(typeof(ScheduledMeetingMsgType), (string)message["messageType"]));
                    break;
                case "inviteCall":
                    mObserver.onAccessServerInviteCallNotify(content.ToObject<CallUrlInfoResponse>());
                    break;
                case "reboot":
                    mObserver.onAccessServerRebootNotify();
                    break;
                case "upgrade":
                    mObserver.onAccessServerUpgradeNotify();
                    break;
                case "recordControl":
                    mObserver.onAccessServerRecordControlNotify((bool)content["isStart"]);
                    break;
                case "contentControl":
                    mObserver.onAccessServerContentControlNotify((bool)content["isStart"]);
                    break;
                case "handDown":
                    mObserver.onAccessServerHandDownNotify();
                    break;
                case "userDeviceChange":
                    // op is cast straight to DeviceUpdateOp with no check against its values.
                    mObserver.onAccessServerUserDeviceChanged((DeviceUpdateOp)(int)content["op"], content["device"].ToObject<UserDevice>());
                    break;
                case "kickout":
                    // A kickout reports TickOut.
                    closeWith(WSError.TickOut);
                    break;
                case "loginTimeout":
                    closeWith(WSError.LoginTimeout);
                    break;
                default:
                    // Unknown types are logged and otherwise ignored.
                    log.Warn("unknown access server message " + message);
                    break;
            }
        }

        private void closeWith(WSError error)
        {
            // close runs first, so only this call reports the disconnection.
            close();
            reportConnection(false, error);
        }

        private static string localIp()
        {
            try
            {
                // Takes the first IPv4 address of the host; IPv6 ones are skipped, and no address
                // or a lookup error gives 127.0.0.1.
                IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                return address == null ? "127.0.0.1" : address.ToString();
            }
            catch (Exception)
            {
                return "127.0.0.1";
            }
        }
    }
}
