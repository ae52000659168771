/*
 * Collects the options of a steel backup in a dialog and turns them into a
 * BackupToSteelProcessArgs when OK is pressed; callers read it through Args. The plate-nesting
 * tree in tvData is built on a worker task from a data reader and attached on the UI thread when
 * that task ends. The partial-backup tree in tvBackupLight is filled synchronously from a query
 * grouped by batch name. Two toggle buttons switch between a compact layout and layouts showing
 * one of two panels, and check events push check states up and down each tree. nestingRoot,
 * nodeToSelect and fetchCancellationTokenSource are shared by the UI handlers, the fetch task and
 * its continuation.
 */
namespace Jalvavel.Forms.Data
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ElnoRa;
    using Jalvavel.Solrozo.Base.Helpers;
    using NormeLin;
    using NormeLin.Base.BackupToSteel;
    using NormeLin.Base.Document;
    using NormeLin.Base.Param;
    using ValvoNia.Base.Module;
    using Jalvavel.Processes.ProgramManager.Params;
    using ValvoNia.UI;
    using System.Data.Common;
    using Directory = System.IO.Directory;
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Args stays null until OK passes validation and the options are built; if errors remain on
    /// the form the dialog stays open.
    /// </summary>
    public class BackupToSteelManager : FormManager<FormBackupToSteel>
    {
        /// <summary>
        /// Holds the required fields; only tbBackupFilename is registered, and Verify reports
        /// missing values through errorProviderForm.
        /// </summary>
        private ChampObligatoire obligatoire;

        /// <summary>
        /// Root of the plate-nesting tree. It is null before the first fetch and after a failed
        /// one, and non-null without children while the fetch has not added rows yet.
        /// </summary>
        private Node nestingRoot;

        /// <summary>
        /// Cancelled by the Cancel button; the fetch task checks it before reading and after each
        /// row it adds.
        /// </summary>
        private CancellationTokenSource fetchCancellationTokenSource;

        private BackupToSteelProcessArgs param;

        /// <summary>
        /// Initial checked state of every group and nesting node the fetch creates; this class
        /// never assigns it, so fetched nodes start unchecked.
        /// </summary>
        private bool m_CheckedDefaultForPlateNesting;

        private List<string> m_SelectedNestingId;

        /// <summary>
        /// Scales the design-time sizes and positions used by the layout methods to the current
        /// DPI.
        /// </summary>
        private DpiManager dpiManager;

        /// <summary>
        /// Backup-light node whose nestings must be checked once the nesting tree arrives;
        /// OnNestingFetched consumes and clears it.
        /// </summary>
        private Node nodeToSelect;

        public BackupToSteelProcessArgs Args
        {
            get
            {
                return param;
            }
        }

        public BackupToSteelManager()
        {
            this.dpiManager = DpiManager.GetDefault();
            this.SetTradControlException(new object[] { this.form.chkFtp });
            this.obligatoire = new ChampObligatoire();
            this.obligatoire.ErrorProvider = this.form.errorProviderForm;
            this.obligatoire.Add(new Control[] { this.form.tbBackupFilename });
            // The document option is enabled and checked only when electronic document management
            // is on and filestream storage is migrated and ready; when the feature is on but not
            // ready, the warning is shown next to the disabled box.
            if (Param.ElectronicDocumentManagement)
            {
                this.form.chkFilestream.Enabled = true;
                this.form.chkFilestream.Checked = true;
                if (!FilesManagement.FilestreamMigrated || !FilesManagement.IsReady)
                {
                    this.form.chkFilestream.Enabled = false;
                    this.form.chkFilestream.Checked = false;
                    this.form.errorProviderForm.SetError(this.form.chkFilestream, Traduction.TradWord(FilesManagement.WarningMessage));
                }
            }
            else
            {
                this.form.chkFilestream.Enabled = false;
                this.form.chkFilestream.Checked = false;
            }
            // Without the PlateNesting module the nesting backup cannot be chosen at all; with it,
            // nesting backup starts checked and tvData gets the same checkbox images as
            // tvBackupLight.
            if (!ModuleManager.Manager.HaveModule(Features.PlateNesting))
            {
                this.form.chkBackupMet.Checked = false;
                this.form.chkBackupMet.Enabled = false;
                this.form.btnSelectNesting.Enabled = false;
            }
            else
            {
                this.form.chkBackupMet.Checked = true;
                this.form.btnSelectNesting.Enabled = true;
                this.form.tvData.CheckBoxImageChecked = this.form.ilState.Images["checked"];
                this.form.tvData.CheckBoxImageUnChecked = this.form.ilState.Images["unchecked"];
            }
            this.form.tvBackupLight.CheckBoxImageChecked = this.form.ilState.Images["checked"];
            this.form.tvBackupLight.CheckBoxImageUnChecked = this.form.ilState.Images["unchecked"];
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // The dialog opens in the compact layout with both selection panels hidden.
            DisplayFromTree();
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.form.tvBackupLight.AfterCheck += this.TvBackupLightAfterCheck;
            this.form.cbProject.CheckedChanged += this.Cb_CheckedChanged;
            this.form.Load += this.FormLoad;
            this.form.tbBackupFolder.KeyDown += this.TbFolder_KeyDown;
            this.form.KeyDown += this.Form_KeyDown;
            this.form.btnSelectProjectAndFabjob.CheckedChanged += this.BtnSelectProjectAndFabjob_CheckedChanged;
            this.form.cbFabjob.CheckedChanged += this.Cb_CheckedChanged;
            this.form.btnSelectAll.Click += this.BtnSelectAll_Click;
            this.form.btnOk.Click += this.BtnOk_Click;
            this.form.cbOnlyLocal.CheckedChanged += this.CbOnlyLocal_CheckedChanged;
            this.form.tbBackupFilename.KeyPress += this.TbFilename_KeyPress;
            this.form.chkBackupMet.CheckedChanged += this.ChkBackupMet_CheckedChanged;
            this.form.cbPartial.CheckedChanged += this.CbPartial_CheckedChanged;
            this.form.btnCancel.Click += this.BtnCancel_Click;
            this.form.btnDeselectAll.Click += this.BtnDeselectAll_Click;
            this.form.tvData.AfterCheck += this.TvDataAfterCheck;
            this.form.btnDeselectAllBackupLight.Click += this.BtnDeselectAllBackupLight_Click;
            this.form.btnSelectNesting.CheckedChanged += this.BtnSelectNesting_CheckedChanged;
            this.form.tbSearchBackupLight.KeyUp += this.TbSearchBackupLight_KeyUp;
            this.form.tbSearch.KeyPress += this.TbSearch_KeyPress;
        }

        protected override void UnhandleEvents()
        {
            // Removes each of the twenty handlers HandleEvents adds; when a handler is added there
            // it must be removed here as well.
            base.UnhandleEvents();
            this.form.chkBackupMet.CheckedChanged -= this.ChkBackupMet_CheckedChanged;
            this.form.cbPartial.CheckedChanged -= this.CbPartial_CheckedChanged;
            this.form.tbBackupFolder.KeyDown -= this.TbFolder_KeyDown;
            this.form.tbSearchBackupLight.KeyUp -= this.TbSearchBackupLight_KeyUp;
            this.form.cbProject.CheckedChanged -= this.Cb_CheckedChanged;
            this.form.KeyDown -= this.Form_KeyDown;
            this.form.cbOnlyLocal.CheckedChanged -= this.CbOnlyLocal_CheckedChanged;
            this.form.tvData.AfterCheck -= this.TvDataAfterCheck;
            this.form.cbFabjob.CheckedChanged -= this.Cb_CheckedChanged;
            this.form.tbBackupFilename.KeyPress -= this.TbFilename_KeyPress;
            this.form.btnCancel.Click -= this.BtnCancel_Click;
            this.form.btnOk.Click -= this.BtnOk_Click;
            this.form.Load -= this.FormLoad;
            this.form.btnSelectAll.Click -= this.BtnSelectAll_Click;
            this.form.btnSelectNesting.CheckedChanged -= this.BtnSelectNesting_CheckedChanged;
            this.form.btnSelectProjectAndFabjob.CheckedChanged -= this.BtnSelectProjectAndFabjob_CheckedChanged;
            this.form.tbSearch.KeyPress -= this.TbSearch_KeyPress;
            this.form.btnDeselectAll.Click -= this.BtnDeselectAll_Click;
            this.form.btnDeselectAllBackupLight.Click -= this.BtnDeselectAllBackupLight_Click;
            this.form.tvBackupLight.AfterCheck -= this.TvBackupLightAfterCheck;
        }

        private void TvDataAfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // Checks made with eTreeAction.Code are ignored, so the parent updates done by the
            // propagation through SetChecked do not start another pass.
            if (e.Action != eTreeAction.Code)
            {
                this.CheckChildesFromParent(e.Cell.Parent);
            }
        }

        private void TvBackupLightAfterCheck(object sender, AdvTreeCellEventArgs e)
        {
            // Selection across trees works only for user checks, in fabjob mode, and while nesting
            // backup can be enabled.
            if (e.Action == eTreeAction.Code || !this.form.cbFabjob.Checked || !this.form.chkBackupMet.Enabled)
            {
                return;
            }

            Node parent = e.Cell.Parent;
            // Only a leaf (a fabjob or project entry, not a batch group) that has just been
            // checked starts a nesting selection.
            if (parent == null || parent.Nodes.Count > 0 || !parent.Checked)
            {
                return;
            }

            // When the nesting tree is missing, the node is remembered and the fetch is started;
            // when the root exists but has no children, a fetch is assumed running and only the
            // remembered node is replaced.
            if (this.nestingRoot == null || this.nestingRoot.Nodes.Count == 0)
            {
                this.nodeToSelect = parent;
                if (this.nestingRoot == null)
                {
                    this.LoadNestingTree();
                }
            }
            else
            {
                this.m_SelectPlateNesting(parent);
            }
        }

        /// <summary>
        /// Reads the last parenthesised group of the node text as a comma-separated id list and
        /// checks the matching nesting nodes. For "Job (12, 34)" the pieces "12" and " 34" are
        /// trimmed and Nid_12 and Nid_34 are searched in all levels below nestingRoot. Text without
        /// "(" or with ")" before "(" selects nothing.
        /// </summary>
        private void m_SelectPlateNesting(Node node)
        {
            string substring = node.Text ?? string.Empty;
            int num = substring.LastIndexOf('(');
            int num2 = substring.LastIndexOf(')');
            if (num < 0 || num2 <= num)
            {
                return;
            }
            Node firstNode = null;
            string[] array = substring.Substring(num + 1, num2 - num - 1).Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string id in array)
            {
                foreach (Node found in this.nestingRoot.Nodes.Find("Nid_" + id.Trim(), true))
                {
                    found.Checked = true;
                    firstNode = firstNode ?? found;
                }
            }
            // The first match found is selected and scrolled into view, and nesting backup is
            // switched on so the checked nodes are actually saved.
            if (firstNode != null && this.form.chkBackupMet.Enabled)
            {
                this.form.chkBackupMet.Checked = true;
                this.form.tvData.SelectedNode = firstNode;
                firstNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Copies the node's state to every descendant recursively. An unchecked node then unchecks
        /// each ancestor up to the root; a checked node checks its direct parent only when every
        /// sibling, itself included, is checked, and ancestors above that parent are not
        /// re-evaluated.
        /// </summary>
        private void CheckChildesFromParent(Node nodes)
        {
            foreach (Node current in nodes.Nodes)
            {
                current.Checked = nodes.Checked;
                this.CheckChildesFromParent(current);
            }

            if (!nodes.Checked)
            {
                this.CheckParentFromChild(nodes);
                return;
            }

            if (nodes.Parent == null || nodes.Parent.Nodes.Count <= 0)
            {
                return;
            }

            // Example: a parent with children A and B, B unchecked; checking A stops the loop at B
            // and the parent stays unchecked, while checking B afterwards finds both checked and
            // checks the parent.
            bool allChecked = true;
            foreach (Node sibling in nodes.Parent.Nodes)
            {
                allChecked = sibling.Checked;
                if (!allChecked)
                {
                    break;
                }
            }
            if (allChecked)
            {
                nodes.Parent.SetChecked(true, eTreeAction.Code);
            }
        }

        /// <summary>
        /// Copies the child's state to its parent and recurses to the root; it is reached only for
        /// unchecked nodes, so it clears the whole ancestor path.
        /// </summary>
        private void CheckParentFromChild(Node nodes)
        {
            if (nodes.Parent == null)
            {
                return;
            }

            nodes.Parent.SetChecked(nodes.Checked, eTreeAction.Code);
            this.CheckParentFromChild(nodes.Parent);
        }

        private void FormLoad(object sender, EventArgs e)
        {
            // A configured folder that exists is shown with a default file name; otherwise nesting
            // backup and OK are disabled and the box shows the not-found message with the
            // configured path.
            if (Param.BackupFolder != string.Empty && Directory.Exists(Param.BackupFolder))
            {
                this.form.tbBackupFolder.Text = Param.BackupFolder;
                this.form.tbBackupFilename.Text = this.TradFilename();
                // Both paths get a trailing separator and are lowered before the prefix test, so a
                // backup folder "c:\base2" does not count as inside the base folder "c:\base"
                // while "c:\base\sub" does; a folder inside the base folder blocks OK.
                string text = StringFunctions.AddSlashToDirectory(Param.sBaseFolder).ToLower();
                if (StringFunctions.AddSlashToDirectory(Param.BackupFolder).ToLower().StartsWith(text))
                {
                    this.form.btnOk.Enabled = false;
                    this.form.tbBackupFolder.ForeColor = Color.Red;
                    this.form.errorProviderForm.SetError(this.form.tbBackupFolder, Traduction.TradWord("Merci de saisir un répertoire de sous domaine valide"));
                }
                return;
            }
            this.form.chkBackupMet.Enabled = false;
            this.form.btnSelectNesting.Enabled = false;
            this.form.btnOk.Enabled = false;
            this.form.tbBackupFolder.ForeColor = Color.Red;
            this.form.tbBackupFolder.Text = Traduction.TradWord("Répertoire de sauvegarde introuvable") + " (" + Param.BackupFolder + ")";
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape presses Cancel only while it is enabled; otherwise the key falls through and
            // no later branch handles it.
            if (e.KeyData == Keys.Escape)
            {
                if (this.form.btnCancel.Enabled)
                {
                    this.form.btnCancel.RaiseClick();
                    return;
                }
            }

            // Enter in the backup-light search box checks every leaf the filter left visible;
            // suppressing the key press keeps that Enter from being handled as a normal key.
            if (e.KeyData == Keys.Return && this.form.tbSearchBackupLight.Focused)
            {
                foreach (Node current in this.form.tvBackupLight.Nodes)
                {
                    foreach (Node current2 in current.Nodes)
                    {
                        if (current2.Visible)
                        {
                            current2.Checked = true;
                        }
                    }
                }
                e.SuppressKeyPress = true;
                return;
            }

            // Enter elsewhere presses OK when it is enabled, except in the nesting search box,
            // where TbSearch_KeyPress runs the search instead.
            if (e.KeyData != Keys.Return || !this.form.btnOk.Enabled || this.form.tbSearch.Focused)
            {
                return;
            }

            this.form.btnOk.RaiseClick();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.btnCancel);
            // Stops a running nesting fetch at its next cancellation check before the dialog
            // closes with Cancel.
            if (this.fetchCancellationTokenSource != null)
            {
                this.fetchCancellationTokenSource.Cancel();
            }
            this.Form.DialogResult = DialogResult.Cancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.form.btnOk);
            try
            {
                // Verify marks missing required fields on errorProviderForm; any error on that
                // provider, including the folder error set at load, returns here and keeps the
                // dialog open.
                this.obligatoire.Verify(true);
                if (this.form.errorProviderForm.HasError)
                {
                    return;
                }

                // The extension follows the backup kind: ".bsv" for a full backup and ".alamar"
                // for a partial one. Path.ChangeExtension replaces the existing extension, so
                // "Save.bsv" becomes "Save.alamar".
                if (!this.form.cbPartial.Checked)
                {
                    this.form.tbBackupFilename.Text = Path.ChangeExtension(this.form.tbBackupFilename.Text, ".bsv");
                }
                else
                {
                    this.form.tbBackupFilename.Text = Path.ChangeExtension(this.form.tbBackupFilename.Text, ".alamar");
                }
                this.param = this.CreateBackupToteelProcessArgs();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
            this.Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds the process arguments from the current state of both trees and the option boxes.
        /// The nesting list comes from tvData, the project or fabjob list from tvBackupLight, and
        /// folder and file from Param and the file-name box.
        /// </summary>
        private BackupToSteelProcessArgs CreateBackupToteelProcessArgs()
        {
            BackupToSteelProcessArgs backupToSteelProcessArgs = new BackupToSteelProcessArgs();
            if (this.form.chkBackupMet.Checked)
            {
                backupToSteelProcessArgs.NestingIdList = new HashSet<int>();
                if (this.nestingRoot != null && this.nestingRoot.Nodes != null)
                {
                    // Nesting leaves sit two levels below the root, under their group nodes, so
                    // only that level is read.
                    foreach (Node group in this.nestingRoot.Nodes)
                    {
                        foreach (Node current in group.Nodes)
                        {
                            if (current.Checked)
                            {
                                // The tag is built as "mtr" followed by the reader's fifth column,
                                // so skipping three characters drops that prefix. With "mtr" plus
                                // "12345" the integer parsed is 12345.
                                backupToSteelProcessArgs.NestingIdList.Add(current.TagString.Substring(3).ToInt32());
                            }
                        }
                    }
                }
                // Selected-only mode needs at least one checked leaf and an unchecked root; a
                // checked root or nothing checked saves every nesting with an empty list. Example:
                // root unchecked and leaves tagged "mtr7" and "mtr9" checked give {7, 9} and
                // SelectedOnly. Count is tested first, so a null nestingRoot never reaches the
                // Checked test.
                if (backupToSteelProcessArgs.NestingIdList.Count > 0 && !this.nestingRoot.Checked)
                {
                    backupToSteelProcessArgs.MetMode = PlateNestingSaveMode.SelectedOnly;
                }
                else
                {
                    backupToSteelProcessArgs.NestingIdList = new HashSet<int>();
                    backupToSteelProcessArgs.MetMode = PlateNestingSaveMode.AllPlateNesting;
                }
            }
            else
            {
                backupToSteelProcessArgs.MetMode = PlateNestingSaveMode.None;
            }
            backupToSteelProcessArgs.BackupLight = this.form.cbPartial.Checked;
            // Leaf names hold the id column copied by DisplayBackupLight, so the set holds project
            // ids or fabjob ids depending on cbProject.
            if (this.form.cbPartial.Checked)
            {
                HashSet<int> hashSet = new HashSet<int>();
                foreach (Node group in this.form.tvBackupLight.Nodes)
                {
                    foreach (Node current2 in group.Nodes)
                    {
                        if (current2.Checked)
                        {
                            hashSet.Add(current2.Name.ToInt32());
                        }
                    }
                }
                // Feedback and the local-only option are passed only when at least one entry was
                // checked.
                if (hashSet.Count > 0)
                {
                    if (this.form.cbProject.Checked)
                    {
                        backupToSteelProcessArgs.ProjectIdList = hashSet;
                    }
                    else
                    {
                        backupToSteelProcessArgs.FabjobIdList = hashSet;
                    }
                    backupToSteelProcessArgs.Feedback = this.form.cbFeedback.Checked;
                    backupToSteelProcessArgs.OnlyLocalDatabase = this.form.cbOnlyLocal.Checked;
                }
            }
            backupToSteelProcessArgs.IncludeDocuments = this.form.chkFilestream.Checked;
            // The process receives the path of the per-user roaming configuration file of this
            // executable.
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
            backupToSteelProcessArgs.PlmConfigFilePath = configuration.FilePath;
            backupToSteelProcessArgs.BackupFileName = this.form.tbBackupFilename.Text;
            // The folder comes from Param rather than tbBackupFolder, whose text may hold the
            // not-found message set at load.
            backupToSteelProcessArgs.BackupFolder = Param.BackupFolder;
            backupToSteelProcessArgs.SentToFtp = this.form.chkFtp.Checked;
            // A failure in this block is logged and the arguments are returned with the values set
            // so far.
            try
            {
                backupToSteelProcessArgs.BackupSolrozoCam = this.form.chkBackupMet.Checked;
                // The extension and connection are filled only when the detected version equals
                // 1000; for any other value they are left unset.
                if ((int)ActcutManager.DetectedVersion == 1000)
                {
                    backupToSteelProcessArgs.BackupSolrozoCamExt = ".bsv";
                    Param_Table param_Table = Param_Factory.GetByParameterName("BLM_TABLE");
                    Param_Row row = null;
                    // With rows in the BLM_TABLE parameter the extension is ".cbsv" for selected
                    // nestings, ".bsv" for all nestings and ".alasojb" without nesting backup;
                    // without rows it stays ".bsv".
                    if (param_Table != null && param_Table.Count > 0)
                    {
                        if (backupToSteelProcessArgs.MetMode == PlateNestingSaveMode.SelectedOnly)
                        {
                            backupToSteelProcessArgs.BackupSolrozoCamExt = ".cbsv";
                        }
                        else if (backupToSteelProcessArgs.BackupSolrozoCam)
                        {
                            backupToSteelProcessArgs.BackupSolrozoCamExt = ".bsv";
                        }
                        else
                        {
                            backupToSteelProcessArgs.BackupSolrozoCamExt = ".alasojb";
                        }
                        if (param_Table != null && param_Table.Count > 0)
                        {
                            row = param_Table.First();
                        }
                    }
                    // The connection is the PRM_X value of the first parameter row, and an empty
                    // string when no row was taken or the value converts to null.
                    backupToSteelProcessArgs.BackupSolrozoCamCnx = ((row == null) ? null : row.PRM_X.ToStringValue()) ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "BackupToSteelManager", "CreateBackupToteelProcessArgs(Erreur)", false);
            }
            return backupToSteelProcessArgs;
        }

        private void BtnSelectNesting_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeNestingMode();
        }

        private void BtnSelectProjectAndFabjob_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeFecthMode();
        }

        private void CbPartial_CheckedChanged(object sender, EventArgs e)
        {
            // Leaving partial mode clears the local-only option and restores ".bsv"; entering it
            // opens the project/fabjob panel, whose CheckedChanged handler loads the list, and
            // switches to ".alamar".
            if (!this.form.cbPartial.Checked)
            {
                this.form.cbOnlyLocal.Checked = false;
                this.form.tbBackupFilename.Text = Path.ChangeExtension(this.form.tbBackupFilename.Text, ".bsv");
                return;
            }
            this.form.btnSelectProjectAndFabjob.Checked = true;
            this.form.tbBackupFilename.Text = Path.ChangeExtension(this.form.tbBackupFilename.Text, ".alamar");
        }

        private void TbFolder_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppresses every key typed in the folder box, so characters cannot be typed into it.
            e.SuppressKeyPress = true;
        }

        private void TbFilename_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace always passes; any other character that is invalid in a file name, such as
            // '?' or ':', is swallowed, and valid ones reset Handled to false.
            if (!new char[1] { '\b' }.Contains(e.KeyChar))
            {
                e.Handled = Path.GetInvalidFileNameChars().Contains(e.KeyChar);
            }
        }

        private string TradFilename()
        {
            // Builds "BD_" followed by the month abbreviation, day, hour and minute of the local
            // clock and then the application version; the month text depends on the current
            // culture.
            return string.Format("BD_{0}_{1}", DateTime.Now.ToString("MMM-dd_HH-mm"), ValvoNia.Base.Variables.VersionApplication);
        }

        private void ChkBackupMet_CheckedChanged(object sender, EventArgs e)
        {
            // The nesting selection button follows the nesting backup box; unchecking the button
            // raises ChangeNestingMode, which collapses the panel.
            this.form.btnSelectNesting.Enabled = this.form.chkBackupMet.Checked;
            if (!this.form.btnSelectNesting.Enabled && this.form.btnSelectNesting.Checked)
            {
                this.form.btnSelectNesting.Checked = false;
            }
        }

        /// <summary>
        /// The two toggle buttons exclude each other. Turning this one off returns to the compact
        /// layout; turning it on closes the nesting panel first and then shows the backup-light
        /// panel.
        /// </summary>
        private void ChangeFecthMode()
        {
            if (!this.form.btnSelectProjectAndFabjob.Checked)
            {
                this.DisplayFromTree();
                return;
            }
            // The order matters: unchecking the nesting button runs DisplayFromTree, and
            // DisplayBackupLightLack afterwards resizes the form for the backup-light panel.
            this.form.btnSelectNesting.Checked = false;
            this.DisplayBackupLightLack(false);
            // The list is loaded only the first time the panel opens; later openings keep the
            // checks made before.
            if (this.form.tvBackupLight.Nodes.Count == 0)
            {
                this.Cb_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// The nesting tree is fetched once and reused by later toggles; after a failed fetch nestingRoot
        /// is null, so the next toggle fetches it again.
        /// </summary>
        private void ChangeNestingMode()
        {
            if (!this.form.btnSelectNesting.Checked)
            {
                this.DisplayFromTree();
                return;
            }
            // Unchecking the other toggle first hides its panel through DisplayFromTree, so
            // DisplayBackupLightLack only needs to show the nesting panel.
            this.form.btnSelectProjectAndFabjob.Checked = false;
            this.DisplayBackupLightLack(true);
            if (this.nestingRoot == null)
            {
                this.LoadNestingTree();
            }
        }

        /// <summary>
        /// Disables every control that depends on the nesting tree, creates the root without
        /// attaching it, and starts the fetch. It must run on the UI thread because the
        /// continuation scheduler is taken from the current synchronization context; the
        /// continuation runs whether the task completed, was cancelled or faulted.
        /// </summary>
        private void LoadNestingTree()
        {
            this.form.chkBackupMet.Enabled = false;
            this.form.btnSelectNesting.Enabled = false;
            this.form.tvData.UseWaitCursor = true;
            this.nestingRoot = new Node(Traduction.TradWord("Filtres d'usinage métallique"));
            this.nestingRoot.CheckBoxVisible = true;
            this.form.btnOk.Enabled = false;
            this.fetchCancellationTokenSource = new CancellationTokenSource();
            Task.Factory.StartNew(this.AsyncFetchNesting, this.fetchCancellationTokenSource.Token).ContinueWith(this.OnNestingFetched, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Compact layout: hides both panels, shrinks the form and moves the partial checkbox and
        /// the toggle up. Both toggles get the same symbol value, and DisplayBackupLightLack
        /// changes the symbol of the one whose panel opens.
        /// </summary>
        private void DisplayFromTree()
        {
            this.form.btnSelectNesting.Symbol = "61477";
            this.form.Size = this.dpiManager.Get(new Size(383, 295));
            this.form.panelEx1.Visible = false;
            this.form.btnSelectProjectAndFabjob.Symbol = "61477";
            this.form.panelEx2.Visible = false;
            this.form.cbPartial.Top = this.dpiManager.GetY(178);
            this.form.btnSelectProjectAndFabjob.Top = this.dpiManager.GetY(180);
        }

        /// <summary>
        /// Shows one panel and enlarges the form. The nesting panel moves the partial checkbox and
        /// the toggle below it; the backup-light panel is placed instead. The other panel is not
        /// hidden here because the other toggle was already turned off.
        /// </summary>
        private void DisplayBackupLightLack(bool showNesting)
        {
            if (showNesting)
            {
                this.form.btnSelectNesting.Symbol = "61478";
                this.form.panelEx1.Visible = true;
                this.form.Size = this.dpiManager.Get(new Size(383, 470));
                this.form.cbPartial.Top = this.dpiManager.GetY(360);
                this.form.btnSelectProjectAndFabjob.Top = this.dpiManager.GetY(360);
                return;
            }
            this.form.btnSelectProjectAndFabjob.Symbol = "61478";
            this.form.panelEx2.Visible = true;
            this.form.Size = this.dpiManager.Get(new Size(383, 600));
            this.form.panelEx2.Top = this.dpiManager.GetY(210);
        }

        /// <summary>
        /// Runs on a worker task. BeginUpdate and EndUpdate are sent to the thread of tvData, and
        /// the finally block ends the update even after cancellation or an exception; an exception
        /// faults the task and OnNestingFetched reports it. A cancelled fetch leaves a partial
        /// tree, which the continuation still attaches.
        /// </summary>
        private void AsyncFetchNesting()
        {
            try
            {
                this.BeginUpdate();
                using (DbDataReader plateNestingsReader = BackupToSteel_Factory.GetPlateNestingsReader())
                {
                    CancellationTokenSource tokenSource = this.fetchCancellationTokenSource;
                    if (tokenSource != null && tokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    if (plateNestingsReader != null && plateNestingsReader.HasRows)
                    {
                        while (plateNestingsReader.Read())
                        {
                            // Columns read: 0 is the nesting id, 1 the group id, 2 the group text
                            // and 4 the value stored in the tag. Example: a row with "15", "3",
                            // "Laser" and "220" in those columns gives a group "Laser" named Grp_3
                            // with a child "15" named Nid_15 and tagged "mtr220".
                            string groupId = plateNestingsReader[1].ToTrim();
                            string text = plateNestingsReader[2].ToTrim();
                            // Groups are matched by text, so rows with the same group text but
                            // different group ids share the first group node and its Grp_ name.
                            Node treeNode = this.form.tvData.FindNodeByText(text, this.nestingRoot, true);
                            if (treeNode == null)
                            {
                                treeNode = new Node(text);
                                treeNode.CheckBoxVisible = true;
                                treeNode.Checked = this.m_CheckedDefaultForPlateNesting;
                                treeNode.Name = "Grp_" + groupId;
                                this.nestingRoot.Nodes.Add(treeNode);
                                if (!this.nestingRoot.Expanded)
                                {
                                    this.nestingRoot.Expanded = true;
                                }
                                if (!this.nestingRoot.Checked && this.m_CheckedDefaultForPlateNesting)
                                {
                                    this.nestingRoot.Checked = this.m_CheckedDefaultForPlateNesting;
                                }
                            }
                            Node treeNode2 = new Node(plateNestingsReader[0].ToTrim());
                            treeNode2.CheckBoxVisible = true;
                            if (!treeNode.Expanded)
                            {
                                treeNode.Expanded = true;
                            }
                            treeNode2.Checked = this.m_CheckedDefaultForPlateNesting;
                            treeNode2.TagString = "mtr" + plateNestingsReader[4].ToTrim();
                            treeNode2.Name = "Nid_" + plateNestingsReader[0].ToTrim();
                            treeNode.Nodes.Add(treeNode2);
                            tokenSource = this.fetchCancellationTokenSource;
                            if (tokenSource != null && tokenSource.IsCancellationRequested)
                            {
                                return;
                            }
                        }
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Allows digits, ';', backspace and '.'; Enter runs the search and is swallowed; every
        /// other character is blocked.
        /// </summary>
        private void TbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != ';')
            {
                switch (e.KeyChar)
                {
                default:
                    if (e.KeyChar != '\r')
                    {
                        e.Handled = true;
                        break;
                    }
                    SearchTreeNodes();
                    e.Handled = true;
                    break;
                case '\b':
                case '.':
                    break;
                }
            }
        }

        /// <summary>
        /// Splits the search text on ';', converts each piece with ToInt32 and checks every Nid_
        /// node matching one of the ids. Example: "12;34" checks Nid_12 and Nid_34 and scrolls to
        /// the last match. Earlier checks are kept, so repeated searches add to the selection.
        /// </summary>
        private void SearchTreeNodes()
        {
            if (this.nestingRoot == null || string.IsNullOrWhiteSpace(this.form.tbSearch.Text))
            {
                return;
            }
            List<int> searchIds = this.form.tbSearch.Text.Split(new char[1] { ';' }).Select(str => str.ToInt32()).ToList();
            if (searchIds.Count <= 0)
            {
                return;
            }
            Node lastNode = null;
            foreach (int id in searchIds)
            {
                Node[] array = this.nestingRoot.Nodes.Find($"Nid_{id}", true);
                if (array.Length != 0)
                {
                    foreach (Node treeNode in array)
                    {
                        treeNode.Checked = true;
                        lastNode = treeNode;
                    }
                }
            }
            if (lastNode != null)
            {
                lastNode.EnsureVisible();
            }
        }

        private void BtnSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll(true);
        }

        /// <summary>
        /// Called from the fetch task; Invoke blocks the worker until the UI thread has begun the
        /// update.
        /// </summary>
        private void BeginUpdate()
        {
            if (form.tvData.InvokeRequired)
            {
                form.tvData.Invoke(new Action(m_OnBeginUpdate));
                return;
            }

            form.tvData.BeginUpdate();
        }

        private void EndUpdate()
        {
            if (form.tvData.InvokeRequired)
            {
                form.tvData.Invoke(new Action(m_OnEndUpdate));
                return;
            }

            form.tvData.EndUpdate();
        }

        /// <summary>
        /// Sets root, groups and leaves directly; before the nesting tree exists nothing happens.
        /// </summary>
        private void SelectAll(bool select)
        {
            if (this.nestingRoot != null)
            {
                this.nestingRoot.Checked = select;
                foreach (Node current in this.nestingRoot.Nodes)
                {
                    current.Checked = select;
                    foreach (Node child in current.Nodes)
                    {
                        child.Checked = select;
                    }
                }
            }
        }

        private void BtnDeselectAll_Click(object sender, EventArgs e)
        {
            SelectAll(false);
        }

        private void CbOnlyLocal_CheckedChanged(object sender, EventArgs e)
        {
            // Local-only mode disables FTP, nesting backup and editing the file name, and unchecks
            // FTP and nesting backup, which also disables the nesting selection button.
            this.form.chkFtp.Enabled = !this.form.cbOnlyLocal.Checked;
            this.form.chkBackupMet.Enabled = !this.form.cbOnlyLocal.Checked;
            this.form.tbBackupFilename.Enabled = !this.form.cbOnlyLocal.Checked;
            if (!this.form.cbOnlyLocal.Checked)
            {
                return;
            }
            this.form.chkFtp.Checked = false;
            this.form.chkBackupMet.Checked = false;
        }

        private void TbSearchBackupLight_KeyUp(object sender, KeyEventArgs e)
        {
            // Case-insensitive substring filter on the leaves only; group nodes stay visible, and
            // an empty search shows every leaf because any text contains the empty string.
            foreach (Node current in this.form.tvBackupLight.Nodes)
            {
                foreach (Node current2 in current.Nodes)
                {
                    if (current2.Text.ToUpper().Contains(this.form.tbSearchBackupLight.Text.Trim().ToUpper()))
                    {
                        current2.Visible = true;
                    }
                    else
                    {
                        current2.Visible = false;
                    }
                }
            }
        }

        private void Cb_CheckedChanged(object sender, EventArgs e)
        {
            // cbProject selects the "J" columns and the "F" columns otherwise; the list is rebuilt
            // from scratch, so earlier checks are lost.
            if (this.form.cbProject.Checked)
            {
                this.DisplayBackupLight("SELECT DISTINCT(JOB_CODE) AS 'JOB_CODE' FROM [FABJOBS]\r\nWHERE [FABJOBS].STEEL_CERTIFICATE_ID!=0 AND [FABJOBS_DATE_END]<GETDATE() ORDER BY JOB_CODE", "J");
            }
            else
            {
                this.DisplayBackupLight("SELECT DISTINCT(BATCH_REFERENCE) AS 'BATCH_REFERENCE' FROM [FABJOBS]\r\n WHERE [FABJOBS].STEEL_CERTIFICATE_ID!=0 AND [FABJOBS_DATE_END]<GETDATE() ORDER BY BATCH_REFERENCE", "F");
            }
        }

        private void BtnDeselectAllBackupLight_Click(object sender, EventArgs e)
        {
            // Rebuilding the list clears every check, and the filter call hides again the entries
            // that do not match the current search text.
            this.Cb_CheckedChanged(sender, null);
            this.TbSearchBackupLight_KeyUp(sender, null);
        }

        /// <summary>
        /// Rebuilds tvBackupLight from a select chosen by key, capped at 1000 distinct rows. A key
        /// other than "F" or "J" leaves the command text empty. A null table leaves the tree
        /// cleared. Names listed in idSelected are checked again together with their group.
        /// </summary>
        private void DisplayBackupLight(string query, string key, List<string> idSelected = null, bool displayMetNumber = false)
        {
            this.form.tvBackupLight.Nodes.Clear();
            string text = string.Empty;
            if (key == "F")
            {
                text = "SELECT DISTINCT TOP 1000 FABJOBS_REFERENCE,FABJOBS_ID,FABJOBS_DATE_END,BATCH_REFERENCE,JOB_CODE,BATCH_NAME,JOB_NAME FROM [vFullFtpTracking]";
            }
            else if (key == "J")
            {
                text = "SELECT DISTINCT TOP 1000 FABJOBS_REFERENCE,FABJOBS_ID,FABJOBS_DATE_END,JOB_CODE,BATCH_REFERENCE,JOB_NAME,BATCH_NAME FROM [vFullFtpTracking]";
            }
            NormeLin.SP_DataTable sP_DataTable = null;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(text);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sP_DataTable, false, false);
            if (sP_DataTable == null)
            {
                return;
            }
            // One group node per distinct BATCH_NAME: rows with batch names A, A and B give groups
            // A and B, with two children under A. Group nodes show no checkbox, so only entries
            // can be checked.
            foreach (DataRow dataRow in sP_DataTable.DefaultView.ToTable(true, "BATCH_NAME").Rows)
            {
                Node node = new Node();
                node.Text = dataRow["BATCH_NAME"].ToString().Trim();
                node.CheckBoxVisible = false;
                foreach (DataRow dataRow2 in this.DataTableFilter(dataRow["BATCH_NAME"].ToString(), key, sP_DataTable).Rows)
                {
                    Node treeNode = new Node();
                    // DataTableFilter copies the "_ID", "_CODE", "_NAME" and FABJOBS_DATE_END
                    // columns.
                    treeNode.Name = dataRow2[key + "_ID"].ToString().Trim();
                    treeNode.Text = dataRow2[key + "_CODE"].ToString().Trim();
                    // Tag becomes "SentSent" when the date-end value converts to 60 and
                    // "SentOrNot" otherwise.
                    bool flag = dataRow2["FABJOBS_DATE_END"].ToInt32() == 60;
                    treeNode.Tag = "Sent" + (flag ? "Sent" : "OrNot");
                    node.Nodes.Add(treeNode);
                    treeNode.CheckBoxVisible = true;
                    if (idSelected != null)
                    {
                        foreach (string current in idSelected)
                        {
                            if (treeNode.Name == current)
                            {
                                treeNode.Checked = true;
                                treeNode.Parent.Checked = true;
                            }
                        }
                    }
                }
                this.form.tvBackupLight.Nodes.Add(node);
            }
            this.form.tvBackupLight.ExpandAll();
        }

        /// <summary>
        /// This returns a new table with the rows of dataTable whose BATCH_NAME equals nameCompare,
        /// keeping four columns. It is empty when nothing matches.
        /// </summary>
        private DataTable DataTableFilter(string nameCompare, string key, DataTable dataTable)
        {
            // Columns created with only a name have type string, so the copied values are stored
            // as text and later read back with ToString or ToInt32.
            DataTable dataTable2 = new DataTable();
            dataTable2.Columns.AddRange(new DataColumn[4]
            {
                new DataColumn(key + "_ID"),
                new DataColumn(key + "_CODE"),
                new DataColumn(key + "_NAME"),
                new DataColumn("FABJOBS_DATE_END")
            });
            foreach (DataRow dataRow2 in dataTable.Rows)
            {
                // The comparison uses the untrimmed text, matching the untrimmed value
                // DisplayBackupLight passes, while the group node shows the trimmed name.
                if (dataRow2["BATCH_NAME"].ToString() == nameCompare)
                {
                    DataRow dataRow = dataTable2.NewRow();
                    dataRow[key + "_ID"] = dataRow2[key + "_ID"];
                    dataRow[key + "_CODE"] = dataRow2[key + "_CODE"];
                    dataRow[key + "_NAME"] = dataRow2[key + "_NAME"];
                    dataRow["FABJOBS_DATE_END"] = dataRow2["FABJOBS_DATE_END"];
                    dataTable2.Rows.Add(dataRow);
                }
            }
            return dataTable2;
        }

        /// <summary>
        /// Runs on the UI thread. A faulted fetch drops the partial root and the pending node, so
        /// the next toggle fetches again, then re-enables the controls and shows the base
        /// exception.
        /// </summary>
        private void OnNestingFetched(Task task)
        {
            if (task.IsFaulted)
            {
                this.nestingRoot = null;
                this.nodeToSelect = null;
                this.form.chkBackupMet.Enabled = true;
                this.form.btnSelectNesting.Enabled = true;
                this.form.btnOk.Enabled = true;
                this.form.tvData.UseWaitCursor = false;
                ElnoRa.MessageBox.Show(task.Exception.GetBaseException());
                return;
            }
            // Completed and cancelled fetches attach the root, whether full or partial, and
            // re-enable the controls disabled by LoadNestingTree.
            this.form.tvData.Nodes.Add(this.nestingRoot);
            this.form.chkBackupMet.Enabled = true;
            this.form.btnSelectNesting.Enabled = true;
            this.form.btnOk.Enabled = true;
            this.form.tvData.UseWaitCursor = false;
            // The pending node is cleared before use, and its nestings are checked only if fabjob
            // mode is still selected.
            if (this.nodeToSelect != null)
            {
                Node node = this.nodeToSelect;
                this.nodeToSelect = null;
                if (this.form.cbFabjob.Checked)
                {
                    this.m_SelectPlateNesting(node);
                }
            }
        }

        private void m_OnBeginUpdate()
        {
            // Target of the Invoke in BeginUpdate, run on the thread of tvData.
            this.form.tvData.BeginUpdate();
        }

        private void m_OnEndUpdate()
        {
            // Target of the Invoke in EndUpdate, run on the thread of tvData.
            this.form.tvData.EndUpdate();
        }
    }
}
