/*
 * Drives the workstation feedback form: it loads the operations an employee can enter for the
 * current workstation, saves the entered results and handles the checking buttons. LoadOperations
 * builds the shared _operations list, either from the default service query or, in scan mode,
 * through _scanModeData. SaveOperationResult and RefreshTodayDuration work on that list and do
 * nothing with it while it is null or empty, so LoadOperations has to run first. Saving depends on
 * LockCheckInProduction: under that lock a single unvalidated operation starts a checking instead
 * of being saved. The checking buttons forward to the checking-job methods, and the save button
 * asks for confirmation before editing a checking shared by several users.
 */
#region Using Directives

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Location;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Phase;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Metro;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Plm.ViewModels;
using Jalvavel.WorkshopAssistant.Labels;
using Jalvavel.WorkshopAssistant.Modules;
using Jalvavel.WorkshopAssistant.ScanMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MethodInv = System.Windows.Forms.MethodInvoker;

#endregion Using Directives

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Gestionnaire de la form de feedback
    /// </summary>
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Modules.Context>, IWorkstationSwitch
    {
        #region Membres

        private WorkstationList _workstationList;
        private bool _isInitialized;
        private SP_Database _database;
        private const string AssemblyKey = "cAssembly";
        /// <summary>
        /// Row filter keeping only rows whose PDE_TYP is 2 and whose remaining quantity is still
        /// positive; a row with REMAINING_QTY of 0 is excluded.
        /// </summary>
        private const string RemainingAssemblyFilter = "PDE_TYP = 2 AND REMAINING_QTY>0";
        private const string PartFilter = "(PDE_TYP = 1 OR PDE_TYP=6)";
        private const string PdeType3Filter = "PDE_TYP = 3";
        private const string ScheduleDateKey = "scheduleDate";
        private View_Feedback_Man_Table _feedbackView;
        private DataTable _dataTable;
        private DataTable _secondaryDataTable;
        private SOLVEVAN_View _primaryView;
        private SOLVEVAN_View _secondaryView;
        private SOLVEVAN_View _tertiaryView;
        private Employee_Table _employees;
        private DevComponents.DotNetBar.Controls.SlidePanel _slidePanel;
        private DevComponents.Editors.ComboItem _selectedComboItem;
        private string _currentText;
        private bool _isEditing;
        private FbkInputOption _inputOption;
        private ChampObligatoire _requiredFields;
        private bool _isDirty;
        private ElnoRa.Data.ButtonImport _importButton;
        private List<Tuple<string, ElnoRa.Data.DBSearchTextBox>> _searchBoxes;
        private List<Tuple<string, ElnoRa.Data.DBSearchTextBox>> _secondarySearchBoxes;
        private CheckingProductionJob_Table _checkingJobs;
        private CheckingProductionJob_Table _pendingCheckingJobs;
        private DevComponents.DotNetBar.Keyboard.KeyboardControl _keyboard;
        private bool _isKeyboardVisible;
        private CheckingProductionJob_Row _currentCheckingJob;
        private bool _isLoading;
        private Project_Table _projects;
        private int _currentRowIndex;
        private int _currentColumnIndex;
        private int _topRowIndex;
        private bool _isBusy;
        private Storage_Table _storages;
        private Location_Table _locations;
        private ElnoRa.Data.DbSearchTextBoxColumn _firstSearchColumn;
        private ElnoRa.Data.DbSearchTextBoxColumn _secondSearchColumn;
        private CncManager _cncManager;
        private LabelsManager _labelsManager;
        private HashSet<int> _selectedIds;
        private WsParamGetter _wsParamGetter;
        private AssemblyTrackingInfo _assemblyTrackingInfo;
        private int _assemblyQuantity;
        private ScanModeData _scanModeData;
        private AutoControlWsParam _autoControl;
        private bool _autoControlEnabled;
        private FbkPreviousWsFilter _previousWsFilter;
        private DevComponents.DotNetBar.SuperTooltip _superTooltip;
        private DevComponents.DotNetBar.SuperTooltipInfo _superTooltipInfo;
        private bool _tooltipShown;
        /// <summary>
        /// List of operation view models shared by loading, saving and the duration refresh;
        /// LoadOperations replaces it on each call.
        /// </summary>
        private OperationViewModelList _operations;
        /// <summary>
        /// Records whether viewModels_ListChanged is attached to the current _operations, and is
        /// cleared when LoadOperations detaches it.
        /// </summary>
        private bool _operationsListChangedHooked;
        private ColumnStyle _columnStyle;
        private BackendApiCallerStockMgr _stockApiCaller;
        private bool _stockEnabled;
        private bool _isStockLoaded;
        private Phase_Table _phases;
        private DataGridViewTextBoxColumn _firstTextColumn;
        private DataGridViewTextBoxColumn _secondTextColumn;
        private ValvoNia.Cad.Graphics.Options.Representation2DOptions _representationOptions;
        private Processing_Monitor_Man_Bar_Table _monitorBars;
        private Processing_Monitor_Man_Bar_Row _currentMonitorBar;
        private Workstation _workstation;
        private bool _isWorkstationChanging;
        private bool _isClosing;
        private bool _isActivated;
        private bool _isPaused;
        private bool _isReleased;
        private ChangeWorkstationEventHandler _changeWorkstation;

        #endregion Membres

        #region Private Methods

        /// <summary>
        /// méthode de récupération des opérations
        /// </summary>
        private void LoadOperations()
        {
            // The old list is detached before being replaced; otherwise it would keep raising
            // viewModels_ListChanged on this manager after it is discarded.
            if (!(_operations is null))
            {
                _operations.ListChanged -= viewModels_ListChanged;
                _operationsListChangedHooked = false;
            }

            /* Machine courante */
            NormeLin.Plm.Ws.Ws_Row wsRow = DefaultWsRow;
            // With no default workstation the id is -1 and the name null; a WS_ID that cannot be
            // converted gives 0 instead.
            int wsId = (wsRow == null) ? -1 : ObjectExtensions.ToInt32((object)wsRow.WS_ID, 0);
            string wsName = (wsRow == null) ? null : ObjectExtensions.ToTrim((object)wsRow.WS_NAM);

            // The checking-lock state is read once here and passed to the query, so the list is
            // built for checking or normal input according to the workstation at load time.
            bool isChecking = LockCheckInProduction();

            /* Id employé à prendre en compte */
            int empId = Context.EmpId;

            /* Passage par la méthode de traitement par défaut */
            if (_scanModeData is null)
            {
                // Default path: the service returns the operations open for input on this
                // workstation for the connected employee.
                _operations = OperationViewModelList.GetOperationListToInput(wsId, wsName, isChecking, empId);
            }
            else
            {
                // Scan mode starts from an empty list with no source, lets the scan data fill it
                // for this workstation and employee, then resets its master list.
                _operations = new OperationViewModelList(null, false);
                _scanModeData.InitOperations(_operations, wsId, wsName, empId);
                _scanModeData.ResetMasterList();
            }
            // Refreshes the worked-today label right after the list is replaced.
            RefreshTodayDuration();
        }

        /// <summary>
        /// méthode de sauvegarde du résultat des opérations.
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="validated"></param>
        private void SaveOperationResult(DateTime? startDate, DateTime? endDate, bool validated)
        {
            #region résultat de l'employé

            /* Employé connecté */
            int empId = Context.EmpId;
            string empName = Context.Employee.GetFullName();

            if (Form.cbEmployee.Visible)
            {
                var cbi = Form.cbEmployee.SelectedItem as DevComponents.Editors.ComboItem;
                if (cbi != null && cbi.Tag != null && cbi.Tag.ToString() != string.Empty && !cbi.Tag.ToString().Equals(Context.Badge))
                {
                    // Employé choisi
                    var eMgr = _employees.FirstOrDefault(g => g.EMP_BADGE_NUM.ToTrim().Trim() == cbi.Tag.ToString());
                    if (eMgr is object)
                    {
                        empId = eMgr.EMP_ID.ToInt32(0);
                        empName = eMgr.FULL_NAME.ToTrimNullable();
                    }
                }
            }

            #endregion résultat de l'employé

            // A null or empty list saves nothing, but the filters are still reset and scan mode
            // still refreshed at the end.
            if (_operations?.Count > 0)
            {
                var saved = false;

                /* Opérations à créer */
                var toCreate = _operations.GetForCreation();
                if (toCreate.Count > 0)
                {
                    // Rules for unvalidated input: without checking lock it throws the workstation
                    // error; with the lock a single operation starts a checking; two or more throw
                    // the count error. With validated true none of these checks apply and any
                    // number is saved normally.
                    var isCheckingFeedback = false;

                    /* Vérification machine courante */
                    if (!validated && !LockCheckInProduction())
                        throw new ArgumentOutOfRangeException(FR.cFEEDBACK_ERR_WS.TradWord());

                    if (!validated && LockCheckInProduction())
                    {
                        isCheckingFeedback = true;
                    }
                    if (!validated && toCreate.Count > 1)
                    {
                        throw new ArgumentOutOfRangeException(FR.cFEEDBACK_ERR_OPCOUNT.TradWord());
                    }
                    if (isCheckingFeedback && toCreate.Count > 1)
                    {
                        throw new ArgumentOutOfRangeException(FR.cFEEDBACK_ERR_OPCOUNT.TradWord());
                    }

                    /* Liste des opérations à sauvegarder */
                    var operations = toCreate.Select(op => op.Operation).ToList();

                    if (operations is object && operations.Count > 0)
                    {
                        // Each operation gets the validated flag before either the checking or the
                        // save path runs.
                        operations.ForEach(o =>
                        {
                            o.Validated = validated;
                        });

                        // The checking path leaves saved false, so the fields are not reset and
                        // the worked-today label is not refreshed afterwards.
                        if (isCheckingFeedback)
                        {
                            // Only the first operation is started; the count checks above ensure
                            // it is the only one in this path.
                            if (toCreate.First().StartChecking())
                            {
                                /* Refresh souhaité */
                                _operations.ResetBindings();
                            }
                        }
                        else
                        {
                            /* Sans date fournie, on prend celle du panneau de saisie */
                            if (!endDate.HasValue)
                            {
                                /* On prend la date du jour par défaut */
                                DateTime date;
                                // The end date is the day from dateInput plus the time of day from
                                // dtiTime, each falling back to now when empty; for example a day
                                // at midnight in dateInput and 14:30 in dtiTime give that day at
                                // 14:30.
                                if (Form.dateInput.ValueObject == null)
                                {
                                    date = DateTime.Now;
                                }
                                else
                                {
                                    date = Form.dateInput.Value;
                                }

                                DateTime time;
                                if (Form.dtiTime.ValueObject == null)
                                {
                                    time = DateTime.Now;
                                }
                                else
                                {
                                    time = Form.dtiTime.Value;
                                }

                                endDate = date.Date.Add(time.TimeOfDay);
                            }

                            /* Sauvegarde */
                            saved = _operations.SaveOperations(operations, startDate, endDate);
                        }
                    }
                }

                /* Vérification du statut de la feuille d'avancement */
                else if (LockCheckInProduction())
                {
                    // When nothing new is to be created but the workstation is under checking
                    // lock, the pending checking updates are validated instead.
                    var ws = _operations.GetForCheckingUpdate();
                    if (ws is object && ws.Count > 0)
                    {
                        saved = _operations.ValidateChecking(ws);
                    }
                }

                if (saved)
                {
                    int? projectId = null;
                    string projectName = null;
                    // The project is passed on only when the search box has both a key and
                    // non-blank text; otherwise null id and name are used.
                    if (Form.dbstbProject.ValeurCleInt != null)
                    {
                        if (!string.IsNullOrWhiteSpace(Form.dbstbProject.Text))
                        {
                            projectId = Form.dbstbProject.ValeurCleInt.ToInt32(0);
                            projectName = Form.dbstbProject.Text.Trim();
                        }
                    }

                    // Clears the entry fields after a successful save, with the selected project
                    // or nulls.
                    _operations.ResetFields(false, projectId, projectName, true);

                    RefreshTodayDuration();
                }
            }

            // Runs after every call, whether or not anything was saved.
            AddFilters(ProductionEntityType.None);
            // In scan mode the fill list is emptied and OnDataLoaded is raised again so the form
            // reloads its data.
            if (_scanModeData != null)
            {
                _scanModeData.ClearFillList();
                OnDataLoaded();
            }
        }

        /// <summary>
        /// méthode de mise à jour du nom du projet de l'opération.
        /// </summary>
        /// <param name="op"></param>
        private void UpdateProjectName(Operation op)
        {
            // Nothing happens until the project table is loaded with at least one row.
            if (_projects?.Count > 0)
            {
                /* Récupère l'ID du projet */
                var projectId = op.ProjectId;
                // Operations without a project (id 0 or below) keep their current name.
                if (projectId > 0)
                {
                    var projRow2 = _projects.FindPrimaryKey(ObjectExtensions.ToInt32(op.ProjectId, 0));
                    if (projRow2 is object)
                    {
                        var projName = ObjectExtensions.ToTrim((object)projRow2.COM_NAM);
                        // The name is written only when it differs from the trimmed COM_NAM, so an
                        // unchanged name is left as is.
                        if (op.ProjectName != projName)
                        {
                            op.ProjectName = projName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// méthode de chargement du temps de travail.
        /// </summary>
        private void RefreshTodayDuration()
        {
            if (_operations != null)
            {
                // Uses the service attached to the current list; a list without a service leaves
                // the label unchanged.
                var service = _operations.GetService();
                if (service is object)
                {
                    // The total comes back in seconds for the connected employee and workstation
                    // from Context, not for an employee picked in cbEmployee; 5400 seconds becomes
                    // a TimeSpan of 1 h 30 min.
                    var todayOperationDuration = service.GetTodayDuration(Context.EmpId, Context.WsId);
                    // The label is set through InvokeMethod on Form; the translated text's "0d 0h
                    // 0m" placeholder is replaced by the formatted duration.
                    ValvoNia.UI.MultiThreading.InvokeMethod(Form, new MethodInv(() => { Form.lblOpsTodayDuration.Text = FR.cSTR_TIME_TMM.TradWord().Replace("0d 0h 0m", ValvoNia.Base.Tools.ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(todayOperationDuration), true, false, false)); }));
                }
            }
        }

        /// <summary>
        /// The checking stop button (btnCheckingStop): stops the running checking.
        /// </summary>
        /// <param name="sender">bouton</param>
        /// <param name="e">Pas d'arguments particuliers</param>
        private void OnSyncFilesClick(object sender, System.EventArgs e)
        {
            StopCurrentChecking();
        }

        /// <summary>
        /// The partial stop button (btnCheckingPartialStop): ends the checking for the quantity produced so far.
        /// </summary>
        /// <param name="sender">bouton</param>
        /// <param name="e">Pas d'arguments particuliers</param>
        private void OnMigrationClick(object sender, System.EventArgs e)
        {
            PartialCheckingProductionJob();
        }

        /// <summary>
        /// The record-and-pause button (btnCheckingRecordPause): records the running checking.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshClick(object sender, System.EventArgs e)
        {
            // Null is passed as the argument, so the job is completed with no extra value supplied
            // by this button.
            CompleteCheckingProductionJob(null);
        }

        /// <summary>
        /// The checking cancel button (btnCheckingCancel): cancels the running checking.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPrintLabelsClick(object sender, System.EventArgs e)
        {
            CancelCurrentChecking();
        }

        /// <summary>
        /// méthode évènementielle de sauvegarde en mode contrôle.
        /// Demande confirmation si le contrôle est partagé par plusieurs utilisateurs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckingSaveClick(object sender, EventArgs e)
        {
            // Checked already holds the state after the click, so true means edit mode is being
            // turned on.
            var checkingEdit = Form.btnCheckingEdit.Checked;
            if (checkingEdit)
            {
                var viewCheckingMuliUsrModel = GetEditor();
                if (viewCheckingMuliUsrModel != null)
                {
                    // Confirmation is asked only when turning edit mode on for a checking that has
                    // several users.
                    if (View_Feedback_Man_Factory.HasCheckingMultiUser(viewCheckingMuliUsrModel))
                    {
                        var message = FR.cFEEDBACK_MSG_SAVE_MULTI_CHECKING.TradWord();
                        using (var fCf = new FormConfirm(FR.cSTR_TYPE_TOOLFEEDBACK.TradWord(), message, true, false))
                        {
                            fCf.StartPosition = FormStartPosition.CenterParent;
                            fCf.Font = Form.Font;
                            if (fCf.ShowDialog() != DialogResult.OK)
                            {
                                // on sort du mode contrôle
                                Form.btnCheckingEdit.Checked = false;
                                return;
                            }
                        }
                    }
                }
            }

            // Reached when edit mode is turned off, when the checking has a single user, or after
            // the user confirms.
            SetCheckingEditMode(checkingEdit);
        }

        #endregion Private Methods
    }
}
