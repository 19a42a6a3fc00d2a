using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.Windows.WinForms;
using Xunit;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Drives the program's screens as a user would: their fields, buttons and modal dialogs. Modal dialogs are answered
    /// from WinForms timers, which keep running inside ShowDialog's message loop.
    /// </summary>
    internal static class Screens
    {
        /// <summary>Logs in through FrmLogin, as Program does for a dranono:// link: the window logs in by itself.</summary>
        public static DialogResult LogIn(string userName, string password)
        {
            using (FrmLogin login = new FrmLogin())
            {
                login.DefaultUserName = userName;
                login.DefaultPassword = password;
                return login.ShowDialog();
            }
        }

        /// <summary>Copies the report files from the test build to the Reports folder beside the running program, here the
        /// test runner, where the screens read them.</summary>
        public static void UseReports(params string[] files)
        {
            string reports = System.IO.Path.Combine(Application.StartupPath, "Reports");
            System.IO.Directory.CreateDirectory(reports);
            foreach (string file in files)
            {
                System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Screens).Assembly.Location), "Reports", file),
                    System.IO.Path.Combine(reports, file), true);
            }
        }

        /// <summary>A field of the object, declared by its class or one of its base classes.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Calls the object's non-public method of that name that takes as many arguments as are given.</summary>
        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(owner, args);
        }

        public static string Cell(DataGridViewRow row, string column)
        {
            return Convert.ToString(row.Cells[column].Value);
        }

        /// <summary>Runs the message loop until the condition holds (10 s unless told otherwise).</summary>
        public static void Pump(Func<bool> done, int seconds = 10)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < seconds * 1000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>Shows the dialog, runs the action once it is on screen, and gives up (Abort) after 20 s.</summary>
        public static DialogResult Run(Form dlg, Action<Form> whenShown)
        {
            System.Windows.Forms.Timer timeout = new System.Windows.Forms.Timer { Interval = 20000 };
            timeout.Tick += delegate { timeout.Stop(); dlg.DialogResult = DialogResult.Abort; };
            dlg.Shown += delegate { timeout.Start(); whenShown(dlg); };
            DialogResult result = dlg.ShowDialog();
            timeout.Dispose();
            return result;
        }

        /// <summary>Once a visible form of type T is open (e.g. a modal dialog), runs act on it once.</summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>Clicks the dialog's button, then pumps its events until its workers are done (gives up after 30 s).</summary>
        public static void Click(Form dialog, string button)
        {
            // As a click does; PerformClick needs a focusable window, which the test display may not give.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(dialog, button), new object[] { EventArgs.Empty });
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Assert.True(watch.ElapsedMilliseconds < 30000, button + " did not finish");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            while (dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Select(f => f.GetValue(dialog)).OfType<BackgroundWorker>().Any(w => w.IsBusy));
        }
    }

    /// <summary>
    /// Answers every message box the program shows while it lives: records its text and answers with the given button
    /// where the box has one, else with OK.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxes(List<string> messages, DialogResult answer)
        {
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                    box.DialogResult = box.Controls.OfType<Button>().Any(b => b.DialogResult == answer) ? answer : DialogResult.OK;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
