using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evmenia.DranoNo.DataProviders.Entities;
using Evmenia.DranoNo.Windows;
using Evmenia.DranoNo.Windows.Entities;
using Evmenia.DranoNo.Windows.Properties;
using Evmenia.DranoNo.Windows.Reports;
using Evmenia.DranoNo.Windows.WinForms;
using Xunit;
using ZXing;
using static EnterpriseApps.Tests.Screens;

namespace EnterpriseApps.Tests
{
    /// <summary>
    /// Plain waybills: templates designed in FrmExpressDesign and saved on the stand-in back end, pages printed from
    /// them through CustomPrintDocument to the PDF queue, and the waybill numbers DlgAutoFillNo counts on.
    /// </summary>
    public class ExpressTests : IDisposable
    {
        private readonly IDisposable server;
        private readonly MessageBoxes messageBoxes;
        private readonly List<string> messages = new List<string>();

        public ExpressTests()
        {
            int port;
            server = StandIn.Start(out port);
            Assert.Equal(DialogResult.OK, LogIn("admin", "168"));
            messageBoxes = new MessageBoxes(messages, DialogResult.OK);
        }

        public void Dispose()
        {
            messageBoxes.Dispose();
            Utility.Ticket = null;
            server.Dispose();
        }

        /// <summary>Shows the form, runs the action once it is on screen, and closes it when done() holds (gives up after 20 s).</summary>
        private static void Run(Form form, Action whenShown, Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 100 };
            poll.Tick += delegate
            {
                if (done() || watch.ElapsedMilliseconds > 20000)
                {
                    poll.Stop();
                    form.DialogResult = DialogResult.Cancel;
                }
            };
            form.Shown += delegate { whenShown(); poll.Start(); };
            form.ShowDialog();
            poll.Dispose();
        }

        /// <summary>The labels a template's designer shows, as the designer itself would save them.</summary>
        private static ExpressTemplateContent Design(ExpressTemplate template, Action<FrmExpressDesign> edit)
        {
            ExpressTemplateContent content = null;
            using (FrmExpressDesign design = new FrmExpressDesign(template))
            {
                Run(design, delegate
                {
                    if (edit != null)
                    {
                        edit(design);
                    }
                    content = (ExpressTemplateContent)Call(design, "BuildContent");
                }, () => content != null && (edit == null || design.SaveSuccess));
            }
            return content;
        }

