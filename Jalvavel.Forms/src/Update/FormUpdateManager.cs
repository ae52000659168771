/*
 * Drives a multi-page update wizard that lets the user pick an update source (a local folder, the
 * network, or the base folder), copies or downloads version packages into the local update
 * directory, and then offers to launch the newest setup or update program. One Updater instance,
 * held for the manager's lifetime, supplies the version figures, the package rows to fetch and the
 * local version file that is saved after each package. The local-progress and net-summary pages
 * call Updater.CheckVersion before reading any version text, and each page's BeforePageDisplayed
 * handler sets that page's labels and wizard buttons. Local copies run on bwCopy; network
 * downloads run on bwDownload, whose FTP or HTTP handlers are attached just before each run
 * according to the internet mode. The report page then either closes the form or queues a program
 * to run when the application exits.
 */
namespace Jalvavel.Forms.Update
{

    #region Namespace: Références

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;
    using Jalvavel.Az.Model;
    using Jalvavel.AzClient.Client;
    using DevComponents.DotNetBar;
    using PelneRen.Client;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.UI;
    using VelviLor;
    using Jalvavel.Update;
    using Jalvavel.Update.Db;
    using MessageBox = ElnoRa.MessageBox;
    using Directory = System.IO.Directory;
    using Log = ValvoNia.Base.Log;
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    #endregion

    /// <summary>
    ///     Gestionnaire de <see cref="FormUpdate" />
    /// </summary>
    public class FormUpdateManager : FormManager<FormUpdate>
    {

        #region constructeurs

        #region constantes

        /// <summary>
        /// Sentinel texts that the HTTP download worker throws as exception messages;
        /// packageDownloadHTTP_runWorkerCompleted compares them by exact text and shows a
        /// translated explanation in their place, while any other message is shown unchanged.
        /// </summary>
        private const string BROWSER_CANCELED = @"$CANCELED$";
        private const string BROWSER_TIMEOUT = @"$TIMEOUT$";
        private const string BROWSER_UNKNOWN = @"$UNKNOWN$";

        #endregion

        #region champs

        /// <summary>
        ///     Instance d'<see cref="Jalvavel.Update.Updater" />
        /// </summary>
        private Updater _updater;

        #endregion

        #region constructeur

        /// <summary>
        ///     Initialise la nouvelle instance.
        /// </summary>
        public FormUpdateManager(Updater updater, UpdateMode updateMode = UpdateMode.Null)
        {
            // il faut renseigné les form.lbl* avant la trad sinon la trad perd du temps sur ces ltx

            SetTradControlException(
                Form.lblSummaryCurVer,
                Form.lblSummaryLicVer,
                Form.lblSummaryMaxLocVer,
                Form.lblSummaryAvailVer,
                Form.lblSummaryBestVer,
                Form.lblNetSummaryComment);

            // An Updater passed in by the caller must already carry a mode, otherwise an
            // ArgumentException is thrown. When none is passed, one is created here and only
            // switched to a mode if something other than Null was given. SetOnHomeUpdateMode
            // requires the wizard to still show wpHome, so construction throws
            // InvalidOperationException if another page is selected first.
            if (updater == null)
            {
                _updater = new Updater();
                if (updateMode != UpdateMode.Null)
                {
                    _updater.SetMode(updateMode);
                    // With setGoOnOption the wizard jumps past the home page straight to the page
                    // for the mode and at once runs the net-summary preparation, so opening the
                    // form in a preset mode skips the user's choice of mode.
                    SetOnHomeUpdateMode(updateMode, setGoOnOption: true);
                }
            }
            else
            {
                // A supplied Updater is kept as is and released in Dispose together with this
                // manager.
                _updater = updater;
                if (_updater.Updatemode != UpdateMode.Null)
                {
                    SetOnHomeUpdateMode(_updater.Updatemode, setGoOnOption: true);
                }
                else
                {
                    throw new ArgumentException();
                }
            }

        }

        /// <summary>
        /// Parameterless form: builds its own Updater and leaves the home page waiting for the user
        /// to choose a mode.
        /// </summary>
        public FormUpdateManager()
            : this(updater: null, updateMode: UpdateMode.Null)
        {

        }

        /// <summary>
        /// Builds its own Updater preset to updateMode; passing UpdateMode.Null behaves exactly
        /// like the parameterless constructor.
        /// </summary>
        public FormUpdateManager(UpdateMode updateMode)
            : this(updater: null, updateMode: updateMode)
        {

        }

        #endregion

        #endregion

        #region méthodes

        #region méthodes protégées

        /// <summary>
        ///     Translate controls of this instance.
        /// </summary>
        protected override void Trad()
        {
            // The null check lets translation proceed with the default rules when no Updater is
            // set.
            if (_updater != null)
            {
                if (_updater.Updatemode == UpdateMode.Net)
                {
                    // In Net mode these pages and their child controls are kept out of the generic
                    // translation pass; the titles of wpLocProgress, wpSupportFileError and
                    // wpLocChoose are still translated one by one below, wpHome's is not.
                    SetTradControlRecursifException(Form.wpLocChoose, Form.wpLocProgress, Form.wpSupportFileError, Form.wpHome);
                }
            }

            base.Trad();

            // Page titles and the form caption are translated here word by word, after the control
            // pass in base.Trad.
            Form.wpLocProgress.PageTitle = Traduction.TradWord(Form.wpLocProgress.PageTitle);
            Form.wpSupportFileError.PageTitle = Traduction.TradWord(Form.wpSupportFileError.PageTitle);
            Form.wpReport.PageTitle = Traduction.TradWord(Form.wpReport.PageTitle);
            Form.wpNetSummary.PageTitle = Traduction.TradWord(Form.wpNetSummary.PageTitle);
            Form.wpLocChoose.PageTitle = Traduction.TradWord(Form.wpLocChoose.PageTitle);
            Form.Text = Traduction.TradWord(Form.Text);
            Form.wpNetProgress.PageTitle = Traduction.TradWord(Form.wpNetProgress.PageTitle);


        }

        /// <summary>
        ///     Handles events.
        /// </summary>
        protected override void HandleEvents()
        {
            // bwDownload handlers are not attached here: SubscriptionProgramProgressEvents
            // attaches the FTP or HTTP set just before each download run. Every subscription here
            // has a matching removal in UnhandleEvents.
            Form.wizUpdate.CancelButtonClick += wizUpdate_CancelButtonClick;
            Form.wpHome.NextButtonClick += pageHome_nextButton;
            Form.ptbLocChoosePath.TextChanged += pageLocChoose_textChanged;
            Form.wpLocChoose.NextButtonClick += pageLocChoose_nextButton;
            Form.wpLocChoose.BackButtonClick += pageLocChoose_backButton;
            Form.wpLocProgress.BeforePageDisplayed += pageProgressLocVersion_beforePageDisplayed;
            Form.bwCopy.DoWork += bwLocCopy_doWork;
            Form.bwCopy.ProgressChanged += bwCopy_ProgressChanged;
            Form.bwCopy.RunWorkerCompleted += BwLocCopy_runWorkerCompleted;
            Form.wpNetSummary.BeforePageDisplayed += pageNetSummary_beforePageDisplayed;
            Form.wpNetSummary.NextButtonClick += pageNetSummary_nextButton;
            Form.wpNetProgress.BeforePageDisplayed += pageNetProgress_beforePageDisplayed;
            Form.wpNetProgress.CancelButtonClick += pageNetProgress_cancelButton;
            Form.wpNetProgress.NextButtonClick += pageNetProgress_nextButton;
            Form.wpReport.BeforePageDisplayed += pageReport_beforePageDisplayed;
            Form.wpReport.FinishButtonClick += pageReport_finishButton;
            // KeyDown is routed to this_KeyPress, which reacts only to Escape.
            Form.KeyDown += this_KeyPress;
        }

