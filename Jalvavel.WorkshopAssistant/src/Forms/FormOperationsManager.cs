/*
 * Drives a dialog for recording workshop operations: it binds an operation view-model list to a
 * grid, lets the user start, stop or cancel timekeeping on one selected operation, and saves the
 * selected operations through a background worker. Load reads a parameter and the employee's
 * projects and workstations, prepares the grid columns, then calls Save(true) and
 * ScreenCheckingFlags so the grid shows the list to input with matching buttons. Grid list
 * changes, the checking buttons and selection changes lead back to ScreenCheckingFlags, which
 * recomputes button states and the elapsed-time labels. The flags inLongProcess and
 * ignoreSelectedEvents are shared by the selection, timer and checking methods. A save runs OK
 * click, SaveOperations, worker DoWork, TaskSaveOperations, worker completion, then Save(false),
 * which reloads the list.
 */
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Base.Project;
using NormeLin.Base.Param;
using NormeLin.Plm;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Api.Service;
using Jalvavel.Processes.Plm.Ancillary;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

/// <summary>
/// Classe de logique pour les opérations
/// </summary>

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Manager for FormOperations on top of FormDialogManager; it overrides the base Load,
    /// HandleEvents, UnhandleEvents, ProcessBarCode and Trad, and works on the Form and Context
    /// members it inherits.
    /// </summary>
    internal class FormOperationsManager : FormDialogManager<FormOperations>
    {
        #region Private flags
        /// <summary>
        /// Flag to ignore list changed events
        /// </summary>
        private bool inLongProcess = false;
        /// <summary>
        /// Flag to ignore selected events
        /// </summary>
        private bool ignoreSelectedEvents = false;
        #endregion
        #region Private fields
        /// <summary>
        /// Database parameters
        /// </summary>
        private Param_Table dbParam = null;
        /// <summary>
        /// Context WA
        /// </summary>
        private Modules.Context context;
        /// <summary>
        /// Opened WS table
        /// </summary>
        private Ws_Table ws = null;
        /// <summary>
        /// Operations collection
        /// </summary>
        private OperationViewModelList operationVMList;
        /// <summary>
        /// Opened projects collection
        /// </summary>
        private Project_Table projects;
        /// <summary>
        /// Show all operations
        /// </summary>
        private bool showAllOperations = false;
        #endregion
        #region Timer Management
        /// <summary>
        /// Timkeeping ticks count for operation in checking progress
        /// </summary>
        private TimeSpan timeKeeping= TimeSpan.Zero;

        /// <summary>
        /// Timekeeping ticks after 1 second
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // The timer counts only while ignoreSelectedEvents is set. StartChecking and SelectOpe
            // set it, and StopChecking and CancelChecking clear it. Each tick adds one second to
            // the stored elapsed time rather than reading the clock again; ScreenCheckingFlags
            // resynchronises it from the start time.
            if (ignoreSelectedEvents)
            {
                timeKeeping += TimeSpan.FromSeconds(1);
                ChangeTimeKeeping();
            }
        }
        #endregion
        #region Screen
        /// <summary>
        /// Control the checking button
        /// </summary>
        private void ScreenCheckingFlags()
        {
            // SelectOpe raises inLongProcess while it sets Selected on a row, so the ListChanged
            // events raised during that change do not recompute the buttons halfway through.
            if (!inLongProcess)
            {
                try
                {
                    // A null or empty list counts as having no operation in checking progress,
                    // which hides the labels and stops the timer below.
                    bool hasOperationInCheckingProgress = false;
                    if (operationVMList?.Count > 0)
                        hasOperationInCheckingProgress = operationVMList.HasOperationInCheckingProgress();

                    bool inCheckProgress = false;
                    if (hasOperationInCheckingProgress)
                    {
                        // When a checking runs, the elapsed time is recomputed from the last
                        // pending operation's start. For example, a start at 08:00 read at
                        // 09:30:15 gives 1h 30mn 15s, and the timer then adds a second per tick.
                        OperationViewModel operationVM = operationVMList.GetLastPendingOperation();
                        {
                            // The label joins an untranslated prefix with the start date-time in
                            // its default string form.
                            Form.lblCheckingStart.Text = string.Format("Checking start" + " : {0}", operationVM.StartDateTime);
                            timeKeeping = DateTime.Now - operationVM.StartDateTime;
                            ChangeTimeKeeping();
                            Form.timer1.Start();

                            Form.lblCheckingStart.Visible = true;
                            Form.lblCheckingTime.Visible = true;
                        }
                    }
                    else
                    {
                        // With no running checking, the counter returns to zero and the timer
                        // stops, so no stale time stays visible.
                        timeKeeping = TimeSpan.Zero;
                        Form.lblCheckingStart.Visible = false;
                        Form.timer1.Stop();
                        Form.lblCheckingTime.Visible = false;
                    }

                    bool isPendingOperation = false;
                    bool isInProcess = false;
                    bool isInCheckingProgress = false;
                    if (operationVMList?.Count > 0)
                    {
                        // A checking button can be enabled only when exactly one row is selected
                        // and it has no error. No selection, several selected rows, or a selected
                        // row with an error all set isPendingOperation. That disables every
                        // checking button below.
                        OperationViewModel task = operationVMList.FirstOrDefault(op => op.Selected);
                        if (task != null)
                        {
                            isPendingOperation = operationVMList.Count(op => op.Selected) != 1;
                            if (!isPendingOperation)
                                isPendingOperation = operationVMList.Any(op => op.Selected && op.HasError);
                        }
                        else
                            isPendingOperation = true;
                        inCheckProgress = isPendingOperation;

                        // With one valid selection, the row is 'in process' (only Start enabled)
                        // when no checking runs anywhere in the list and the selected operation
                        // has no end date-time yet.
                        if (!inCheckProgress)
                            isInProcess = !hasOperationInCheckingProgress && !task.Operation.EndDateTimeHasValue();
                        // Otherwise the row counts as in checking progress (Cancel and Stop
                        // enabled, OK disabled) only if it has a positive Id and reports a
                        // checking in progress. A row with Id 0 falls through to the branch that
                        // disables all three buttons.
                        if (!inCheckProgress)
                            if (!isInProcess)
                                isInCheckingProgress = task.Id > 0 && task.IsInCheckingProgress();
                    }

                    // Désactivation pour ligne vide
                    if (inCheckProgress)
                    {
                        Form.btnCheckingStart.Enabled = false;
                        Form.btnCheckingCancel.Enabled = false;
                        Form.btnCheckingStop.Enabled = false;
                    }
                    else if (isInProcess)
                    {
                        Form.btnCheckingStart.Enabled = true;
                        Form.btnCheckingStop.Enabled = false;
                        Form.btnCheckingCancel.Enabled = false;
                    }
                    else if (isInCheckingProgress)
                    {
                        Form.btnCheckingStart.Enabled = false;
                        Form.btnCheckingCancel.Enabled = true;
                        // Only this branch touches OK. In the other branches OK keeps the state
                        // set by OnListChanged, Save or SaveOperations.
                        Form.BtnOk.Enabled = false;
                        Form.btnCheckingStop.Enabled = true;
                    }
                    else
                    {
                        Form.btnCheckingStart.Enabled = false;
                        Form.btnCheckingStop.Enabled = false;
                        Form.btnCheckingCancel.Enabled = false;
                    }
                    // The time colour is reset on every pass, and any form error set by
                    // StopChecking or the OK click is cleared here.
                    Form.lblCheckingTime.ForeColor = System.Drawing.Color.Red;
                    Form.errorProviderForm.ClearError();
                    Form.dgvOperations.Refresh();
                }
                catch (Exception e)
                {
                    // A failure while computing the flags is shown in a message box and does not
                    // leave the event handler that called this method.
                    MessageBox.Show(e);
                }
            }
        }
        /// <summary>
        /// Selection of last operation
        /// </summary>
        private void SelectOpe()
        {
            // Marks the last pending operation as selected with inLongProcess raised, so
            // ScreenCheckingFlags ignores the events this triggers. Setting ignoreSelectedEvents
            // lets the timer count for that operation. If there is no pending operation, nothing
            // is selected and the flag is left as it was.
            inLongProcess = true;
            OperationViewModel operationVM = operationVMList.GetLastPendingOperation();
            if (operationVM != null)
            {
                operationVM.Selected = true;
                ignoreSelectedEvents = true;
            }
            inLongProcess = false;
        }
        /// <summary>
        /// Changemet of timekeeping in the control
        /// </summary>
        private void ChangeTimeKeeping()
        {
            // Hours come from TotalHours truncated to int, so a run past one day keeps counting:
            // 26 hours 5 minutes 3 seconds shows as 26h 5mn 3s. Minutes and seconds are the 0-59
            // components.
            Form.lblCheckingTime.Text = string.Format("{0}h {1}mn {2}s", (int)timeKeeping.TotalHours, timeKeeping.Minutes, timeKeeping.Seconds);
            Form.lblCheckingTime.ForeColor = System.Drawing.Color.Red;
        }
        #endregion
        #region Events handling
        #region Add handling
        /// <summary>
        /// Start checking button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOperation_Start(object sender, EventArgs e)
        {
            StartChecking();
        }
        /// <summary>
        /// Stop checking button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOperation_Stop(object sender, EventArgs e)
        {
            StopChecking();
        }
        /// <summary>
        /// Cancel checking button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOperation_Cancel(object sender, EventArgs e)
        {
            CancelChecking();
        }
        /// <summary>
        /// Add the current user to the selected line and start checking all selected lines
        /// </summary>
        private void StartChecking()
        {
            // Acts on the first selected row and stamps the current employee id and full name on
            // it before asking the view model to start. If StartChecking returns false, both
            // employee fields are cleared again and the buttons are not recomputed.
            OperationViewModel operationVM = operationVMList.GetFirstSelected();

            operationVM.Operation.EmployeeId = this.Context.EmpId;
            operationVM.Operation.EmployeeName = this.Context.Employee.GetFullName();
            if (!operationVM.StartChecking())
            {
                operationVM.Operation.EmployeeId = null;
                operationVM.Operation.EmployeeName = null;
                return;
            }

            // From here the timer ticks count, and ScreenCheckingFlags switches the buttons to the
            // checking-in-progress state.
            ignoreSelectedEvents = true;
            ScreenCheckingFlags();
        }
        /// <summary>
        /// Stop checking of last creation
        /// </summary>
        private void StopChecking()
        {
            // A stop needs the selected operation to have a job or a workstation. If it has
            // neither, the grid shows a translated error and nothing changes.
            OperationViewModel operationVM = operationVMList.GetFirstSelected();

            if (!operationVM.HasProjectOrWs())
            {
                Form.errorProviderForm.SetError(Form.dgvOperations, Traduction.TradWord("The ending of an operation must always have either a job or a work station"));
                return;
            }

            // Each of the next steps can veto the stop: the view model's StopChecking, an empty
            // list of operations to update, or a failed ValidateChecking. Each one returns before
            // the employee stamp is cleared, so the checking stays open.
            if (!operationVM.StopChecking())
                return;

            List<OperationViewModel> operationsList = operationVMList.GetForCheckingUpdate();
            if (!operationsList.Any())
                return;

            if (!operationVMList.ValidateChecking(operationsList))
                return;

            // After a validated stop, the employee stamp is cleared and the timer stops counting.
            // Save(false) then fetches a fresh list to input from the service, which replaces the
            // current one.
            operationVM.Operation.EmployeeId = null;
            operationVM.Operation.EmployeeName = null;
            ignoreSelectedEvents = false;
            Save(false);
        }
        /// <summary>
        /// Cancel of last creation
        /// </summary>
        private void CancelChecking()
        {
            // Cancel acts on the last pending operation, not on the selected row. This is the same
            // operation that the timer and start label are computed from.
            OperationViewModel operationVM = operationVMList.GetLastPendingOperation();

            if (!operationVM.CancelChecking())
                return;

            // The list fields are reset before the employee stamp is cleared. Unlike StopChecking,
            // nothing is saved or reloaded; only the buttons and labels are recomputed.
            operationVMList.ResetFields(true, null, null, true);
            operationVM.Operation.EmployeeId = null;
            operationVM.Operation.EmployeeName = null;
            ignoreSelectedEvents = false;
            ScreenCheckingFlags();
        }
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// The list may be null, in which case Save(true) fetches one during Load. A null, empty or
        /// whitespace title keeps the form's own title.
        /// </summary>
        internal FormOperationsManager(Modules.Context context, OperationViewModelList operationVMList = null, string title = null)
            : base(context)
        {
            if (!string.IsNullOrWhiteSpace(title))
                Form.Title = title;
            this.context = context;
            this.operationVMList = operationVMList;
            // Cancellation support is required because OnBtnCancelClick calls CancelAsync while a
            // save runs, and TaskSaveOperations polls CancellationPending.
            Form.backgroundWorker1.WorkerSupportsCancellation = true;

            Form.lblTodayDuration.Text = string.Empty;
            Form.lblTodayDuration.Visible = false;
            SetTradControlException(Form.lblTodayDuration);

            // The checking labels start empty and hidden; ScreenCheckingFlags fills and shows them
            // once an operation is in checking progress.
            Form.lblCheckingStart.Text = string.Empty;
            Form.lblCheckingStart.Visible = false;
            Form.lblCheckingTime.Text = string.Empty;
            Form.lblCheckingTime.Visible = false;
            Form.lblCheckingTime.ForeColor = System.Drawing.Color.Red;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Loading the operations to display
        /// </summary>
        private void LoadOperations()
        {
            // Switches between two views according to btnDetails.Checked. One is a read-only list
            // of today's operations fetched from the service; the other is the editable list kept
            // in operationVMList.
            OperationService service = default;
            try
            {
                Form.dgvOperations.EnableWaitAnim = true;
                if (Form.btnDetails.Checked)
                {
                    Form.Title = Traduction.TradWord("Operations consult");
                    List<Operation> bradavanOperations;
                    // In the consult view the checkbox column is hidden and the selection buttons
                    // disabled, so no row there can be selected for saving. The company and start
                    // columns are shown instead.
                    OperationHelper.dgcCheckbox.Visible = false;
                    Form.dgvOperations.CanEditGrid = false;

                    OperationHelper.dgcCompanyName.Visible = true;
                    OperationHelper.dgcStartDateTime.Visible = true;

                    Form.btnSelectAll.Enabled = false;
                    Form.btnUnSelect.Enabled = false;
                    Form.btnInvert.Enabled = false;

                    #region Traduction
                    Form.dgvOperations.Function = ValvoNia.Base.Function.ReadOnlyFunction();
                    #endregion

                    // The service comes from the input list. When GetService returns null, the
                    // grid keeps its previous data source.
                    service = operationVMList.GetService();
                    if (service != null)
                    {
                        bradavanOperations = service.GetTodayOperationDetails(Context.EmpId, -1);

                        // The fetched operations are wrapped in a separate view-model list for
                        // display only. operationVMList is not replaced, so switching back shows
                        // the input list with its selections.
                        Form.bsOperations.DataSource = bradavanOperations.ToViewModelList(null, true);
                    }
                }
                else
                {
                    Form.Title = Traduction.TradWord("Operations input");
                    OperationHelper.dgcCheckbox.Visible = true;
                    Form.dgvOperations.CanEditGrid = true;

                    OperationHelper.dgcCompanyName.Visible = false;
                    OperationHelper.dgcStartDateTime.Visible = false;

                    Form.btnSelectAll.Enabled = true;
                    Form.btnUnSelect.Enabled = true;
                    Form.btnInvert.Enabled = true;

                    #region Traduction
                    // This removes the read-only function set by the consult view before the input
                    // list is bound again.
                    Form.dgvOperations.Function = null;
                    #endregion

                    Form.bsOperations.DataSource = operationVMList;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }
            finally
            {
                // The wait animation is switched off in finally, so it also stops when loading
                // throws.
                Form.dgvOperations.EnableWaitAnim = false;
            }
        }
        /// <summary>
        /// Loading datas
        /// </summary>
        public override void Load()
        {// Paramètres
            // The parameter table is read by name. Projects and workstations are loaded for the
            // current employee, and workstations also for the company. These tables are later
            // searched by barcodes, lookup handlers and the name setters.
            dbParam = NormeLin.Base.Param.Param_Factory.GetByParameterName("WA_AFFECT_JOB_TO_WS");
            // Objets principaux
            projects = NormeLin.Base.Project.Project_Factory.GetProjectForOperations(this.context.EmpId, -1);
            // Workstation rows used by ProcessBarCode, onComNamEnter and setWsFromId to match ids
            // and copy trimmed names.
            ws = NormeLin.Plm.Ws.Ws_Factory.GetByEmployeeIdAndCompanyId(Context.EmpId, Context.CpyId);
            if (dbParam != null)
            {// Chargement de la liste
                dbParam.SetPrimaryKey("PRM_NAM");
            }
            // showAllOperations is true only if some parameter row has PRM_N equal to 1. A null
            // table or no such row leaves it false. The flag is passed to OperationsApi and gates
            // the phase and job event handlers.
            showAllOperations = dbParam?.Any(prm => prm.PRM_N.ToInt32(0) == 1) == true;

            //Prepration of control for operations 
            OperationHelper.OperationsApi(
                Form.dgvOperations, Form.ilChecBoxImages, true, projects, ws,
                context.EmpId, false, showAllOperations, false);

            #region Traduction
            // The base load runs after OperationsApi has prepared the grid columns that the
            // handlers and name setters use.
            base.Load();
            #endregion

            Form.tsModeChoser.SelectedTab = Form.tiOperation;

            OperationHelper.SetDrawingPhaseAndJobSPTable(projects);

            // Save(true) keeps a list passed to the constructor and fetches one only when none was
            // given. It then resets fields, shows today's total and selects the last pending
            // operation, before the buttons are computed.
            Save(true);

            //Preload
            ScreenCheckingFlags();
        }
        /// <summary>
        /// Handling the controls events
        /// </summary>
        protected override void HandleEvents()
        {
            // Every subscription made here has a matching removal in UnhandleEvents. Column events
            // are attached only when the helper's columns exist, and phase and job events only
            // when showAllOperations is on.
            base.HandleEvents();

            //Hookup the event OnListChanged of the opretation list
            Form.bsOperations.ListChanged += OnListChanged;

            // Button events
            Form.btnCheckingStart.Click += new EventHandler(OnOperation_Start);
            Form.btnCheckingStop.Click += new EventHandler(OnOperation_Stop);
            Form.btnCheckingCancel.Click += new EventHandler(OnOperation_Cancel);
            Form.btnSelectAll.Click += new EventHandler(OnSelectAllClick);
            Form.btnUnSelect.Click += new EventHandler(OnUnSelectClick);
            Form.btnInvert.Click += new EventHandler(OnInvertSelectionClick);
            Form.btnDetails.Click += new EventHandler(OnBtnDetailsClick);
            Form.BtnOk.Click += OnBtnOkClick;
            Form.BtnCancel.Click += OnBtnCancelClick;
            // Synchronous
            Form.backgroundWorker1.DoWork += OnBackgroundWorkerDoWork;
            // Asynchrones
            Form.backgroundWorker1.RunWorkerCompleted += OnBackgroundWorkerComplete;
            
            // The company-name events need both the company and workstation columns. Their Enter
            // handlers rebuild each column's lookup command from the current row.
            if (OperationHelper.dgcComName != null)
            {
                if (OperationHelper.dgcWsName != null)
                {
                    OperationHelper.dgcComName.Enter += onComNamEnter;
                    OperationHelper.dgcWsName.Enter += onWsNamEnter;
                    OperationHelper.dgcComName.ValueChanged += onComNamTextChanged;
                }
            }
            if (showAllOperations)
            {
                if (OperationHelper.dgcPhaseName != null)
                {
                    if (OperationHelper.dgcJobName != null)
                    {
                        OperationHelper.dgcPhaseName.Enter += onPhaseNamEnter;
                        OperationHelper.dgcJobName.Enter += onJobNamEnter;
                        OperationHelper.dgcPhaseName.ValueChanged += onPhaseNamTextChanged;
                        OperationHelper.dgcJobName.ValueChanged += onJobNamTextChanged;
                    }
                }
            }
            Form.timer1.Tick += OnTimer_Tick;
        }
        /// <summary>
        /// Handling the controls events
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Removal uses new delegates to the same methods; delegate equality makes -= detach
            // the ones added in HandleEvents.
            base.UnhandleEvents();

            Form.bsOperations.ListChanged -= OnListChanged;

            // Button events
            Form.btnCheckingStart.Click -= new EventHandler(OnOperation_Start);
            Form.btnCheckingStop.Click -= new EventHandler(OnOperation_Stop);
            Form.btnSelectAll.Click -= new EventHandler(OnSelectAllClick);
            // Synchronous
            Form.backgroundWorker1.DoWork -= OnBackgroundWorkerDoWork;
            // Asynchrones
            Form.backgroundWorker1.RunWorkerCompleted -= OnBackgroundWorkerComplete;
            Form.btnCheckingCancel.Click -= new EventHandler(OnOperation_Cancel);
            Form.BtnCancel.Click -= OnBtnCancelClick;
            Form.btnUnSelect.Click -= OnUnSelectClick;
            Form.btnDetails.Click -= OnBtnDetailsClick;
            Form.BtnOk.Click -= OnBtnOkClick;
            Form.btnInvert.Click -= OnInvertSelectionClick;
            if (OperationHelper.dgcComName != null)
            {
                if (OperationHelper.dgcWsName != null)
                {
                    OperationHelper.dgcComName.Enter -= onComNamEnter;
                    OperationHelper.dgcWsName.Enter -= onWsNamEnter;
                    OperationHelper.dgcComName.ValueChanged -= onComNamTextChanged;
                    // The helper's column references are set to null after detaching. A later
                    // HandleEvents then finds them null and attaches no column events until they
                    // are assigned again.
                    OperationHelper.dgcWsName = null;
                    OperationHelper.dgcComName = null;
                }
            }
            if (showAllOperations)
            {
                if (OperationHelper.dgcPhaseName != null)
                {
                    if (OperationHelper.dgcJobName != null)
                    {
                        OperationHelper.dgcPhaseName.Enter -= onPhaseNamEnter;
                        OperationHelper.dgcJobName.Enter -= onJobNamEnter;
                        OperationHelper.dgcPhaseName.ValueChanged -= onPhaseNamTextChanged;
                        OperationHelper.dgcJobName.ValueChanged -= onJobNamTextChanged;
                        OperationHelper.dgcPhaseName = null;
                        OperationHelper.dgcJobName = null;
                    }
                }
            }
            Form.timer1.Tick -= OnTimer_Tick;
        }
        #endregion

        #region Screen control
        /// <summary>
        /// Processing the code bar
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public override bool ProcessBarCode(string barCode)
        {
            // The base handles the barcode first. Only when it returns false is the barcode
            // decoded here, and the method returns true when either side consumed it.
            if (!base.ProcessBarCode(barCode))
            {
                // innerId is the id taken from the barcode by InnerId. It is compared with
                // project, workstation or operation type ids depending on the barcode type.
                int innerId = barCode.InnerId();
                BarcodeType barcodeType = Helper.GetBarcodeType(barCode);
                switch (barcodeType)
                {
                    // Every barcode type except Action is honoured only on the operation tab with
                    // a non-empty list. Otherwise false reports it as unhandled.
                    case BarcodeType.Project: // OTP
                        if (Form.tsModeChoser.SelectedTab != Form.tiOperation)
                            return false;
                        if (!(operationVMList?.Count > 0))
                            return false;
                        // The project id must be among the employee's loaded projects. When it is,
                        // the id and trimmed name go to every operation returned by
                        // GetForCreation, and the grid is repainted to show them.
                        NormeLin.Base.Project.Project_Row projectRow = projects.FirstOrDefault(w => w.COM_ID.ToInt32(0) == innerId);
                        if (projectRow is null)
                            return false;
                        foreach (var operation in operationVMList.GetForCreation())
                        {
                            operation.ProjectId = innerId;
                            operation.ProjectName = projectRow.COM_NAM.ToTrim();
                        }
                        Form.dgvOperations.Refresh();
                        return true;
                    case BarcodeType.Workstation:
                        if (Form.tsModeChoser.SelectedTab != Form.tiOperation)
                            return false;
                        if (!(operationVMList?.Count > 0))
                            return false;
                        // Same pattern for workstations: an id found in ws is written with its
                        // trimmed name to every operation to create; an unknown id returns false.
                        NormeLin.Plm.Ws.Ws_Row wsRow = ws.FirstOrDefault(w => w.WS_ID.ToInt32(0) == innerId);
                        if (wsRow is null)
                            return false;
                        foreach (var operation in operationVMList.GetForCreation())
                        {
                            operation.WsId = innerId;
                            operation.WsName = wsRow.WS_NAM.ToTrim();
                        }
                        Form.dgvOperations.Refresh();
                        return true;
                    case BarcodeType.OperationType:
                        if (Form.tsModeChoser.SelectedTab != Form.tiOperation)
                            return false;
                        if (!(operationVMList?.Count > 0))
                            return false;
                        // An operation-type barcode scrolls the first row of that type into view
                        // and toggles its selection, which raises the Selected change handled by
                        // OnListChanged.
                        var operationVM = operationVMList.FirstOrDefault(ope => ope.Operation.OperationTypeId == innerId);
                        if (operationVM is null)
                            return false;
                        Form.tsModeChoser.SelectedTab = Form.tiOperation;
                        Helper.EnsureVisible(Form.dgvOperations, operationVM);
                        Form.dgvOperations.BringToFront();
                        operationVM.InvertSelection();
                        return true;
                    // Action barcodes are always reported as handled, even when the action is
                    // unknown.
                    case BarcodeType.Action: // Abstract barcode
                        DoActionBarcodeProductionFeedback(barCode);
                        return true;
                    default:
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Translation of the controls
        /// </summary>
        protected override void Trad()
        {
            // Tooltips and the title are set after the base translation. LoadOperations replaces
            // this title when the view is switched.
            base.Trad();

            Form.btnCheckingStart.Tooltip = Traduction.TradWord("Start checking");
            Form.btnUnSelect.Tooltip = Traduction.TradWord("Unselect all");
            Form.Title = Traduction.TradWord("Operations");
            Form.btnCheckingStop.Tooltip = Traduction.TradWord("Stop checking");
            Form.btnCheckingCancel.Tooltip = Traduction.TradWord("Cancel checking");
            Form.btnInvert.Tooltip = Traduction.TradWord("Invert selection");
            Form.btnDetails.Tooltip = Traduction.TradWord("Details");
            Form.btnSelectAll.Tooltip = Traduction.TradWord("Select all");
        }
        #endregion

        #region Gestion des événements
        #region Event on form
        /// <summary>
        /// When the current row has a workstation found in ws, that workstation's company id
        /// narrows the project lookup; otherwise comId stays -1. For example, a row on workstation
        /// 12 belonging to company 3 gets a command built with 3.
        /// </summary>
        private void onComNamEnter(object sender, EventArgs e)
        {
            int comId = -1;
            if(Form.dgvOperations.CurrentRow.DataBoundItem != null)
            {
                if(Form.dgvOperations.CurrentRow.DataBoundItem is OperationViewModel)
                {
                    OperationViewModel operation = (OperationViewModel)Form.dgvOperations.CurrentRow.DataBoundItem;

                    if (operation.WsId.ToInt32(0) > 0)
                    {
                        NormeLin.Plm.Ws.Ws_Row WsRow = this.ws.FindPrimaryKey(operation.WsId);
                        if (WsRow != null)
                            comId = WsRow.CPY_ID.ToInt32(-1);
                    }
                }
            }
            // The command is rebuilt on every Enter and the query text cleared, so the drop-down
            // follows the row's current workstation.
            OperationHelper.dgcComName.Command = NormeLin.Base.Project.Project_Factory.GetCommandForOperation(this.context.EmpId, comId, false, true);

            OperationHelper.dgcComName.Requete = String.Empty;
            OperationHelper.dgcComName.ModeRequete = true;
            
        }
        /// <summary>
        /// A project change recomputes the row's phase and job flags from the loaded projects.
        /// </summary>
        private void onComNamTextChanged(object sender, EventArgs e)
        {
            OperationHelper.SetOperationPhaseJobFlag(Form.dgvOperations, projects);
        }
        /// <summary>
        /// Mirrors onComNamEnter in the other direction: the row's project, if found, supplies the
        /// company id for the workstation lookup, else -1 is used.
        /// </summary>
        private void onWsNamEnter(object sender, EventArgs e)
        {
            NormeLin.Base.Project.Project_Row projectRow = null;
            int opecpyId = -1;
            if (Form.dgvOperations.CurrentRow.DataBoundItem != null)
            {
                OperationViewModel operation = (OperationViewModel)Form.dgvOperations.CurrentRow.DataBoundItem;
                if (operation.ProjectId.ToInt32(0) > 0)
                {
                    projectRow = this.projects.FindPrimaryKey(operation.ProjectId);
                    if (projectRow != null)
                        opecpyId = projectRow.CPY_ID.ToInt32(-1);
                }
            }
            OperationHelper.dgcWsName.Command = NormeLin.Plm.Ws.Ws_Factory.GetCommandForOperationWs(this.context.EmpId, opecpyId, true, false, false, true);
            OperationHelper.dgcWsName.Requete = String.Empty;
            OperationHelper.dgcWsName.ModeRequete = true;
        }
        /// <summary>
        /// The phase and job handlers pass the grid to OperationHelper. They are attached only when
        /// showAllOperations is on.
        /// </summary>
        private void onJobNamEnter(object sender, EventArgs e)
        {
            OperationHelper.SetOperationJobCommand(Form.dgvOperations, projects);
        }
        private void onPhaseNamEnter(object sender, EventArgs e)
        {
            OperationHelper.SetOperationPhaseCommand(Form.dgvOperations, projects);
        }
        private void onPhaseNamTextChanged(object sender, EventArgs e)
        {
            OperationHelper.SetOperationPhaseName(Form.dgvOperations);
        }
        private void onJobNamTextChanged(object sender, EventArgs e)
        {
            OperationHelper.SetOperationJobName(Form.dgvOperations);
        }
        /// <summary>
        /// Form Button barcode
        /// </summary>
        /// <param name="barCode"></param>
        private void DoActionBarcodeProductionFeedback(string barCode)
        {
            // Maps an action barcode to the same methods the buttons use, so Validate and Cancel
            // barcodes go through the same logging and checks as a click.
            ProdFbkBarcodeAction barcodeAction = Helper.GetBarcodeAction(barCode);
            switch (barcodeAction)
            {
                case ProdFbkBarcodeAction.Validate: // OK
                    OnBtnOkClick(this, new EventArgs());
                    break;
                case ProdFbkBarcodeAction.Cancel: // CAN
                    OnBtnCancelClick(this, new EventArgs());
                    break;
                case ProdFbkBarcodeAction.Select: // SEL_ALL
                    SelectAll();
                    break;
                case ProdFbkBarcodeAction.Deselect: // UNSEL_ALL
                    UnselectAll();
                    break;
                // Unknown is accepted and does nothing; ProcessBarCode still reports the barcode
                // as handled.
                case ProdFbkBarcodeAction.Unknown: // ALL
                    break;
                case ProdFbkBarcodeAction.Invert: // INV_SEL
                    InvertSelection();
                    break;
                default:
                    return;
            }
        }
        #endregion
        #region Button barcode
        /// <summary>
        /// Select all the list
        /// </summary>
        private void SelectAll()
        {
            // Selection changes apply only on the operation tab and with a non-empty list.
            if (Form.tsModeChoser.SelectedTab != Form.tiOperation)
                return;
            if (!(operationVMList?.Count > 0)) 
                return;
            operationVMList.SelectAll();
        }
        /// <summary>
        /// Unselect all the list
        /// </summary>
        private void UnselectAll()
        {
            if (Form.tsModeChoser.SelectedTab != Form.tiOperation)
                return;
            if (operationVMList?.Count > 0)
                operationVMList.UnselectAll();

            // When nothing is selected, no selected row can lack a job or workstation. The form
            // error is therefore cleared even when the list is null or empty.
            Form.errorProviderForm.ClearError();
        }
        /// <summary>
        /// Invert the selection
        /// </summary>
        private void InvertSelection()
        {
            if (Form.tsModeChoser.SelectedTab != Form.tiOperation)
                return;
            if (!(operationVMList?.Count > 0))
                return;
            operationVMList.InvertAll();
            // After inverting, the error is cleared only if every selected row has a project or
            // workstation; otherwise an earlier error stays shown.
            if (operationVMList.AllSelectedHasProjectOrWs())
                Form.errorProviderForm.ClearError();
        }
        #endregion
        #region Data set to operation
        /// <summary>
        /// Get the project from its id and set the project in the operation
        /// </summary>
        /// <param name="operation"></param>
        private void setProjectFromId(Operation operation)
        {
            // Refreshes the operation's project name from the loaded projects by id. The name is
            // trimmed and written only when it differs. A null, zero or unknown id, or an empty
            // project table, leaves the name unchanged.
            int? projectId = null;
            if (projects?.Count > 0)
            {
                projectId = operation.ProjectId;
                if (projectId > 0)
                {
                    NormeLin.Base.Project.Project_Row projectRow = projects.FindPrimaryKey(operation.ProjectId.ToInt32(0));
                    if (projectRow != null)
                    {
                        string projectNam = projectRow.COM_NAM.ToTrim();
                        if (operation.ProjectName != projectNam)
                            operation.ProjectName = projectNam;
                    }
                }
            }
        }
        /// <summary>
        /// Get the workstation from its id and set the workstation in the operation
        /// </summary>
        /// <param name="operation"></param>
        private void setWsFromId(Operation operation)
        {
            // Same rule for the workstation: a positive id found in ws gives its trimmed name,
            // written only when different; anything else leaves the name as it was.
            int? WsId = null;
            if (ws?.Count > 0)
            {
                WsId = operation.WorkstationId;
                if (WsId > 0)
                {
                    NormeLin.Plm.Ws.Ws_Row WsRow = ws.FindPrimaryKey(operation.WorkstationId.ToInt32(0));
                    if (WsRow != null)
                    {
                        string wsNam = WsRow.WS_NAM.ToTrim();
                        if (operation.WorkstationName != wsNam)
                            operation.WorkstationName = wsNam;
                    }
                }
            }
        }
        #endregion
        #region Backgroundworker
        /// <summary>
        /// Runs on the worker thread and blocks on the async save through Result. Cancelled is
        /// reported only when the save returned false while a cancel was requested. A save that
        /// completed, or failed without a cancel, goes on to Save(false).
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            bool result = false;
            result = Task.Run(() => RunSaveOperations()).Result;

            e.Cancel = result == false && Form.backgroundWorker1.CancellationPending;
        }

        private void OnBackgroundWorkerComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // Arret sur demande du thread
            if (e.Cancelled)
            {
                // A cancelled save closes the dialog with Cancel. This is how a Cancel click
                // during a save ends the form.
                Close(DialogResult.Cancel);
                return;
            }

            // Otherwise the list is reloaded from the service, and the wait state from
            // SaveOperations is undone. OK stays disabled, as Save leaves it.
            Save(false);
            Form.dgvOperations.EnableWaitAnim = false;
            Form.Cursor = null;
            Form.btnDetails.Enabled = true;
        }
        #endregion

        #region Grid handling

        /// <summary>
        /// Handling liste changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Only a change to Selected recomputes OK. It is enabled when some row is selected and
            // no selected row has a checking in progress, so selecting a row whose checking runs
            // keeps OK off.
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                if (e.PropertyDescriptor != null)
                {
                    if (sender != null)
                    {
                        if (e.PropertyDescriptor.Name == nameof(OperationViewModel.Selected))
                        {
                            Form.BtnOk.Enabled = operationVMList != null && operationVMList.HasSelected() && !operationVMList.HasSelectedOperationInCheckingProgress();
                        }
                    }
                }
            }
            // Every list change of any type, including resets from rebinding, recomputes the
            // checking buttons.
            ScreenCheckingFlags();
        }
        /// <summary>
        /// Click Button OK to save an operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            // The click is logged before validation, including when a Validate barcode calls this
            // handler.
            Log.WriteLogClickButton(Form.BtnOk);

            try
            {
                Form.errorProviderForm.ClearError();
                // Every selected operation needs a job or a workstation. If one lacks both, the
                // grid shows an error and no save starts. A null or empty list skips the check.
                if (operationVMList?.Count > 0)
                    if (!operationVMList.AllSelectedHasProjectOrWs())
                    {
                        Form.errorProviderForm.SetError(Form.dgvOperations, Traduction.TradWord("The operation must have either a job or a work station"));
                        return;
                    }
                SaveOperations();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
        }
        /// <summary>
        /// Click Button Cancel to close the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnCancel);

            try
            {
                // While a save runs, Cancel only requests cancellation; the dialog closes later in
                // OnBackgroundWorkerComplete if the worker reports the save as cancelled.
                if (Form.backgroundWorker1.IsBusy)
                    Form.backgroundWorker1.CancelAsync();
                else
                    Close(DialogResult.Cancel);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
        }

        /// <summary>
        /// Reversal of the selected lines
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInvertSelectionClick(object sender, EventArgs e)
        {
            InvertSelection();

            RefreshFocus();
        }

        /// <summary>
        /// Unselection of lines in the selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUnSelectClick(object sender, EventArgs e)
        {
            UnselectAll();

            RefreshFocus();
        }

        /// <summary>
        /// Selection of all the lines of the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectAllClick(object sender, EventArgs e)
        {
            SelectAll();

            RefreshFocus();
        }

        /// <summary>
        /// Switch between the input and the consultation of the operations
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnDetailsClick(object sender, EventArgs e)
        {
            LoadOperations();
        }
        /// <summary>
        /// Focus returns to the grid and the buttons are recomputed only when no cell editor holds
        /// focus, so a button click does not pull focus out of a cell being edited.
        /// </summary>
        private void RefreshFocus()
        {
            SP_DataGridView dgvControl = null;
            if (Form != null)
            {
                if (Form.tsModeChoser.SelectedTab == Form.tiOperation)
                    dgvControl = Form.dgvOperations;
                if (dgvControl != null)
                {
                    if (dgvControl.EditingControl == null || !dgvControl.EditingControl.ContainsFocus)
                    {
                        dgvControl.Focus();
                        ScreenCheckingFlags();
                    }
                }
            }
        }
        #endregion
        #endregion
        #region Global methods
        private void Save(bool start = false)
        {
            OperationService service = null;
            // With start true, an existing list is kept. Otherwise, or when no list exists, the
            // list to input is fetched again for the current employee.
            if (!start || operationVMList is null)
                operationVMList = OperationViewModelList.GetOperationListToInput(-1, null, true, this.Context.EmpId);
            if (!(operationVMList is null))
            {
                // Fields and mandatory markers are reset on every load, whether the list was kept
                // or fetched.
                operationVMList.ResetFields(true, null, null, false);
                operationVMList.ClearMandatoryFields();

                service = operationVMList.GetService();
                if (service != null)
                {
                    int durationToday = service.GetTodayDuration(context.EmpId, -1);
                    // A negative duration hides the label. Durations over 60 seconds are shown as
                    // they are; 60 or less are shown as 10 seconds. For example, 45 gives 10
                    // seconds and 3725 gives 3725 seconds.
                    if (durationToday >= 0)
                    {
                        this.Form.lblTodayDuration.Text = Traduction.TradWord("Total Duration Today") +
                            " : " + ConversionFunctions.TimeSpanToString(
                                TimeSpan.FromSeconds(durationToday > 60 ? durationToday : 10),
                                true, false, false);
                        this.Form.lblTodayDuration.Visible = true;
                    }
                    else
                    {
                        this.Form.lblTodayDuration.Text = string.Empty;
                        this.Form.lblTodayDuration.Visible = false;
                    }
                }

                // When the list has rows, the last pending operation is selected and the timer
                // flag is set for it.
                if (operationVMList.Any())
                    SelectOpe();
            }
            // The grid is rebound even when no list was obtained. OK starts disabled until a
            // Selected change enables it.
            Form.bsOperations.DataSource = operationVMList;
            Form.BtnOk.Enabled = false;
        }
        /// <summary>
        /// Saving process via worker
        /// </summary>
        private void SaveOperations()
        {
            // Only sets the wait state and starts the worker. The grid animation, OK and details
            // stay in that state until OnBackgroundWorkerComplete. RunWorkerAsync throws if the
            // worker is already busy.
            Form.Cursor = Cursors.WaitCursor;
            Form.dgvOperations.EnableWaitAnim = true;
            Form.BtnOk.Enabled = false;
            Form.btnDetails.Enabled = false;
            Form.backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Runs the saving of the operations
        /// </summary>
        /// <returns></returns>
        private async Task<bool> RunSaveOperations()
        {
            // Thin wrapper that OnBackgroundWorkerDoWork runs through Task.Run and waits on.
            return await TaskSaveOperations();
        }

        private async Task<bool> TaskSaveOperations()
        {
            try
            {
                List<Operation> bradavanOperations = null;
                // The first task is created cold and started only after its continuation is
                // attached. It stamps each operation to create with the current employee,
                // workstation and project names, and marks it validated.
                var prev = new Task<bool>(() =>
                {
                    bool result = default;
                    if (operationVMList?.Count > 0)
                    {
                        List<OperationViewModel> operationCreationList = operationVMList.GetForCreation();
                        if (operationCreationList.Count > 0)
                        {
                            bradavanOperations = operationCreationList.Select(op => op.Operation).ToList();
                            if ((bradavanOperations?.Count > 0))
                            {
                                foreach (Operation operation in bradavanOperations)
                                {
                                    // Cancellation is polled before each operation. On a cancel
                                    // the list is set to null, so result is false and nothing is
                                    // saved, even if some operations were already stamped.
                                    if (Form.backgroundWorker1.CancellationPending)
                                    {
                                        System.Console.WriteLine("Opération annulée");
                                        bradavanOperations = null;
                                        break;
                                    }
                                    operation.EmployeeId = Context.EmpId;
                                    operation.EmployeeName = Context.Employee.GetFullName();
                                    setWsFromId(operation);
                                    setProjectFromId(operation);
                                    operation.Validated = true;
                                }
                                // result is true only when at least one operation was stamped
                                // without a cancel.
                                result = (bradavanOperations != null);
                            }
                        }
                    }
                    return result;
                });
                // The continuation reads bradavanOperations, which the first task sets, so the save
                // sees the stamped list or null after a cancel.
                var next = prev.ContinueWith(async previous =>
                {
                    // A false result returns false without calling the service.
                    if (previous.Result)
                        return await operationVMList.SaveOperationsAsync(bradavanOperations, null, null, true);
                    return await Task.Run(() => false);
                });
                prev.Start();
                // next holds the inner save task as its result. Result therefore waits for the
                // stamping and the continuation to start, and the save itself is then awaited.
                return await next.Result;
            }
            catch (Exception e)
            {
                // Errors are shown and turned into false; the worker reports that as cancelled
                // only if a cancel was also requested.
                MessageBox.Show(e);
                return false;
            }
        }
        #endregion
    }
}