        [Fact]
        public void DesignedTemplateIsSavedAndOpensAgainWithItsLabels()
        {
            ExpressTemplate template = new ExpressTemplate();
            template.Name = "测试面单";
            template.OrganId = Utility.Ticket.OrganId;
            template.Content = new ExpressTemplateContent { Width = 23, Height = 12.7f, LabelSet = new List<ExpressLabel>() }.ToXmlString();
            Font font = new Font(FontFamily.GenericSansSerif, 10.5f);
            // The designer offers the backgrounds of the templates FrmExpressTemplate has loaded.
            AppCache.ExpressTemplateList = ExpressTemplate.ParseJSONArray(Main.PostAction(out ResponseError error, "ExpressService", "GetTemplateList"));

            ExpressTemplateContent designed = Design(template, delegate (FrmExpressDesign design)
            {
                PictureBox background = (PictureBox)design.GetType().GetField("picBackgound", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(design);
                Call(design, "AddLabel", "[寄件人姓名]", font, false, false, new Point(background.Left + 40, background.Top + 30), Size.Empty, ExpressMessage.SenderSet[0]);
                Call(design, "AddLabel", "[收件人完整地址]", font, false, false, new Point(background.Left + 300, background.Top + 120), new Size(300, 60),
                    ExpressMessage.ReceiverSet.Single(l => l.Name == "ReceiverFullAddress"));
                Call(design, "AddLabel", "[订单编号]", font, true, false, new Point(background.Left + 40, background.Top + 200), new Size(200, 50), ExpressMessage.OrderSet[0]);
                Call(design, "AddLabel", "李&张 \"小店\" <寄>", font, false, false, new Point(background.Left + 40, background.Top + 260), Size.Empty, null);
                Call(design, "btnSave_Click", design, EventArgs.Empty);
            });

            Assert.Contains("保存成功", messages);
            Assert.True(template.TemplateId > 0);
            ExpressTemplate saved = ExpressTemplate.ParseJSONArray(Main.PostAction(out error, "ExpressService", "GetTemplateList"))
                .Single(t => t.TemplateId == template.TemplateId);
            Assert.Null(error);
            Assert.Equal("测试面单", saved.Name);

            ExpressTemplateContent reopened = Design(saved, null);
            Assert.Equal(4, reopened.LabelSet.Count);
            Assert.Contains(reopened.LabelSet, l => l.Text == "李&张 \"小店\" <寄>");
            foreach (ExpressLabel label in designed.LabelSet)
            {
                ExpressLabel again = reopened.LabelSet.Single(l => l.Name == label.Name);
                // Positions go through whole screen pixels, so they come back within a pixel (0.03 cm at 96 dpi).
                Assert.InRange(again.X - label.X, -0.03f, 0.03f);
                Assert.InRange(again.Y - label.Y, -0.03f, 0.03f);
                Assert.InRange(again.Width - label.Width, -0.03f, 0.03f);
                Assert.Equal(label.IsCodebar, again.IsCodebar);
                Assert.Equal(10.5f, again.Font.Size);
            }
        }

        [Fact]
        public void TwoTradesPrintAsTwoPagesWithTheirAddressesAndBarcodes()
        {
            ExpressTemplateContent content = new ExpressTemplateContent { Width = 10, Height = 8, LabelSet = new List<ExpressLabel>() };
            Font font = new Font(FontFamily.GenericSansSerif, 12f);
            content.LabelSet.Add(new ExpressLabel("ReceiverName", "", "收件人姓名") { X = 1, Y = 1, Font = font });
            content.LabelSet.Add(new ExpressLabel("ReceiverFullAddress", "", "收件人完整地址") { X = 1, Y = 2, Width = 8, Height = 1.5f, Font = font });
            content.LabelSet.Add(new ExpressLabel("OrderId", "", "订单编号") { X = 1, Y = 4, Width = 6, Height = 1.5f, IsCodebar = true, Font = font });
            string marker = Guid.NewGuid().ToString("N").Substring(0, 8);
            ExpressMessage first = new ExpressMessage { ReceiverName = "Zhang " + marker, ReceiverFullAddress = "Hangzhou Xihu 1", OrderId = "880011" };
            ExpressMessage second = new ExpressMessage { ReceiverName = "Li " + marker, ReceiverFullAddress = "Beijing Haidian 2", OrderId = "880022" };
            string[] before = PdfFiles();

            CustomPrintDocument document = new CustomPrintDocument("快递单", new List<ExpressTemplateContent> { content.Clone(first), content.Clone(second) }, content.Width, content.Height);
            Assert.True(document.Print("PDF"));

            string pdf = WaitForPdf(before, marker);
            string[] pages = RunTool("pdftotext", "-layout \"" + pdf + "\" -").Split('\f').Where(p => p.Trim().Length > 0).ToArray();
            Assert.Equal(2, pages.Length);
            Assert.Contains(first.ReceiverName, pages[0]);
            Assert.Contains("Hangzhou Xihu 1", pages[0]);
            Assert.Contains(second.ReceiverName, pages[1]);
            Assert.Contains("Beijing Haidian 2", pages[1]);
            string prefix = Path.Combine(Path.GetTempPath(), marker);
            RunTool("pdftoppm", "-r 200 -png \"" + pdf + "\" \"" + prefix + "\"");
            Assert.Equal("880011", DecodeBarcode(prefix + "-1.png"));
            Assert.Equal("880022", DecodeBarcode(prefix + "-2.png"));
        }

        private static string DecodeBarcode(string png)
        {
            using (Bitmap page = new Bitmap(png))
            {
                BarcodeReader reader = new BarcodeReader();
                reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.CODE_128 };
                reader.Options.TryHarder = true;
                Result result = reader.Decode(page);
                return result == null ? null : result.Text;
            }
        }

        private static string[] PdfFiles()
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0];
        }

        /// <summary>The new PDF in ~/PDF (cups-pdf's output) whose text holds the marker.</summary>
        private static string WaitForPdf(string[] before, string marker)
        {
            for (int i = 0; i < 100; i++)
            {
                foreach (string file in PdfFiles().Except(before))
                {
                    if (RunTool("pdftotext", "\"" + file + "\" -").Contains(marker))
                    {
                        return file;
                    }
                }
                Thread.Sleep(300);
            }
            throw new TimeoutException("no PDF with " + marker);
        }

        private static string RunTool(string tool, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void AutoFillNumbersFollowTheCourierCodesCheckDigitRules()
        {
            // ZJS numbers keep a check digit that runs 0..6; other couriers count up by the increment.
            Assert.Equal("1234567900", DlgAutoFillNo.BuildNextNo("ZJS", "宅急送", "1234567896", 1));
            Assert.Equal("1234567898", DlgAutoFillNo.BuildNextNo("YTO", "圆通速递", "1234567896", 2));
        }

        /// <summary>A search clicked while the next page of backgrounds loads is dropped, and both pages stay listed.</summary>
        [Fact]
        public void SearchWhileTheNextPageOfBackgroundsLoadsKeepsTheListedPages()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            for (int i = 0; i < 30; i++)
            {
                Server.Store.Current.List("ExpressBackground").Add(new Newtonsoft.Json.Linq.JObject { ["TemplateId"] = 200 + i, ["Name"] = "底图" + i, ["OrganId"] = "", ["Background"] = "Express/MobanBg/yto.png" });
            }
            using (DlgSelectExpressBg dlg = new DlgSelectExpressBg())
            {
                dlg.Show();
                ListView list = Field<ListView>(dlg, "listview1");
                Pump(() => list.Items.Count == 30);
                Call(dlg, "btnNextPage_Click", dlg, EventArgs.Empty);
                Field<TextBox>(dlg, "txtKeyword").Text = "圆通";
                Call(dlg, "btnSearch_Click", dlg, EventArgs.Empty);
                Pump(() => !Field<System.ComponentModel.BackgroundWorker>(dlg, "requestListWorker").IsBusy);
                Assert.Equal(32, list.Items.Count);
            }
        }
    }
}