        /// <summary>
        ///     Unhandles events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            Form.wizUpdate.CancelButtonClick -= wizUpdate_CancelButtonClick;
            Form.wpHome.NextButtonClick -= pageHome_nextButton;
            Form.ptbLocChoosePath.TextChanged -= pageLocChoose_textChanged;
            Form.wpLocChoose.NextButtonClick -= pageLocChoose_nextButton;
            Form.wpLocChoose.BackButtonClick -= pageLocChoose_backButton;
            Form.wpLocProgress.BeforePageDisplayed -= pageProgressLocVersion_beforePageDisplayed;
            Form.bwCopy.DoWork -= bwLocCopy_doWork;
            Form.bwCopy.ProgressChanged -= bwCopy_ProgressChanged;
            Form.bwCopy.RunWorkerCompleted -= BwLocCopy_runWorkerCompleted;
            Form.wpNetSummary.BeforePageDisplayed -= pageNetSummary_beforePageDisplayed;
            Form.wpNetSummary.NextButtonClick -= pageNetSummary_nextButton;
            Form.wpNetProgress.BeforePageDisplayed -= pageNetProgress_beforePageDisplayed;
            Form.wpNetProgress.CancelButtonClick -= pageNetProgress_cancelButton;
            Form.wpNetProgress.NextButtonClick -= pageNetProgress_nextButton;
            // Removes the FTP download handlers in case SubscriptionProgramProgressEvents attached
            // them; removing a handler that was never attached is a no-op.
            Form.bwDownload.DoWork -= packageDownload_doWork;
            Form.bwDownload.ProgressChanged -= progressChange;
            Form.bwDownload.RunWorkerCompleted -= packageDownload_runWorkerCompleted;
            Form.wpReport.BeforePageDisplayed -= pageReport_beforePageDisplayed;
            Form.wpReport.FinishButtonClick -= pageReport_finishButton;
            Form.KeyDown -= this_KeyPress;

        }

        #endregion

        /// <summary>
        ///     Performs the application-defined tasks associated with freeing,
        ///     releasing, or resetting unmanaged resources.
        /// </summary>
        public override void Dispose()
        {
            // The base class is disposed first, then the Updater; nulling the field makes a second
            // Dispose call skip the Updater and makes Trad's null check see it as gone.
            base.Dispose();

            if (_updater != null)
            {
                _updater.Dispose();
                _updater = null;
            }
        }


        /// <summary>
        /// Reads the mode from the three home-page checkboxes in a fixed order, local, then net,
        /// then base folder, so the first checked one wins if several are set. With none checked it
        /// throws InvalidOperationException, which pageHome_nextButton does not catch, since it
        /// only handles UpdateException.
        /// </summary>
        private UpdateMode GetOnHomeUpdateMode()
        {

            UpdateMode um = UpdateMode.Null;

            if (Form.cbHomeLocal.Checked)
            {
                um = UpdateMode.LocalFolder;
            }
            else if (Form.cbHomeNet.Checked)
            {
                um = UpdateMode.Net;
            }
            else if (Form.cbHomeBaseFolder.Checked)
            {
                um = UpdateMode.BaseFolder;
            }
            else
            {
                throw new InvalidOperationException();
            }

            return um;

        }

        /// <summary>
        /// Mirrors a mode onto the home checkboxes so that exactly one of them is checked;
        /// UpdateMode.Null is rejected with ArgumentNullException because no checkbox stands for
        /// it.
        /// </summary>
        private void SetOnHomeUpdateMode(UpdateMode um)
        {
            if (um == UpdateMode.Null)
            {
                throw new ArgumentNullException();
            }
            Form.cbHomeLocal.Checked = (um == UpdateMode.LocalFolder);
            Form.cbHomeNet.Checked = (um == UpdateMode.Net);
            Form.cbHomeBaseFolder.Checked = (um == UpdateMode.BaseFolder);

        }

