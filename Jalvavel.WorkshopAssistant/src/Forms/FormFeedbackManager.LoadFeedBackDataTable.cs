/*
 * Prepares the feedback control and fills its feedback table. Load runs once per control: it reads
 * company, local and workstation parameters into fields, creates the CNC or label helper, sets up
 * the grids and sizes, and sets control visibility. LoadFeedBackDataTable builds the displayed
 * feedback view from workstation data. It reads fields that Load sets (_isStockLoaded, _isBusy,
 * _isWorkstationChanging) and the btnGuid visibility, so their values depend on Load having run
 * first. After building the view it may pre-select guid values on matching rows, hooks list-change
 * notification and refreshes the previous counters.
 */
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Location;
using NormeLin.Base.Storage;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.WorkshopAssistant.Labels;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Modules.Context>, IWorkstationSwitch
    {
        /// <summary>
        /// Affiche les données WS dans le tableau des feedbacks
        /// </summary>
        public void LoadFeedBackDataTable()
        {
            _dataTable = null;
            _secondaryDataTable = null;
            // A parameter value of 1 turns on previous/next display; the catch below may clear
            // this flag so the load can be retried without it.
            bool affNextPrevious = WsParamGetter.GetFeedbackProAffPreviousNext(base.Context.WsId) == 1;
            bool retry = true;
            // The loop retries at most once: a SP_SQLDatabaseException while affNextPrevious is
            // true clears the flag and loops again. The same exception with the flag false, or any
            // other exception, leaves the method.
            do
            {
                try
                {
                    bool gestionguid = base.Context.Company.Parameters.GestionGuid;
                    bool preAssemblage = base.Context.Company.Parameters.bPreAssemblage;
                    bool prepDegMng = base.Context.Company.Parameters.PreparationDegreeManagement;
                    PreparationDegree defaultPreparationDegree = base.Context.Company.Parameters.DefaultPreparationDegree;
                    ProdPriorityMode prodPriorityMode = base.Context.Company.Parameters.ProdPriorityMode;
                    bool cncModeEnable = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable();
                    bool bPhase = base.Context.Company.Parameters.bPhase;
                    bool subContracting = ValvoNia.Base.Param.SubContracting;
                    bool isSchedulingAvailable = Helper.IsSchedulingAvailable();
                    // Falls back to -1 when the default workstation alias has no value; an alias
                    // of 7 gives 7.
                    int PAD_MIN_SOB = DefaultWsAlias().HasValue ? DefaultWsAlias().Value : -1;
                    // The current btnGuid visibility, _tooltipShown and _isStockLoaded are passed
                    // as they stand at this call, so the query reflects whatever Load last set.
                    View_Feedback_Man_Table feedbackTable = View_Feedback_Man_Factory.GetForFormFeedbackWAPC(base.Context.CpyId, base.Context.WsId, base.Context.EmpId, affNextPrevious, PAD_MIN_SOB, true, base.Form.btnGuid.Visible, this._tooltipShown, this._isStockLoaded, gestionguid, preAssemblage, prepDegMng, defaultPreparationDegree, prodPriorityMode, cncModeEnable, isSchedulingAvailable, bPhase, subContracting, null);
                    // When _scanModeData is set, it gets the raw table and its return value becomes the
                    // displayed table.
                    _feedbackView = ((this._scanModeData != null) ? this._scanModeData.Init(feedbackTable, affNextPrevious, gestionguid, preAssemblage, prepDegMng, defaultPreparationDegree, prodPriorityMode, cncModeEnable, subContracting) : feedbackTable);
                    // Stays false when there is no default workstation row, whatever the
                    // workstation's mode.
                    _feedbackView.PpcMode = (DefaultWsRow != null && DefaultWsRow.HasPpcMode());
                    _feedbackView.CncMode = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable();
                    // _isBusy comes from Load, where it is true only when the default
                    // workstation's WS_FBK_AUTO equals 1.
                    _feedbackView.CncFeedbackAuto = _isBusy;
                    _feedbackView.WsParamTable = WSPARAM_Factory.GetParamNam("WSPARAM_NAME_1");
                    // Rows from the second, third and fourth parameter names are appended to the
                    // first table, so the view holds rows from all four.
                    _feedbackView.WsParamTable.AddRowFromTable(WSPARAM_Factory.GetParamNam("WSPARAM_NAME_2"), false, null);
                    _feedbackView.WsParamTable.AddRowFromTable(WSPARAM_Factory.GetParamNam("WSPARAM_NAME_3"), false, null);
                    _feedbackView.WsParamTable.AddRowFromTable(WSPARAM_Factory.GetParamNam("WSPARAM_NAME_4"), false, null);
                    _feedbackView.UnitaryQuantity = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.UnitaryQuantity;
                    // Tracking-id validation is hooked only when a stock interface or PLM stock is
                    // present; otherwise tracking ids are not checked through this handler.
                    if (StockInterfaceHelper.HasStockInfoInterface(base.Context.CpyId) || StockInterfaceHelper.HasPlmStock())
                    {
                        _feedbackView.ValidateTrackingId += viewFeedbackManBar_ValidateTrackingId;
                    }
                    // Auto control defaults to No and is read from parameters only for a positive
                    // workstation id; the stored integer is cast directly to the enum.
                    _autoControl = AutoControlWsParam.No;
                    if (base.Context.WsId > 0)
                    {
                        _autoControl = (AutoControlWsParam)WsParamGetter.GetFeedbackAutoControl(base.Context.WsId);
                    }
                    // Guid values are pre-selected only when the guid button is visible and the
                    // _isWorkstationChanging flag is set, both of which Load decides.
                    if (base.Form.btnGuid.Visible && _isWorkstationChanging)
                    {
                        // Keeps rows with no checking quantity and a positive PART_KEYDI_ID whose
                        // guid data is exactly one assembly holding one part flagged MasterPart.
                        // Null or non-numeric values count as 0 through ToInt32(0).
                        IEnumerable<View_Feedback_Man_Row> guidRows = _feedbackView.Where(row =>
                            row.CHECKING_QTY.ToInt32(0) == 0
                            && row.PART_KEYDI_ID.ToInt32(0) > 0
                            && row.GuidAssemblies != null
                            && row.GuidAssemblies.Count == 1
                            && row.GuidAssemblies.First().Count == 1
                            && row.GuidAssemblies.First().First().MasterPart);
                        foreach (View_Feedback_Man_Row current in guidRows)
                        {
                            int keyRiId = current.PART_KEYRI_ID.ToInt32(0);
                            int keyDiId = current.PART_KEYDI_ID.ToInt32(0);
                            // Flattens every instance of every part in all assemblies and pairs
                            // each instance with the value matched from the row's RI and DI keys.
                            List<ValueTuple<GuidPartInstance, GuidPartValue>> selections = current.GuidAssemblies
                                .SelectMany(assembly => assembly)
                                .SelectMany(part => part)
                                .Select(instance => MatchGuidPartValue(instance, keyRiId, keyDiId))
                                .ToList();
                            foreach (ValueTuple<GuidPartInstance, GuidPartValue> tuple in selections)
                            {
                                // A null match leaves that instance's current selection untouched
                                // and does not rebuild the row's guid list.
                                if (tuple.Item2 == null)
                                {
                                    continue;
                                }
                                tuple.Item1.SelectedGuid = tuple.Item2;
                                // The guid list is rebuilt from the first assembly after each
                                // matched instance. The filtered rows have only one assembly, so
                                // the saved list covers every selection made so far.
                                current.GuidList = new List<IGuidInfo>();
                                current.GuidList.AddRange(current.GuidAssemblies.First<GuidAssembly>().Save(0));
                                current.GuidInfoValid = true;
                            }
                        }
                    }
                    // Reached only when the whole attempt ran without an exception; this ends the
                    // loop.
                    retry = false;
                }
                catch (Exception ex) when (ex is SP_SQLDatabaseException && affNextPrevious)
                {
                    // The second attempt runs with previous/next display off, and affNextPrevious
                    // stays off for the rest of the method.
                    affNextPrevious = false;
                }
            }
            while (retry);
            // Subscribed once, after the loop, to whichever view the successful attempt produced.
            this._feedbackView.ListChanged += this.DataSourceListChanged;
            // ProcessPreviousCounters runs on the thread that owns lblPartialPrevious, since this method may run on a
            // worker thread.
            MultiThreading.InvokeMethod(base.Form.lblPartialPrevious, delegate()
            {
                this.ProcessPreviousCounters();
            });
        }

        public override void Load()
        {
            // The base load runs before any field or control set up here.
            base.Load();
            bool cncModeEnable = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable();
            // In CNC mode a CNC manager may be created; otherwise only the labels manager is made.
            // One call never creates both.
            if (cncModeEnable)
            {
                // Without a default workstation row, no CNC manager is made and _isBusy stays at its
                // current value.
                if (DefaultWsRow != null)
                {
                    try
                    {
                        // A failed CNC manager construction is logged and leaves _cncManager null
                        // instead of stopping the load.
                        _cncManager = new CncManager(base.Context);
                    }
                    catch (Exception exception)
                    {
                        ValvoNia.Base.Log.WriteLog(exception, "", "", false);
                        _cncManager = null;
                    }
                    _isBusy = DefaultWsRow.WS_FBK_AUTO.ToInt32(0) == 1;
                }
            }
            else
            {
                _labelsManager = new LabelsManager(base.Context);
            }
            _storages = Storage_Factory.GetForCompany(base.Context.CpyId);
            _locations = Location_Factory.GetLocationWithStorage(base.Context.CpyId);
            base.Form.tiPlates.Visible = false;
            InitializeOpsApi();
            // Each of the following fields is read from the current workstation's parameters;
            // _autoControlEnabled uses the same parameter as previous/next display.
            _isEditing = WsParamGetter.GetFeedbackProTimeInput(base.Context.WsId) == 1;
            _inputOption = (FbkInputOption)this.WsParamGetter.GetFeedbackProCastInput(base.Context.WsId);
            _isDirty = WsParamGetter.IsWaValidInputEnabled(base.Context.WsId);
            _autoControlEnabled = WsParamGetter.GetFeedbackProAffPreviousNext(base.Context.WsId) == 1;
            _previousWsFilter = WsParamGetter.GetFeedbackPreviousWsFilter(base.Context.WsId);
            // Stock counts as loaded only outside CNC mode, when the handling value is 1 and the
            // handling load value is 0.
            _isStockLoaded = (!cncModeEnable && (WsParamGetter.GetHandlingValue(base.Context.WsId) == 1 && WsParamGetter.GetHandlingLoadValue(base.Context.WsId) == 0));
            // Only the first workstation row for this id is used for the assembly, sub-assembly,
            // type and scheduling checks below.
            Ws_Row firstWs = Ws_Factory.GetById(base.Context.WsId, null).GetFirst();
            _isWorkstationChanging = firstWs.IsAssemblyWorkstation();
            _isClosing = firstWs.IsSubAssemblyWorkstation();
            // Workstation types 1 and 11 set _isActivated; all other types leave it false.
            _isActivated = (firstWs.WS_TYP.ToInt32(0) == 1 || firstWs.WS_TYP.ToInt32(0) == 11);
            ConfigureGridFeedback();
            GridInit();
            InitializeDataGridViewBundles();
            InitializeDgvPlates();
            // This branch uses the context's CncMode, not the local CNC setting read above.
            // Compact mode gives 12-pixel check boxes and 22-pixel rows; the else branch uses
            // 36-pixel rows.
            if (base.Context.CncMode)
            {
                base.Form.chbTotalPrevious.Size = new System.Drawing.Size(12, 12);
                base.Form.chbTotalPrevious.CheckSignSize = new System.Drawing.Size(12, 12);
                base.Form.chbPartialPrevious.Size = new System.Drawing.Size(12, 12);
                base.Form.chbPartialPrevious.CheckSignSize = new System.Drawing.Size(12, 12);
                base.Form.chbDaySchedule.Size = new System.Drawing.Size(12, 12);
                base.Form.chbDaySchedule.CheckSignSize = new System.Drawing.Size(12, 12);
                base.Form.cbEnableDateTime.Size = new System.Drawing.Size(12, 12);
                base.Form.cbEnableDateTime.CheckSignSize = new System.Drawing.Size(12, 12);
                base.Form.expandablePanelFilter.Height = 130;
                base.Form.dgvParts.RowTemplateHeight = 22;
                base.Form.dgvBundles.RowTemplateHeight = 22;
                base.Form.dgvBars.RowTemplateHeight = 22;
                base.Form.dgvOpsApi.RowTemplateHeight = 22;
                base.Form.tsModeChoser.SelectedTabFont = new System.Drawing.Font(base.Form.tsModeChoser.SelectedTabFont.Name, 8.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            }
            else
            {
                base.Form.dgvParts.RowTemplateHeight = 36;
                base.Form.dgvBundles.RowTemplateHeight = 36;
                base.Form.dgvBars.RowTemplateHeight = 36;
                base.Form.dgvOpsApi.RowTemplateHeight = 36;
            }
            InitializeSearchTables();

            // The first visible tab of parts, bars or bundles sets the index (0, 1 or 3). If none
            // is visible, the index is left as it was until SelectDefaultTab runs at the end.
            if (base.Form.tiParts.Visible)
            {
                base.Form.tsModeChoser.SelectedTabIndex = 0;
            }
            else if (base.Form.tiBars.Visible)
            {
                base.Form.tsModeChoser.SelectedTabIndex = 1;
            }
            else if (base.Form.tiBundle.Visible)
            {
                base.Form.tsModeChoser.SelectedTabIndex = 3;
            }
            // Search boxes take their default header and row heights from dgvParts after the row
            // height was chosen above, so they follow the compact or normal layout.
            FrmDBSearchTextBox.DefaultColumnHeadersHeight = base.Form.dgvParts.ColumnHeadersHeight;
            FrmDBSearchTextBox.DefaultRowHeight = base.Form.dgvParts.RowTemplateHeight;
            // The required-field checker reports on the three grids through the form's error
            // provider.
            _requiredFields = new ChampObligatoire();
            _requiredFields.ErrorProvider = base.Form.errorProviderForm;
            _requiredFields.Add(new System.Windows.Forms.Control[]
            {
                base.Form.dgvBars,
                base.Form.dgvParts,
                base.Form.dgvBundles
            });
            base.Form.dateInput.Value = DateTime.Now;
            // Seconds are dropped from the start time; for example 10:42:37 becomes 10:42:00.
            base.Form.dtiTime.Value = DateTime.Now.GetWithoutSeconds();
            base.Form.btnShowKbd.Visible = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.TouchScreen;
            // The checking-mode group is shown only when LockCheckInProduction returns true.
            base.Form.gbCheckingMode.Visible = this.LockCheckInProduction();
            base.Form.btnShowDocuments.Visible = ValvoNia.Base.Param.ElectronicDocumentManagement;
            base.Form.btnWeld.Visible = base.Context.Company.Parameters.Welds;
            // Set after ConfigureGridFeedback through InitializeSearchTables have run, so any code in them that reads btnGuid.Visible
            // sees the value left from before.
            base.Form.btnGuid.Visible = (this._isWorkstationChanging || this._isClosing);
            this._isPaused = firstWs.IsCreateManualBarWorkstation(base.Context.WsId);
            base.Form.lblDaySchedule.Visible = Helper.IsSchedulingAvailable();
            base.Form.chbDaySchedule.Visible = Helper.IsSchedulingAvailable();
            // Released only when the workstation's WS_SCH flag is set and scheduling is available.
            this._isReleased = (firstWs.WS_SCH.ToBoolean(false) && Helper.IsSchedulingAvailable());
            // The toolbar is laid out and redrawn after the visibility changes above so it
            // reflects the buttons now shown.
            base.Form.lcToolBar.PerformLayout();
            base.Form.lcToolBar.Refresh();
            // Scan mode is configured before the default tab is picked, and that pick may replace
            // the tab chosen earlier in this method.
            this.ConfigureScanMode();
            this.SelectDefaultTab();
        }
    }
}
