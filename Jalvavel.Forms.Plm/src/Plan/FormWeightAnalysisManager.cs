/*
 * Drives a weight-analysis screen with up to three levels, contracts (only when Param.Contract is
 * set), projects and drawings, each shown in its own grid that is filled through the LoadDataAuto
 * event cycle. The LoadingDataAuto handlers supply each grid's data source. Contracts and projects
 * are fetched once and cached, and they share a dictionary of per-project infos keyed by COM_ID.
 * Drawings are queried again for the current project on every load. Choosing a tab loads that
 * level's grid, and moving through the contract or project binding source writes the selected name
 * onto its tab. Double-clicking a row opens a detail form that OnOpenFormLoad keys from the
 * current rows, and the context-menu buttons open a weight input dialog and reload the grid when
 * it returns OK.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class FormWeightAnalysisManager : FormStandardManager<FormWeightAnalysis>
    {
        #region Fields

        /// <summary>
        /// Contract rows cached by the first contract load and reused by every later one;
        /// CreateProjectDictionary also reads them to fill the shared dictionary.
        /// </summary>
        private Contract_Table _contracts;
        /// <summary>
        /// Project rows cached by the first project load; every later project load filters or
        /// copies this same table instead of querying again.
        /// </summary>
        private Project_Table _projects;
        /// <summary>
        /// Per-project infos keyed by COM_ID. They are built once by CreateProjectDictionary and
        /// then handed to each project's SetWeightAndSum.
        /// </summary>
        private Dictionary<int, ProjectInfos> _dico_projectInfos;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Builds the project and drawing columns unconditionally and the contract columns only in
        /// contract mode. Without contract mode it hides the contract tab and selects the project
        /// tab, so the project level becomes the top level.
        /// </summary>
        public FormWeightAnalysisManager()
        {
            CreateColumns();
            CreateColumns_Drawing();

            if (!Param.Contract)
            {
                Form.btnLevelContract.Visible = false;
                Form.spTabStrip1.SelectedTab = Form.btnLevelProject;
            }
            else
                CreateColumns_Contract();

            // Attaches each grid to its context menu bar; the PopupOpen handlers below enable or
            // disable that menu's button when it opens.
            Form.dgvProject.SetContextMenuBarAndName(Form.cmbProject);
            Form.dgvDrawing.SetContextMenuBarAndName(Form.cmbDrawing);
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Loads only the top-level grid, contracts in contract mode and projects otherwise. Lower
        /// levels load later when their tab is chosen.
        /// </summary>
        protected override void BeforeOpenAndNew()
        {
            base.BeforeOpenAndNew();

            if (!Param.Contract)
                Form.dgvProject.LoadDataAuto();
            else
                Form.dgvContract.LoadDataAuto();
        }

        /// <summary>
        /// Every subscription here has a matching unsubscription in UnhandleEvents. A handler added
        /// here must also be removed there, or it stays attached.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.spTabStrip1.SelectedTabChanged += spTabStrip1_SelectedTabChanged;
            Form.bsProject.PositionChanged += bsProject_PositionChanged;

            Form.dgvContract.BeginLoadDataAuto += dgvContract_BeginLoadDataAuto;
            Form.dgvProject.LoadDataAutoCompleted += dgvProject_LoadDataAutoCompleted;
            Form.dgvContract.LoadDataAutoCompleted += dgvContract_LoadDataAutoCompleted;
            Form.dgvDrawing.LoadDataAutoCompleted += dgvDrawing_LoadDataAutoCompleted;

            Form.bsContract.PositionChanged += bsContract_PositionChanged;
            Form.btnCmbCreateProjectInput.Click += btnCmbCreateDrawingInput_Click;
            Form.btnCmbCreateDrawingInput.Click += btnCmbCreateProjectInput_Click;

            Form.cmbProject.PopupOpen += cmbProject_PopupOpen;
            Form.cmbDrawing.PopupOpen += cmbDrawing_PopupOpen;

            Form.dgvProject.LoadingDataAuto += dgvProject_LoadingDataAuto;
            Form.dgvDrawing.LoadingDataAuto += dgvDrawing_LoadingDataAuto;
            Form.dgvContract.LoadingDataAuto += dgvContract_LoadingDataAuto;

            Form.dgvContract.CellDoubleClick += dgvContract_CellDoubleClick;
            Form.dgvDrawing.CellDoubleClick += dgvDrawing_CellDoubleClick;
            Form.dgvProject.CellDoubleClick += dgvProject_CellDoubleClick;
        }

        /// <summary>
        /// Mirrors HandleEvents one for one and removes the same 17 handlers.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.spTabStrip1.SelectedTabChanged -= spTabStrip1_SelectedTabChanged;
            Form.bsProject.PositionChanged -= bsProject_PositionChanged;

            Form.dgvContract.BeginLoadDataAuto -= dgvContract_BeginLoadDataAuto;
            Form.dgvProject.LoadDataAutoCompleted -= dgvProject_LoadDataAutoCompleted;
            Form.dgvContract.LoadDataAutoCompleted -= dgvContract_LoadDataAutoCompleted;
            Form.dgvDrawing.LoadDataAutoCompleted -= dgvDrawing_LoadDataAutoCompleted;

            Form.bsContract.PositionChanged -= bsContract_PositionChanged;
            Form.btnCmbCreateProjectInput.Click -= btnCmbCreateDrawingInput_Click;
            Form.btnCmbCreateDrawingInput.Click -= btnCmbCreateProjectInput_Click;
            Form.cmbProject.PopupOpen -= cmbProject_PopupOpen;
            Form.cmbDrawing.PopupOpen -= cmbDrawing_PopupOpen;

            Form.dgvProject.LoadingDataAuto -= dgvProject_LoadingDataAuto;
            Form.dgvDrawing.LoadingDataAuto -= dgvDrawing_LoadingDataAuto;
            Form.dgvContract.LoadingDataAuto -= dgvContract_LoadingDataAuto;
            Form.dgvContract.CellDoubleClick -= dgvContract_CellDoubleClick;
            Form.dgvDrawing.CellDoubleClick -= dgvDrawing_CellDoubleClick;
            Form.dgvProject.CellDoubleClick -= dgvProject_CellDoubleClick;
        }

        /// <summary>
        /// Passes the name and id of the current row or rows to a managed form as keys through
        /// SetCle0 and SetCle1, choosing by the exact runtime type of the form. The rows are read
        /// with an as-cast and dereferenced without a null check, so the matching binding source
        /// must have a current row when such a form loads.
        /// </summary>
        protected override void OnOpenFormLoad(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormLoad(formManager, managedForm);

            if (managedForm.GetType() == typeof(FormContractManager))
            {
                Contract_Row cntRow = Form.bsContract.Current as Contract_Row;
                managedForm.SetCle0(cntRow.CNT_NAM.ToString(), cntRow.CNT_ID.ToInt32(0));
            }
            else if (managedForm.GetType() == typeof(FormProjectManager))
            {
                Project_Row cpyRow = Form.bsProject.Current as Project_Row;
                managedForm.SetCle0(cpyRow.COM_NAM.ToString(), cpyRow.COM_ID.ToInt32(0));

            }
            else if (managedForm.GetType() == typeof(FormDrawingManager))
            {
                // A drawing form needs two keys: the project from bsProject as key 0 and the
                // drawing from bsDrawing as key 1.
                Project_Row cpyRow = Form.bsProject.Current as Project_Row;
                Drawing_Row dwgRow = Form.bsDrawing.Current as Drawing_Row;

                managedForm.SetCle0(cpyRow.COM_NAM.ToString(), cpyRow.COM_ID.ToInt32(0));
                managedForm.SetCle1(dwgRow.DWG_NAM.ToString(), dwgRow.DWG_ID.ToInt32(0));
            }
        }

        #endregion Methods

        #region Event handlers

        /// <summary>
        /// Loads the grid that belongs to the newly selected tab. Any tab other than the contract
        /// and project tabs falls to the drawing grid, which loads the drawings of the current
        /// project.
        /// </summary>
        private void spTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (Form.spTabStrip1.SelectedTab == Form.btnLevelContract)
                Form.dgvContract.LoadDataAuto();
            else if (Form.spTabStrip1.SelectedTab == Form.btnLevelProject)
                Form.dgvProject.LoadDataAuto();
            else
                Form.dgvDrawing.LoadDataAuto();
        }

        private void bsProject_PositionChanged(object sender, EventArgs e)
        {
            SetSelectedElement_ProjectLevel();
        }

        /// <summary>
        /// Disables the tab strip while contracts load so the user cannot switch levels mid-load.
        /// Only the contract grid toggles it, and dgvContract_LoadDataAutoCompleted turns it back
        /// on.
        /// </summary>
        private void dgvContract_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            Form.spTabStrip1.Enabled = false;
        }

        private void dgvProject_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // MoveFirst raises PositionChanged only if the position actually moves. Calling
            // SetSelectedElement_ProjectLevel directly also refreshes the tab label when the list
            // already stood at its first row or is empty.
            Form.bsProject.MoveFirst();
            SetSelectedElement_ProjectLevel();

            int count = Form.bsProject.Count;
            // The status text shows the number of rows now in bsProject followed by the translated
            // label.
            SetStateString($"{count.ToString()} {Traduction.TradWord("Article(s) affiché(s)")}");
        }

        private void dgvContract_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            Form.spTabStrip1.Enabled = true;
            SetStateString($"{Form.bsContract.Count.ToString()} {Traduction.TradWord("Contrat(s) Affiché(s)")}");
        }

        private void dgvDrawing_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            SetStateString($"{Form.bsDrawing.Count.ToString()} {Traduction.TradWord("Profilées(s) Affiché(s)")}");
        }

        /// <summary>
        /// Opens the weight input dialog for the current project, passing true, its COM_ID and its
        /// PART_PDS. On OK the project grid reloads; the project loader reuses the cached _projects
        /// table.
        /// </summary>
        private void btnCmbCreateProjectInput_Click(object sender, EventArgs e)
        {
            Project_Row projectRow = Form.bsProject.Current as Project_Row;
            if (projectRow != null)
            {
                using (var formInput = new FormAddReelWeightInputManager(true, projectRow.COM_ID.ToInt32(0), projectRow.PART_PDS.ToDouble(0d)))
                {
                    formInput.Load();
                    if (formInput.ShowDialog() == DialogResult.OK)
                        Form.dgvProject.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Same dialog for the current drawing, with false, its DWG_ID and its PART_PDS. On OK the
        /// drawing grid reloads, and that queries the drawings again.
        /// </summary>
        private void btnCmbCreateDrawingInput_Click(object sender, EventArgs e)
        {
            Drawing_Row drawingRow = Form.bsDrawing.Current as Drawing_Row;
            if (drawingRow != null)
            {
                using (var formInput = new FormAddReelWeightInputManager(false, drawingRow.DWG_ID.ToInt32(0), drawingRow.PART_PDS.ToDouble(0d)))
                {
                    formInput.Load();
                    if (formInput.ShowDialog() == DialogResult.OK)
                        Form.dgvDrawing.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Re-evaluated each time the project menu opens. The button is enabled only when a project
        /// row is current and its COM_ID is above zero. For example, a row with COM_ID 0 leaves it
        /// disabled.
        /// </summary>
        private void cmbProject_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            Project_Row _currentProject = Form.bsProject.Current as Project_Row;
            if (_currentProject != null)
            {
                Form.btnCmbProject.Enabled = true;

                if (_currentProject.COM_ID.ToInt32(0) <= 0)
                    Form.btnCmbProject.Enabled = false;
            }
            else
                Form.btnCmbProject.Enabled = false;
        }

        /// <summary>
        /// Same rule for the drawing menu. Its button needs a current drawing row whose COM_ID is
        /// above zero.
        /// </summary>
        private void cmbDrawing_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            Drawing_Row _currentDrawing = Form.bsDrawing.Current as Drawing_Row;
            if (_currentDrawing != null)
            {
                Form.btnCmbDrawing.Enabled = true;
                if (_currentDrawing.COM_ID.ToInt32(0) <= 0)
                    Form.btnCmbDrawing.Enabled = false;
            }
            else
                Form.btnCmbDrawing.Enabled = false;
        }

        private void dgvProject_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The first call fetches the projects, builds the dictionary and sets each project's
            // weights. _projects must be assigned before CreateProjectDictionary runs, because
            // outside contract mode the dictionary is built from that table.
            if (_projects == null)
            {
                _projects = Project_Factory.GetByCompanyWithPartWeight();
                CreateProjectDictionary();
                foreach (var project in _projects)
                    project.SetWeightAndSum(_dico_projectInfos);
            }

            List<Project_Row> projects = null;
            // In contract mode with a current contract, only projects whose CNT_ID equals that
            // contract's CNT_ID are shown. For example, a current contract with CNT_ID 7 keeps
            // only projects with CNT_ID 7. Otherwise a new list holding all cached projects is
            // returned.
            if (Param.Contract && Form.bsContract != null && Form.bsContract.Count > 0 && Form.bsContract.Current != null)
                projects = _projects.Where(a => a.CNT_ID.ToInt32(0) == (Form.bsContract.Current as Contract_Row).CNT_ID.ToInt32(0)).ToList();
            else
                projects = _projects.ToList();

            e.DataSource = projects;
        }

        private void dgvDrawing_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // Without a current project there is nothing to list, so the grid gets a null data
            // source instead of querying.
            if (Form.bsProject == null || Form.bsProject.Count == 0 || Form.bsProject.Current == null)
            {
                e.DataSource = null;
                return;
            }

            // Drawings are not cached. Each load queries the current project's drawings and then
            // makes one GetInfosForDrawing call per drawing, overwriting its PART_PDS with the
            // returned Weight.
            Drawing_Table drawings = Drawing_Factory.GetByProjectId((Form.bsProject.Current as Project_Row).COM_ID.ToInt32(0));
            if (drawings != null)
                foreach (var dwg in drawings)
                    dwg.PART_PDS = Drawing_Factory.GetInfosForDrawing(dwg.DWG_ID.ToInt32(0)).Weight;

            e.DataSource = drawings;
        }

        private void dgvContract_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // The first load fetches the current company's contracts and builds the dictionary
            // from them. Because _contracts is set first, the dictionary takes the contract
            // branch, which also fills each contract's ContractWeight.
            if (_contracts == null)
            {
                _contracts = Contract_Factory.GetByCpyId(CurrentCompany.ID, false, null);
                CreateProjectDictionary();
            }

            e.DataSource = _contracts;
        }

        /// <summary>
        /// Does nothing without a current contract row. This guard is also what keeps
        /// OnOpenFormLoad from reading a null contract row.
        /// </summary>
        private void dgvContract_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Form.bsContract == null || Form.bsContract.Count == 0 || Form.bsContract.Current == null)
                return;

            FormContractManager formContract = new FormContractManager();

            try
            {
                // The detail form gets the rights returned by Function.ReadOnlyFunction() and
                // FermetureSurAutreSaisie set to true before it opens modally.
                formContract.SetDroits(Function.ReadOnlyFunction());

                formContract.FermetureSurAutreSaisie = true;
                this.OpenModalManagedForm(formContract, true);
            }
            finally
            {
                // Disposes the detail form once the modal call returns or throws.
                if (formContract != null)
                    formContract.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as the contract double-click, opening the drawing form. Its guard checks
        /// only bsDrawing, while OnOpenFormLoad also reads the current project row.
        /// </summary>
        private void dgvDrawing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Form.bsDrawing == null || Form.bsDrawing.Count == 0 || Form.bsDrawing.Current == null)
                return;

            FormDrawingManager formDrawing = new FormDrawingManager();
            try
            {
                formDrawing.SetDroits(Function.ReadOnlyFunction());

                formDrawing.FermetureSurAutreSaisie = true;
                this.OpenModalManagedForm(formDrawing, true);
            }
            finally
            {
                if (formDrawing != null)
                    formDrawing.Dispose();
            }
        }

        /// <summary>
        /// Same pattern again for the project form, which OnOpenFormLoad keys with the current
        /// project's name and COM_ID.
        /// </summary>
        private void dgvProject_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Form.bsProject == null || Form.bsProject.Count == 0 || Form.bsProject.Current == null)
                return;

            FormProjectManager formProject = new FormProjectManager();

            try
            {
                formProject.SetDroits(Function.ReadOnlyFunction());

                formProject.FermetureSurAutreSaisie = true;
                this.OpenModalManagedForm(formProject, true);
            }
            finally
            {
                if (formProject != null)
                    formProject.Dispose();
            }
        }

        #endregion Event handlers

        #region Create Columns

        /// <summary>
        /// Builds the read-only project grid. It has a frozen details icon, text columns (the
        /// client column only when Param.GestionAffaireClient is set), theoretical and actual
        /// weight columns in Param.Unite, a purchase weight column and a progress bar column.
        /// </summary>
        private void CreateColumns()
        {
            SP_ImageColumn column = null;
            SP_100ProgressBarColumn column100 = null;
            Form.dgvProject.AllowUserToAddRows = false;
            Form.dgvProject.AllowUserToDeleteRows = false;
            Form.dgvProject.AllowUserToResizeRows = false;

            Form.dgvProject.Columns.Add(column = SP_DataGridViewColumn.AddImageColumn(
                "icoDetails",
                SP_ImageColumnType.ViewDetails,
                true,
                Traduction.TradWord("Afficher les détails")));
            column.Frozen = true;

            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "COM_NUM",
                Project_Table.TABLE_NAME,
                true,
                true,
                true));

            if (Param.GestionAffaireClient)
                Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                    "CPY_NAM_CLI",
                    Project_Table.TABLE_NAME));

            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "COM_DS1",
                Project_Table.TABLE_NAME));

            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "POURCENTAGE_FOURNITURE_999",
                Project_Table.TABLE_NAME));

            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "PERCENTGROUP",
                Project_Table.TABLE_NAME));

            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "TheoricWeight",
                Project_Table.TABLE_NAME,
                Traduction.TradWord("Poids théorique"), Param.Unite, MeasurementType.Weight,
                true));
            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "Weight",
                Project_Table.TABLE_NAME,
                Traduction.TradWord("Poids"), Param.Unite, MeasurementType.Weight,
                true));

            Form.dgvProject.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "Buy_Weight",
                Project_Table.TABLE_NAME,
                true,
                Traduction.TradWord("Poids achat")));

            // The progress bar column takes TheoricWeight as its TotalColumn and Weight as its
            // green value. Its settings are made through the column100 reference after the column
            // has been added to the grid.
            Form.dgvProject.Columns.Add(column100 = new SP_100ProgressBarColumn());
            column100.RedIfOver100 = true;
            column100.TotalColumn = "TheoricWeight";
            column100.Round = true;
            column100.MinimumWidth = 120;
            column100.ActiveTooltip = true;
            column100.TooltipType = SPTooltipMessageColumn.Value;
            ((DataGridViewColumn)column100).Name = ("PercentWeight");
            ((DataGridViewColumn)column100).HeaderText = Traduction.TradWord("Poids");
            ((DataGridViewColumn)column100).Frozen = false;

            column100.AddColumnValue(Color.Green, "Weight", Traduction.TradWord("Poids total net"));
        }

        /// <summary>
        /// Builds the contract grid with the same weight and progress-bar layout as the project
        /// grid, but bound to the contract table's name and named Contract_Weight.
        /// </summary>
        private void CreateColumns_Contract()
        {
            SP_100ProgressBarColumn column100 = null;

            Form.dgvContract.AllowUserToAddRows = false;
            Form.dgvContract.AllowUserToDeleteRows = false;
            Form.dgvContract.AllowUserToResizeRows = false;
            Form.dgvContract.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "CNT_NUM",
                NormeLin.Base.S.SQL.DAT.CON.TABLE,
                true, true, true));
            Form.dgvContract.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "CNT_DS1",
                NormeLin.Base.S.SQL.DAT.CON.TABLE,
                true, true, true));

            Form.dgvContract.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "TheoricWeight",
                NormeLin.Base.S.SQL.DAT.CON.TABLE,
                Traduction.TradWord("Poids théorique"), Param.Unite, MeasurementType.Weight,
                true));
            Form.dgvContract.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "Weight",
                NormeLin.Base.S.SQL.DAT.CON.TABLE,
                Traduction.TradWord("Poids"), Param.Unite, MeasurementType.Weight,
                true));

            Form.dgvContract.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "Buy_Weight",
                NormeLin.Base.S.SQL.DAT.CON.TABLE,
                true,
                Traduction.TradWord("Poids achat")));

            Form.dgvContract.Columns.Add(column100 = new SP_100ProgressBarColumn());
            column100.RedIfOver100 = true;
            column100.TotalColumn = "TheoricWeight";
            column100.Round = true;
            column100.MinimumWidth = 120;
            column100.ActiveTooltip = true;
            column100.TooltipType = SPTooltipMessageColumn.Value;
            ((DataGridViewColumn)column100).Name = "Contract_Weight";
            ((DataGridViewColumn)column100).HeaderText = Traduction.TradWord("Poids");
            ((DataGridViewColumn)column100).Frozen = false;

            column100.AddColumnValue(Color.Green, "Weight", Traduction.TradWord("Poids total net"));
        }

        /// <summary>
        /// Builds the drawing grid. The DWG_QTE_PDS integer input column is added and frozen only
        /// when Param.bQuantitePlan is set, so column positions after it depend on that setting.
        /// </summary>
        private void CreateColumns_Drawing()
        {
            DataGridViewColumn dataGridViewColumn = null;
            SP_100ProgressBarColumn column100 = null;
            Form.dgvDrawing.AllowUserToAddRows = false;
            Form.dgvDrawing.AllowUserToDeleteRows = false;
            Form.dgvDrawing.AllowUserToResizeRows = false;
            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "DWG_NUM",
                Drawing_Table.DefaultTableName,
                true, true, true));

            // This first Weight-bound column is headed as the theoretical weight. A second
            // Weight-bound column is added further down.
            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "Weight",
                Drawing_Table.DefaultTableName,
                Traduction.TradWord("Poids théorique"), Param.Unite, MeasurementType.Weight,
                true));

            if (Param.bQuantitePlan)
            {
                Form.dgvDrawing.Columns.Add(dataGridViewColumn = SP_DataGridViewColumn.AddIntegerInputColumn("DWG_QTE_PDS", Drawing_Table.DefaultTableName, false));
                dataGridViewColumn.Frozen = true;
            }

            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "DWG_DS1",
                Drawing_Table.DefaultTableName));

            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "DWG_INFO_1",
                Drawing_Table.DefaultTableName));
            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "DWG_INFO_2",
                Drawing_Table.DefaultTableName));

            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "DWG_INFO_3",
                Drawing_Table.DefaultTableName, false, true));
            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "PERCENTGROUP",
                Drawing_Table.DefaultTableName, false, true));
            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "DWG_FOURNITURE",
                Drawing_Table.DefaultTableName, false, true));

            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "TheoricWeight",
                Drawing_Table.DefaultTableName,
                Traduction.TradWord("Poids théorique"), Param.Unite, MeasurementType.Weight,
                true));
            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn(
                "Weight",
                Drawing_Table.DefaultTableName,
                Traduction.TradWord("Poids"), Param.Unite, MeasurementType.Weight,
                true));

            // Renames the column added just before it, the second Weight-bound measure column, to
            // "Poids total". The earlier Weight column keeps the name it was created with.
            Form.dgvDrawing.Columns[Form.dgvDrawing.Columns.Count - 1].Name = "Poids total";

            Form.dgvDrawing.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn(
                "Buy_Weight",
                Drawing_Table.DefaultTableName,
                true,
                Traduction.TradWord("Poids achat")));

            // The drawing grid's progress bar is configured like the other two and named
            // DrawingWeight.
            Form.dgvDrawing.Columns.Add(column100 = new SP_100ProgressBarColumn());
            column100.RedIfOver100 = true;
            column100.TotalColumn = "TheoricWeight";
            column100.Round = true;
            column100.MinimumWidth = 120;
            column100.ActiveTooltip = true;
            column100.TooltipType = SPTooltipMessageColumn.Value;
            ((DataGridViewColumn)column100).Name = "DrawingWeight";
            ((DataGridViewColumn)column100).HeaderText = Traduction.TradWord("Poids");
            ((DataGridViewColumn)column100).Frozen = false;

            column100.AddColumnValue(Color.Green, "Weight", Traduction.TradWord("Poids total net"));
        }

        #endregion Create Columns

        #region Méthodes privées

        /// <summary>
        /// Shows the current project's COM_NAM on the project tab, or an empty string when
        /// bsProject is missing, empty or has no current row.
        /// </summary>
        private void SetSelectedElement_ProjectLevel()
        {
            if (Form.bsProject != null && Form.bsProject.Count > 0 && Form.bsProject.Current != null)
                Form.btnLevelProject.SelectedElement = (Form.bsProject.Current as Project_Row).COM_NAM.ToString();
            else
                Form.btnLevelProject.SelectedElement = string.Empty;
        }

        /// <summary>
        /// Shows the current contract's CNT_NAM on the contract tab, or an empty string. The
        /// project tab label is cleared on every contract move, whichever branch ran.
        /// </summary>
        private void bsContract_PositionChanged(object sender, EventArgs e)
        {
            if (Param.Contract && Form.bsContract != null && Form.bsContract.Count > 0 && Form.bsContract.Current != null)
                Form.btnLevelContract.SelectedElement = (Form.bsContract.Current as Contract_Row).CNT_NAM.ToString();
            else
                Form.btnLevelContract.SelectedElement = string.Empty;
            Form.btnLevelProject.SelectedElement = string.Empty;
        }

        /// <summary>
        /// Runs its body only while the dictionary is null, so whichever level loads first decides
        /// how it is filled. The contract branch is used when contract mode is on and contracts are
        /// cached; otherwise it is built from the cached projects, and if neither table is cached
        /// it stays empty. Dictionary.Add throws on a repeated key, so two infos with the same
        /// COM_ID make the build fail.
        /// </summary>
        private void CreateProjectDictionary()
        {
            if (_dico_projectInfos == null)
            {
                _dico_projectInfos = new Dictionary<int, ProjectInfos>();
                if (Param.Contract && _contracts != null)
                {
                    foreach (var contract in _contracts)
                    {
                        // Each contract costs one query. Its ContractWeight is the sum of its
                        // projects' weights; for example, infos weighing 2.5 and 4 give 6.5.
                        List<ProjectInfos> infos = Project_Factory.GetInfosForProjectFromContract(contract.CNT_ID.ToInt32(0), false, true);
                        contract.ContractWeight = infos.Sum(p => p.Weight);
                        foreach (var infoProject in infos)
                            _dico_projectInfos.Add(infoProject.COM_ID, infoProject);
                    }
                }
                else
                {
                    if (_projects != null)
                        foreach (var project in _projects)
                        {
                            // Outside the contract branch there is one GetInfosForProject call per
                            // cached project, each result stored under the COM_ID it returns.
                            ProjectInfos info = Project_Factory.GetInfosForProject(project.COM_ID.ToInt32(0), false, false);
                            _dico_projectInfos.Add(info.COM_ID, info);
                        }
                }
            }
        }

        #endregion Méthodes privées
    }
}
