/*
 * Drives a configuration form. When the form is shown it loads parameter views for the current
 * module, either per user or per company, with extra options when modifier keys are held. It
 * builds one property-explorer tab per view and, for some users, a text search tab. The first
 * view's parameter table is registered with SpDatabase, so edits go through the base manager's
 * save flow. Before saving, it checks folder paths and rejects an obsolete share path, then queues
 * follow-up database commands in SpDatabase.dbcExecAfterLastTable according to which PRM_ID rows
 * were modified.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Matprofupd;
using NormeLin.Base.Module;
using NormeLin.Base.Param;
using NormeLin.Base.ParamView;
using NormeLin.Base.Project;
using Jalvavel.Forms.Data;
using ZalneBex.Enums.Stock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Exposes two flags through the reload interfaces: ReloadMenu when menu-related parameters
    /// changed, ReloadParameters once a save has completed.
    /// </summary>
    public class FormConfigurationManager : FormStandardManager<FormConfiguration>, IFormSuportReloadMenu, IFormSuportReloadParameters
    {
        /// <summary>
        /// Filled by LoadConfigurations and also handed to Form.ParamViewRowList, which the search
        /// and the path-error messages read.
        /// </summary>
        List<ParamView_Table> bradavanParamView = null;
        /// <summary>
        /// Module name given to the constructor and resolved to a module id in LoadConfigurations.
        /// </summary>
        readonly string module;

        public bool ReloadMenu { get { return actionReload; } }
        public bool ReloadParameters { get { return mustReloadParameters; } }
        /// <summary>
        /// Set in BeforeSave when a PRM_ID 11 or 110 row is modified; nothing here resets it, so it
        /// stays true for the manager's lifetime.
        /// </summary>
        bool actionReload = false;
        bool mustReloadParameters = false;
        /// <summary>
        /// Taken from the first loaded view only; every select in BeforeSave and in the path checks
        /// runs against this table, and it stays null if no view is loaded.
        /// </summary>
        Param_Table paramTable = null;
        /// <summary>
        /// Loaded on the first save that changes PRM_ID 322 and reused by later saves.
        /// </summary>
        Project_Table prjTable = null;
        public FormConfigurationManager(string module)
        {
            this.module = module;
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.tbSearch.KeyDown += TbSearch_KeyDown;
            Form.TabCtrl.SelectedTabChanged += TabCtrl_SelectedTabChanged;
            Form.btnSearch.Click += BtnSearch_Click;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnSearch.Click -= BtnSearch_Click;
            Form.tbSearch.KeyDown -= TbSearch_KeyDown;
            Form.TabCtrl.SelectedTabChanged -= TabCtrl_SelectedTabChanged;
        }
        protected override void FormVisible()
        {
            // Configuration tabs are built first, so the search tab is created after them.
            LoadConfigurations();

            // The search panel and tab are offered only in debug mode or to users accepted by the
            // tool check on their login.
            if (Variables.IsModeDebug || ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
            {
                Form.pnlSearch.Visible = true;

                // The name "tabSearch" is what TabCtrl_SelectedTabChanged tests to move focus into
                // the search box.
                SuperTabItem tab = Form.TabCtrl.CreateTab(Traduction.TradWord("Recherche"));
                tab.Name = "tabSearch";
                tab.AttachedControl.Controls.Add(Form.pnlSearch);

                // This multiline box receives the text produced by BtnSearch_Click.
                Form.TxtBox = new TextBoxX();
                Form.TxtBox.Multiline = true;
                Form.TxtBox.Dock = DockStyle.Fill;
                Form.TxtBox.Font = new System.Drawing.Font("tahoma", 10, System.Drawing.FontStyle.Regular);
                Form.TxtBox.ScrollBars = ScrollBars.Both;
                tab.AttachedControl.Controls.Add(Form.TxtBox);
                //Caching
                tab.AttachedControl.CreateControl();
            }
        }
        protected override void BeforeSave(CancelEventArgs e)
        {
            // Cleared first so commands queued by an earlier save attempt on the same list are not
            // run again.
            SpDatabase.dbcExecAfterLastTable.Clear();
            // Both path checks run before base.BeforeSave; if either sets e.Cancel, the base call
            // still runs but the method returns before queuing any command.
            HandleBeforeSave(ref e);
            HandleBeforeSaveShowPath(ref e);
            base.BeforeSave(e);
            if (e.Cancel)
                return;

            // ModifiedCurrent limits the selection to rows edited and not yet accepted, so
            // unchanged parameters never trigger a menu reload or commands.
            var bradavanRows = paramTable.SelectDataRows("PRM_ID in (11,110)", "", DataViewRowState.ModifiedCurrent);
            if (actionReload == false && bradavanRows.Length > 0)
                actionReload = true;
            var paramView = paramTable.SelectDataRows("PRM_ID= 11", "", DataViewRowState.ModifiedCurrent);

            for (int i = 0; i < paramView.Length; i++)
            {
                var rowParam = paramView[i];

                // Only a parameter whose old value was 0 queues the init command, with the new
                // value (or -1 if it cannot be converted): 0→5 queues a command for 5, while 3→5
                // queues nothing.
                if (rowParam[Param_Factory.OldValue].ToInt32() == 0)
                {
                    var dbc = Project_Factory.GetCommandForInitCheckedStatePart(rowParam[Param_Factory.Value].ToInt32(-1));
                    SpDatabase.dbcExecAfterLastTable.Add(dbc);
                }
            }

            // A change to either PRM_ID 110 or 111, or both, queues the plate weight update once.
            var paramInitPlateExactWeight = paramTable.SelectDataRows("PRM_ID= 110", "", DataViewRowState.ModifiedCurrent);
            var paramInitPlateExactWeightDate = paramTable.SelectDataRows("PRM_ID= 111", "", DataViewRowState.ModifiedCurrent);
            if ((paramInitPlateExactWeight.Length > 0 || paramInitPlateExactWeightDate.Length > 0))
            {
                SpDatabase.dbcExecAfterLastTable.Add(Matprofupd_Factory.UpdatePlateExactWeigth());
            }

            var paramRowBarService = paramTable.SelectDataRows("PRM_ID = 322", "", DataViewRowState.ModifiedCurrent);
            // Only the first matching row is looked at, and it must still be in the Modified
            // state.
            if (paramRowBarService.Length > 0 && paramRowBarService[0].RowState == DataRowState.Modified)
            {
                if (prjTable == null)
                    prjTable = Project_Factory.GetProjectBarre();

                if (prjTable.Count > 0)
                {
                    // The project table is added to SpDatabase only once, so repeated saves in the
                    // same session do not register it twice.
                    if (SpDatabase.Contains(prjTable) == false)
                        SpDatabase.Add(prjTable);
                    // The project name comes from PRM_STR_VAL, trimmed and upper-cased; " bar "
                    // becomes "BAR".
                    prjTable.GetFirst().COM_NAM = paramRowBarService[0]["PRM_STR_VAL"].ToString().Trim().ToUpper();
                    // The drawing and assembly update commands are queued after the name change,
                    // so they run after all tables are saved.
                    foreach (DbCommand cmd in Project_Factory.BradavanCommandUpdateDrawingAssemblyProjectBarre())
                    {
                        SpDatabase.dbcExecAfterLastTable.Add(cmd);
                    }
                }
            }
        }
        protected override void AfterSave()
        {
            base.AfterSave();
            // Raised only after a save completes, never on cancel.
            mustReloadParameters = true;
        }
        void LoadConfigurations()
        {
            var moduleId = Module_Factory.GetIdModule(module);
            // With a single company, views are chosen per user; with several companies, they are
            // chosen per company.
            if (CurrentCompany.Multi == false)
            {
                bradavanParamView = ParamView_Factory.GetByUsrId(CurrentUser.ID, moduleId, CurrentUser.IsUserSelbeRel);
            }
            else
            {
                // Modifier keys are read at the moment the form becomes visible. Ctrl alone gives
                // the same result as the normal branch; Ctrl+Shift loads the options that are not
                // visible.
                if (CurrentUser.IsUserSelbeRel && (Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift) //Paramètrage des options non visibles avec les boutons Control et Shift
                    {
                        bradavanParamView = ParamView_Factory.GetByCpyIdNotVisible(CurrentCompany.ID, CurrentCompany.Name);
                    }
                    else
                    {
                        bradavanParamView = ParamView_Factory.GetByCpyId(CurrentCompany.ID, CurrentCompany.Name, moduleId);
                    }
                }
                else
                {
                    bradavanParamView = ParamView_Factory.GetByCpyId(CurrentCompany.ID, CurrentCompany.Name, moduleId);
                }
            }

            // Every view gets a tab, but only the table of view 0 is added to SpDatabase; with an
            // empty list, paramTable stays null.
            for (int i = 0; i < bradavanParamView.Count; i++)
            {
                if (i == 0)
                {
                    paramTable = bradavanParamView[i].ParamTable;
                    SpDatabase.Add(paramTable);
                }
                BuildConfigurationTab(bradavanParamView[i]);
            }
            // Stored on the form so search and the error messages can map a company id to its
            // name.
            Form.ParamViewRowList = bradavanParamView;
        }
        void BuildConfigurationTab(ParamView_Table paramViewTable)
        {
            // One tab per company view, labelled with the company name and keyed by its id.
            SuperTabItem tab = Form.TabCtrl.CreateTab(paramViewTable.CpyNam, paramViewTable.CpyId);
            var panExplorer = new PropertyExplorer<ParamView_Row>();
            // The explorer follows the manager's isReadOnly setting.
            panExplorer.SetReadOnly(isReadOnly);
            panExplorer.Name = "pan" + paramViewTable.CpyNam;
            panExplorer.Text = "pan" + paramViewTable.CpyNam;
            panExplorer.LicenseKey = "YOUR-LICENSE-KEY";
            panExplorer.Dock = DockStyle.Left;
            // Width 730 is scaled by DpiManager; the height of 0 is irrelevant because Dock Left
            // stretches the panel vertically.
            panExplorer.Size = DpiManager.GetDefault().Get(new System.Drawing.Size(730, 0));

            panExplorer.PropertyList = paramViewTable;
            panExplorer.BuildPropertyExplorer();
            tab.AttachedControl.Controls.Add(panExplorer);
            //Caching
            tab.AttachedControl.CreateControl();
        }
        private void TabCtrl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // SelectedTab can be null when no tab is selected, so it is tested first.
            if (Form.TabCtrl.SelectedTab != null)
            {
                if (Form.TabCtrl.SelectedTab.Name == "tabSearch")
                {
                    Form.tbSearch.Select();
                    Form.tbSearch.Focus();
                }
            }
        }
        private void TbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                BtnSearch_Click(this, new EventArgs());
            }
        }
        private void BtnSearch_Click(object sender, EventArgs e)
        {
            // At least three characters are needed; "ab" does nothing. The length is counted
            // before trimming.
            if (string.IsNullOrEmpty(Form.tbSearch.Text) == false && Form.tbSearch.Text.Length > 2)
            {
                if (Form.ParamViewRowList != null && Form.ParamViewRowList.Count > 0)
                {
                    string val = string.Empty;
                    // The search text is trimmed and upper-cased once for all tables.
                    string monTexteRechercher = Form.tbSearch.Text.Trim().ToUpper();
                    foreach (ParamView_Table table in Form.ParamViewRowList)
                    {
                        List<ParamView_Row> bradavanRow = new List<ParamView_Row>();
                        foreach (ParamView_Row paramRow in table)
                            bradavanRow.Add(paramRow);
                        // val is passed back in on each call, so results for every company
                        // accumulate into one string.
                        val = FormConfiguration.SearchTextInViewTable(val, monTexteRechercher, table.CpyNam.Trim(), bradavanRow);
                    }
                    // Markers of the form <br/> in the result become line breaks, and three blank
                    // lines come before the text.
                    Form.TxtBox.Text = Environment.NewLine + Environment.NewLine + Environment.NewLine + val.Replace("<br/>", Environment.NewLine);
                }
            }
        }
        void HandleBeforeSave(ref CancelEventArgs e)
        {
            // Each valid drawing-module parameter row gives a company whose assembly folder
            // (PAR_ASS_FDR = 1) and other folder (PAR_ASS_FDR = 2) paths are then checked.
            DataRow[] paramRowsModulePath = paramTable.SelectDataRows($"PRM_MOD_ID = {(int)Module.ModDrawing} AND PRM_VLD_IN = 1", "", DataViewRowState.CurrentRows);

            if (paramRowsModulePath.Length > 0)
            {
                foreach (DataRow row in paramRowsModulePath)
                {
                    int cpyId = row[CPY_Company_Factory.CmpId].ToInt32();
                    TrackingAutoNumberPattern trackingAutoNumberPattern = row[PRM_Param_Factory.PRM_TAUTNUMPATTERN_ID].ToEnumType<TrackingAutoNumberPattern>();

                    DataRow[] drPathAssFolder = paramTable.SelectDataRows(string.Format("PAR_ASS_FDR = 1 AND PRM_CPY_ID = {0}", cpyId), "", DataViewRowState.CurrentRows);
                    // The check is made only when exactly one row matches; zero or several matches
                    // are skipped.
                    if (drPathAssFolder.Length == 1)
                    {
                        string path = drPathAssFolder[0]["PRM_STR_VAL"].ToString();
                        if (PopPathInvalidChar(cpyId, path, drPathAssFolder[0], ref e) == false)
                        {
                            // The first invalid path cancels the save and stops, so later
                            // companies are not checked.
                            e.Cancel = true;
                            return;
                        }
                    }

                    DataRow[] drPathFolder = paramTable.SelectDataRows(string.Format("PAR_ASS_FDR = 2 AND PRM_CPY_ID = {0}", cpyId), "", DataViewRowState.CurrentRows);
                    if (drPathFolder.Length == 1)
                    {
                        string path = drPathFolder[0]["PRM_STR_VAL"].ToString();
                        if (PopPathInvalidChar(cpyId, path, drPathFolder[0], ref e) == false)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }
        bool PopPathInvalidChar(int companyId, string path, DataRow drFolder, ref CancelEventArgs e)
        {
            // Every character found in Path.GetInvalidPathChars() is collected, duplicates
            // included, so the message shows each occurrence.
            List<char> invalidChar = new List<char>();
            for (int i = 0; i < path.Length; i++)
            {
                char charAsChar = path[i];
                if (Path.GetInvalidPathChars().Contains(charAsChar))
                {
                    invalidChar.Add(charAsChar);
                }
            }

            if (invalidChar.Any())
            {
                // The company name is looked up for the message only; if no view matches, a null
                // name is passed to ToTrim.
                ParamView_Table pTable = Form.ParamViewRowList.FirstOrDefault(x => x.CpyId == companyId);
                string cpyNam = pTable?.CpyNam;

                MessageBox.Show(@"Votre choix ne peut pas être appliqué car le chemin du répertoire contient un ou plusieurs caractères non autorisés." +
                                              Environment.NewLine + string.Join("", invalidChar) + Environment.NewLine +
                                              cpyNam.ToTrim() + $" - {drFolder["PAR_CAT"].ToString()} - {drFolder["PAR_SCT"].ToString()} - {drFolder["PAR_ASS_FDR"].ToString()}", "Attention", SP_Message_Image.Warning,
                                              MessageBoxButtons.OK);

                // Returning false lets the caller set e.Cancel and stop checking.
                return false;
            }
            return true;
        }

        void HandleBeforeSaveShowPath(ref CancelEventArgs e)
        {
            // The message text also carries the obsolete share path, which is extracted from it
            // further down.
            string txt = @"Le répertoire \\fileserver.example\STOCKSHARE\STOCK_STRUCTURE est obsolète. Veuillez saisir le bon chemin.";
            // All valid parameter rows of all companies are scanned, not only folder parameters.
            DataRow[] drSearchRows = paramTable.SelectDataRows($"PRM_VLD_IN = 1", "", DataViewRowState.CurrentRows);
            if (drSearchRows.Length > 0)
            {
                foreach (DataRow row in drSearchRows)
                {
                    int companyId = row[CPY_Company_Factory.CmpId].ToInt32();
                    string path = row["PRM_STR_VAL"].ToString();
                    // The obsolete path, the third word of the text, is searched for as one whole
                    // substring of the path.
                    string partCategory = txt.Split(' ')[2];

                    // Blank values are skipped before the search.
                    if (string.IsNullOrWhiteSpace(path))
                        continue;

                    // string.IndexOf(string) compares case-sensitively using the current culture,
                    // so only a path with the same casing matches.
                    if (path.IndexOf(partCategory) >= 0)
                    {
                        ParamView_Table pTable = Form.ParamViewRowList.FirstOrDefault(x => x.CpyId == companyId);
                        string cpyNam = pTable?.CpyNam;

                        // The first row containing the obsolete path cancels the save and shows
                        // one message; the loop then stops.
                        e.Cancel = true;
                        string titre = Traduction.TradWord(@"Un ou plusieurs chemins de structure stock sont obsolètes. Veuillez les modifier avant de sélectionner ok ou annuler.");
                        MessageBox.Show(
                            Traduction.TradWord(@"Votre choix ne peut pas être appliqué car le chemin du répertoire contient un chemin obsolète contient un ou plusieurs caractères non autorisés.") +
                            Environment.NewLine + string.Join(string.Empty, partCategory) + Environment.NewLine +
                            cpyNam.ToTrim() + $" - {row["PAR_CAT"].ToString()} - {row["PAR_SCT"].ToString()} - {row["PAR_ASS_FDR"].ToString()}", titre,
                            SP_Message_Image.Warning, MessageBoxButtons.OK);

                        break;
                    }
                }
            }
        }
    }
}