        /// <summary>
        /// Shows the mode on the home page and moves the wizard to its page: wpLocChoose for
        /// LocalFolder, wpNetSummary for Net, wpReport for BaseFolder. It works only while wpHome
        /// is selected; from any other page, or for an unknown mode, it throws
        /// InvalidOperationException. When setGoOnOption is true it also calls
        /// pageNetSummary_beforePageDisplayed directly with a code-sourced page-change argument,
        /// whichever page was chosen.
        /// </summary>
        private void SetOnHomeUpdateMode(UpdateMode um, bool setGoOnOption = false)
        {
            if (Form.wizUpdate.SelectedPage == Form.wpHome)
            {
                SetOnHomeUpdateMode(um);

                if (um == UpdateMode.LocalFolder)
                {
                    Form.wizUpdate.SelectedPage = Form.wpLocChoose;
                    if (setGoOnOption)
                    {
                        // This recomputes versions through CheckVersion and fills the net summary
                        // labels and wpNetSummary buttons; the event argument only names
                        // wpLocChoose as the new page and wpHome as the old one, and the handler
                        // never reads it.
                        pageNetSummary_beforePageDisplayed(Form.wizUpdate, new WizardCancelPageChangeEventArgs(
                            Form.wpLocChoose, Form.wpHome, eWizardPageChangeSource.Code));
                    }
                }
                else if (um == UpdateMode.Net)
                {
                    Form.wizUpdate.SelectedPage = Form.wpNetSummary;
                    if (setGoOnOption)
                    {
                        pageNetSummary_beforePageDisplayed(Form.wizUpdate, new WizardCancelPageChangeEventArgs(
                            Form.wpNetSummary, Form.wpHome, eWizardPageChangeSource.Code));
                    }
                }
                else if (um == UpdateMode.BaseFolder)
                {
                    Form.wizUpdate.SelectedPage = Form.wpReport;
                    if (setGoOnOption)
                    {
                        pageNetSummary_beforePageDisplayed(Form.wizUpdate, new WizardCancelPageChangeEventArgs(
                            Form.wpReport, Form.wpHome, eWizardPageChangeSource.Code));
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Navigation is cancelled up front because the target page is set in code by
        /// SetOnHomeUpdateMode, not taken from the wizard's page order.
        /// </summary>
        private void pageHome_nextButton(object sender, CancelEventArgs e)
        {
            e.Cancel = true;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                UpdateMode um = GetOnHomeUpdateMode();
                // The Updater's mode is set before the page change; an UpdateException from
                // SetMode is shown in a message box, and because SetOnHomeUpdateMode is then never
                // reached, the wizard stays on the home page.
                _updater.SetMode(um);
                SetOnHomeUpdateMode(um, setGoOnOption: false);
            }
            catch (UpdateException tu)
            {
                MessageBox.Show(tu);
            }
            finally
            {
                // Restores the arrow cursor on every path, including exceptions other than
                // UpdateException, which propagate.
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Re-evaluates Next on wpLocChoose on every text change. An empty path or one starting
        /// with a backslash sets Next to True without probing the disk. Otherwise a folder that
        /// DirectoryInfo reports as existing sets Next to False, and any other outcome, including
        /// exceptions from malformed paths, sets it to True.
        /// </summary>
        private void pageLocChoose_textChanged(object sender, EventArgs e)
        {
            if (Form.ptbLocChoosePath.Text.Length <= 0 || Form.ptbLocChoosePath.Text.Substring(0, 1) == @"\")
            {
                Form.wpLocChoose.NextButtonEnabled = eWizardButtonState.True;

                return;
            }

            try
            {
                if (new DirectoryInfo(Form.ptbLocChoosePath.Text).Exists)
                {
                    Form.wpLocChoose.NextButtonEnabled = eWizardButtonState.False;
                }
                else
                {
                    Form.wpLocChoose.NextButtonEnabled = eWizardButtonState.True;
                }
            }
            catch
            {
                Form.wpLocChoose.NextButtonEnabled = eWizardButtonState.True;
            }
        }

        /// <summary>
        /// Next succeeds only if Updater.SetRemoteFullVersionFile accepts the typed folder; on
        /// failure navigation is cancelled and a translated error is shown. On success the
        /// availability flags of the local version file are refreshed before the next page reads
        /// them.
        /// </summary>
        private void pageLocChoose_nextButton(object sender, CancelEventArgs e)
        {
            e.Cancel = !_updater.SetRemoteFullVersionFile(Form.ptbLocChoosePath.Text);

            if (e.Cancel)
            {
                MessageBox.Show(Traduction.TradWord(@"The selected folder does not contains a version file"), Traduction.TradWord(@"Error"), SP_Message_Image.Error);
            }
            else
            {
                _updater.LocalVersionFile.CheckLocalFilesAvailability();
            }
        }

        /// <summary>
        /// Back selects wpHome in code and cancels the default back navigation, so wpHome is shown
        /// regardless of the wizard's page history.
        /// </summary>
        private void pageLocChoose_backButton(object sender, CancelEventArgs e)
        {
            Form.wizUpdate.SelectedPage = Form.wpHome;
            e.Cancel = true;
        }

        /// <summary>
        /// Versions are checked first, then read through CanDowload and the text getters, in the
        /// same order as on the net summary page. When an update can be made, the page resets its
        /// progress bar to the range 0–100 and starts bwCopy with Updater.RowLocCopy as the package
        /// list. Otherwise it hides the progress controls and explains why nothing is copied.
        /// </summary>
        private void pageProgressLocVersion_beforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {

            _updater.CheckVersion();
            bool canUpdate = _updater.CanDowload();

            Form.lblLocProgressCurVer.Text = _updater.GetCurVerText();
            Form.lblLocProgressLicVer.Text = _updater.GetLicVerText();
            Form.lblLocProgressMaxLocVer.Text = _updater.GetMaxLocVerText();
            Form.lblLocProgressAvailVer.Text = _updater.GetAvailVerText();
            Form.lblLocProgressBestVer.Text = _updater.GetBestVerText();

            if (canUpdate)
            {

                Form.lblLocProgressTitle.Text = string.Format(Traduction.TradWord("Installation of version {0}"), Form.lblLocProgressBestVer.Text);

                Form.pbLocProgress.Minimum = 0;
                Form.pbLocProgress.Maximum = 100;
                Form.pbLocProgress.Value = 0;

                Form.lblLocProgressEndMessage.Visible = false;

                Form.wpLocProgress.NextButtonVisible = eWizardButtonState.True;
                Form.wpLocProgress.BackButtonVisible = eWizardButtonState.True;

                // RunWorkerAsync hands RowLocCopy to bwLocCopy_doWork as e.Argument; starting it
                // while bwCopy is still busy raises InvalidOperationException.
                Form.bwCopy.RunWorkerAsync(_updater.RowLocCopy);
            }
            else
            {
                Form.lblLocProgressTitle.Text = string.Format(Traduction.TradWord("No update to install"), _updater.CurVer.ToString());

                Form.pbLocProgress.Visible = false;
                Form.lblLocProgressOpCaption.Visible = false;

                // Picks the end message from the newest network version: when UltimateNetVer is
                // null or not above MaxAllowedVer, the message says the folder holds what is
                // needed. Example: UltimateNetVer 5.3 with MaxAllowedVer 5.1 gives the licence
                // warning instead.
                if (_updater.UltimateNetVer != null)
                {
                    if (_updater.UltimateNetVer > _updater.MaxAllowedVer)
                    {
                        Form.lblLocProgressEndMessage.Text = Traduction.TradWord("Your license does not authorize you to install version") +
                                      Environment.NewLine
                                      + Traduction.TradWord("The update will complete the local source folder because some operation used this last one.");
                    }
                    else
                    {
                        Form.lblLocProgressEndMessage.Text =
                            Traduction.TradWord("The selected source folder contains all needed source to install the best version on your workstation.");
                    }
                }
                else
                {
                    Form.lblLocProgressEndMessage.Text =
                        Traduction.TradWord("The selected source folder contains all needed source to install the best version on your workstation.");
                }

                // When the workstation's current version is below the highest version in the local
                // folder, Next is hidden and disabled, leaving Finish, Cancel and Back; otherwise
                // Cancel is hidden and disabled while Back and Finish stay available.
                if (_updater.CurVer < _updater.MaxLocVer)
                {
                    Form.lblLocProgressEndMessage.Text += Environment.NewLine + Environment.NewLine + Traduction.TradWord("But to update from a folder your workstation will need a file greater that the selected folder.");

                    Form.wpLocProgress.NextButtonVisible = eWizardButtonState.False;
                    Form.wpLocProgress.NextButtonEnabled = eWizardButtonState.False;
                    Form.wpLocProgress.CancelButtonVisible = eWizardButtonState.True;
                    Form.wpLocProgress.BackButtonVisible = eWizardButtonState.True;
                    Form.wpLocProgress.FinishButtonEnabled = eWizardButtonState.True;
                }
                else
                {
                    Form.lblLocProgressEndMessage.Text += Environment.NewLine + Environment.NewLine + Traduction.TradWord("No material change was detected on any file so only the versions' description may have changed on the selected source folder.");

                    Form.wpLocProgress.CancelButtonEnabled = eWizardButtonState.False;
                    Form.wpLocProgress.CancelButtonVisible = eWizardButtonState.False;
                    Form.wpLocProgress.BackButtonVisible = eWizardButtonState.True;
                    Form.wpLocProgress.FinishButtonEnabled = eWizardButtonState.True;
                }
            }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread and, for each package row, copies the update program
        /// and then the setup program from the remote version file's directory into the same
        /// subdirectory of the local update directory, overwriting existing files. Progress
        /// restarts for every package at 0, then goes to 10, 50, 90 and 100, each with a caption
        /// that bwCopy_ProgressChanged shows. A null argument makes the foreach throw, which
        /// surfaces as e.Error in BwLocCopy_runWorkerCompleted, as does any copy failure.
        /// </summary>
        private void bwLocCopy_doWork(object sender, DoWorkEventArgs e)
        {

            // e.Argument is cast with as, so anything other than the row list becomes null.
            List<SpVersionDB.VersionsRow> packages = e.Argument as List<SpVersionDB.VersionsRow>;

            foreach (SpVersionDB.VersionsRow package in packages)
            {
                Form.bwCopy.ReportProgress(0, Traduction.TradWord("Copy in progress"));

                // dossier SourceFile
                Directory.CreateDirectory(Path.Combine(_updater.LocalVersionFile.UpdateDirPath, package.Directory));

                Form.bwCopy.ReportProgress(10, string.Format(Traduction.TradWord("Copying {0} [Version {1}]"), package.UpdateProgram, new SpVersion(package.Major, package.Minor, package.Build).ToString()));
                // Source and destination share the package's Directory and file name; only the
                // root differs, the remote version file's update directory against the local one.
                File.Copy(Path.Combine(_updater.RemoteFullVersionFile.UpdateDirPath, package.Directory, package.UpdateProgram), Path.Combine(_updater.LocalVersionFile.UpdateDirPath, package.Directory, package.UpdateProgram), true);

                Form.bwCopy.ReportProgress(50, string.Format(Traduction.TradWord("Copying {0} [Version {1}]"), package.SetupProgram, new SpVersion(package.Major, package.Minor, package.Build).ToString()));
                File.Copy(Path.Combine(_updater.RemoteFullVersionFile.UpdateDirPath, package.Directory, package.SetupProgram), Path.Combine(_updater.LocalVersionFile.UpdateDirPath, package.Directory, package.SetupProgram), true);

                // Mise à jour du fichier de cache
                Form.bwCopy.ReportProgress(90, Traduction.TradWord("Updating local file"));
                // The local version file is updated and saved after each package, so if a later
                // package fails, the packages already copied stay recorded.
                _updater.LocalVersionFile.ImportOrUpdate(package);
                _updater.LocalVersionFile.CheckLocalFilesAvailability();

                _updater.LocalVersionFile.Save();

                Form.bwCopy.ReportProgress(100, Traduction.TradWord("End"));
            }


        }

        /// <summary>
        /// Runs on the UI thread. UserState is always a string caption here, because every
        /// ReportProgress call in bwLocCopy_doWork passes one, so ToString never meets null.
        /// </summary>
        private void bwCopy_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Form.pbLocProgress.Value = e.ProgressPercentage;
            Form.lblLocProgressOpCaption.Text = e.UserState.ToString();
        }

        /// <summary>
        /// A failure shows the exception message, fills the bar in the error colour and hides
        /// Cancel; success shows the end message and hides Next.
        /// </summary>
        private void BwLocCopy_runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Form.lblLocProgressEndMessage.Text = Traduction.TradWord("Copy procedure is finished.");

                Form.lblLocProgressEndMessage.Visible = true;
                Form.wpLocProgress.NextButtonVisible = eWizardButtonState.False;
                Form.wpLocProgress.NextButtonEnabled = eWizardButtonState.False;
            }
            else
            {
                Form.pbLocProgress.Value = 100;
                Form.pbLocProgress.ColorTable = eProgressBarItemColor.Error;
                Form.lblLocProgressEndMessage.Text = e.Error.Message;
                Form.lblLocProgressEndMessage.Visible = true;
                Form.wpLocProgress.CancelButtonVisible = eWizardButtonState.False;
                Form.wpLocProgress.CancelButtonEnabled = eWizardButtonState.False;
            }
        }

        /// <summary>
        /// Fills the network summary page. Each version row is shown only when the matching setting
        /// allows it: the licence and best version need Variables.HasSupportFile, and the maximum
        /// local version needs Variables.SearchForLocalFiles. When both are off, the
        /// available-version label and its caption move up to the licence row's Y position, so no
        /// empty rows remain above them. e is never read, which lets SetOnHomeUpdateMode call this
        /// method directly.
        /// </summary>
        private void pageNetSummary_beforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {

            _updater.CheckVersion();
            bool canUpdate = _updater.CanDowload();

            Form.lblSummaryCurVer.Text = _updater.GetCurVerText();

            if (Variables.HasSupportFile)
            {
                Form.lblSummaryLicVer.Text = _updater.GetLicVerText();
            }
            else
            {
                Form.lblSummaryLicVer.Visible = false;
                Form.lblSummaryLicVerCaption.Visible = false;
            }

            if (Variables.SearchForLocalFiles)
            {
                Form.lblSummaryMaxLocVer.Text = _updater.GetMaxLocVerText();
            }
            else
            {
                Form.lblSummaryMaxLocVer.Visible = false;
                Form.lblSummaryMaxLocVerCaption.Visible = false;
            }

            if ((!Variables.HasSupportFile) && (!Variables.SearchForLocalFiles))
            {
                // Only Y is taken from the licence row; X stays, so the label keeps its column.
                Form.lblSummaryAvailVer.Location = new Point(Form.lblSummaryAvailVer.Location.X, Form.lblSummaryLicVer.Location.Y);

                Form.lblSummaryAvailVerCaption.Location = new Point(Form.lblSummaryAvailVerCaption.Location.X, Form.lblSummaryLicVerCaption.Location.Y);
            }

            Form.lblSummaryAvailVer.Text = _updater.GetAvailVerText();

            if (Variables.HasSupportFile)
            {
                Form.lblSummaryBestVer.Text = _updater.GetBestVerText();
            }
            else
            {
                Form.lblSummaryBestVer.Visible = false;
                Form.lblSummaryBestVerCaption.Visible = false;
            }



            if (!canUpdate)
            {
                // Chooses the licence message. The condition holds when the newest network version
                // exceeds what the licence allows, or when it is allowed and newer than the
                // current one but SupportEndDate has passed. Example: UltimateNetVer 6.0,
                // MaxAllowedVer 5.4 and CurVer 5.0 enter this branch and get the "install" wording
                // because 6.0 > 5.0; UltimateNetVer 5.4, equal to MaxAllowedVer, with CurVer 5.0
                // and support ended, enters it too. A null UltimateNetVer short-circuits to the
                // else branch.
                if (_updater.UltimateNetVer != null && (_updater.UltimateNetVer > _updater.MaxAllowedVer || (_updater.UltimateNetVer <= _updater.MaxAllowedVer && _updater.UltimateNetVer > _updater.CurVer && _updater.SupportEndDate < DateTime.Now)))
                {
                    // Only when the newest network version is above the current one is the
                    // "install" wording used; otherwise the same "use" wording as the outer else
                    // branch appears.
                    if (_updater.UltimateNetVer > _updater.CurVer)
                    {
                        Form.lblNetSummaryComment.Text = Traduction.TradWord("Your license does not authorize you to install this version") +
                                                          Environment.NewLine
                                                          + Traduction.TradWord("The update will complete the local source folder because some operation used this last one.");
                    }
                    else
                    {
                        Form.lblNetSummaryComment.Text = Traduction.TradWord("Your license does not authorize you to use this version") +
                                                          Environment.NewLine
                                                          + Traduction.TradWord("The update will download the new minimal files needed on the source folder.");
                    }
                }
                else
                {
                    Form.lblNetSummaryComment.Text = Traduction.TradWord("Your license does not authorize you to use this version") +
                                                      Environment.NewLine
                                                      + Traduction.TradWord("The update will download the new minimal files needed on the source folder.");
                }

                // Same rule as on the local progress page: with the current version below the
                // highest local one, Next is hidden and disabled; otherwise Cancel is hidden. Both
                // paths keep Back and Finish enabled.
                if (_updater.CurVer < _updater.MaxLocVer)
                {
                    Form.lblNetSummaryComment.Text += Environment.NewLine + Environment.NewLine + Traduction.TradWord("But to update this workstation, it will need a file greater than the source folder.");

                    Form.wpNetSummary.NextButtonVisible = eWizardButtonState.False;
                    Form.wpNetSummary.NextButtonEnabled = eWizardButtonState.False;
                    Form.wpNetSummary.CancelButtonVisible = eWizardButtonState.True;
                    Form.wpNetSummary.BackButtonVisible = eWizardButtonState.True;
                    Form.wpNetSummary.FinishButtonEnabled = eWizardButtonState.True;
                    Form.wpNetSummary.BackButtonEnabled = eWizardButtonState.True;
                }
                else
                {
                    Form.lblNetSummaryComment.Text += Environment.NewLine + Environment.NewLine + Traduction.TradWord("The update could automaticaly protect your workstation updating over the source folder.");

                    Form.wpNetSummary.CancelButtonVisible = eWizardButtonState.False;
                    Form.wpNetSummary.BackButtonVisible = eWizardButtonState.True;
                    Form.wpNetSummary.FinishButtonEnabled = eWizardButtonState.True;
                    Form.wpNetSummary.BackButtonEnabled = eWizardButtonState.True;
                }

            }
            else
            {
                // In this branch Next is hidden and disabled while Back and Finish stay available,
                // and the comment label is rebuilt from an empty string instead of being appended
                // to.
                Form.wpNetSummary.CancelButtonVisible = eWizardButtonState.False;
                Form.wpNetSummary.FinishButtonEnabled = eWizardButtonState.True;
                Form.wpNetSummary.NextButtonVisible = eWizardButtonState.False;
                Form.wpNetSummary.NextButtonEnabled = eWizardButtonState.False;
                Form.wpNetSummary.BackButtonEnabled = eWizardButtonState.True;
                Form.wpNetSummary.BackButtonVisible = eWizardButtonState.True;

                string text = string.Empty;
                text += string.Format(Traduction.TradWord("You can try to reload new updates from {0} to see if a new one has been sent."), _updater.GetBestVerText()) + Environment.NewLine;
                text += Traduction.TradWord("No usable update was found.");

                Form.lblNetSummaryComment.Text = text;
            }
        }

        /// <summary>
        /// Next from the summary is diverted to wpReport only when there is no package list
        /// (RowLocCopy is null) and the current version is below the highest local one; in every
        /// other case the wizard's normal navigation proceeds.
        /// </summary>
        private void pageNetSummary_nextButton(object sender, CancelEventArgs e)
        {
            if (_updater.RowLocCopy == null)
            {
                if (_updater.CurVer < _updater.MaxLocVer)
                {
                    e.Cancel = true;
                    Form.wizUpdate.SelectedPage = Form.wpReport;
                }
            }
        }

        /// <summary>
        /// Prepares and starts the network download. When the current version already equals the
        /// best version in major, minor and build, every row's UpdateProgram is blanked, so both
        /// download workers, which skip rows with an empty update program name, fetch only setup
        /// programs. Handlers are rewired for the current internet mode before RunWorkerAsync,
        /// which raises InvalidOperationException if bwDownload is still busy.
        /// </summary>
        private void pageNetProgress_beforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {

            // purge label message
            Form.lblNetProgressFileName.Text = string.Empty;

            Form.wizUpdate.FormCancelButton = eWizardFormCancelButton.Finish;

            if (_updater.CurVer.Major == _updater.BestVer.Major
                && _updater.CurVer.Minor == _updater.BestVer.Minor
                && _updater.CurVer.Build == _updater.BestVer.Build)
            {
                _updater.RowLocCopy.ForEach(rlc => rlc.UpdateProgram = string.Empty);
            }

            SubscriptionProgramProgressEvents();
            Form.bwDownload.RunWorkerAsync(null);

        }

        /// <summary>
        /// Network download over FTP, run on the worker thread. Each row's setup and update
        /// programs are fetched into a fresh temporary folder named by a new GUID, then copied with
        /// overwrite into the row's subdirectory of the local update directory. Cancellation is
        /// checked after each file and reported by throwing, so packageDownload_runWorkerCompleted
        /// sees it through e.Error rather than e.Cancelled. After each row the local version file
        /// is updated and saved.
        /// </summary>
        private void packageDownload_doWork(object sender, DoWorkEventArgs e)
        {
            Stream ftpStream = null;
            long ftpFileSize;
            FileStream fileToWrite;

            // A new GUID per run keeps the temporary files of different runs apart.
            DirectoryInfo flowPath = new DirectoryInfo(Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString()));

            if (!flowPath.Exists)
            {
                flowPath.Create();
            }

            foreach (SpVersionDB.VersionsRow row in _updater.RowLocCopy)
            {

                // The target subdirectory mirrors the row's Directory under the local update
                // directory and is created when missing, so the File.Copy calls below have a
                // destination.
                DirectoryInfo targetDirInfo = new DirectoryInfo(Path.Combine(_updater.LocalVersionFile.UpdateDirPath, row.Directory));

                if (!targetDirInfo.Exists)
                {
                    targetDirInfo.Create();
                }

                if (!string.IsNullOrEmpty(row.SetupProgram))
                {
                    fileToWrite = new FileStream(Path.Combine(flowPath.FullName, row.SetupProgram), FileMode.Create);

                    try
                    {

                        // The remote address nests three Uri joins: with a root ending in upd/,
                        // Directory v5 and file setup.exe, the path resolves to upd/v5/setup.exe.
                        // The appended slash keeps the directory segment; without it the file name
                        // would replace that segment, giving upd/setup.exe. The root needs its own
                        // trailing slash for the same reason.
                        ftpStream = GetStreamReadRemotFile(new Uri(new Uri(new Uri(_updater.FtpCreds.RootFTPUpdateURL), row.Directory + @"/"), row.SetupProgram), out ftpFileSize);

                        Form.bwDownload.ReportProgress(0, string.Format(Traduction.TradWord("Downloading {0}{1}"), row.SetupProgram, @"..."));
                        CopyRemoteStream(ftpStream, fileToWrite, ftpFileSize);

                    }
                    catch
                    {
                        // Any failure while opening or copying, including a null stream returned
                        // by GetStreamReadRemotFile, is replaced by one translated message, so the
                        // original exception's detail never reaches the completion handler.
                        throw new Exception(Traduction.TradWord("Error on read Ftp file"));
                    }
                    finally
                    {
                        // Closing is attempted even after CopyRemoteStream has already closed the
                        // stream; errors from this second close are swallowed so they cannot
                        // replace the outcome of the copy.
                        if (ftpStream != null)
                        {
                            try
                            {
                                ftpStream.Close();
                            }
                            catch
                            {
                                // ignored
                            }
                        }
                        // The temporary file is closed on every path, failures included, before
                        // the copy below.
                        fileToWrite.Close();
                        fileToWrite.Dispose();
                    }

                    string source = Path.Combine(flowPath.FullName, row.SetupProgram);
                    string dest = Path.Combine(targetDirInfo.FullName, row.SetupProgram);
                    File.Copy(source, dest, true);

                }
                // Cancellation is signalled by throwing rather than by setting e.Cancel, so the
                // completion handler shows the translated "Update canceled" text as an error.
                if (Form.bwDownload.CancellationPending)
                {
                    throw new Exception(Traduction.TradWord("Update canceled"));
                }

                if (!string.IsNullOrEmpty(row.UpdateProgram))
                {
                    fileToWrite = new FileStream(Path.Combine(flowPath.FullName, row.UpdateProgram), FileMode.Create);

                    try
                    {

                        ftpStream = GetStreamReadRemotFile(new Uri(new Uri(new Uri(_updater.FtpCreds.RootFTPUpdateURL), row.Directory + @"/"), row.UpdateProgram), out ftpFileSize);

                        Form.bwDownload.ReportProgress(0, string.Format(Traduction.TradWord("Downloading {0}{1}"), row.UpdateProgram, @"..."));
                        CopyRemoteStream(ftpStream, fileToWrite, ftpFileSize);
                    }
                    catch
                    {
                        throw new Exception(Traduction.TradWord("Error on read Ftp file"));
                    }
                    finally
                    {
                        if (ftpStream != null)
                        {
                            try
                            {
                                ftpStream.Close();
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        fileToWrite.Close();
                        fileToWrite.Dispose();
                    }

                    string source = Path.Combine(flowPath.FullName, row.UpdateProgram);
                    string dest = Path.Combine(targetDirInfo.FullName, row.UpdateProgram);
                    File.Copy(source, dest, true);
                }

                if (Form.bwDownload.CancellationPending)
                {
                    throw new Exception(Traduction.TradWord("Update canceled"));
                }

                // Mise à jour du fichier de cache
                Form.bwDownload.ReportProgress(0, Traduction.TradWord("Updating local file"));
                _updater.LocalVersionFile.ImportOrUpdate(row);
                _updater.LocalVersionFile.Save();
                // When WriteCustomerSnitch is on, a download history is sent only for rows whose
                // Product matches the updater's PlmPackageName, after that row has been saved to
                // the local version file.
                if (Variables.WriteCustomerSnitch)
                {
                    if (row.Product == _updater.PlmPackageName)
                    {
                        SendHistory(row);
                    }
                }
            }

            // Final 100 with an "End" caption; progressChange shows the caption because it is a
            // non-empty string.
            this.Form.bwDownload.ReportProgress(100, Traduction.TradWord("End"));

        }

        /// <summary>
        ///     Copie le contenu du stream distant dans le fichier en signalant la progression.
        /// </summary>
        /// <param name="remoteStream">Stream en lecture du fichier source.</param>
        /// <param name="fileToWrite">Fichier de sortie.</param>
        /// <param name="fileSize">Taille du fichier source.</param>
        private void CopyRemoteStream(Stream remoteStream, FileStream fileToWrite, long fileSize)
        {
            // Copies in 1024-byte blocks until a read returns 0 or cancellation is requested,
            // reporting a rounded percentage of fileSize after each block: with fileSize 4096 and
            // totalRead 1024 the report is 25. These reports carry no user state, so the file-name
            // label keeps its caption. The remote stream is closed here only when the copy was not
            // cancelled; the caller closes it again in its finally block.
            int bufferSize = 1024;
            byte[] buffer = new byte[bufferSize];
            long totalRead = 0;
            int percent;
            int bytesRead = remoteStream.Read(buffer, 0, bufferSize);

            while (bytesRead > 0 && !Form.bwDownload.CancellationPending)
            {
                fileToWrite.Write(buffer, 0, bytesRead);

                bytesRead = remoteStream.Read(buffer, 0, bufferSize);
                totalRead += bytesRead;
                // The percentage is computed in double before rounding, since integer division
                // would give 0 until the whole file had been read.
                percent = (int)Math.Round((double)totalRead / (double)fileSize * 100);

                Form.bwDownload.ReportProgress(percent);
            }

            if (!Form.bwDownload.CancellationPending)
            {
                Form.bwDownload.ReportProgress(100);
                remoteStream.Close();
            }
        }

        /// <summary>
        /// Handles bwDownload progress for FTP downloads on the UI thread. Every report hides and
        /// disables the page's Cancel button. Reports without a non-empty string leave the
        /// file-name label unchanged, which is how the per-block percentages keep the last
        /// "Downloading" caption.
        /// </summary>
        private void progressChange(object sender, ProgressChangedEventArgs e)
        {
            Form.wpNetProgress.CancelButtonEnabled = eWizardButtonState.False;
            Form.wpNetProgress.CancelButtonVisible = eWizardButtonState.False;

            Form.pbNetProgress.Value = e.ProgressPercentage;

            if (e.UserState is string && e.UserState.ToString().Length > 0)
            {
                Form.lblNetProgressFileName.Text = e.UserState.ToString();
            }
        }

        /// <summary>
        /// Success shows the end text and hides Next; failure shows the error badge and
        /// e.Error.Message, which is either one of the translated texts thrown by
        /// packageDownload_doWork or the message of a failure outside its try blocks, such as a
        /// directory or copy error.
        /// </summary>
        private void packageDownload_runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Form.lblNetProgressComment.Visible = true;
                Form.lblNetProgressComment.Text = Traduction.TradWord("End Procedure.") + Environment.NewLine + Environment.NewLine + Traduction.TradWord("The new setup file has been successfully copied on your folders for a new update.");

                Form.wpNetProgress.NextButtonVisible = eWizardButtonState.False;
                Form.wpNetProgress.NextButtonEnabled = eWizardButtonState.False;
            }
            else
            {
                Form.picNetProgressErrorBadge.Visible = true;
                Form.lblNetProgressComment.Visible = true;
                Form.lblNetProgressComment.Text = e.Error.Message;

                Form.wpNetProgress.CancelButtonVisible = eWizardButtonState.False;
                Form.wpNetProgress.CancelButtonEnabled = eWizardButtonState.False;

            }
        }

        /// <summary>
        ///     Renvois un stream en lecture de contenue depuis l'adresse du fichier source
        /// </summary>
        /// <param name="urlFichierSource">Adresse du fichier source.</param>
        /// <param name="ftpFileSize">Taile du fichier de sortie.</param>
        /// <returns>Stream en écriture.</returns>
        private Stream GetStreamReadRemotFile(Uri urlFichierSource, out long ftpFileSize)
        {

            // Issues two FTP requests to the same address with the updater's FTP credentials:
            // GetFileSize, whose ContentLength becomes ftpFileSize, then DownloadFile. The
            // download stream is returned only when the server answers OpeningData; any other
            // status, or any exception along the way, yields a null stream and a size of -1.
            // Callers receive a null stream in place of an exception.
            FtpWebResponse ftpWebResponse = null;
            Stream responseStream = null;

            try
            {
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(urlFichierSource);

                ftpWebRequest.Method = WebRequestMethods.Ftp.GetFileSize;
                ftpWebRequest.Credentials = ((IFtpInfo)_updater.FtpCreds).FTPCredential;

                FtpWebResponse ftpFileSizeResponse = (FtpWebResponse)ftpWebRequest.GetResponse();

                // A WebRequest can serve only one request, so a second FtpWebRequest is created
                // for the download itself.
                ftpWebRequest = (FtpWebRequest)WebRequest.Create(urlFichierSource);

                ftpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                ftpWebRequest.Credentials = ((IFtpInfo)_updater.FtpCreds).FTPCredential;

                ftpWebResponse = (FtpWebResponse)ftpWebRequest.GetResponse();

                ftpFileSize = ftpFileSizeResponse.ContentLength;

                // OpeningData is FTP status 150, the server's reply when it starts sending the
                // file.
                if (ftpWebResponse.StatusCode == FtpStatusCode.OpeningData)
                {
                    responseStream = ftpWebResponse.GetResponseStream();
                }
                else
                {
                    ftpFileSize = -1;
                }
            }
            catch
            {
                ftpFileSize = -1;
            }

            return responseStream;
        }

        /// <summary>
        /// HTTP variant of the network download, run on the worker thread. For each row it starts
        /// WebClient.DownloadFileAsync into a GUID-named temporary folder and polls shared locals
        /// every 500 ms. state tracks the row: 1 while the setup program downloads, 2 once it is
        /// copied, 3 once the update program is copied or not needed, and 4 on failure, with loEx
        /// holding the exception to throw. Once a row reaches state 3, the local version file is
        /// saved, 100 is reported and the method returns.
        /// </summary>
        private void packageDownloadHTTP_doWork(object sender, DoWorkEventArgs e)
        {
            DirectoryInfo tempDirInfo = new DirectoryInfo(Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString()));

            if (!tempDirInfo.Exists)
            {
                tempDirInfo.Create();
            }

            foreach (SpVersionDB.VersionsRow row in _updater.RowLocCopy)
            {
                DirectoryInfo targetDirInfo = new DirectoryInfo(Path.Combine(_updater.LocalVersionFile.UpdateDirPath, row.Directory));

                if (!targetDirInfo.Exists)
                {
                    targetDirInfo.Create();
                }

                // Locals captured by the two WebClient handlers below; the polling loop reads them
                // to follow the row's progress.
                int lastActivity = Environment.TickCount;
                int state = 1;
                Exception loEx = null;

                WebClient wc = new WebClient();
                wc.Credentials = ((IFtpInfo)_updater.FtpCreds).HTTPCredential;

                // Proxy credentials come from the local settings only when UseProxy is on; the
                // user name is logged, the password is not.
                if (wc.Proxy != null)
                {
                    if (Variables.LocalSettings.GlobalOptions.UseProxy)
                    {
                        wc.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);

                        Log.WriteLog(LogEventType.Début_ou_Reprise, @"Set proxy Credentials", string.Format(@"username: {0}", Variables.LocalSettings.GlobalOptions.ProxyUserName));
                    }
                }
                // Unlike the FTP worker, this one sends the history for matching rows before the
                // row's files are downloaded.
                if (Variables.WriteCustomerSnitch)
                {
                    if (row.Product == _updater.PlmPackageName)
                    {
                        SendHistory(row);
                    }
                }
                // Runs outside the polling loop; every progress event refreshes lastActivity,
                // which is what the 60-second inactivity timeout below measures. Progress is
                // forwarded only while the worker is still busy and not being cancelled.
                wc.DownloadProgressChanged += (s, ea) =>
                {
                    lastActivity = Environment.TickCount;
                    if (!Form.bwDownload.CancellationPending)
                    {
                        if (Form.bwDownload.IsBusy)
                        {
                            Form.bwDownload.ReportProgress(ea.ProgressPercentage);
                        }
                    }
                };
                // On cancellation or error the inner exception is kept when present, a
                // cancellation without an error gets a generic message, and state jumps to 4. On
                // success the finished file is chosen from state, the setup program at 1 and the
                // update program otherwise, copied with overwrite into the target folder, and
                // state advances by one, from 1 to 2 or from 2 to 3.
                wc.DownloadFileCompleted += (s, ea) =>
                {
                    if (ea.Cancelled || ea.Error != null)
                    {
                        if (ea.Error != null)
                        {
                            if (ea.Error.InnerException != null)
                            {
                                loEx = ea.Error.InnerException;
                            }
                            else
                            {
                                loEx = ea.Error;
                            }
                        }
                        else
                        {
                            loEx = new Exception("Aucune information sur l'erreur");
                        }
                        state = 4;
                    }
                    else
                    {
                        string filename = state == 1
                            ? row.SetupProgram
                            : row.UpdateProgram;

                        string source = Path.Combine(tempDirInfo.FullName, filename);
                        string dest = Path.Combine(targetDirInfo.FullName, filename);
                        File.Copy(source, dest, true);
                        state++;
                    }

                };

                Form.bwDownload.ReportProgress(0, string.Format(Traduction.TradWord("Download in progress{0}{1}"), row.SetupProgram, string.IsNullOrEmpty(row.UpdateProgram) ? string.Empty : "\n and {3}"));

                if (wc.Proxy != null)
                {
                    // Modification des Proxy :
                    if (Variables.LocalSettings.GlobalOptions.UseProxy)
                    {
                        wc.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);

                        Log.WriteLog(LogEventType.Début_ou_Reprise, @"Set proxy Credentials", string.Format(@"username: {0}", Variables.LocalSettings.GlobalOptions.ProxyUserName));
                    }
                }

                // DOWNLOAD THE SETUP PROGRAM
                wc.DownloadFileAsync(new Uri(new Uri(new Uri(_updater.FtpCreds.RootHTTPUpdateURL), row.Directory + @"/"), row.SetupProgram), Path.Combine(tempDirInfo.FullName, row.SetupProgram));

                // Waits until the setup download completes, 60 seconds pass with no progress
                // event, or cancellation is requested. Example: if the last progress event came at
                // tick 200000, the loop gives up once Environment.TickCount reaches 260000 while
                // state is still 1.
                while (state < 2 && lastActivity + 60000 > Environment.TickCount && !Form.bwDownload.CancellationPending)
                {
                    Thread.Sleep(500);
                }

                // Leaving the loop below state 2 means a cancel or a timeout: a cancel also aborts
                // the WebClient transfer, and each case is recorded with its sentinel message so
                // the completion handler can translate it.
                if (state < 2)
                {
                    if (Form.bwDownload.CancellationPending)
                    {
                        wc.CancelAsync();
                        // The sentinel marks a cancel, so the completion handler shows a
                        // translated cancel text instead of the raw message.
                        loEx = new Exception(BROWSER_CANCELED);
                    }
                    else
                    {
                        loEx = new Exception(BROWSER_TIMEOUT);
                    }

                    state = 4;

                }


                // The update program follows the same wait and timeout rule, waiting for state 3;
                // a row without an update program moves straight to 3.
                if (state == 2)
                {
                    if (!string.IsNullOrEmpty(row.UpdateProgram))
                    {
                        // DOWNLOAD THE UPDATE PROGRAM
                        Form.bwDownload.ReportProgress(0, string.Format(Traduction.TradWord("Download in progress{0}{1}"), row.UpdateProgram, @"..."));
                        wc.DownloadFileAsync(new Uri(new Uri(new Uri(_updater.FtpCreds.RootHTTPUpdateURL), row.Directory + @"/"), row.UpdateProgram), Path.Combine(tempDirInfo.FullName, row.UpdateProgram));

                        while (state < 3 && lastActivity + 60000 > Environment.TickCount && !Form.bwDownload.CancellationPending)
                        {
                            Thread.Sleep(500);
                        }

                        if (state < 3)
                        {
                            if (Form.bwDownload.CancellationPending)
                            {
                                wc.CancelAsync();
                                loEx = new Exception(BROWSER_CANCELED);
                            }
                            else
                            {
                                loEx = new Exception(BROWSER_TIMEOUT);
                            }

                            state = 4;

                        }
                    }
                    else
                    {
                        state = 3;
                    }
                }

                // Row completed: the local version file records the row and is saved before the
                // final 100 report.
                if (state == 3)
                {
                    // Mise à jour du fichier de cache
                    Form.bwDownload.ReportProgress(0, Traduction.TradWord(@"Updating local file"));
                    _updater.LocalVersionFile.ImportOrUpdate(row);
                    _updater.LocalVersionFile.Save();
                    Form.bwDownload.ReportProgress(100, Traduction.TradWord(@"End"));
                    return;
                }

                // Throwing here makes the failure reach packageDownloadHTTP_runWorkerCompleted
                // through e.Error, where sentinel messages are recognised.
                if (state == 4)
                {
                    if (loEx != null)
                    {
                        throw loEx;
                    }
                    else
                    {
                        throw new Exception("Unknown error during download");
                    }
                }
            }
        }

