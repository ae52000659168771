using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Jalvavel.GardaVan;
using Sp.GardaVan;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GardaVanTests
{
    public class GardaVanTests
    {
        // Nothing listens on port 1, so every login fails at once.
        private const string DeadServer = "localhost,1";

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        private static void Set(object target, string field, string text) =>
            ((Control)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target)).Text = text;

        // Runs the action and closes each message box it opens; gives their captions.
        private static List<string> Answering(Action action)
        {
            var captions = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        [Fact]
        public void ASecondStart_WakesTheRunningOne_AndOpensNoWindow()
        {
            using (var running = new Mutex(true, "Jalvavel.GardaVan.SystrayAppMutex", out bool first))
            using (var wakeup = new EventWaitHandle(false, EventResetMode.AutoReset, "Jalvavel.GardaVan.SystrayAppEvent"))
            {
                Assert.True(first);
                MethodInfo main = typeof(Jalvavel.GardaVan.GardaVan).GetMethod("MainMethod", BindingFlags.Static | BindingFlags.NonPublic);
                var second = new Thread(() => main.Invoke(null, null));
                second.Start();

                Assert.True(second.Join(10000));
                Assert.True(wakeup.WaitOne(0));
                Assert.Empty(Application.OpenForms.Cast<Form>());
            }
        }

        [Fact]
        public void OptionsOk_WithAFailedConnection_KeepsTheDialogOpen_AndWritesNoSettings()
        {
            string ini = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            Setup.IniFile = ini;
            using (var options = new Options())
            {
                Set(options, "eTitle", "sa");
                Set(options, "eServer", DeadServer);

                List<string> captions = Answering(() => Call(options, "ok_Click", null, EventArgs.Empty));

                Assert.Equal(new[] { "Salvataggio configurazione" }, captions);
                Assert.Equal(DialogResult.Retry, options.DialogResult);
                var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                Call(options, "Options_FormClosing", options, closing);
                Assert.True(closing.Cancel);
                Assert.False(File.Exists(ini));
            }
        }

        [Fact]
        public void ProfilLoad_WithAFailedConnection_ShowsTheError_AndStillTitlesTheList()
        {
            using (var profil = new Profil { dorrevik_prf = "HEA200", ConnectionPlm = new SqlConnection("Data Source=" + DeadServer + ";User ID=sa;Password=x;Connect Timeout=1") })
            {
                List<string> captions = Answering(() => Call(profil, "Profil_Load", profil, EventArgs.Empty));

                Assert.Equal(new[] { Messages.MsgTitre }, captions);
                Assert.Equal("Profil" + Messages.MsgShortcut1 + "HEA200", profil.Text);
            }
        }

        [Fact]
        public void ManuelValidate_WithAFailedQuery_DoesNotAcceptTheBarcode()
        {
            using (var manuel = new Manuel { prf = "HEA200", ConnectionPlm = new SqlConnection("Data Source=" + DeadServer) })
            {
                Set(manuel, "ETRC", "T123");

                List<string> captions = Answering(() => Call(manuel, "BValiderClick", null, EventArgs.Empty));

                Assert.Equal(new[] { "Error Message" }, captions);
                Assert.Equal(DialogResult.None, manuel.DialogResult);
                Assert.Null(manuel.trc);
            }
        }

        [Fact]
        public void AFeedbackRecord_KeepsTheLayoutItsReadersMatch()
        {
            var text = new StringWriter();
            var writer = new XmlTextWriter(text);
            writer.WriteStartElement("Records");
            new Feedback { date = new DateTime(2024, 3, 5, 14, 7, 9), typ = "T", chu = 1.5, pds = 2.5, srf = 3.5, idt = 7, trt = "X" }.AddFeedback(writer);
            writer.WriteEndElement();
            writer.Flush();

            string xml = text.ToString();
            Assert.StartsWith("<Records><Record><Date>2024-03-05T14:07:09Z</Date><@Date>2024-03-05T14:07:09Z</@Date>", xml);
            Assert.Contains("<@Trt /><@Prf_cat />", xml);
            Assert.Contains("<@Pds>1.5</@Pds><@Srf>2.5</@Srf><@Srf>3.5</@Srf>", xml);
            Assert.Contains("<@Idt>@Idt</@Idt>", xml);
        }
    }
}
