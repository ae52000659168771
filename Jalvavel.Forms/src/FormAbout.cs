/*
 * Fills an About dialog with module, license and version details and lists assembly versions found
 * next to the executable. The constructor fills the labels from shared Variables and translates
 * several texts; OnShown starts the animation and runs GetInfosVersion as a background task whose
 * continuation, InitializeTreeView, writes the result into tbDll on the UI thread. The
 * CancellationTokenSource created in OnShown is shared with OnFormClosing, which cancels it so the
 * continuation can be skipped once the form is closing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using ValvoNia.Base;
using static VelviLor.Manager;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ElnoRa;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms
{
    public partial class FormAbout : FormBase
    {
        #region Constructor

        public FormAbout()
        {
            InitializeComponent();

            lblModuleName.ForeColor = ValvoNia.UI.Variables.SpColor;

            // With a package version name set, the label shows parts 0 and 1 joined by a dot;
            // otherwise it shows the single text returned for part 2.
            if (!string.IsNullOrEmpty(Variables.PublicPackageVersionName))
            {
                lblModuleVersion.Text = string.Format("{0}.{1}", Variables.VersionApplicationNewFormat((short)0), Variables.VersionApplicationNewFormat((short)1));
            }
            else
            {
                lblModuleVersion.Text = Variables.VersionApplicationNewFormat((short)2);
            }


            lblModuleName.Text = Variables.DisplayModuleName;

            lblProtectUserName.ForeColor = ValvoNia.UI.Variables.SpColorLight;
            lblProtectUserName.Text = Variables.ProtectUserName;

            lblProtectSerialNumber.ForeColor = ValvoNia.UI.Variables.SpColorLight;
            // The license enforcement type is added in parentheses after the serial number.
            lblProtectSerialNumber.Text = Variables.ProtectSerialNumber + " (License mode " +
                                          EnforcementHelper.GetEnforcementType().ToString() + ")";

            lblModuleVersion.ForeColor = ValvoNia.UI.Variables.SpColorLight;

            // The placeholder stays until the background continuation replaces it with the version
            // list.
            tbDll.Text = string.Format("{0}...", Traduction.TradWord("Loading"));
            tbDll.SelectionStart = 0;
            tbDll.SelectionLength = 0;

            this.Text = Traduction.TradWord(this.Text);
            tab_modules.Text = Traduction.TradWord(tab_modules.Text);
            btnAppData.Text = Traduction.TradWord(btnAppData.Text);

            // The beta label is shown only for beta builds, and its "{0}" placeholder becomes "#"
            // plus the beta version.
            lblBeta.Visible = Variables.IsBeta;
            if (Variables.IsBeta)
            {
                lblBeta.Text = lblBeta.Text.Replace("{0}", "#"+Variables.BetaVersion);
            }

            // The tech label is shown only in debug mode; when tech debug mode is off, its text
            // "TECH" is replaced with "HACK".
            lblTech.Visible = Variables.IsModeDebug;
            if (!Variables.IsModeDebugTech)
            {
                lblTech.Text = lblTech.Text.Replace("TECH", "HACK");
            }

            tabstrip.SelectedTab = tab_summary;
        }

        #endregion

        #region Overriden members

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // The animation is stopped and the token cancelled after the base handler runs, so
            // loading is abandoned whenever the form starts closing.
            gif_box.Stop();

            if (_cts != null)
            {
                _cts.Cancel();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            gif_box.Start();

            // A new token source is created on each show and is the one OnFormClosing cancels.
            _cts = new CancellationTokenSource();

            tbDll.Cursor = Cursors.WaitCursor;

            // Let apply the theme.
            Application.DoEvents();

            // Show the form and start loading data.
            Task<string> task = new Task<string>(GetInfosVersion, _cts.Token);
            // Scheduling on the current synchronization context runs the continuation on the UI
            // thread, which it needs because it writes to tbDll; the shared token lets closing
            // cancel both the task and the continuation.
            task.ContinueWith(InitializeTreeView, _cts.Token, TaskContinuationOptions.None,
                              TaskScheduler.FromCurrentSynchronizationContext());

            task.Start();
        }

        #endregion

        #region Methods

        string GetInfosVersion()
        {
            string lines = "";
            string linesOther = "";

            var strFolderDir = Variables.ExecutableFolder;

            const string strFileName = @"*.dll";

            // Only DLLs whose names start with the entry assembly's name are listed in this first
            // pass.
            var strFiles = Directory.GetFiles(strFolderDir, Variables.GetEntryAssembly().GetName().Name + strFileName);

            for (int i = 0; i < strFiles.Length; ++i)
            {
                try
                {
                    var ass = Assembly.LoadFile(strFiles[i]);
                    var name = ass.GetName().Name;
                    var verstr = ass.GetName().Version.ToString();

                    var separator = "";
                    var varTmp = "";

                    // The separator grows by one space per pass until the rendered line is at
                    // least 500 pixels wide, so versions line up in a column; the first pass
                    // measures an empty string, so at least one line is always built.
                    while (TextRenderer.MeasureText(varTmp, tbDll.Font).Width < 500)
                    {
                        varTmp = name + " =>: " + separator + " " + verstr;
                        separator += " ";
                    }

                    // A file that fails to load or read is skipped by the empty catch and adds no
                    // line.
                    lines += varTmp + Environment.NewLine;
                }
                catch
                {

                }
            }

            var strFilesSp = Directory.GetFiles(strFolderDir, @"Jalvavel.*.dll");

            for (int i = 0; i < strFilesSp.Length; ++i)
            {
                try
                {
                    var isNormalDll = false;
                    var name = Path.GetFileNameWithoutExtension(strFilesSp[i]);
                    var info = "";
                    // Files not starting with "SpDet" report their file version as
                    // "V.major.minor.build.private" without being loaded; "SpDet" files are loaded
                    // and report their assembly name and version.
                    if (!name.StartsWith("SpDet"))
                    {
                        var fileVersionInfo = FileVersionInfo.GetVersionInfo(strFilesSp[i]);
                        info = string.Format("V.{0}.{1}.{2}.{3}", fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart,
                            fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
                    }else
                    {
                        isNormalDll = true;
                        var ass = Assembly.LoadFile(strFilesSp[i]);
                        name = ass.GetName().Name;
                        info = ass.GetName().Version.ToString();
                    }

                    var separator = "";
                    var varTmp = "";

                    while (TextRenderer.MeasureText(varTmp, tbDll.Font).Width < 500)
                    {
                        // Unlike the first pass, the newline is part of the measured text.
                        varTmp = name + " =>: " + separator + " " + info + Environment.NewLine;
                        separator += " ";
                    }

                    // Loaded "SpDet" assemblies join the first list; file-version entries go to a
                    // second list returned after it.
                    if (isNormalDll)
                    {
                        lines = lines + varTmp;
                    }
                    else
                        linesOther = linesOther + varTmp;
                }
                catch
                {

                }
            }

            return lines + linesOther;
        }

        void gif_box_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.software.example");
        }

        void FormAbout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                // Setting DialogResult on a modal form closes it, so Escape closes the dialog with
                // Abort.
                DialogResult = DialogResult.Abort;
            }
        }

        void btnAppData_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(btnAppData);

            try
            {
                // The AppData folder sits beside the executable's folder rather than inside it; it
                // is created if missing and then opened through the shell, and any failure is
                // shown in a message box.
                var pathAppData = Path.Combine(Variables.ExecutableFolder, @"..\AppData");
                if (!Directory.Exists(pathAppData))
                {
                    Directory.CreateDirectory(pathAppData);
                }

                System.Diagnostics.Process.Start(pathAppData);
            }
            catch (System.Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        #endregion

        #region Initialize TreeView

        void InitializeTreeView(Task<string> task)
        {
            try
            {
                // The finally block disposes the task even if reading Result throws.
                tbDll.Text = task.Result;
            }
            finally
            {
                if (task != null)
                    task.Dispose();
            }

            // Clearing the selection leaves the caret at the start, and resetting the cursor ends
            // the wait cursor set in OnShown.
            tbDll.SelectionStart = 0;
            tbDll.SelectionLength = 0;
            tbDll.Cursor = null;
        }

        #endregion

        #region Variables
        CancellationTokenSource _cts;
        #endregion
    }
}
