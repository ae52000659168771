/*
 * Lists candidate parts in a grid and adds the rows the user selects to a fabrication job's detail
 * table. Rows arrive in one of two ways: picking a project key in ecCle0 calls LoadFabdets, which
 * binds a table straight to bsParts, or the filter panel turns its criteria into filterStringList
 * and starts the grid's automatic load, whose LoadingDataAuto handler calls LoadData. Both loaders
 * rebuild fabdetPceModels, which dgvParts_CellFormatting uses to highlight rows. The Add button, a
 * double-click or Return all run AddFabjob, which passes each selected row to
 * Fabdet_Factory.AddToFabjob, raises OnFabDetRowsUpdated with the rows that came back, and then
 * drops the selected rows from the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Filter;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part.Filter;
using Jalvavel.Edition;
using ElnoRa;
using ValvoNia.Base;
using ElnoRa.Data;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class FormAddFabDetManager : FormManager<FormAddFabDet>
    {                
        /// <summary>
        /// Some columns exist only under certain settings: colMEF_REF needs Param.Contract,
        /// colMAT_ID and colMAT_DES need Param.bPhase, colPCE_STA and colPCE_MES_WEI need
        /// Param.GestionGuid, and colCPR_Prep_DES needs both GestionGuid and bPreAssemblage.
        /// Otherwise they stay null.
        /// </summary>
        private DataGridViewColumn colMEF_REF;
        private DataGridViewColumn colCPR_REF;
        private DataGridViewColumn colCPR_Prep_DES;
        private DataGridViewColumn colPCE_ID;
        private DataGridViewColumn colPCE_REF;
        private DataGridViewColumn colPCE_DES;
        private DataGridViewColumn colPCE_STA;
        private DataGridViewColumn colMAT_ID;
        private DataGridViewColumn colMAT_DES;
        private DataGridViewColumn colPRF_ID;
        private DataGridViewColumn colPRF_DES;
        private DataGridViewColumn colPCE_LEN;
        private DataGridViewColumn colPCE_WID;
        private DataGridViewColumn colPCE_HEI;
        private DataGridViewColumn colNED_QTY;
        private DataGridViewColumn colLMF_QTY;
        private DataGridViewColumn colLMF_QTO;
        private DataGridViewColumn colPCE_MES_LEN;
        private DataGridViewColumn colPCE_MES_WID;
        private DataGridViewColumn colPCE_MES_HEI;
        private DataGridViewColumn colPCE_MES_AREA;
        private DataGridViewColumn colPCE_MES_VOL;
        private DataGridViewColumn colPCE_MES_WEI;
        private DataGridViewColumn colPCE_Arm;
        /// <summary>
        /// Detail rows already in the job. They seed the default filter criteria, decide which rows
        /// are removed under Param.bPhase, drive the model highlighting, and are passed to every
        /// AddToFabjob call.
        /// </summary>
        private Fabdet_Table fabdetTable;
        /// <summary>
        /// Passed by ref to Fabdet_Factory.AddToFabjob, so after an add this field may hold a
        /// different instance from the one the caller assigned through NestdetTable.
        /// </summary>
        private Nestdet_Table nestdetTable;
        private Fabjob_Row fabjobRow;
        /// <summary>
        /// PCE_ID values of loaded rows that have a KEYRI_ID and a matching row in fabdetTable. It
        /// is null until a GestionGuid load returns rows, and a later load that returns no rows
        /// leaves the previous list in place.
        /// </summary>
        private List<int> fabdetPceModels = null;
        private DockPanel filterPanel;
        private ConfigGeneralFilter ctrFilter;
        private PartFilter filter;
        private FilterStringList filterStringList;
        /// <summary>
        /// Set from fabjobRow.MEF_ID, with 0 given as the conversion fallback. Both loaders and
        /// AddToFabjob receive it.
        /// </summary>
        private int mefId = -1;
        public Nestdet_Table NestdetTable { get => nestdetTable; set => nestdetTable = value; }
        internal event FabDetRowsUpdatedEventHandler OnFabDetRowsUpdated;
        /// <summary>
        /// Open bounds until GetFilter finds a checked period criterion. GetFilter assigns them
        /// only in that case, so otherwise they keep their earlier values, and LoadData passes them
        /// to the part query.
        /// </summary>
        private DateTime dateStart = DateTime.MinValue;
        private DateTime dateEnd = DateTime.MaxValue;

        /// <summary>
        /// The chained constructor runs first and builds the dock panel and filter control, so
        /// fabjobRow is still null while that work happens and is only stored afterwards.
        /// </summary>
        internal FormAddFabDetManager(Fabjob_Row fabjobRow, Fabdet_Table fabdetTable) : this(ObjectExtensions.ToInt32(fabjobRow.MEF_ID, 0), fabdetTable)
        {
            this.fabjobRow = fabjobRow;
        }

        /// <summary>
        /// InitializeDockPanel has to run before InitializeFilter, because InitializeFilter places
        /// the filter control into filterPanel.DockItem.
        /// </summary>
        private FormAddFabDetManager(int mefId, Fabdet_Table fabdetTable)
        {
            this.mefId = mefId;
            this.fabdetTable = fabdetTable;
            InitializeDockPanel();
            InitializeFilter();
        }

        /// <summary>
        /// Creates every column first, then adds them to dgvParts in display order, which is not
        /// the creation order. Each optional column is added under the same Param conditions it was
        /// created under, so no null column is passed to Columns.Add.
        /// </summary>
        private void InitializeColumn()
        {
            if (Param.Contract)
            {
                colMEF_REF = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(368952), aps.aicm(368992));
                colMEF_REF.Frozen = true;
            }
            colCPR_REF = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369001), aps.aicm(369009));
            colCPR_REF.Frozen = true;
            colPCE_REF = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369017), aps.aicm(368961));
            colPCE_REF.Frozen = true;
            colPCE_ID = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(368970), aps.aicm(368978));
            colPCE_ID.Frozen = true;
            colPRF_ID = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369072), aps.aicm(369080));
            colPRF_DES = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(368983), aps.aicm(368991));
            if (Param.bPhase)
            {
                colMAT_ID = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369032), aps.aicm(369040));
                colMAT_DES = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369046), aps.aicm(369054));

            }
            colPCE_MES_LEN = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369122), aps.aicm(369129));
            colPCE_LEN = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(371722), aps.aicm(369129));
            colPCE_DES = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(369089), aps.aicm(369097));
            colPCE_MES_WID = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(372139), aps.aicm(372146));
            colPCE_WID = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(372121), aps.aicm(372146));
            colPCE_MES_HEI = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(372155), aps.aicm(368749));
            colPCE_HEI = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(368687), aps.aicm(368749));
            colPCE_MES_AREA = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(369137), aps.aicm(368978), aps.aicm(369145));
            colPCE_MES_VOL = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(369112), aps.aicm(368978), aps.aicm(369145));
            colLMF_QTY = SP_DataGridViewColumn.AddIntegerInputColumn(aps.aicm(372172), aps.aicm(371715), false);
            colNED_QTY = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(371814), aps.aicm(368978));
            colLMF_QTO = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(372098), aps.aicm(368978));
            colPCE_Arm = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(368705), aps.aicm(368978));
            if (Param.GestionGuid)
            {
                colPCE_STA = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(371837), aps.aicm(371883), true, Traduction.TradWord(aps.aicm(371895)));
                colPCE_MES_WEI = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(371853), aps.aicm(371936), true, Traduction.TradWord(aps.aicm(371931)));
            }
            if (Param.GestionGuid)
            {
                if (Param.bPreAssemblage)
                {
                    colCPR_Prep_DES = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(371557), aps.aicm(371540), true, Traduction.TradWord(aps.aicm(371111)));
                }
            }
            if (Param.Contract)
            {
                Form.dgvParts.Columns.Add(colMEF_REF);
            }
            Form.dgvParts.Columns.Add(colCPR_REF);
            Form.dgvParts.Columns.Add(colPCE_REF);
            Form.dgvParts.Columns.Add(colPCE_ID);
            if (Param.GestionGuid)
            {
                Form.dgvParts.Columns.Add(colPCE_STA);
            }
            Form.dgvParts.Columns.Add(colPRF_ID);
            Form.dgvParts.Columns.Add(colPRF_DES);
            if (Param.GestionGuid)
            {
                Form.dgvParts.Columns.Add(colPCE_MES_WEI);
            }
            if (Param.GestionGuid)
            {
                if (Param.bPreAssemblage)
                {
                    Form.dgvParts.Columns.Add(colCPR_Prep_DES);
                }
            }
            if (Param.bPhase)
            {
                Form.dgvParts.Columns.Add(colMAT_ID);
                Form.dgvParts.Columns.Add(colMAT_DES);
            }
            // The three MES dimension columns are added to the grid but hidden. The plain length,
            // width and height columns next to them stay visible.
            colPCE_MES_WID.Visible = colPCE_MES_LEN.Visible = colPCE_MES_HEI.Visible = false;
            Form.dgvParts.Columns.Add(colPCE_MES_LEN);
            Form.dgvParts.Columns.Add(colPCE_LEN);
            Form.dgvParts.Columns.Add(colPCE_DES);
            Form.dgvParts.Columns.Add(colPCE_MES_WID);
            Form.dgvParts.Columns.Add(colPCE_WID);
            Form.dgvParts.Columns.Add(colPCE_MES_HEI);
            Form.dgvParts.Columns.Add(colPCE_HEI);
            Form.dgvParts.Columns.Add(colPCE_MES_AREA);
            Form.dgvParts.Columns.Add(colPCE_MES_VOL);
            Form.dgvParts.Columns.Add(colLMF_QTY);
            // The tooling column is created and added here only; no field keeps a reference to it.
            if (Param.DisplayToolingCod)
            {
                DataGridViewColumn colCLEREF = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(371132), aps.aicm(368978));
                colCLEREF.HeaderText = Traduction.TradWord(aps.aicm(371077));
                Form.dgvParts.Columns.Add(colCLEREF);
            }
            Form.dgvParts.Columns.Add(colNED_QTY);
            Form.dgvParts.Columns.Add(colLMF_QTO);
            Form.dgvParts.Columns.Add(colPCE_Arm);
        }

        /// <summary>
        /// Loads the parts for the picked project key and binds them directly to bsParts, bypassing
        /// the filter path. A minStatus of -1 is passed when the DrawingStatus setting is off;
        /// otherwise the nesting factory supplies the minimum status for mefId.
        /// </summary>
        private void LoadFabdets(string cle)
        {
            var minStatus = (DrawingStatus)(-1);
            if (Param.DrawingStatus)
            {
                minStatus = Nesting_Factory.GetMinStatusForMefId(mefId);
            }
            Fabdet_Table dtDatasSelected = new Fabdet_Table((NormeLin.SP_DataTable)Part_Factory.GetPartForSelectMEF(cle.ToInt32(), mefId, minStatus, CurrentCompany.ID));
            dtDatasSelected.SetEditableFields(new string[] { aps.aicm(374305) });
            dtDatasSelected.AllowEdit = true;
            if (Param.bPhase)
            {
                Fabdet_Row[] fabdetRowTable = null;

                // Which select expression is used depends only on whether the first existing
                // detail row has a JOB_ID. An empty fabdetTable takes the second branch.
                if (fabdetTable.Count > 0 && !fabdetTable[0].JOB_ID.IsNullOrDbNull())
                {
                    fabdetRowTable = dtDatasSelected.Select(string.Format(aps.aicm(374284)));
                }
                else
                {
                    fabdetRowTable = dtDatasSelected.Select(string.Format(aps.aicm(374299)));
                }

                if (fabdetRowTable != null)
                {
                    // The loop walks the array returned by Select rather than the table, so rows
                    // can be removed from dtDatasSelected while it iterates.
                    foreach (Fabdet_Row row in fabdetRowTable)
                    {
                        dtDatasSelected.Remove(row);
                    }
                }
            }
            Form.bsParts.DataSource = dtDatasSelected;
            if (Param.GestionGuid)
            {
                if (dtDatasSelected != null)
                {
                    if (dtDatasSelected.Count > 0)
                    {
                        // Collects the part ids to highlight. A loaded row counts when it has a
                        // KEYRI_ID and fabdetTable has at least one row matching its PCE_ID.
                        // Distinct keeps each id once.
                        fabdetPceModels = dtDatasSelected.Where(fb => !fb.KEYRI_ID.IsNullOrDbNull() && fabdetTable.SelectDataRows(aps.aicm(375875) + fb.PCE_ID.ToInt32(0).ToString()).Length != 0).Select(fb => fb.PCE_ID.ToInt32(0)).Distinct().ToList();
                    }
                }
            }
            // Clearing the selection means AddFabjob adds nothing until the user selects rows.
            Form.dgvParts.ClearSelection();
        }

        /// <summary>
        /// Only rows whose Selected flag is set are sent to the factory, and rows for which it
        /// returns null are left out of the event list. Afterwards RemoveSelectedRows drops every
        /// selected row from the grid, including those that returned null, and the form closes once
        /// the grid is empty.
        /// </summary>
        private void AddFabjob()
        {
            List<Fabdet_Row> fabdetRowList = new List<Fabdet_Row>();

            foreach (DataGridViewRow row in Form.dgvParts.Rows)
            {
                if (row.Selected)
                {
                    Fabdet_Row fabdetRowAdd = Fabdet_Factory.AddToFabjob(mefId, fabdetTable, (Fabdet_Row)row.DataBoundItem, ref nestdetTable);
                    if (fabdetRowAdd != null)
                    {
                        fabdetRowList.Add(fabdetRowAdd);
                    }
                }
            }
            // Subscribers are notified only when at least one row was added. An empty list is
            // never raised.
            if (OnFabDetRowsUpdated != null)
            {
                if (fabdetRowList.Count > 0)
                    OnFabDetRowsUpdated(this, fabdetRowList);
            }
            Form.dgvParts.RemoveSelectedRows();
            if (Form.dgvParts.Rows.Count == 0)
            {
                Form.Close();
            }
        }

        /// <summary>
        /// The panel may dock only on the left or right and starts docked left. The size call
        /// passes the panel's current height as the width and 500 as the height.
        /// </summary>
        private void InitializeDockPanel()
        {
            filterPanel = new DockPanel(Form.barManager, aps.aicm(373701), aps.aicm(373354));
            filterPanel.Initialize(1, DevComponents.DotNetBar.eOrientation.Vertical);
            filterPanel.CanDockLeft = true;
            filterPanel.CanDockRight = true;
            filterPanel.CanDockTop = false;
            filterPanel.CanDockBottom = false;
            filterPanel.SetDockPanelSize(new Size(filterPanel.Size.Height, 500));
            filterPanel.DockLeft(null);
        }

        private void InitializeFilter()
        {
            filterPanel.DockItem.Control = CreateFilter();
            Form.barManager.GetItemBar(filterPanel.DockItem).RecalcLayout();
        }

        /// <summary>
        /// Builds the filter control only once. Later calls return the same instance without
        /// subscribing the handlers again.
        /// </summary>
        private Control CreateFilter()
        {
            if (ctrFilter == null)
            {
                ctrFilter = new ConfigGeneralFilter();
                ctrFilter.Name = aps.aicm(374486);
                ctrFilter.Dock = DockStyle.Fill;
                ctrFilter.Load += CtrFilter_Load;
                ctrFilter.ResetButtonClick += ctrFilter_ResetButtonClick;
                ctrFilter.ApplyButtonClick += ctrFilter_ApplyButtonClick;
                ctrFilter.CancelButtonClick += CtrFilter_CancelButtonClick;
                ctrFilter.SetCancelButtonText(aps.aicm(374037));
            }
            return ctrFilter;
        }

        /// <summary>
        /// Creates a new PartFilter every time the control loads, so previous criteria values are
        /// discarded. FillDefaultCriteria, FillDefaultPhaseCriteria and GetFilter all read the
        /// filter built here. The drawing status comes from the job's MEF_STA, with -1 as the
        /// fallback.
        /// </summary>
        private void CtrFilter_Load(object sender, EventArgs e)
        {
            filter = new PartFilter(CurrentCompany.ID);
            ctrFilter.SetCompany(CurrentCompany.ID);
            ctrFilter.SetDrawingStatus(fabjobRow.MEF_STA.ToEnumType<DrawingStatus>((DrawingStatus)(-1)));
            ctrFilter.LoadDataFrom(filter);
        }

        /// <summary>
        /// In both directions the grid rows are cleared. Showing the panel disables the project
        /// label and picker, fills the default criteria and runs a filtered load. Hiding it
        /// re-enables the picker and loads nothing.
        /// </summary>
        private void DisplayFilter(bool display)
        {
            filterPanel.SetVisibility(display);
            Form.barManager.GetItemBar(filterPanel.DockItem).RecalcLayout();
            Form.lblProject.Enabled = !display;
            Form.dgvParts.Rows.Clear();
            Form.ecCle0.Enabled = !display;
            if (display)
            {
                FillDefaultCriteria();
                if (Param.bPhase)
                {
                    FillDefaultPhaseCriteria();
                }
                ApplyFilter();
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            DisplayFilter(Form.btnFilter.Checked);
        }

        /// <summary>
        /// Restores the default criteria, reloads, and then disables Cancel until the next Apply or
        /// Reset enables it again.
        /// </summary>
        private void CtrFilter_CancelButtonClick(object sender, EventArgs e)
        {
            FillDefaultCriteria();            
            ApplyFilter();
            ctrFilter.CancelButtonEnabled = false;
        }

        /// <summary>
        /// After resetting, checks the profile criterion and gives it the distinct PRF_ID values of
        /// the existing detail rows. For example, rows with profiles 5, 5 and 7 add the values 5
        /// and 7. Materials are added the same way only when Materiel_FilterProfile returns true,
        /// and the drawing status criterion is limited to the job's MEF_STA. When fabdetTable is
        /// null, only the reset happens.
        /// </summary>
        private void FillDefaultCriteria()
        {
            ctrFilter.ResetCriteria();
            if (fabdetTable != null)
            {
                List<int> profileIds = fabdetTable.Select(fd => fd.PRF_ID.ToInt32(0)).Distinct().ToList();
                List<int> materialIds = fabdetTable.Select(fd => fd.MAT_ID.ToInt32(0)).Distinct().ToList();
                (filter.CriteriaList[FilterDataType.Profile] as FilterIdListCriteria).Check = true;
                var profileCriteria = (filter.CriteriaList[FilterDataType.Profile] as FilterIdListCriteria);
                profileIds.ForEach(id => profileCriteria.Values.Add(id));
                if (Materiel_FilterProfile())
                {
                    (filter.CriteriaList[FilterDataType.Material] as FilterIdListCriteria).Check = true;
                    var materialCriteria = (filter.CriteriaList[FilterDataType.Material] as FilterIdListCriteria);
                    materialIds.ForEach(id => materialCriteria.Values.Add(id));
                }
                if (Param.DrawingStatus)
                {
                    var statusCriteria = (filter.CriteriaList[FilterDataType.DrawingStatus] as FilterDrawingStatusCriteria);
                    statusCriteria.Check = true;
                    statusCriteria.Status = new DrawingStatus[] { fabjobRow.MEF_STA.ToEnumType<DrawingStatus>() }; 
                }
                ctrFilter.Reload();
            }
        }

        /// <summary>
        /// Adds the distinct FAS_ID and JOB_ID values of the existing rows to the phase and job
        /// criteria. Unlike FillDefaultCriteria, it leaves their Check flags as they are, and
        /// GetFilter only uses criteria whose Check is set.
        /// </summary>
        private void FillDefaultPhaseCriteria()
        {
            if (fabdetTable != null)
            {
                List<int> phaseIds = fabdetTable.Select(fd => fd.FAS_ID.ToInt32(0)).Distinct().ToList();
                List<int> jobIds = fabdetTable.Select(fd => fd.JOB_ID.ToInt32(0)).Distinct().ToList();
                var phaseCriteria = (filter.CriteriaList[FilterDataType.Phase] as FilterIdListCriteria);
                var jobCriteria = (filter.CriteriaList[FilterDataType.Job] as FilterIdListCriteria);
                phaseIds.ForEach(id => phaseCriteria.Values.Add(id));
                jobIds.ForEach(id => jobCriteria.Values.Add(id));
                ctrFilter.Reload();
            }
        }

        /// <summary>
        /// Returns Param.MetDistinctMaterial when any existing row has a plate profile. If that
        /// gives false and any row has a non-plate profile, it returns Param.MebDistinctMaterial
        /// instead. For example, a mix of plate and non-plate rows with MetDistinctMaterial false
        /// and MebDistinctMaterial true returns true. A null or empty table returns false.
        /// </summary>
        private bool Materiel_FilterProfile()
        {
            bool retour = false;
            if ((fabdetTable != null) && (fabdetTable.Count > 0))
            {
                if (fabdetTable.Any(fd => fd.PRF_CAT.ToEnumType<Profile_Category>().IsPlate()))
                {
                    retour = Param.MetDistinctMaterial;
                }
                if (retour == false)
                {
                    if (fabdetTable.Any(fd => !fd.PRF_CAT.ToEnumType<Profile_Category>().IsPlate()))
                    {
                        retour = Param.MebDistinctMaterial;
                    }
                }
            }
            return retour;
        }

        private void ctrFilter_ApplyButtonClick(object sender, EventArgs e)
        {
            ApplyFilter();
            ctrFilter.CancelButtonEnabled = true;
        }

        /// <summary>
        /// Only clears the grid rows; it loads nothing. Cancel is enabled so the user can return to
        /// the default criteria.
        /// </summary>
        private void ctrFilter_ResetButtonClick(object sender, EventArgs e)
        {
            Form.dgvParts.Rows.Clear();
            ctrFilter.CancelButtonEnabled = true;
        }

        /// <summary>
        /// The filter control stays disabled while the automatic load runs, so criteria cannot
        /// change in the middle of a load. The completion handler re-enables it.
        /// </summary>
        private void dgvParts_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            Form.dgvParts.Cursor = Cursors.WaitCursor;
            ctrFilter.Enabled = false;
        }

        private void dgvParts_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            Form.dgvParts.Cursor = null;
            ctrFilter.Enabled = true;
            Form.dgvParts.ClearSelection();
        }

        /// <summary>
        /// Raised by the grid during LoadDataAuto. It supplies the rows built from the current
        /// filterStringList.
        /// </summary>
        private void dgvParts_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            Fabdet_Table table = LoadData();
            e.DataSource = table;
        }

        /// <summary>
        /// The filtered counterpart of LoadFabdets. It uses filterStringList and the date bounds
        /// instead of a project key and skips the phase-based row removal. minStatus is passed by
        /// ref, so the part factory may change it.
        /// </summary>
        private Fabdet_Table LoadData()
        {
            var minStatus = (DrawingStatus)(-1);
            if (Param.DrawingStatus)
            {
                minStatus = Nesting_Factory.GetMinStatusForMefId(mefId);
            }
            Fabdet_Table dt = new Fabdet_Table((NormeLin.SP_DataTable)Part_Factory.GetPartForSelectFilter(filterStringList, mefId, dateStart, dateEnd, ref minStatus, CurrentCompany.ID));
            dt.SetEditableFields(new string[] { aps.aicm(373486) });
            dt.AllowEdit = true;
            if (Param.GestionGuid)
            {
                if (dt != null)
                {
                    if (dt.Count > 0)
                    {
                        fabdetPceModels = dt.Where(fb => !fb.KEYRI_ID.IsNullOrDbNull() && fabdetTable.SelectDataRows(aps.aicm(375888) + fb.PCE_ID.ToInt32(0).ToString()).Length != 0).Select(fb => fb.PCE_ID.ToInt32(0)).Distinct().ToList();
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds one list entry for each checked criterion that yields a non-empty fragment,
        /// wrapping each fragment in the same prefix and suffix. Criteria of any type other than
        /// the three handled here produce an empty fragment and are skipped. A checked period
        /// criterion also updates dateStart and dateEnd as a side effect.
        /// </summary>
        private FilterStringList GetFilter()
        {
            var list = new FilterStringList();
            foreach (var criteria in filter.GetCriteriaList())
            {
                if (criteria.Check)
                {
                    string filterString = string.Empty;
                    if (criteria is PartFilterIdListCriteria)
                    {
                        filterString = GetFilterString((PartFilterIdListCriteria)criteria);
                    }
                    else if (criteria is PartFilterPeriodCriteria)
                    {
                        PartFilterPeriodCriteria pc = (PartFilterPeriodCriteria)criteria;                        
                        filterString = GetFilterString(pc);
                        dateStart = pc.UseStartDate ? pc.StartDate : DateTime.MinValue;
                        dateEnd = pc.UseEndDate ? pc.EndDate : DateTime.MaxValue;                       
                    }
                    else if (criteria is PartFilterDrawingStatusCriteria)
                    {
                        PartFilterDrawingStatusCriteria dsc = (PartFilterDrawingStatusCriteria)criteria;
                        // Joins the integer values of the selected statuses with a separator. For
                        // example, two statuses give their two numbers with one separator between
                        // them.
                        filterString = aps.aicm(376743) + String.Join(aps.aicm(376515), dsc.Status.Select(ds => (int)ds)) + aps.aicm(376518);
                    }
                    if (filterString != null)
                    {
                        if (filterString.Length > 0)
                        {
                            list.Add(aps.aicm(376102) + filterString + aps.aicm(376104));                            
                        }                        
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The order matters. SaveData copies the control's values into filter, GetFilter reads
        /// filter, and LoadDataAuto then raises LoadingDataAuto, where LoadData reads the
        /// filterStringList built here.
        /// </summary>
        private void ApplyFilter()
        {
            ctrFilter.SaveData();
            filterStringList = GetFilter();
            Form.dgvParts.LoadDataAuto();
        }

        /// <summary>
        /// Emits one formatted fragment for every pair of table and id, using only the first field
        /// of each table. For example, 2 tables and 3 ids give 6 fragments with 5 separators. No
        /// ids gives an empty string, which GetFilter skips.
        /// </summary>
        private string GetFilterString(PartFilterIdListCriteria criteria)
        {
            var result = string.Empty;
            if (!criteria.Check)
            {
                return result;
            }
            foreach (var tableInfo in criteria.Tables)
            {
                foreach (var id in criteria.Values)
                {
                    if (result.Length > 0)
                    {
                        result += aps.aicm(376168);
                    }
                    result += string.Format(aps.aicm(376185), tableInfo.Name, tableInfo.Fields[0], id);
                }
            }
            return result;
        }

        /// <summary>
        /// Emits one fragment for every field of every table, choosing the format by which bounds
        /// are in use. The format for both bounds uses the field expression twice.
        /// </summary>
        private string GetFilterString(PartFilterPeriodCriteria criteria)
        {
            var result = string.Empty;
            if (!criteria.Check)
            {
                return result;
            }
            var startDate = criteria.UseStartDate;
            var endDate = criteria.UseEndDate;
            if (startDate || endDate)
            {
                foreach (var table in criteria.Tables)
                {
                    foreach (var field in table.Fields)
                    {
                        string dateFilter = string.Format(aps.aicm(376247), table.Name, field);
                        if (result.Length > 0)
                        {
                            result += aps.aicm(376200);
                        }
                        if (startDate && endDate)
                        {
                            result += string.Format(aps.aicm(376206), dateFilter, dateFilter);
                        }
                        else if (!startDate && endDate)
                        {
                            result += string.Format(aps.aicm(376313), dateFilter);
                        }
                        else if (startDate && !endDate)
                        {
                            result += string.Format(aps.aicm(376269), dateFilter);
                        }
                        else
                        {
                            // This branch cannot be reached, because the enclosing check already
                            // rules out both flags being false.
                            throw new InvalidOperationException();
                        }
                    }
                }
            }
            return result;
        }
       
        /// <summary>
        /// Detaches the binding source from its table before the base disposal runs.
        /// </summary>
        public override void Dispose()
        {
            Form.bsParts.DataSource = null;
            base.Dispose();
        }

        /// <summary>
        /// Columns are added after the base initialization, so they are built against the
        /// initialized form.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            InitializeColumn();
        }

        /// <summary>
        /// Every handler subscribed here is removed again in UnhandleEvents. Handlers on ctrFilter
        /// are attached separately in CreateFilter.
        /// </summary>
        protected override void HandleEvents()
        {
            Form.KeyDown += form_KeyDown;
            Form.btnAdd.Click += btnAdd_Click;
            Form.dgvParts.BeginLoadDataAuto += dgvParts_BeginLoadDataAuto;
            Form.dgvParts.LoadDataAutoCompleted += dgvParts_LoadDataAutoCompleted;
            Form.ecCle0.KeySelected += ecCle0_KeySelected;
            Form.btnClose.Click += btnClose_Click;
            base.HandleEvents();
            Form.btnFilter.Click += btnFilter_Click;
            Form.dgvParts.CellFormatting += dgvParts_CellFormatting;
            Form.dgvParts.LoadingDataAuto += dgvParts_LoadingDataAuto;
            Form.ecCle0.Enter += ecCle0_Enter;
            Form.dgvParts.CellDoubleClick += dgvParts_CellDoubleClick;
        }

        protected override void UnhandleEvents()
        {
            Form.KeyDown -= form_KeyDown;
            Form.ecCle0.Enter -= ecCle0_Enter;
            base.UnhandleEvents();
            Form.dgvParts.LoadDataAutoCompleted -= dgvParts_LoadDataAutoCompleted;
            Form.dgvParts.BeginLoadDataAuto -= dgvParts_BeginLoadDataAuto;
            Form.dgvParts.CellFormatting -= dgvParts_CellFormatting;
            Form.btnClose.Click -= btnClose_Click;
            Form.btnAdd.Click -= btnAdd_Click;
            Form.dgvParts.LoadingDataAuto -= dgvParts_LoadingDataAuto;
            Form.ecCle0.KeySelected -= ecCle0_KeySelected;
            Form.btnFilter.Click -= btnFilter_Click;
            Form.dgvParts.CellDoubleClick -= dgvParts_CellDoubleClick;
        }

        protected override void Trad()
        {
            Form.Text = Traduction.TradWord(Form.Text);
            base.Trad();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddFabjob();
        }

        /// <summary>
        /// Compares KeyData exactly, so Return or Escape with a modifier does nothing. Each key
        /// acts through its button only while that button is enabled.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                if (Form.btnAdd.Enabled)
                {
                    Form.btnAdd.RaiseClick();
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                if (Form.btnClose.Enabled)
                {
                    Form.btnClose.RaiseClick();
                }
            }
        }

        /// <summary>
        /// Sets the picker's query each time the field gains focus, so the list uses the company
        /// that is current at that moment.
        /// </summary>
        private void ecCle0_Enter(object sender, EventArgs e)
        {
            Form.ecCle0.Requete = Project_Factory.RequeteIdNamProjectWithoutStdProjectAndStatutNormal(CurrentCompany.ID);
        }

        /// <summary>
        /// An empty or whitespace key is ignored, and the grid keeps its current rows.
        /// </summary>
        private void ecCle0_KeySelected(object sender, KeySelectedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(e.ValeurRetourCle))
            {
                LoadFabdets(e.ValeurRetourCle);
            }
        }

        /// <summary>
        /// Colours a row's text when its NED_QTY exceeds its LMF_QTY. For example, LMF_QTY 3 and
        /// NED_QTY 5 colour the row, while an LMF_QTY that converts to the -1 fallback skips this
        /// check. A row is also coloured when its PCE_ID is in fabdetPceModels.
        /// </summary>
        private void dgvParts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if ((Form.bsParts[e.RowIndex] is Fabdet_Row))
            {
                var row = (Fabdet_Row)Form.bsParts[e.RowIndex];
                if (row != null)
                {
                    var lmfQty = row.LMF_QTY.ToInt32(-1);
                    if (lmfQty > -1)
                    {
                        if (row.NED_QTY.ToInt32(0) > lmfQty)
                        {
                            e.CellStyle.ForeColor = SystemColors.Highlight;
                        }
                    }
                    if (fabdetPceModels != null)
                    {
                        if (fabdetPceModels.Count > 0)
                        {
                            int pceId = row.PCE_ID.ToInt32(0);
                            if (fabdetPceModels.Contains(pceId))
                            {
                                e.CellStyle.ForeColor = SystemColors.Highlight;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every selected row, not only the row that was double-clicked.
        /// </summary>
        private void dgvParts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            AddFabjob();
        }

        /// <summary>
        /// Carries the non-null rows that Fabdet_Factory.AddToFabjob returned during one AddFabjob
        /// call.
        /// </summary>
        internal delegate void FabDetRowsUpdatedEventHandler(object sender, List<Fabdet_Row> fabdetRow);
    }
}
