using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MeetingBackend;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Service.Tests
{
    /// <summary>
    /// The meeting backend's stand-in, on a free port of 127.0.0.1 with its data file.
    /// </summary>
    internal static class TestBackend
    {
        public static readonly string Address;

        static TestBackend()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Backend(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backend.json"), port).Start();
            Address = "127.0.0.1:" + port;
        }
    }
}
