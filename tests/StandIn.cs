using System;
using System.Net;
using System.Net.Sockets;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Starts the stand-in server in-process on a free loopback port.
    /// </summary>
    internal static class StandIn
    {
        public static IDisposable Start(out int port)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return Server.Host.Start(port, null);
        }
    }
}
