using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Properties;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Starts the stand-in server in-process on a free loopback port and points the program's address settings (all on
    /// this machine) at it until it is disposed. AppCache keeps one Taobao client per shop, made with the gateway address
    /// of its time: the clients made for an earlier stand-in are dropped. The program keeps the user's settings and
    /// downloads in Data beside Application.StartupPath, which SqliteHelper makes beside the program's assembly; under
    /// the test runner these are two folders, so Data is made beside the runner here.
    /// </summary>
    internal static class StandIn
    {
        public static IDisposable Start(out int port)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Utility.CheckDataDir();
            ((IDictionary)typeof(AppCache).GetField("topClients", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            return new Running(port);
        }

        private sealed class Running : IDisposable
        {
            private readonly IDisposable server;
            private readonly Dictionary<string, object> saved = new Dictionary<string, object>();

            public Running(int port)
            {
                server = Server.Host.Start(port, null);
                foreach (SettingsProperty property in Settings.Default.Properties)
                {
                    string address = Settings.Default[property.Name] as string;
                    if (address != null && Regex.IsMatch(address, @"^http://127\.0\.0\.1:\d+"))
                    {
                        saved[property.Name] = address;
                        Settings.Default[property.Name] = Regex.Replace(address, @"^http://127\.0\.0\.1:\d+", "http://127.0.0.1:" + port);
                    }
                }
            }

            public void Dispose()
            {
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    Settings.Default[setting.Key] = setting.Value;
                }
                server.Dispose();
            }
        }
    }
}
