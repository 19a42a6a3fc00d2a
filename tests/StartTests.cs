using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.WinForms;
using Xunit;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// The start: logging in through FrmLogin against the stand-in back end started in-process.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly IDisposable server;
        private readonly string address;

        public StartTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = Server.Host.Start(port, null);
            address = Settings.Default.HttpServerAddress;
            Settings.Default.HttpServerAddress = "http://127.0.0.1:" + port + "/api";
            Utility.Ticket = null;
        }

        public void Dispose()
        {
            Utility.Ticket = null;
            Settings.Default.HttpServerAddress = address;
            server.Dispose();
        }

        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void LoginFromLinkClosesWithOkAndFillsTicketAndCache()
        {
            using (FrmLogin login = new FrmLogin())
            {
                // As Program does for a dranono:// link: the window logs in by itself.
                login.DefaultUserName = "admin";
                login.DefaultPassword = "168";
                Assert.Equal(DialogResult.OK, login.ShowDialog());
            }
            Assert.Equal("admin", Utility.Ticket.UserName);
            Assert.False(string.IsNullOrEmpty(Utility.Ticket.TicketId));
            Assert.Equal("127.0.0.1", AppCache.IpAddress);
            Assert.InRange(AppCache.TimeEquationMs, -60000, 60000);
            Assert.NotNull(AppCache.ProductList);
            Assert.NotEmpty(AppCache.WareHouseList);
            Assert.Contains(AppCache.UserList, u => u.UserName == "admin");
        }

        [Fact]
        public void WrongPasswordShowsBackEndErrorAndKeepsWindowOpen()
        {
            using (FrmLogin login = new FrmLogin())
            {
                login.Show();
                Field<TextBox>(login, "txtUserName").Text = "admin";
                Field<TextBox>(login, "txtPassword").Text = "wrong";
                Field<Button>(login, "btnLogin").PerformClick();
                Assert.Equal("用户名或密码错误", Field<Label>(login, "labMessage").Text);
                Assert.True(login.Visible);
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.Null(Utility.Ticket);
            }
        }
    }
}