        /// <summary>
        /// Same behaviour as progressChange, attached in its place when the internet mode is HTTP:
        /// every report hides and disables Cancel, and only non-empty string states replace the
        /// file-name caption.
        /// </summary>
        private void progressProgram_progressChange(object sender, ProgressChangedEventArgs e)
        {

            Form.wpNetProgress.CancelButtonEnabled = eWizardButtonState.False;
            Form.wpNetProgress.CancelButtonVisible = eWizardButtonState.False;

            Form.pbNetProgress.Value = e.ProgressPercentage;

            if (e.UserState is string && e.UserState.ToString().Length > 0)
            {
                Form.lblNetProgressFileName.Text = e.UserState.ToString();
            }

        }

        /// <summary>
        /// Completion for HTTP downloads: sentinel messages from the worker are compared by exact
        /// text and replaced with translated explanations, and any other error message is shown
        /// unchanged. The success text and the Next handling match the FTP handler.
        /// </summary>
        private void packageDownloadHTTP_runWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Error == null)
            {
                Form.lblNetProgressComment.Visible = true;

                Form.lblNetProgressComment.Text = Traduction.TradWord("Procedure End.") + Environment.NewLine + Environment.NewLine + Traduction.TradWord("The new setup file has been successfully copied on your folders for a new update.");

                Form.wpNetProgress.NextButtonVisible = eWizardButtonState.False;
                Form.wpNetProgress.NextButtonEnabled = eWizardButtonState.False;
            }
            else
            {
                Form.picNetProgressErrorBadge.Visible = true;
                Form.lblNetProgressComment.Visible = true;

                string message = e.Error.Message;

                if (message == BROWSER_CANCELED)
                {
                    Form.lblNetProgressComment.Text = Traduction.TradWord("Procedure failed and then canceled");
                }
                else if (message == BROWSER_TIMEOUT)
                {
                    Form.lblNetProgressComment.Text = Traduction.TradWord("Timeout procedure exceeded");
                }
                else if (message == BROWSER_UNKNOWN)
                {
                    Form.lblNetProgressComment.Text = Traduction.TradWord("Unknown error during procedure");
                }
                else
                {
                    Form.lblNetProgressComment.Text = message;
                }

                Form.wpNetProgress.CancelButtonVisible = eWizardButtonState.False;
                Form.wpNetProgress.CancelButtonEnabled = eWizardButtonState.False;
            }
        }

        /// <summary>
        /// Envoi une notification pour mentionner qu'il y a eu téléchargement de mise à jour
        /// </summary>
        private void SendHistory(SpVersionDB.VersionsRow row)
        {
            // Sends a download-history record, except in a test environment, where it only logs
            // and returns.
            CloudConnectionVariant cc;
            if (Param.TestEnv)
            {
                Log.WriteLog(LogEventType.Warning, @"is Testing and do nothing", @"SendSnitch", @"TestEnv");
                return;
            }

            Log.WriteLog(LogEventType.Warning, @"...", @"SendSnitch");

            cc = CloudConnectionVariant.Official;

            // DEVMODUAT is tested before DEVMOD because the first contains the second: a command
            // line with DEVMODUAT also matches DEVMOD, so the reverse order would never select
            // UAT. The search is case-insensitive and covers the whole command line.
            if (Environment.CommandLine.IndexOf(@"DEVMODUAT", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                cc = CloudConnectionVariant.UAT;
            }
            else if (Environment.CommandLine.IndexOf(@"DEVMOD", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                cc = CloudConnectionVariant.Test;
            }

            if (cc != CloudConnectionVariant.Official)
            {
                Log.WriteLog(LogEventType.Information, @"CloudConnectionVariant has overrided: " + cc.ToString(), @"SendSnitch");
            }

            // The history holds the UTC time, the version in use before the download, the
            // downloaded row's version, the OS, the SQL version, the region's English name
            // followed by ", GMT" and the standard time-zone name, the culture, the user name and
            // the machine identifier.
            DOWNLOAD_HIST history = new DOWNLOAD_HIST()
            {
                DLH_DATE = DateTime.UtcNow,
                DLH_OLD_VER = _updater.CurVer.ToString(),
                DLH_DLD_VER = new SpVersion(row).ToString(),
                DLH_OS_VER = Environment.OSVersion.VersionString,
                DLH_SQL_VER = Variables.SQLVersion,
                DLH_CPT_GEO = System.Globalization.RegionInfo.CurrentRegion.EnglishName + ", GMT" + (TimeZone.CurrentTimeZone.StandardName),
                DLH_CPT_LNG = Thread.CurrentThread.CurrentCulture.EnglishName,
                DLH_USR_NAME = CurrentUser.Name,
                DLH_CPT_ID = Env.MachineID
            };

            // The tenant wraps the history; TEN_USE_METRIC is 1 when Param.Unite is Unite.Standard
            // and 0 for any other value, and both timestamps use UTC.
            TENANT tenant = new TENANT()
            {
                TEN_NAM = Manager.CustomerName,
                DOWNLOAD_HIST = history,
                TEN_USE_METRIC = Param.Unite == Unite.Standard ? (byte)1 : (byte)0,
                DATM = DateTime.UtcNow,
                DATC = DateTime.UtcNow,
            };

            // Any exception from the send call is swallowed, so a failed notification never
            // interrupts the download that triggered it.
            try
            {
                SnitchQueueHelper.SendDownloadHistory(tenant, cc);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Two-step cancel: the first click, while no cancellation is pending, asks bwDownload to
        /// cancel and keeps the page open by cancelling the button event; a later click, once
        /// cancellation is pending, lets the wizard's default cancel go ahead. The workers notice
        /// the request between blocks or files, or in their polling loops.
        /// </summary>
        private void pageNetProgress_cancelButton(object sender, CancelEventArgs e)
        {
            if (!Form.bwDownload.CancellationPending)
            {

                Form.wpNetProgress.CancelButtonEnabled = eWizardButtonState.True;

                Form.bwDownload.CancelAsync();
                e.Cancel = true;

            }
            else
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Next after a download selects wpReport in code and cancels the default navigation.
        /// </summary>
        private void pageNetProgress_nextButton(object sender, CancelEventArgs e)
        {
            Form.wizUpdate.SelectedPage = Form.wpReport;
            e.Cancel = true;
        }

        /// <summary>
        /// Subscription les événements d'<see cref="BackgroundWorker"/>
        /// </summary>
        /// <param name="unsubscribeOnly">Uniquement désabonner les événements.</param>
        private void SubscriptionProgramProgressEvents(bool unsubscribeOnly = false)
        {
            // Use FTP
            Form.bwDownload.DoWork -= packageDownload_doWork;
            // All six download handlers are removed first, a no-op for any that are not attached,
            // so repeated downloads never stack a second set of handlers on bwDownload. Exactly
            // one set is then attached according to InternetMode; a mode other than Ftp or Http
            // leaves bwDownload with no handlers.
            Form.bwDownload.ProgressChanged -= progressChange;
            Form.bwDownload.RunWorkerCompleted -= packageDownload_runWorkerCompleted;

            // Use HTTP
            Form.bwDownload.DoWork -= packageDownloadHTTP_doWork;
            Form.bwDownload.ProgressChanged -= progressProgram_progressChange;
            Form.bwDownload.RunWorkerCompleted -= packageDownloadHTTP_runWorkerCompleted;

            if (!unsubscribeOnly)
            {
                if (_updater.InternetMode == InternetMode.Ftp)
                {
                    // Use FTP
                    Form.bwDownload.DoWork += packageDownload_doWork;
                    Form.bwDownload.ProgressChanged += progressChange;
                    Form.bwDownload.RunWorkerCompleted += packageDownload_runWorkerCompleted;

                }
                else if (_updater.InternetMode == InternetMode.Http)
                {
                    // Use HTTP
                    Form.bwDownload.DoWork += packageDownloadHTTP_doWork;
                    Form.bwDownload.ProgressChanged += progressProgram_progressChange;
                    Form.bwDownload.RunWorkerCompleted += packageDownloadHTTP_runWorkerCompleted;

                }
            }
        }


        /// <summary>
        /// Prepares the report page. The local version file is rechecked and the usable versions
        /// recomputed, then the row for Variables.PackageName at MaxLocVer is compared with the
        /// current version: a newer row means an install is pending. If nothing newer exists but a
        /// package row matches WaCncPackageName, the report points the user to the package manager
        /// instead. Only when neither holds does the page say that every operation succeeded, with
        /// the options panel hidden and "no" preselected.
        /// </summary>
        private void pageReport_beforePageDisplayed(object sender, WizardCancelPageChangeEventArgs e)
        {
            _updater.LocalVersionFile.CheckLocalFilesAvailability();
            _updater.UsableVersions();

            // A null row is treated as up to date.
            SpVersionDB.VersionsRow lastRow = _updater.LocalVersionFile.GetVersionRow(Variables.PackageName, _updater.MaxLocVer);
            bool isUpToDate = true;
            bool isDoableMSI = false;

            if (lastRow != null)
            {
                if (new SpVersion(lastRow) > _updater.CurVer)
                {
                    isUpToDate = false;
                }
            }

            if (isUpToDate)
            {
                // Any stops at the first row whose Product equals WaCncPackageName; such a row
                // makes the page report a stop in place of success.
                if (_updater.RowLocCopy.Any(ContainsMonoSetupVersion))
                {
                    isDoableMSI = true;
                    isUpToDate = false;
                }
            }

            if (isUpToDate)
            {
                Form.rbpReport.Visible = false;

                Form.cbReportNo.Checked = true;

                this.Form.lblReportTitle.Text = Traduction.TradWord("Update process has been correctly processed");

                this.Form.lblReportComment1.Text =
                    Traduction.TradWord("All Update operations have been correctly processed.");
            }
            else if (isDoableMSI)
            {
                // In this case "no" is forced and locked, so Finish can only close the form.
                Form.cbReportNo.Checked = true;

                this.Form.cbReportNo.Enabled = false;

                this.Form.lblReportTitle.Text =
                    Traduction.TradWord("Update process was stopped by package user.");

                this.Form.lblReportComment1.Text =
                    Traduction.TradWord("You can close the program and launch the package manager " +
                     "in order to install or uninstall any components available from the package.");
            }

        }

        /// <summary>
        /// Finish: with "no" checked the form just closes. Otherwise the newest local row decides
        /// what is prepared, and it counts only with a major version above 0; a missing row or
        /// major 0 also just closes the form. The setup and update programs are copied from the
        /// local update directory to the temp folder only for the Standard and
        /// ShowDestinationFolder actions.
        /// </summary>
        private void pageReport_finishButton(object sender, CancelEventArgs e)
        {

            if (Form.cbReportNo.Checked)
            {
                Form.Close();
            }
            else
            {
                SpVersionDB.VersionsRow lastRow = _updater.LocalVersionFile.GetVersionRow(Variables.PackageName, _updater.MaxLocVer);

                if (lastRow != null && lastRow.Major > 0)
                {
                    string sourceFile = string.Empty;
                    string destFile = string.Empty;
                    string arguments = string.Empty;
                    string tempPath = Path.GetTempPath();

                    if (!string.IsNullOrEmpty(lastRow.SetupProgram))
                    {
                        sourceFile = Path.Combine(@_updater.LocalVersionFile.UpdateDirPath, lastRow.Directory, lastRow.SetupProgram);
                        destFile = Path.Combine(tempPath, lastRow.SetupProgram);
                        arguments = @"SETUP_ARGUMENTS";
                        if (UpdateActionOnExit == en_UpdateActionOnExit.Standard || UpdateActionOnExit == en_UpdateActionOnExit.ShowDestinationFolder)
                        {
                            File.Copy(sourceFile, destFile, true);
                        }
                    }

                    // The update program is used only when the newest row differs from the current
                    // version in major, minor or build. When both programs exist, sourceFile and
                    // destFile end up naming the update program, while arguments keep the value
                    // set for the setup program.
                    if (!string.IsNullOrEmpty(lastRow.UpdateProgram))
                    {
                        if (lastRow.Major != _updater.CurVer.Major || lastRow.Minor != _updater.CurVer.Minor || lastRow.Build != _updater.CurVer.Build)
                        {
                            sourceFile = Path.Combine(@_updater.LocalVersionFile.UpdateDirPath, lastRow.Directory, lastRow.UpdateProgram);
                            destFile = Path.Combine(tempPath, lastRow.UpdateProgram);
                            if (UpdateActionOnExit == en_UpdateActionOnExit.Standard || UpdateActionOnExit == en_UpdateActionOnExit.ShowDestinationFolder)
                            {
                                File.Copy(sourceFile, destFile, true);
                            }

                        }
                    }

                    // UpdateActionOnExit decides the ending: Standard queues the copied file to
                    // run after exit, ShowDestinationFolder opens the temp folder that holds it,
                    // and ShowSourceFolder opens the local update subfolder without anything
                    // having been copied.
                    switch (UpdateActionOnExit)
                    {
                        case en_UpdateActionOnExit.Standard:

                            // End procedure
                            if (!string.IsNullOrEmpty(destFile))
                            {
                                // The form is closed and the start info is stored in
                                // RunOnExit.ProcessToRun before Application.Exit; the runas verb
                                // with UseShellExecute asks Windows to start the program elevated,
                                // with the temp folder as working directory. With no file to run,
                                // nothing is queued and the form stays open.
                                Form.Close();

                                Log.WriteLog(LogEventType.Warning, string.Format(@"destFile: {0}", tempPath));

                                ValvoNia.Base.Tools.RunOnExit.ProcessToRun = new System.Diagnostics.ProcessStartInfo(destFile);
                                if (!string.IsNullOrWhiteSpace(arguments))
                                {
                                    ValvoNia.Base.Tools.RunOnExit.ProcessToRun.Arguments = arguments;
                                }

                                ValvoNia.Base.Tools.RunOnExit.ProcessToRun.UseShellExecute = true;
                                ValvoNia.Base.Tools.RunOnExit.ProcessToRun.Verb = "runas";
                                ValvoNia.Base.Tools.RunOnExit.ProcessToRun.WorkingDirectory = tempPath;
                                Application.Exit();
                            }
                            break;
                        case en_UpdateActionOnExit.ShowDestinationFolder:
                            // Both folder actions pass the folder path to Process.Start, which
                            // opens it with the shell's default handler before the form closes.
                            System.Diagnostics.Process.Start(Path.GetDirectoryName(destFile));
                            Form.Close();
                            break;
                        case en_UpdateActionOnExit.ShowSourceFolder:
                            System.Diagnostics.Process.Start(Path.GetDirectoryName(sourceFile));
                            Form.Close();
                            break;
                    }
                }
                else
                {
                    Form.Close();
                }
            }
        }

        /// <summary>
        /// The wizard's Cancel and the Escape key share UrgentCancelUpdate.
        /// </summary>
        private void wizUpdate_CancelButtonClick(object sender, CancelEventArgs e)
        {
            UrgentCancelUpdate();
        }

        /// <summary>
        /// Ferme le formulaire si aucun téléchargement n'est en cours.
        /// </summary>
        private void UrgentCancelUpdate()
        {
            // The form closes only when bwDownload is idle; while a download runs, the request is
            // ignored.
            if (!this.Form.bwDownload.IsBusy)
            {
                this.Form.Close();
            }

        }

        /// <summary>
        /// Only Escape reacts; other keys pass through unchanged.
        /// </summary>
        private void this_KeyPress(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                UrgentCancelUpdate();
            }
        }

        /// <summary>
        /// Selects what pageReport_finishButton does after preparing files; the values are 0, 1 and
        /// 2 in declaration order.
        /// </summary>
        public enum en_UpdateActionOnExit : int
        {
            Standard,
            ShowDestinationFolder,
            ShowSourceFolder
        }

        /// <summary>
        /// Starts as Standard, the zero value, until a caller sets UpdateActionOnExit.
        /// </summary>
        private en_UpdateActionOnExit _UpdateActionOnExit;

        public en_UpdateActionOnExit UpdateActionOnExit { get => _UpdateActionOnExit; set => _UpdateActionOnExit = value; }

        /// <summary>
        /// Predicate for pageReport_beforePageDisplayed: true when the row's Product is exactly the
        /// updater's WaCncPackageName.
        /// </summary>
        private bool ContainsMonoSetupVersion(SpVersionDB.VersionsRow row)
        {
            return row.Product == _updater.WaCncPackageName;
        }

        #endregion
    }
}
