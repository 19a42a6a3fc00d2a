using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.WinForms
{
    /// <summary>
    /// 在后台线程向后台提交 service/action，显示等待提示；完成后（窗口未关闭时）在界面线程把解析后的结果交给 done，出错时显示错误
    /// </summary>
    internal static class BackEndRequest
    {
        public static void Run<T>(Control owner, Func<string, T> parse, Action<T> done, string service, string action, params string[] args)
        {
            Utility.ShowWait(owner);
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                ResponseError error;
                string text = Main.PostAction(out error, service, action, args);
                e.Result = error != null ? (object)error : parse(text);
            };
            worker.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs e)
            {
                if (owner.IsDisposed)
                {
                    return;
                }
                Utility.CancelWait(owner);
                if (e.Error != null)
                {
                    MessageBox.Show(owner, "访问失败：" + e.Error.Message);
                }
                else if (e.Result is ResponseError)
                {
                    Utility.ShowError(e.Result as ResponseError);
                }
                else
                {
                    done((T)e.Result);
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
