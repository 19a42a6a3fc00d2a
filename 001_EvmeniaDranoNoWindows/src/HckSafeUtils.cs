using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace Evmenia.DranoNo.Windows
{
    public class HckSafeUtils
    {
        /// <summary>
        /// The native export takes ANSI byte buffers, so strings are passed as pre-encoded UTF-8
        /// bytes.
        /// </summary>
        [DllImport("HchSafe.dll", EntryPoint = "SyncReportActionV2",
                   CallingConvention = CallingConvention.StdCall,
                   CharSet = CharSet.Ansi)]
        private static extern Int32
        SyncReportActionV2(Byte[] strSessionId, Byte[] strAppId, Byte[] strAction);

        private static bool m_bSetupOnce = false;

        /// <summary>
        /// Never throws. Failures only go to the console.
        /// </summary>
        public static void Report(string action)
        {
            try
            {
                Byte[] SessionId = Encoding.UTF8.GetBytes(HardwareInfo.GetSID());
                Byte[] AppId =
                Encoding.UTF8.GetBytes(Properties.Settings.Default.TopAppkey);
                Byte[] ReportAction = Encoding.UTF8.GetBytes(action);
                Int32 iRet = SyncReportActionV2(SessionId, AppId, ReportAction);

                System.Console.WriteLine("HckSafeReport(" + action + ") "
                    + (iRet == 0 ? "ok" : "error"));

                // Return code 3 triggers the one-time setup below. Other codes are only logged.
                if (iRet == 3)
                {
                    SetupAlipay(action);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Starts a new thread on every call, so the caller never waits on the native call.
        /// </summary>
        public static void ReportAsync(string action)
        {
            ParameterizedThreadStart paraStart =
                new ParameterizedThreadStart(ReportMethod);
            Thread thread = new Thread(paraStart);
            thread.Start(action);
        }

        private static void ReportMethod(object action)
        {
            Report((String)action);
        }

        private static void SetupAlipay(string action)
        {
            // Runs at most once per process, so repeated code-3 replies don't relaunch it.
            if (m_bSetupOnce)
                return;
            else
                m_bSetupOnce = true;

            try
            {
                System.Diagnostics.Process proc =
                    System.Diagnostics.Process.Start("aliedit.exe", " /S");
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
            }
        }
    }
}
