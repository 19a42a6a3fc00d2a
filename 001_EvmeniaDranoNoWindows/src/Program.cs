using System;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.WinForms;
using Evmenia.DranoNo.Windows.Dbase;
using Evmenia.DranoNo.Windows.Trans;
using System.Security.Principal;
using System.Management;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Evmenia.DranoNo.Windows
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            Application.EnableVisualStyles();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            bool admin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            // Without the administrator role the program relaunches its own executable elevated,
            // passing only the first argument, and this instance exits, so everything below runs
            // with administrator rights.
            if (!admin)//非管理员模式下
            {
                Utility.ProcessStartWithAdmin(Application.ExecutablePath, args != null && args.Length > 0 ? args[0] : null);
                Application.Exit();
                return;
            }
           
            try
            {
                // Exception mode and handlers are set before any form is created, because WinForms
                // allows SetUnhandledExceptionMode only before the first window exists; UI-thread
                // and other-thread exceptions then reach the error report dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //检查更新
                if (System.IO.File.Exists(Application.StartupPath + @"\update.do"))
                {
                    // An update.do marker file in the startup folder hands control to the updater
                    // executable and ends this instance before login.
                    if (admin)
                    {
                        Utility.ProcessStart(Application.StartupPath + @"\EvmeniaUpdater.exe");
                    }
                    else
                    {
                        Utility.ProcessStartWithAdmin(Application.StartupPath + @"\EvmeniaUpdater.exe");
                    }
                    Application.Exit();
                    return;
                }

                //检查更新程序是否有
                if (System.IO.File.Exists(Application.StartupPath + @"\EvmeniaUpdater.exe"))
                {
                    // If the updater exists but no marker does, it is still started, and startup
                    // continues without waiting for it.
                    if (admin)
                    {
                        //提升更新程序的权限
                        Utility.ProcessStart(Application.StartupPath + @"\EvmeniaUpdater.exe");
                    }
                    else
                    {
                        Utility.ProcessStartWithAdmin(Application.StartupPath + @"\EvmeniaUpdater.exe");
                    }
                }

                //检查程序运行个数
                if (MainAppRunCount() > 1)
                {
                    // A count above one means at least two matching processes are running;
                    // declining the prompt exits.
                    if (!Utility.ShowQuestionDialog("银狐库存管家已在运行，是否要多个？"))
                    {
                        Application.Exit();
                        return;
                    }
                }

                SqliteHelper database = new SqliteHelper();
                FrmLogin login = new FrmLogin();
                if (args != null && args.Length > 0)
                {
                    //提取用户名与密码                    
                    Regex reg = new Regex(@"dranono://(.+)$");
                    Match match = reg.Match(args[0]);
                    if (match.Success == true)
                    {
                        string logininfo = match.Groups[1].Value.Trim();
                        if (logininfo.EndsWith("/"))
                        {
                            logininfo = logininfo.Substring(0, logininfo.Length - 1);
                        }
                        try
                        {
                            // The payload is URL-decoded as UTF-8, and its spaces become '+' again
                            // before DES decryption. A FormatException shows a manual-login
                            // message instead.
                            logininfo = Utility.DESDecrypt(UrlDecoder.UrlDecode(logininfo, System.Text.Encoding.UTF8).Replace(" ", "+"));
                        }
                        catch (FormatException)
                        {
                            MessageBox.Show("无法自动登录，请输入淘宝账号和密码登录，初始密码为:168");
                        }
                        string[] userinfo = logininfo.Split('|');
                        // The login form is prefilled only when the payload splits on '|' into
                        // exactly six fields, with field 3 as the user name and field 4 as the
                        // password; a|b|c|user|pw|f gives user and pw.
                        if (userinfo.Length == 6)
                        {
                            login.DefaultUserName = userinfo[3];
                            login.DefaultPassword = userinfo[4];
                        }
                    }
                }
                // The main window is created only after the login dialog returns OK, and it is
                // stored in Utility.MainWindow before its message loop starts.
                DialogResult result = login.ShowDialog();
                if (result.Equals(DialogResult.OK))
                {
                    Utility.MainWindow = new Main();
                    Application.Run(Utility.MainWindow);
                }
                else
                {
                    Application.Exit();
                }
            }
            catch (System.Drawing.Printing.InvalidPrinterException)
            {
                MessageBox.Show("操作失败，无可用打印机");
            }
            catch (System.Net.Sockets.SocketException)
            {
                MessageBox.Show("网络中断，可能是网络不太稳定，请重试操作");
            }
            catch (ArgumentException ex)
            {
                Utility.WriteLine(ex.ToString());
                // When the message contains ImageAnimator after its first character,
                // ShowWangWangStatus is turned off for this run only. Any other ArgumentException
                // is logged and sent through SendErrorReport.
                if (ex.Message.IndexOf("ImageAnimator") > 0)
                {
                    UserSetting.ShowWangWangStatus = false;
                }
                else
                {
                    string msg = ex.ToString();
                    FrmErrorReport.SendErrorReport(msg);
                }
            }
            catch (Exception ex)
            {
                // In the ImageAnimator case the setting is also saved so that it persists. Other
                // exceptions open the error report dialog.
                if (ex.Message.IndexOf("ImageAnimator") > 0)
                {
                    UserSetting.ShowWangWangStatus = false;
                    UserSetting.SaveSettingValue("ShowWangWangStatus", UserSetting.ShowWangWangStatus);
                }
                else
                {
                    FrmErrorReport report = new FrmErrorReport();
                    report.Exp = ex;
                    report.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 处理当前线程异常。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            //获取当前异常。
            Exception error = e.Exception;

            if (error != null)
            {
                FrmErrorReport report = new FrmErrorReport();
                report.Exp = error;
                report.ShowDialog();
            }
        }

        /// <summary>
        /// 处理非UI线程异常。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so a thrown non-Exception value shows no report.
            Exception error = e.ExceptionObject as Exception;

            if (error != null)
            {
                FrmErrorReport report = new FrmErrorReport();
                report.Exp = error;
                report.ShowDialog();
            }
        }

        /// <summary>
        /// 主程序运行个数
        /// </summary>
        private static int MainAppRunCount()
        {
            int count = 0;
            Process[] processes = Process.GetProcesses();
            foreach (Process p in processes)
            {
                // Process names carry no extension, so the lowercased name plus .exe is compared
                // with a fixed file name. Every match is counted, the current process included
                // when its name matches.
                if ("welnevia.exe".Equals(p.ProcessName.ToLower() + ".exe"))
                {
                    count++;
                }
            }
            return count;
        }
    }
}
