/*
 * Runs a grid screen that lists rows of a MefBuilderView_Table at one of several levels: project,
 * drawing, assembly, part and two phase levels. Six check boxes pick the level, and lookup boxes
 * plus a drawing status combo filter the rows. Level and filter changes request a reload with
 * LoadDataAuto, and three grid load events are handled here. BeginLoadDataAuto locks the UI,
 * LoadingDataAuto queries MefBuilderView_Factory with the cached filter ids and narrows the lookup
 * boxes, and LoadDataAutoCompleted swaps the table field, registers it with SpDatabase, shows the
 * level's columns and unlocks the UI. When btnScheduling is checked, a LateLoadingManager then
 * fetches period labels for the loaded ids. The level and the status filter are stored through
 * SpConfiguration and read back by the constructor.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Feedback;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Job;
using NormeLin.Plm.MefBuilder;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.MefBuilder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DrawingStatusHelper = ValvoNia.UI.DrawingStatusHelper;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.MefBuilder
{
	public partial class FormMefBuilderManager : FormStandardManager<FormMefBuilder>
	{
        /// <summary>
        /// The four usinage values are combined into a UsinageInfos in two places: BeforeSave
        /// stores it on the table, and btnWeightMefAuto_Click passes it to the weight dialog.
        /// Nothing in this class sets them.
        /// </summary>
        public bool UsinageStandard { get; set; }
        public bool UsinageTraitement { get; set; }
        public bool UsinageFinition { get; set; }
        public int UsinageAssemblage { get; set; }

        /// <summary>
        /// Config key under which the chosen level is stored as its integer value. The constructor
        /// reads it back with DefaultMefBuilderLevel as the fallback.
        /// </summary>
        public const String MefBuilderLevelConfigName = "MefBuilderLevel";
        public const MefBuilderLevel DefaultMefBuilderLevel = MefBuilderLevel.Project;
        /// <summary>
        /// Config key holding the position of the selected drawing status filter item. It is
        /// written on each selection change and read back, with 0 as the default, when the status
        /// filter is shown.
        /// </summary>
        public const String MefBuilderStatusFilterConfigName = "MefBuilderStatusFilter";

		/// <summary>
		/// Table from the last completed load. It stays registered with SpDatabase while current
		/// and is removed before being replaced. It is null until the first LoadDataAutoCompleted,
		/// so BeforeSave, UpdateIsRenameState and the scheduling code depend on a load having
		/// finished.
		/// </summary>
		private MefBuilderView_Table table;
        /// <summary>
        /// Level in effect when the screen opened. The saved grid layout is restored only while the
        /// requested level still equals it.
        /// </summary>
        private MefBuilderLevel initialMefBuilderLevel = MefBuilderLevel.Project;
        /// <summary>
        /// Level used by the next load, by the late loading and by the state string. It is changed
        /// by SetLevel and by the level check boxes.
        /// </summary>
        private MefBuilderLevel requestedMefBuilderLevel = MefBuilderLevel.Project;

        private MultiThreading multiThreadDataGridView;

        /// <summary>
        /// Selection count and summed PDS, recomputed by UpdateState for the state string.
        /// </summary>
        private int selectedCount;
		private double sumOfsPDS;
        /// <summary>
        /// Formats the weight sum in the configured unit with two decimals.
        /// </summary>
        private UnitConverter unitConverter;

        /// <summary>
        /// Text box built in code and hosted in cciDbstbMef. Its custom button applies the typed
        /// name to the selected rows.
        /// </summary>
        private SPTextBox textBoxMef;

        /// <summary>
        /// Fetches scheduling data after a load while btnScheduling is checked. Its DataRequired
        /// event is answered by lateLoadingManager_DataRequired, and the manager is disposed in
        /// BeforeClose.
        /// </summary>
        private ElnoRa.Data.Alridex.LateLoadingManager lateLoadingManager;
        /// <summary>
        /// True only while dgvMefBuilder_LoadDataAutoCompleted runs. That handler returns at once
        /// if the flag is already set. The lookup box handlers ignore value changes raised
        /// meanwhile and leave their cached ids untouched.
        /// </summary>
        private bool lateLoadLoading;

        /// <summary>
        /// Backing field of Processing. UpdateAllButtonEnable reads it directly.
        /// </summary>
        private bool processing;
        /// <summary>
        /// Distinct COM_ID values of the last queried table, used to narrow the lookup boxes'
        /// commands.
        /// </summary>
        private int[] mefBuilderIdList;
        /// <summary>
        /// Set by SetLevel while it checks and unchecks the level boxes, so
        /// RadioButton_CheckedChanged does nothing during that time.
        /// </summary>
        private bool ignoreFilters;

        /// <summary>
        /// Cached filter ids passed to MefBuilderView_Factory.GetByLevel on each load, with -1
        /// meaning no filter. The project id is read with 0 as its fallback instead, so an empty
        /// project box is cached as 0.
        /// </summary>
        private int cbProjectId = -1;
        private int cbDrawingId = -1;
        private int cbMaterialId = -1;
        private int cbProfileId = -1;
        private int cbGroupProfileId = -1;
        private int cbJobId = -1;

        /// <summary>
        /// The setter calls ProcessingChanged only when the value actually changes, so repeated
        /// sets to the same value do not refresh the buttons.
        /// </summary>
        private bool Processing
        {
            get { return processing; }
            set
            {
                if (processing != value)
                {
                    processing = value;
                    ProcessingChanged();
                }
            }
        }

		/// <summary>
		/// Setup order matters. The status items are added before their saved index is selected.
		/// The saved level is read, dropped back to Project when phases are off, kept as the
		/// initial level and applied through SetLevel before the columns are built.
		/// </summary>
		public FormMefBuilderManager()
		{
            // The scheduling button starts unchecked, so no late loading runs until the user turns
            // it on.
            form.btnScheduling.Icon = Jalvavel.Forms.Data.Properties.Resources.Function_Icon_164;
            form.btnScheduling.Checked = false;

            // Initialize controls
            lateLoadingManager = new ElnoRa.Data.Alridex.LateLoadingManager(form, true);
			// Weight formatting for the selection sum in the state string: configured unit, two
			// decimals.
			unitConverter = new UnitConverter();
			unitConverter.SP_Unite = Param.Unite;
			unitConverter.SP_Nb_Decimale = 2;
			unitConverter.SP_Type = MeasurementType.Poids;
			ignoreFilters = false;

			// Rows are neither created nor deleted from this screen, and InitDataGridView also
			// stops the grid from adding or deleting rows.
			DisableBtnDelete = true;
			DisableBtnNew = true;
			form.PnlRechercheVisible = PnlRechercheStatus.Visible;
			multiThreadDataGridView = new MultiThreading(this.form.dgvMefBuilder);
            // Both phase check boxes are shown only when phases are enabled. In that case the
            // constructor also drops a saved phase level.
            form.cbFase.Visible = Param.bPhase;
            form.cbFaseEx.Visible = Param.bPhase;

			InitializeMefInfo();

            SetTradControlException(new Object[] { form.cbiStatusFilter });
            if (Param.DrawingStatus)
            {
                // Four filter items are added in this order, and the last one groups two statuses.
                // Their positions are what MefBuilderStatusFilterConfigName stores, so reordering
                // them changes which filter a saved index selects.
                ComboBoxItem itemA = DrawingStatusHelper.GetComboBoxStatusFilter(new DrawingStatus[] { DrawingStatus.NoDrawing});
                form.cbiStatusFilter.Items.Add(itemA);
                ComboBoxItem itemB = DrawingStatusHelper.GetComboBoxStatusFilter(new DrawingStatus[] { DrawingStatus.PreliminaryDrawing });
                form.cbiStatusFilter.Items.Add(itemB);
                ComboBoxItem itemC = DrawingStatusHelper.GetComboBoxStatusFilter(new DrawingStatus[] { DrawingStatus.Approved});
                form.cbiStatusFilter.Items.Add(itemC);
                ComboBoxItem itemD = DrawingStatusHelper.GetComboBoxStatusFilter(new DrawingStatus[] { DrawingStatus.Enproduction, DrawingStatus.OldProduction });
                form.cbiStatusFilter.Items.Add(itemD);

                // Restores the saved position, or 0 when none was saved.
                form.cbiStatusFilter.SelectedIndex = SpConfiguration.GetAttribute(MefBuilderStatusFilterConfigName, true).ToInt32(0);

                form.icStatus.Visible = true;
            }
            else
            {
                form.icStatus.Visible = false;
            }

            // Get attributes
            requestedMefBuilderLevel = (MefBuilderLevel)SpConfiguration.GetAttribute(MefBuilderLevelConfigName, true).ToInt32((int)DefaultMefBuilderLevel);
            // Without phases, a saved PhaseJob or Phase level would select a hidden check box, so
            // it falls back to Project.
            if (!Param.bPhase)
            {
                if (requestedMefBuilderLevel == MefBuilderLevel.PhaseJob || requestedMefBuilderLevel == MefBuilderLevel.Phase)
                    requestedMefBuilderLevel = MefBuilderLevel.Project;
            }

            // Set mef builder level
            initialMefBuilderLevel = requestedMefBuilderLevel;
            SetLevel(requestedMefBuilderLevel);

            InitDataGridView();

            // Create default lock standard
            LockStandard = new LockStandard(Name, "");

            // Remove standard from command
            form.dbstbProject.ModeRequete = true;
            form.dbstbProject.Command = Project_Factory.GetCommandProjectWithoutStandard(CurrentCompany.ID);
        }
		
		/// <summary>
		/// On load event
		/// </summary>
		protected override void OnLoaded()
		{
			base.OnLoaded();
            // The extended phase box is labelled from the texts the other two boxes hold after
            // base.OnLoaded. For example, "Phase" and "Part" give "Phase (Part)".
            form.cbFaseEx.Text = String.Format("{0} ({1})", form.cbFase.Text, form.cbPart.Text);
		}
		
		/// <summary>
		/// Event call on form visible
		/// </summary>
		protected override void FormVisible()
		{
			// Button states are set first and the ribbon tool panel is disabled until a load
			// completes. A fresh Function is then assigned to the grid and the first load is
			// requested. Focus goes to the grid, or to ActiveControl when Focus fails.
			UpdateAllButtonEnable();
            RibbonToolPanelEnable = false;

            // Load
            Function function = new Function();
            form.dgvMefBuilder.Function = function;
            form.dgvMefBuilder.LoadDataAuto();

			if (!form.dgvMefBuilder.Focus())
				form.ActiveControl = form.dgvMefBuilder;
		}
		
        /// <summary>
        /// Before close
        /// </summary>
        protected override void BeforeClose()
        {
            // Dispose late loading manager
            if (lateLoadingManager != null)
                lateLoadingManager.Dispose();

            // Call base
            base.BeforeClose();
        }

		/// <summary>
		/// Method call before save event
		/// </summary>
		protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // Save usinages info
            UsinageInfos usinageInfos = new UsinageInfos(UsinageStandard, UsinageTraitement, UsinageFinition, UsinageAssemblage);
            // The current usinage flags are put on the table before the base save runs, and the
            // grid layout is written to configuration. table must already have been set by a
            // completed load.
            table.UsinageInfos = usinageInfos;

            // Save config
            new SP_ConfigDataGridView(form.dgvMefBuilder).SetConfig();

            // Call base
            base.BeforeSave(e);
        }

        /// <summary>
        /// Method call after save event
        /// </summary>
        protected override void AfterSave()
        {
            // The check process runs before the base AfterSave. The grid is reloaded last.
            UpdateIsRenameState();

            // Call base
            base.AfterSave();

            form.dgvMefBuilder.LoadDataAuto();
        }

        /// <summary>
        /// Event call on cancel
        /// </summary>
        protected override void Cancel()
        {
            // Passing false to ResetBindings makes bound controls re-read values without a schema
            // change. No reload is requested.
            form.bsMefBuilderView.ResetBindings(false);
        }

		/// <summary>
		/// Handle events
        /// </summary>
        protected override void HandleEvents()
        {
            // Call base
            base.HandleEvents();

            #region Filters events

            // The six level boxes share one handler, which tells them apart by sender.
            form.cbProject.CheckedChanged += new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbDrawing.CheckedChanged += new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbAssembly.CheckedChanged += new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbPart.CheckedChanged += new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbFase.CheckedChanged += new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbFaseEx.CheckedChanged += new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbiStatusFilter.SelectedIndexChanged += cbiStatusFilter_SelectedIndexChanged;

            form.btnScheduling.CheckedChanged += BtnScheduling_CheckedChanged;

            // The lookup handlers react only when the reported property is
            // Common.PropertyValeurCleInt.
            form.dbstbProject.PropertyChanged += dbstbProject_PropertyChanged;
            form.dbstbDrawing.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(dbstbDrawing_PropertyChanged);
            form.dbstbMaterial.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(dbstbMaterial_PropertyChanged);
            form.dbstbProfile.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(dbstbProfile_PropertyChanged);
            form.dbstbGroupProfile.PropertyChanged += new PropertyChangedEventHandler(dbstbGroupProfile_PropertyChanged);
            form.dbstbJob.PropertyChanged += new PropertyChangedEventHandler(dbstbJob_PropertyChanged);

            #endregion Filters events

            // Toolbar
            form.tsBtnSave.EnabledChanged += form_tsBtnSave_EnabledChanged;
            form.btnCreateMEF.Click += BtnCreateMEF_Click;

            // DataGridView
            form.dgvMefBuilder.LoadDataAutoCompleted += dgvMefBuilder_LoadDataAutoCompleted;
            form.dgvMefBuilder.CellFormatting += dgvMefBuilder_CellFormatting;
            form.dgvMefBuilder.BeginLoadDataAuto += dgvMefBuilder_BeginLoadDataAuto;
            form.dgvMefBuilder.LoadingDataAuto += dgvMefBuilder_LoadingDataAuto;
            form.dgvMefBuilder.SelectionChanged += dgvMefBuilder_SelectionChanged;
            form.btnRefresh.Click += btnRefresh_Click;
            form.btnWeightMefAuto.Click += btnWeightMefAuto_Click;
            form.btnAuto.Click += btnAuto_Click;

            // Supplies the scheduling rows when the late loading manager asks for them.
            lateLoadingManager.DataRequired += lateLoadingManager_DataRequired;
        }

		/// <summary>
		/// Unhandle events
		/// </summary>
		protected override void UnhandleEvents()
        {
            // Call base
            base.UnhandleEvents();

            #region Filters events

            // Removing with new delegate instances works because delegates compare equal when
            // their target and method match.
            form.cbProject.CheckedChanged -= new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbDrawing.CheckedChanged -= new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbAssembly.CheckedChanged -= new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbPart.CheckedChanged -= new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbFase.CheckedChanged -= new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbFaseEx.CheckedChanged -= new CheckBoxChangeEventHandler(RadioButton_CheckedChanged);
            form.cbiStatusFilter.SelectedIndexChanged -= cbiStatusFilter_SelectedIndexChanged;
            form.btnScheduling.CheckedChanged -= BtnScheduling_CheckedChanged;

            form.dbstbProject.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbstbProject_PropertyChanged);
            form.dbstbDrawing.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbstbDrawing_PropertyChanged);
            form.dbstbMaterial.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbstbMaterial_PropertyChanged);
            form.dbstbProfile.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(dbstbProfile_PropertyChanged);
            form.dbstbJob.PropertyChanged -= new PropertyChangedEventHandler(dbstbJob_PropertyChanged);
            form.dbstbGroupProfile.PropertyChanged -= new PropertyChangedEventHandler(dbstbGroupProfile_PropertyChanged);

            #endregion Filters events

            #region Toolbar events

            form.tsBtnSave.EnabledChanged -= new EventHandler(form_tsBtnSave_EnabledChanged);
            form.btnRefresh.Click -= new EventHandler(btnRefresh_Click);
            form.btnCreateMEF.Click -= BtnCreateMEF_Click;

            #endregion Toolbar event

            #region DataGridView events

            form.dgvMefBuilder.LoadDataAutoCompleted -= dgvMefBuilder_LoadDataAutoCompleted;
            form.dgvMefBuilder.CellFormatting -= dgvMefBuilder_CellFormatting;
            form.dgvMefBuilder.BeginLoadDataAuto -= dgvMefBuilder_BeginLoadDataAuto;
            form.dgvMefBuilder.LoadingDataAuto -= dgvMefBuilder_LoadingDataAuto;
            form.dgvMefBuilder.SelectionChanged -= dgvMefBuilder_SelectionChanged;
            form.btnWeightMefAuto.Click -= btnWeightMefAuto_Click;
            form.btnAuto.Click -= btnAuto_Click;

            #endregion DataGridView events

            lateLoadingManager.DataRequired -= lateLoadingManager_DataRequired;
        }

        /// <summary>
        /// Column visibility is updated before loading starts, so the progress column is hidden as
        /// soon as scheduling is turned on. Unchecking only shows the column again and requests no
        /// data.
        /// </summary>
        private void BtnScheduling_CheckedChanged(object sender, EventArgs e)
        {
            UpdateScheduling();

            if (form.btnScheduling.Checked)
            {
                // Launch late loading
                lateLoadingManager.StartLoading(table);
            }
        }

        private void UpdateScheduling()
        {
            foreach (DataGridViewColumn c in form.dgvMefBuilder.Columns)
            {
                if (c.DataPropertyName == "GDCHProgress")
                {
                    // Hidden while scheduling is on. Otherwise it is shown at the six listed
                    // levels and hidden at any level not listed, such as All.
                    c.Visible = !form.btnScheduling.Checked && (requestedMefBuilderLevel == MefBuilderLevel.Project || requestedMefBuilderLevel == MefBuilderLevel.Drawing || requestedMefBuilderLevel == MefBuilderLevel.Assembly || requestedMefBuilderLevel == MefBuilderLevel.Part || requestedMefBuilderLevel == MefBuilderLevel.Phase || requestedMefBuilderLevel == MefBuilderLevel.PhaseJob);
                }
            }
        }

        /// <summary>
        /// The level is read when the manager asks, not when loading was started. Each case takes
        /// one id per table row, with 0 for an id that cannot be read. It queries the matching
        /// FbkTypPrdScd_Factory method on the manager's connection and turns the results into rows
        /// keyed by that id. A level without a case, such as All, adds nothing.
        /// </summary>
        private void lateLoadingManager_DataRequired(object sender, ElnoRa.Data.Alridex.LateLoadingDataRequiredEventArgs e)
        {
            MefBuilderLevel level = requestedMefBuilderLevel;
            List<DataRow> rows = new List<System.Data.DataRow>();
            switch (level)
            {
                case MefBuilderLevel.Project:
                    {
                        // Update
                        foreach (DataRowView row in FbkTypPrdScd_Factory.GetSchedulingPeriodForProjects(table.Select(t => t.COM_ID.ToInt32(0)).ToList(), (ConnectionMsSql)e.Connection))
                        {
                            UpdateFbkInfo(rows, row, "PRJ_ID");
                        }

                        // Add
                        if (rows.Count > 0)
                            e.Data.Add("Scheduling", rows.CopyToDataTable().AsDataView());
                    }
                    break;
                case MefBuilderLevel.Drawing:
                    {
                        // Update
                        foreach (DataRowView row in FbkTypPrdScd_Factory.GetSchedulingPeriodForDrawings(table.Select(t => t.DWG_ID.ToInt32(0)).ToList(), (ConnectionMsSql)e.Connection))
                        {
                            UpdateFbkInfo(rows, row, "DWG_ID");
                        }

                        // Add
                        if (rows.Count > 0)
                            e.Data.Add("Scheduling", rows.CopyToDataTable().AsDataView());
                    }
                    break;
                // Assembly and Part share one query keyed by DWG_ID.
                case MefBuilderLevel.Assembly:
                case MefBuilderLevel.Part:
                    {
                        // Update
                        foreach (DataRowView row in FbkTypPrdScd_Factory.GetSchedulingPeriodForDrawingsOrProject(table.Select(t => t.DWG_ID.ToInt32(0)).ToList(), (ConnectionMsSql)e.Connection))
                        {
                            UpdateFbkInfo(rows, row, "DWG_ID");
                        }

                        // Add
                        if (rows.Count > 0)
                            e.Data.Add("Scheduling", rows.CopyToDataTable().AsDataView());
                    }
                    break;
                // Both phase levels query by JOB_ID.
                case MefBuilderLevel.PhaseJob:
                case MefBuilderLevel.Phase:
                    {
                        // Update
                        foreach (DataRowView row in FbkTypPrdScd_Factory.GetSchedulingPeriodForJobsOrPhases(table.Select(t => t.JOB_ID.ToInt32(0)).ToList(), (ConnectionMsSql)e.Connection))
                        {
                            UpdateFbkInfo(rows, row, "JOB_ID");
                        }

                        // Add
                        if (rows.Count > 0)
                            e.Data.Add("Scheduling", rows.CopyToDataTable().AsDataView());
                    }
                    break;
            }

        }

        /// <summary>
        /// Turns one query row into a new row of the table's schema that carries only the period
        /// label and the key column. The row is created with NewRow and collected in rows; it is
        /// not added to the table.
        /// </summary>
        private void UpdateFbkInfo(List<DataRow> rows, DataRowView row, string key)
        {
            // A missing or non-numeric period reads as 0. A row without a positive PERIOD_MIN, or
            // without a positive PERIOD_MAX, adds nothing.
            int periodMin = row["PERIOD_MIN"].ToInt32(0);
            int periodMax = row["PERIOD_MAX"].ToInt32(0);

            // Do not treat without period
            if (periodMin <= 0)
                return;

            // Set progress
            if (periodMax > 0)
            {
                // Get weeks number
                WeekNumber minWeekNumber = WeekNumber.GetWeekNumber(periodMin / 100, periodMin % 100);
                // Both period values are split by integer division and remainder by 100 before
                // GetWeekNumber is called. For example, 1207 gives 12 and 7.
                WeekNumber maxWeekNumber = WeekNumber.GetWeekNumber(periodMax / 100, periodMax % 100);


                // Set progress
                DataRow updateRow = table.GetTable().NewRow();

                // The label spans both week numbers. The key value is copied from the query row,
                // so each result carries the id it was looked up by.
                updateRow["GDCHPeriodLabel"] = FeedbackHelper.GetWeekPeriodLabel(minWeekNumber, maxWeekNumber);
                updateRow[key] = row[key];

                rows.Add(updateRow);
            }
        }

        /// <summary>
        /// This pattern is shared by the lookup box handlers. They ignore changes while a load is
        /// completing, read the new key with -1 for an empty box, and reload only when it differs
        /// from the cached id. For example, if the cached id is 12 and the box still holds 12,
        /// nothing happens. If the box is cleared, the id becomes -1 and a reload follows.
        /// </summary>
        private void dbstbJob_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Common.PropertyValeurCleInt)
            {
                if (lateLoadLoading)
                    return;

                int id = cbJobId;
                cbJobId = -1;
                cbJobId = form.dbstbJob.ValeurCleInt.ToInt32(-1);
                if (id != cbJobId)
                {
                    // The reload uses the updated cbJobId through dgvMefBuilder_LoadingDataAuto.
                    form.dgvMefBuilder.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Same pattern as dbstbJob_PropertyChanged, for the drawing filter.
        /// </summary>
        private void dbstbDrawing_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Common.PropertyValeurCleInt)
            {
                if (lateLoadLoading)
                    return;

                int id = cbDrawingId;
                cbDrawingId = -1;
                cbDrawingId = form.dbstbDrawing.ValeurCleInt.ToInt32(-1);
                if (id != cbDrawingId)
                {
                    form.dgvMefBuilder.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Same pattern, for the material filter.
        /// </summary>
        private void dbstbMaterial_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Common.PropertyValeurCleInt)
            {
                if (lateLoadLoading)
                    return;

                int id = cbMaterialId;
                cbMaterialId = -1;
                cbMaterialId = form.dbstbMaterial.ValeurCleInt.ToInt32(-1);
                if (id != cbMaterialId)
                {
                    form.dgvMefBuilder.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Same pattern, for the profile filter.
        /// </summary>
        private void dbstbProfile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Common.PropertyValeurCleInt)
            {
                if (lateLoadLoading)
                    return;

                int id = cbProfileId;
                cbProfileId = -1;
                cbProfileId = form.dbstbProfile.ValeurCleInt.ToInt32(-1);
                if (id != cbProfileId)
                {
                    form.dgvMefBuilder.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Same pattern, for the group profile filter.
        /// </summary>
        private void dbstbGroupProfile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Common.PropertyValeurCleInt)
            {
                if (lateLoadLoading)
                    return;

                int id = cbGroupProfileId;
                cbGroupProfileId = -1;
                cbGroupProfileId = form.dbstbGroupProfile.ValeurCleInt.ToInt32(-1);
                if (id != cbGroupProfileId)
                {
                    form.dgvMefBuilder.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Stores the position of the chosen item, which the constructor applies as SelectedIndex
        /// on the next opening, then reloads with the new status filter. IndexOf gives -1 when
        /// nothing is selected.
        /// </summary>
        private void cbiStatusFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            SpConfiguration.SetAttribute(MefBuilderStatusFilterConfigName, form.cbiStatusFilter.Items.IndexOf(form.cbiStatusFilter.SelectedItem).ToString(), true);
            form.dgvMefBuilder.LoadDataAuto();
        }

        /// <summary>
        /// Refesh event
        /// </summary>
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            form.dgvMefBuilder.LoadDataAuto();
        }

        /// <summary>
        /// Unlike the other lookup handlers, this one reads an empty project box as 0. A project
        /// change also clears the drawing, profile and material boxes and their cached ids, so none
        /// of those filters carries into the reload. Job and group profile are kept.
        /// </summary>
        private void dbstbProject_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Common.PropertyValeurCleInt)
            {
                if (lateLoadLoading)
                    return;

                int id = cbProjectId;
                cbProjectId = -1;
                cbProjectId = form.dbstbProject.ValeurCleInt.ToInt32(0);
                if (id != cbProjectId)
                {
                    form.dbstbDrawing.ValeurCleInt = -1;
                    form.dbstbProfile.ValeurCleInt = -1;
                    form.dbstbMaterial.ValeurCleInt = -1;
                    cbDrawingId = -1;
                    cbProfileId = -1;
                    cbMaterialId = -1;
                    form.dgvMefBuilder.LoadDataAuto();
                }
            }
        }

        /// <summary>
        /// Called from the Processing setter, so starting or ending a load refreshes the button
        /// states.
        /// </summary>
        private void ProcessingChanged()
        {
            UpdateAllButtonEnable();
        }

        private void form_tsBtnSave_EnabledChanged(object sender, EventArgs e)
		{
            UpdateAllButtonEnable();
		}
		
		/// <summary>
		/// The refresh and weight buttons and both check box containers are enabled only when
		/// saving is enabled, the screen is not read-only and no load is in progress. UpdateState
		/// also sets btnWeightMefAuto from the selection, so that button follows whichever of the
		/// two ran last.
		/// </summary>
		void UpdateAllButtonEnable()
		{
            form.btnRefresh.Enabled = form.tsBtnSave.Enabled && !isReadOnly && !processing;
            form.btnWeightMefAuto.Enabled = form.tsBtnSave.Enabled && !isReadOnly && !processing;
            form.CheckBoxContainer1.Enabled = form.tsBtnSave.Enabled && !isReadOnly && !processing;
            form.CheckBoxContainer2.Enabled = form.tsBtnSave.Enabled && !isReadOnly && !processing;
		}
		
		/// <summary>
		/// Initialize Data GrifView
		/// </summary>
		private void InitDataGridView()
		{
			// LoadDataAutoCompleted hides every column added here and shows some of them again by
			// name. Those names must match the lists in that handler.
			form.dgvMefBuilder.AllowUserToAddRows = false;
			form.dgvMefBuilder.AllowUserToResizeRows = false;
			form.dgvMefBuilder.AllowUserToDeleteRows = false;

            // Project
            form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PRJ_NAM", "PRJ_NAM", true));

            // Drawing
            form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DWG_NAM", "DWG_NAM", true));

            // Part
            form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_NAM", "PART_NAM", true));

            // Assembly and fase
            if (Param.bPhase)
			{
                // These columns exist only with phases. Without them there is no ASS_NAM column,
                // and the level lists that name it skip it through the null check in
                // LoadDataAutoCompleted.
                form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ASS_NAM", "ASS_NAM", true));
				form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("FASE_QTY", "PART_FASE_QTY", true));
				form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_FASE_NAM", "FASE_NAM", true));
				form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("FASE_NAM", "FASE_NAM", true));
				DataGridViewColumn fase = form.dgvMefBuilder.Columns["FASE_NAM"];
				// Headers are combined after both columns exist. FASE_NAM gets PART_FASE_NAM's
				// header in brackets and FASE_QTY gets ASS_NAM's, so "Phase" and "Part" give
				// "Phase (Part)".
				fase.HeaderText = fase.HeaderText + " (" + form.dgvMefBuilder.Columns["PART_FASE_NAM"].HeaderText + ")";
				DataGridViewColumn faseQty = form.dgvMefBuilder.Columns["FASE_QTY"];
				faseQty.HeaderText = faseQty.HeaderText + " (" + form.dgvMefBuilder.Columns["ASS_NAM"].HeaderText + ")";
			}

            // GUID
            if (Param.GestionGuid)
            {
                // Both GUID columns exist only when GUID management is on.
                form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DWG_GUI", "DWG_GUI", true, Traduction.TradWord("GUID")));
            }

            // Phase
            form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PHA_NAM", "PHA_NAM", true));

            // Mark
			form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DWG_PSN", "DWG_PSN", true));

            // Indice
            form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("DWG_IND", "DWG_IND", true));
            form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_IND", "PART_IND", true));

            // Part GUID
            if (Param.GestionGuid)
            {
                form.dgvMefBuilder.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PART_GUI", "PART_GUI", true, Traduction.TradWord("GUID")));
            }

            // Qty
            IntegerInputColumn partQty = new IntegerInputColumn();
			// Quantity edits accept no value below 0.
			partQty.MinValue = 0;
			partQty.Name = "PART_QTY";
			partQty.DataPropertyName = "PART_QTY";
			partQty.HeaderText = Traduction.TradWord("Qté");
			form.dgvMefBuilder.Columns.Add(partQty);
            // The extra user quantity column is added with "Qté" as its first argument. The Part
            // level column list refers to that name when tooling codes are displayed.
            if (Param.DisplayToolingCod)
            {
                DataGridViewColumn userpart_qty = SP_DataGridViewColumn.AddTextBoxColumn("Qté", "PART_USER_QTY", true);
                userpart_qty.HeaderText = Traduction.TradWord("userpart_qty");
                form.dgvMefBuilder.Columns.Add(userpart_qty);
            }
            
			// Alias
			SPTextBoxMesureColumn prb_Pds_Unitaire = new SPTextBoxMesureColumn();
			prb_Pds_Unitaire.Unite = Param.Unite;
			prb_Pds_Unitaire.Type = MeasurementType.Poids;
            prb_Pds_Unitaire.ReadOnly = true;
			prb_Pds_Unitaire.Name = "GBLWeigth";
			prb_Pds_Unitaire.DataPropertyName = "GBLWeigth";
			prb_Pds_Unitaire.HeaderText = Traduction.TradWord("Poids Unitaire");
			form.dgvMefBuilder.Columns.Add(prb_Pds_Unitaire);

            // The time column is added only when a production priority mode is active.
            if (Param.ProdPriorityMode != ProdPriorityMode.None)
            {
                DataGridViewTextBoxColumn time = new DataGridViewTextBoxColumn();
                time.ReadOnly = true;
                time.Name = "TimeWithExchange";
                time.DataPropertyName = "TimeWithExchange";
                time.HeaderText = Traduction.TradWord("Time with exchange");
                form.dgvMefBuilder.Columns.Add(time);
            }

            // PDS is the value that UpdateState sums into the selection weight.
            DataGridViewColumn pds = SP_DataGridViewColumn.AddTextBoxColumn("PDS", "PDS", false);
            form.dgvMefBuilder.Columns.Add(pds);

			DataGridViewTextBoxColumn mtwCod = SP_DataGridViewColumn.AddTextBoxColumn("COD_MTW", "", true);
            form.dgvMefBuilder.Columns.Add(mtwCod);
            DataGridViewTextBoxColumn trtCod = SP_DataGridViewColumn.AddTextBoxColumn("COD_TRT", "COD_TRT", true);
            form.dgvMefBuilder.Columns.Add(trtCod);

            DateTimeColumn mef_dat = new DateTimeColumn();
			mef_dat.ReadOnly = true;
			mef_dat.Name = "MEF_DAT";
			mef_dat.DataPropertyName = "MEF_DAT";
			mef_dat.HeaderText = Traduction.TradWord("Mef lastUpDat");
			mef_dat.Width = 150;
			// Both date columns use the current culture's short date pattern.
			mef_dat.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			form.dgvMefBuilder.Columns.Add(mef_dat);
			
			DateTimeColumn mef_sta_dat = new DateTimeColumn();
			mef_sta_dat.ReadOnly = true;
			mef_sta_dat.Name = "MEF_STA_DAT";
			mef_sta_dat.DataPropertyName = "MEF_STA_DAT";
			mef_sta_dat.HeaderText = Traduction.TradWord("Date dupliquée");
			mef_sta_dat.Width = 150;
			mef_sta_dat.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
			form.dgvMefBuilder.Columns.Add(mef_sta_dat);

			DataGridViewTextBoxColumn laqCode = SP_DataGridViewColumn.AddTextBoxColumn("LAQ_COD", "", true);
			laqCode.HeaderText = Traduction.TradWord("Laquage");
			laqCode.DataPropertyName = "LAQ_COD";
			form.dgvMefBuilder.Columns.Add(laqCode);
			
            DataGridViewTextBoxColumn mef_color = SP_DataGridViewColumn.AddTextBoxColumn("MEF_COLOR", "", true);
            mef_color.HeaderText = Traduction.TradWord("MEF Color");
            mef_color.DataPropertyName = "MEF_COLOR";
			form.dgvMefBuilder.Columns.Add(mef_color);

			DataGridViewTextBoxColumn matNam = SP_DataGridViewColumn.AddTextBoxColumn("MAT_NAM", "MAT_NAM", true);
			matNam.HeaderText = Traduction.TradWord("Material");
			matNam.DataPropertyName = "MAT_NAM";
			matNam.Name = "MAT_NAM";
			form.dgvMefBuilder.Columns.Add(matNam);

			DataGridViewTextBoxColumn grfCod = SP_DataGridViewColumn.AddTextBoxColumn("GRF_COD", "PRF_NAM", true);
			grfCod.HeaderText = Traduction.TradWord("Profile");
			grfCod.DataPropertyName = "GRF_COD";
			grfCod.Name = "GRF_COD";
			form.dgvMefBuilder.Columns.Add(grfCod);

			DataGridViewTextBoxColumn mefNam = SP_DataGridViewColumn.AddTextBoxColumn("MEF_NAM", "MEF_NAM", true);
			mefNam.HeaderText = Traduction.TradWord("Mef name");
			mefNam.DataPropertyName = "MEF_NAM";
			mefNam.Name = "MEF_NAM";
			form.dgvMefBuilder.Columns.Add(mefNam);

			DataGridViewTextBoxColumn mefNamFather = SP_DataGridViewColumn.AddTextBoxColumn("MEF_NAM_FATHER", "MEF_NAM_FATHER", true);
			mefNamFather.HeaderText = Traduction.TradWord("Mef name father");
			mefNamFather.DataPropertyName = "MEF_NAM_FATHER";
			mefNamFather.Name = "MEF_NAM_FATHER";
			form.dgvMefBuilder.Columns.Add(mefNamFather);

			DataGridViewTextBoxColumn serialLaseActe = SP_DataGridViewColumn.AddTextBoxColumn("SERIAL_LASE_ACE", "SERIAL_LASE_ACE", true);
			serialLaseActe.HeaderText = Traduction.TradWord("Serial las ace");
			serialLaseActe.DataPropertyName = "SERIAL_LASE_ACE";
			serialLaseActe.Name = "SERIAL_LASE_ACE";
			serialLaseActe.Width = 110;
            // Hidden from the start, and no level list in LoadDataAutoCompleted names it.
            serialLaseActe.Visible = false;
			form.dgvMefBuilder.Columns.Add(serialLaseActe);
			form.dgvMefBuilder.SaveConfig = true;
		}
		
        /// <summary>
        /// Initialize from level
        /// </summary>
        /// <param name="mefBuilderLevel"></param>
        private void SetLevel(MefBuilderLevel mefBuilderLevel)
        {
            // ignoreFilters blocks RadioButton_CheckedChanged while the boxes are set below, so
            // that handler neither reloads nor writes the level to config. Unlike the handler, the
            // Project, Drawing, Assembly and Part cases leave the project, profile, material and
            // multi-profile groups as they are.
            ignoreFilters = true;
            requestedMefBuilderLevel = mefBuilderLevel;

            switch (mefBuilderLevel)
            {
                case MefBuilderLevel.Project:
                    form.cbProject.Checked = true;
                    form.cbAssembly.Checked = false;
                    form.cbFase.Checked = false;
                    form.cbFaseEx.Checked = false;
                    form.grpFilterDrawing.Enabled = false;
                    form.grpFilterJob.Enabled = false;
                    form.cbDrawing.Checked = false;
                    form.cbPart.Checked = false;
                    break;
                case MefBuilderLevel.Drawing:
                    form.cbProject.Checked = false;
                    form.cbAssembly.Checked = false;
                    form.cbFase.Checked = false;
                    form.cbFaseEx.Checked = false;
                    form.grpFilterDrawing.Enabled = true;
                    form.grpFilterJob.Enabled = false;
                    form.cbDrawing.Checked = true;
                    form.cbPart.Checked = false;
                    break;
                case MefBuilderLevel.Assembly:
                    form.cbProject.Checked = false;
                    form.cbDrawing.Checked = false;
                    form.cbAssembly.Checked = true;
                    form.cbPart.Checked = false;
                    form.cbFase.Checked = false;
                    form.cbFaseEx.Checked = false;
                    form.grpFilterDrawing.Enabled = true;
                    form.grpFilterJob.Enabled = false;
                    break;
                case MefBuilderLevel.Part:
                    form.cbProject.Checked = false;
                    form.cbDrawing.Checked = false;
                    form.cbAssembly.Checked = false;
                    form.cbPart.Checked = true;
                    form.cbFase.Checked = false;
                    form.cbFaseEx.Checked = false;
                    form.grpFilterDrawing.Enabled = true;
                    form.grpFilterJob.Enabled = false;
                    break;
                case MefBuilderLevel.PhaseJob:
                    form.cbProject.Checked = false;
                    form.cbDrawing.Checked = false;
                    form.cbFase.Checked = true;
                    form.cbFaseEx.Checked = false;
                    form.grpFilterDrawing.Enabled = false;
                    form.grpFilterProfile.Enabled = false;
                    form.grpFilterJob.Enabled = true;
                    form.grpFilterProject.Enabled = true;
                    form.grpFilterMaterial.Enabled = false;
                    form.grpFilterMultiProfile.Enabled = false;
                    form.cbAssembly.Checked = false;
                    form.cbPart.Checked = false;
                    break;
                case MefBuilderLevel.Phase:
                    form.cbProject.Checked = false;
                    form.cbDrawing.Checked = false;
                    form.cbAssembly.Checked = false;
                    form.cbPart.Checked = false;
                    form.cbFase.Checked = false;
                    form.cbFaseEx.Checked = true;
                    form.grpFilterDrawing.Enabled = true;
                    form.grpFilterProject.Enabled = true;
                    form.grpFilterProfile.Enabled = true;
                    form.grpFilterMultiProfile.Enabled = true;
                    form.grpFilterMaterial.Enabled = true;
                    form.grpFilterJob.Enabled = true;
                    break;
            }

            // The lookup boxes follow their groups' enabled state, as at the end of
            // RadioButton_CheckedChanged.
            form.dbstbDrawing.Enabled = form.grpFilterDrawing.Enabled;
            form.dbstbMaterial.Enabled = form.grpFilterMaterial.Enabled;
            form.dbstbProfile.Enabled = form.grpFilterProfile.Enabled;
            form.dbstbJob.Enabled = form.grpFilterJob.Enabled;

            ignoreFilters = false;
        }
		
        #region Filter events

		/// <summary>
		/// Starts with every filter group enabled except the job group. The box that was checked
		/// then sets its level, unchecks the other boxes, adjusts the groups and reloads.
		/// </summary>
		private void RadioButton_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
		{
            if (!ignoreFilters)
            {
                form.grpFilterDrawing.Enabled = true;
                form.grpFilterProject.Enabled = true;
                form.grpFilterProfile.Enabled = true;
                form.grpFilterMultiProfile.Enabled = true;
                form.grpFilterMaterial.Enabled = true;
                form.grpFilterJob.Enabled = false;

                if (sender == form.cbProject)
                {
                    if (form.cbProject.Checked)
                    {
                        requestedMefBuilderLevel = MefBuilderLevel.Project;
                        form.cbAssembly.Checked = false;
                        form.cbPart.Checked = false;
                        // At project level the drawing filter is disabled and cleared together
                        // with its cached id.
                        form.grpFilterDrawing.Enabled = false;
                        form.cbFase.Checked = false;
                        form.cbFaseEx.Checked = false;
                        cbDrawingId = -1;
                        form.dbstbDrawing.ValeurCleInt = -1;
                        form.dgvMefBuilder.LoadDataAuto();
                    }
                }
                else if (sender == form.cbDrawing)
                {
                    if (form.cbDrawing.Checked)
                    {
                        requestedMefBuilderLevel = MefBuilderLevel.Drawing;
                        form.cbAssembly.Checked = false;
                        form.cbPart.Checked = false;
                        form.cbFase.Checked = false;
                        form.cbFaseEx.Checked = false;
                        form.grpFilterDrawing.Enabled = true;
                        form.dgvMefBuilder.LoadDataAuto();
                    }
                }
                else if (sender == form.cbAssembly)
                {
                    if (form.cbAssembly.Checked)
                    {
                        requestedMefBuilderLevel = MefBuilderLevel.Assembly;
                        form.cbProject.Checked = false;
                        form.cbDrawing.Checked = false;
                        form.cbFase.Checked = false;
                        form.cbFaseEx.Checked = false;
                        form.grpFilterDrawing.Enabled = true;
                        form.dgvMefBuilder.LoadDataAuto();
                    }
                }
                else if (sender == form.cbPart)
                {
                    if (form.cbPart.Checked)
                    {
                        requestedMefBuilderLevel = MefBuilderLevel.Part;
                        form.cbProject.Checked = false;
                        form.cbDrawing.Checked = false;
                        form.cbFase.Checked = false;
                        form.cbFaseEx.Checked = false;
                        form.grpFilterDrawing.Enabled = true;
                        form.dgvMefBuilder.LoadDataAuto();
                    }
                }
                else if (sender == form.cbFase)
                {
                    if (form.cbFase.Checked)
                    {
                        // The phase-job level leaves only the job and project filter groups
                        // enabled.
                        requestedMefBuilderLevel = MefBuilderLevel.PhaseJob;
                        form.cbProject.Checked = false;
                        form.cbDrawing.Checked = false;
                        form.cbAssembly.Checked = false;
                        form.cbPart.Checked = false;
                        form.cbFaseEx.Checked = false;
                        form.grpFilterDrawing.Enabled = false;
                        form.grpFilterProfile.Enabled = false;
                        form.grpFilterMultiProfile.Enabled = false;
                        form.grpFilterMaterial.Enabled = false;
                        form.grpFilterJob.Enabled = true;
                        form.dgvMefBuilder.LoadDataAuto();
                    }
                }
                else if (sender == form.cbFaseEx)
                {
                    if (form.cbFaseEx.Checked)
                    {
                        // The extended phase level enables every filter group.
                        requestedMefBuilderLevel = MefBuilderLevel.Phase;
                        form.cbProject.Checked = false;
                        form.cbDrawing.Checked = false;
                        form.cbAssembly.Checked = false;
                        form.cbPart.Checked = false;
                        form.cbFase.Checked = false;
                        form.grpFilterDrawing.Enabled = true;
                        form.grpFilterProfile.Enabled = true;
                        form.grpFilterMultiProfile.Enabled = true;
                        form.grpFilterMaterial.Enabled = true;
                        form.grpFilterJob.Enabled = true;
                        form.dgvMefBuilder.LoadDataAuto();
                    }
                }

                // Saved for any event that gets past the ignoreFilters check. This includes a box
                // being unchecked: then no branch applies, the level is unchanged and the groups
                // keep the defaults set above.
                SpConfiguration.SetAttribute(MefBuilderLevelConfigName, ((int)requestedMefBuilderLevel).ToString(), true);

                // The table keeps the level too, and Table_INamedMefBuidlerRequired passes it on.
                // table is null before the first completed load.
                if (table != null)
                    table.MefBuilderLevel = requestedMefBuilderLevel;

                form.dbstbDrawing.Enabled = form.grpFilterDrawing.Enabled;
                form.dbstbMaterial.Enabled = form.grpFilterMaterial.Enabled;
                form.dbstbProfile.Enabled = form.grpFilterProfile.Enabled;
                form.dbstbJob.Enabled = form.grpFilterJob.Enabled;
            }
		}

        #endregion Filter events
			
        private void BtnCreateMEF_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Automatic weight feature
        /// </summary>
        private void btnWeightMefAuto_Click(object sender, System.EventArgs e)
        {
            // The UI is locked and list change events are muted while the modal dialog works on
            // the data.
            DisableDataGridViewLoadAutoEvent();

            MefBuilderView_Table mefBuilderViewTable = null;
            // Only the Part level hands the current table to the dialog; other levels pass null.
            // The cached project, drawing, profile and material ids are passed along.
            if (requestedMefBuilderLevel == MefBuilderLevel.Part)
                mefBuilderViewTable = form.bsMefBuilderView.DataSource as MefBuilderView_Table;

            UsinageInfos usinageInfos = new UsinageInfos(UsinageStandard, UsinageTraitement, UsinageFinition, UsinageAssemblage);
            FormWeightMefBuilderManager formAutoWeight = new FormWeightMefBuilderManager(mefBuilderViewTable, usinageInfos, cbProjectId, cbDrawingId, this.cbProfileId, this.cbMaterialId);
            formAutoWeight.Load();
            DialogResult result = formAutoWeight.ShowDialog();

            // Unlocks the UI, and reloads only on OK.
            EnableDataGridViewLoadAutoEvent(result);
        }

        private void DisableDataGridViewLoadAutoEvent()
        {
            form.bar1.Enabled = false;
            // With RaiseListChangedEvents off, the binding source stops telling the grid about
            // list changes made in the meantime.
            form.bsMefBuilderView.RaiseListChangedEvents = false;
            this.RibbonToolPanelEnable = false;
            form.tsButtonBar.Enabled = false;
        }

        private void EnableDataGridViewLoadAutoEvent(DialogResult result)
        {
            // Events are turned back on before ResetBindings, because the list reset it raises
            // would otherwise be suppressed. On any result other than OK the grid is neither reset
            // nor reloaded.
            form.bsMefBuilderView.RaiseListChangedEvents = true;

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // The wait animation is on only around the reset and the reload.
                form.dgvMefBuilder.EnableWaitAnim = true;
                form.bsMefBuilderView.ResetBindings(false);
                form.dgvMefBuilder.LoadDataAuto();
                form.dgvMefBuilder.EnableWaitAnim = false;
            }

            form.tsButtonBar.Enabled = true;
            form.bar1.Enabled = true;
            this.RibbonToolPanelEnable = true;
        }

        /// <summary>
        /// DataGridView selection changed event
        /// </summary>
        private void dgvMefBuilder_SelectionChanged(object sender, System.EventArgs e)
        {
            UpdateState();
        }

        void UpdateState()
        {
            // Counts the selected rows and sums their PDS. Each selected row must be bound to a
            // MefBuilderView_Row, otherwise InvalidCastException is thrown.
            selectedCount = form.dgvMefBuilder.SelectedRow.Count;

            // Both actions need at least one selected row. With zero rows the sum stays 0.
            form.btnCreateMEF.Enabled = selectedCount > 0;
            form.btnWeightMefAuto.Enabled = selectedCount > 0;

            sumOfsPDS = 0;
            for (int i = 0; i < selectedCount; i++)
            {
                MefBuilderView_Row row = form.dgvMefBuilder.SelectedRow[i].DataBoundItem as MefBuilderView_Row;
                if (row != null)
                {
                    // For example, two rows with PDS 12.5 and 7.5 give 20, which SetVal formats
                    // with two decimals.
                    sumOfsPDS += Convert.ToDouble(row.PDS);
                }
                else
                    throw new InvalidCastException();
            }

            string selectionLabel = string.Empty;
            // The first label names the level. Part, both phase levels and any other level share
            // one label.
            switch (requestedMefBuilderLevel)
            {
                case MefBuilderLevel.Project:
                    selectionLabel = Traduction.TradWord("Projet");
                    break;
                case MefBuilderLevel.Drawing:
                    selectionLabel = Traduction.TradWord("Plan");
                    break;
                case MefBuilderLevel.Assembly:
                    selectionLabel = Traduction.TradWord("Ensemble");
                    break;
                case MefBuilderLevel.Part:
                case MefBuilderLevel.Phase:
                case MefBuilderLevel.PhaseJob:
                default:
                    selectionLabel = Traduction.TradWord("Element");
                    break;
            }

            // Rows.Count is every grid row, not just the selected ones. At Drawing level with 40
            // rows and 2 selected, the pieces read label : 40, Sélection : 2, and Poids : followed
            // by the sum and unit. The labels are translated and the pieces are joined by four
            // spaces.
            string labelNumberOfRows = selectionLabel + " : " + form.dgvMefBuilder.Rows.Count;
            string labelSeelctedRows = Traduction.TradWord("Sélection") + " : " + selectedCount;
            string labelSumOfPds = Traduction.TradWord("Poids") + " : " + unitConverter.SetVal(sumOfsPDS) + " " + Traduction.TradWord(unitConverter.sLibUnit());

            string state = labelNumberOfRows + "    " + labelSeelctedRows + "    " + labelSumOfPds;
            base.SetStateString(state);
        }

        /// <summary>
        /// Initialize text box mef info
        /// </summary>
        private void InitializeMefInfo()
        {
            // Builds the name box in code. Input is upper-cased and limited to 31 characters, and
            // the custom button can also be reached with F9.
            textBoxMef = new SPTextBox();

            textBoxMef.Border.Class = "TextBoxBorder";
            textBoxMef.Border.CornerType = eCornerType.Square;
            textBoxMef.Location = new System.Drawing.Point(408, 159);
            textBoxMef.Name = "tbMef";
            textBoxMef.Size = new System.Drawing.Size(150, 20);
            textBoxMef.CharacterCasing = CharacterCasing.Upper;
            textBoxMef.TabIndex = 0;
            textBoxMef.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            textBoxMef.MaxLength = 31;
            textBoxMef.ButtonCustom.Text = "\uE800";
            textBoxMef.ButtonCustom.Visible = true;
            textBoxMef.ButtonCustom.Shortcut = eShortcut.F9;
            textBoxMef.ButtonCustomClick += new EventHandler(CustomButton_ButtonCustomClick);
            this.form.cciDbstbMef.Control = textBoxMef;
        }

        /// <summary>
        /// Apply the typed mef name to the selected rows
        /// </summary>
        private void CustomButton_ButtonCustomClick(object sender, System.EventArgs e)
        {
            // Process only if text is given
            if (!string.IsNullOrWhiteSpace(this.textBoxMef.Text))
            {
                // Blank or whitespace text does nothing. The lookup uses the trimmed text, while
                // the rows receive the text as typed. Each selected row also gets the cached
                // profile and material ids, which are -1 when those filters are empty.
                var proCommand = Fabjob_Factory.GetByNam(this.textBoxMef.Text.Trim(), -1);
                // The typed name is applied only when GetByNam returns a first value. Otherwise
                // the warning is shown and no row is changed.
                if (!proCommand.GetFirst().IsNullOrDbNull())
                {
                    for (int i = 0; i < this.form.dgvMefBuilder.SelectedRow.Count; i++)
                    {
                        var row = this.form.dgvMefBuilder.SelectedRow[i].DataBoundItem as MefBuilderView_Row;
                        row.MEF_NAM = this.textBoxMef.Text;
                        row.PRF_ID = this.cbProfileId;
                        row.MAT_ID = this.cbMaterialId;
                    }
                }
                else
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("Le Mef demandé ne correspond à Aucun Mef déjà enregistré !!"), this.Name, SP_Message_Image.Warning, MessageBoxButtons.OK);
                }                
            }
        }

        /// <summary>
        /// Automatic rename event
        /// </summary>
        private void btnAuto_Click(object sender, System.EventArgs e)
        {
            MefBuilderView_Row row;

            // Set selected rows as automatically named
            for (int i = 0; i < this.form.dgvMefBuilder.SelectedRow.Count; i++)
            {
                // Rows not bound to a MefBuilderView_Row are skipped. The flag changes how MEF_NAM
                // is shown, through dgvMefBuilder_CellFormatting.
                row = this.form.dgvMefBuilder.SelectedRow[i].DataBoundItem as MefBuilderView_Row;
                if (row != null)
                    row.AutoNamed = true;
            }
        }

        /// <summary>
        /// Call rename process
        /// </summary>
        private void UpdateIsRenameState()
        {
            // The check runs on the current table's BradavanSelect. The using block disposes the
            // process form as soon as RunWorkerAsync returns.
            using (FormProcess processForm = new FormProcess(new CheckProfileGroup("MEF", "MEFs", this.table.BradavanSelect, null), false, true, false, false))
            {
                processForm.RunWorkerAsync();
            }
        }

        // Made once and released with the screen, so formatting passes do not each leave a font behind.
        private Font italicFont;

        public override bool Dispose()
        {
            // The base dispose runs first and its result is returned. The italic font is released
            // afterwards if it was ever created.
            bool result = base.Dispose();
            italicFont?.Dispose();
            return result;
        }

        /// <summary>
        /// Data grig view cell formatting event call to edit cell
        /// </summary>
        private void dgvMefBuilder_CellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            // For rows flagged AutoNamed, the MEF_NAM cell shows the translated label in italic
            // instead of its value. The italic font is built once from the first such cell's font
            // and reused for later cells, whatever their own font.
            MefBuilderView_Row row = this.form.dgvMefBuilder.Rows[e.RowIndex].DataBoundItem as MefBuilderView_Row;

            if (row != null)
            {
                if (row.AutoNamed == true)
                {
                    if (this.form.dgvMefBuilder.Columns[e.ColumnIndex].DataPropertyName == "MEF_NAM")
                    {
                        e.Value = Traduction.TradWord("Nommé automatiquement");
                        e.CellStyle.Font = italicFont ?? (italicFont = new Font(e.CellStyle.Font, FontStyle.Italic));
                    }
                }
            }
        }

        /// <summary>
        /// Lock the UI before loading
        /// </summary>
        void dgvMefBuilder_BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Locks the UI and sets Processing, which disables the buttons through
            // UpdateAllButtonEnable.
            this.form.bar1.Enabled = false;
            this.form.tsButtonBar.Enabled = false;
            this.RibbonToolPanelEnable = false;
            Processing = true;

            // The current table's naming event is detached so the table stops being answered while
            // it is replaced. LoadDataAutoCompleted attaches the handler to the new table.
            if (table != null)
                table.INamedMefBuidlerRequired -= Table_INamedMefBuidlerRequired;
        }

        /// <summary>
        /// Data grid view load data event method
        /// </summary>
        void dgvMefBuilder_LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            // This local table hides the field; the field is replaced only in
            // LoadDataAutoCompleted, from e.DataSource. The query takes the level, the cached
            // filter ids and the statuses from GetDrawingStatusToIgnore.
            MefBuilderView_Table table = MefBuilderView_Factory.GetByLevel(requestedMefBuilderLevel, cbProjectId, cbDrawingId, cbProfileId, cbMaterialId, cbJobId, GetDrawingStatusToIgnore(), false, cbGroupProfileId);

            // Collects the distinct COM_ID values, keeping an unreadable id as -1. For example,
            // rows with 5, 5 and 8 give the two ids 5 and 8.
            HashSet<int> idList = new HashSet<int>();
            foreach (var row in table)
            {
                int id = row.COM_ID.ToInt32(-1);
                if (!idList.Contains(id))
                    idList.Add(id);
            }

            // The array follows the set's enumeration order.
            mefBuilderIdList = new int[idList.Count];
            idList.CopyTo(mefBuilderIdList);

            // Apply filter
            table.Filter = e.Filter.Value;

            // Set binding source
            e.DataSource = table;

            // Restrict filter lists to the loaded projects
            form.dbstbDrawing.ModeRequete = true;
            // These commands are rebuilt from mefBuilderIdList each time this handler runs.
            form.dbstbDrawing.Command = Drawing_Factory.GetCommandDrawingForContract(mefBuilderIdList, null);
            form.dbstbProfile.ModeRequete = true;
            form.dbstbProfile.Command = Profile_Factory.GetCommandProfileInProject(mefBuilderIdList, null);
            form.dbstbMaterial.ModeRequete = true;
            form.dbstbMaterial.Command = Material_Factory.GetCommandMaterialUseInProject(mefBuilderIdList, null);
            form.dbstbJob.ModeRequete = true;
            form.dbstbJob.Command = Job_Factory.GetCommandJobUseInProject(mefBuilderIdList, null);
            form.dbstbGroupProfile.ModeRequete = true;
            form.dbstbGroupProfile.Command = GrpFab_Factory.GetCommandGrpFabUseInProject(mefBuilderIdList, null);
        }

        /// <summary>
        /// Data grid view load completed event
        /// </summary>
        void dgvMefBuilder_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // Guards against re-entry. The flag stays true until the end of this handler, and
            // lookup box changes raised meanwhile are ignored.
            if (lateLoadLoading)
                return;

            lateLoadLoading = true;

            // The previous table leaves SpDatabase before the field is overwritten. The new one is
            // then given the level and its naming handler, and is registered.
            if (table != null)
                SpDatabase.Remove(table);

            table = e.DataSource as MefBuilderView_Table;
            if (table != null)
            {
                table.MefBuilderLevel = requestedMefBuilderLevel;
                table.INamedMefBuidlerRequired += Table_INamedMefBuidlerRequired;
                SpDatabase.Add(table);
            }

            // Get visible columns
            if (form.dgvMefBuilder.Columns.Count > 0)
            {
                // Every column is hidden first, and only the level's columns, named in a comma
                // list, are shown. At All level the list stays empty, so all columns stay hidden
                // and no search column is set.
                foreach (DataGridViewColumn c in form.dgvMefBuilder.Columns)
                    c.Visible = false;

                string visibleColumn = string.Empty;
                string searchedColumn = string.Empty;

                switch (requestedMefBuilderLevel)
                {
                    case MefBuilderLevel.All:
                        break;
                    case MefBuilderLevel.Project:
                        visibleColumn = "PRJ_NAM, DWG_NAM";
                        searchedColumn = "PRJ_NAM";
                        break;
                    case MefBuilderLevel.Drawing:
                        visibleColumn = "PRJ_NAM, DWG_NAM, DWG_IND, DWG_PSN";
                        searchedColumn = "PRJ_NAM";
                        break;
                    case MefBuilderLevel.Assembly:
                        visibleColumn = "PRJ_NAM, DWG_NAM, ASS_NAM, PHA_NAM, PHA_IND";
                        searchedColumn = "PRJ_NAM";
                        break;
                    case MefBuilderLevel.Part:
                        searchedColumn = "PRJ_NAM";
                        if (!Param.DisplayToolingCod)
                            visibleColumn = "PRJ_NAM, DWG_NAM, ASS_NAM, PART_NAM, PART_IND";
                        else
                            visibleColumn = "PRJ_NAM, DWG_NAM, ASS_NAM, PART_NAM, PART_IND, Qté";
                        break;
                    case MefBuilderLevel.Phase:
                        visibleColumn = "PART_FASE_NAM";
                        searchedColumn = "PART_FASE_NAM";
                        break;
                    case MefBuilderLevel.PhaseJob:
                        visibleColumn = "FASE_NAM";
                        searchedColumn = "FASE_NAM";
                        break;
                }

                if (visibleColumn != string.Empty)
                {
                    foreach (string columnName in visibleColumn.Split(','))
                    {
                        // Names are trimmed after the split, and a name with no matching column is
                        // skipped.
                        DataGridViewColumn col = form.dgvMefBuilder.Columns[columnName.Trim()];
                        if (col != null)
                        {
                            col.Visible = true;
                        }
                    }

                    // Each case that fills visibleColumn also sets searchedColumn.
                    form.dgvMefBuilder.SetColumnRecherche(form.dgvMefBuilder.Columns[searchedColumn]);

                    // The saved layout is applied only at the initial level and when no grid
                    // filter is active. It comes after the level's columns are shown, so it can
                    // override that visibility.
                    if (initialMefBuilderLevel == requestedMefBuilderLevel && form.dgvMefBuilder.btnApplyFilter.Filter.Value == null)
                        new SP_ConfigDataGridView(form.dgvMefBuilder).GetConfig();
                }
            }

            // Counts and the state string are refreshed for the new rows before the UI is
            // unlocked.
            UpdateState();
            form.tsButtonBar.Enabled = true;
            form.bar1.Enabled = true;
            RibbonToolPanelEnable = true;

            lateLoadLoading = false;
            // Processing goes false after the guard is cleared, which refreshes the button states.
            Processing = false;

            // Runs after the visibility reset above, so the progress column follows the scheduling
            // button again after being hidden with the others.
            UpdateScheduling();

            // Launch late loading
            if (form.btnScheduling.Checked)
            {
                // Late loading restarts for the new table on each completed load while scheduling
                // is on.
                lateLoadingManager.StartLoading(table);
            }
        }

        /// <summary>
        /// Answers the table's request with a NamedMefBuilder built from the table's level, the
        /// rows in the event and the table's UsinageInfos, which BeforeSave sets.
        /// </summary>
        private void Table_INamedMefBuidlerRequired(object sender, INamedMefBuilderRequiredEventArgs e)
        {
            e.INamedMefBuilder = new NamedMefBuilder(table.MefBuilderLevel, e.MefBuilderViewRows, table.UsinageInfos);
        }

        #region drawing status

        private DrawingStatus[] GetDrawingStatusToIgnore()
        {
            DevComponents.DotNetBar.ComboBoxItem selectedItem = null;
            // The combo is read through InvokeMethod; the caller is the LoadingDataAuto handler.
            InvokeMethod(new MethodInvoker(delegate () {
                selectedItem = form.cbiStatusFilter.SelectedItem as ComboBoxItem;
            }));

            // A selected item whose Tag holds a DrawingStatus array yields that array. No
            // selection, or any other tag, yields null.
            if (selectedItem != null && selectedItem.Tag is DrawingStatus[])
                return (DrawingStatus[])selectedItem.Tag;

            return null;
        }

        #endregion drawing status
    }
}
