using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Document;
using NormeLin.Base.Lock;
using NormeLin.Base.Param;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.WorkloadScheduling;
using Jalvavel.Processes.Plm.Met;
using ShowMessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Formulaire de gestion des table de découpe
    /// </summary>
    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {

        #region Propriétés

        /// <summary>
        /// Set only when nesting software detection succeeds, or when a permitted user bypasses it.
        /// </summary>
        bool isNesterActive = false;

        /// <summary>
        /// Création des fichiers pièces pour le drafter
        /// </summary>
        private DrafterPartCreator drafterPartCreator;

        /// <summary>
        /// Manager permttant de manipuler les fichiers agi
        /// </summary>
        private AgiFileManager agiFiManager;
        /// <summary>
        /// Manager permettant de gérer les informations des plaques d'une table de découpe
        /// </summary>
        private PlateNestingDataManager plateNestingDataManager;

        /// <summary>
        /// Liste des taches queued lorsqu'un traitement est en cours
        /// </summary>
        private List<Task> waitingQueue;
        /// <summary>
        /// Liste des taches ordonnées
        /// </summary>
        private List<Task> orderedTasks;
        /// <summary>
        /// COlonne plaque nesté
        /// </summary>
        private DataGridViewColumn _nestedPlateImageColumn;
        /// <summary>
        /// Référence à la colonne image MaterialImage du datagridView
        /// </summary>
        private SP_ImageColumn _materialImageColumn;
        /// <summary>
        /// Référence à la colonne image material
        /// </summary>
        private SP_ImageColumn _materialImageColumn_2;
        /// <summary>
        /// Référence à la colonne MaterialUsageArea 
        /// </summary>
        SPTextBoxMesureColumn _materialUsageAreaColumn;
        /// <summary>
        /// Référence à la colonne MaterialLenght
        /// </summary>
        SPTextBoxMesureColumn _materialLenghtColumn;
        /// <summary>
        /// Référence à la colonne MaterialWith
        /// </summary>
        SPTextBoxMesureColumn _materialWithColumn;
        /// <summary>
        /// Activate the create plate nest
        /// </summary>
        private bool isCreatePLateNestActivated;

        /// <summary>
        /// Material information for active nesting
        /// </summary>
        private MaterialData _materialOfActiveNesting;

        ///<summary>
        ///Effectué une vérification de la ferraillé à la validation
        ///</summary>
        private bool _scrapValidation;

        #region Workstation plates offcut
        /// <summary>
        /// dock tree to display offcuts of the selected workstation
        /// </summary>
        private SpTreeView _dockTreeWsOffcuts;
        /// <summary>
        /// dock panel to display offcuts of the selected workstation
        /// </summary>
        private ElnoRa.DockPanel _dpWsPlateOffcuts;
        /// <summary>
        /// datatable with offcuts of the selected workstation
        /// </summary>
        private DataTable _dataOffcuts;
        /// <summary>
        /// lock request used when importing offcuts
        /// </summary>
        public LockRequete lockImportOffcut;
        /// <summary>
        /// Nesting on the selected offcut
        /// </summary>
        private bool _isNestingOnSelectedOffcut;
        /// <summary>
        /// WSPG table use to handle all plateNestedGap, scrapGap, minGap, maxGap for the current nesting
        /// </summary>
        public WsPlateGap_Table WspgTable
        {
            get
            {
                // Loaded once and kept for the life of the form; a nesting row set later does not
                // reload it unless _wspgTable is cleared.
                if (_wspgTable == null)
                {
                    //get The nes of the nesting if it's possible
                    Int32 nesId = -1;
                    // -1 means no nesting is chosen; it is used when nestingRow is null or its
                    // NES_ID is zero or negative.
                    if (nestingRow != null && nestingRow.NES_ID.ToInt32() > 0) nesId = nestingRow.NES_ID.ToInt32();

                    _wspgTable = WsPlateGap_Factory.GetByCpyIdWithMatCod(CurrentCompany.ID, nesId, 0);
                }
                return _wspgTable;
            }
        }
        #endregion

        private WsPlateGap_Table _wspgTable;

        /// <summary>
        /// Pièces en erreur lors de la conversion du drafter
        /// </summary>
        private Dictionary<String, String> _dicoPartConversionErrors;

        private bool _offcutsLoaded;

        private WsHoleParamset_Table _wshpTable;

        private ManagedForm _managedForm;

        private List<String> _messageList;

        #region Gestion Lock table Offcut

        protected String config_Filters = "";
        /// <summary>
        /// -1 means no nesting is selected in the grid.
        /// </summary>
        private int nesId_Select_GridView = -1;
        private List<Lock> lockRequestList = new List<Lock>();
        private bool isTimerActive = true;
        private String lockQuerry = String.Empty;
        /// <summary>
        /// Function of the plate offcuts manager
        /// </summary>
        private Function _funcPlateOffcut = CurrentUser.GetFunctionByType(typeof(FormPlateOffcutsManager));

        /// <summary>
        /// The kind keys for confirmed and updated plate nestings.
        /// </summary>
        private String _kindOfConfirmed = "New_PlateNesting_Conf";
        private String _kindOfUpdated = "New_PlateNesting_Upd";


        #endregion

        private Boolean? _isShotBlastingBeforePlateNesting = null;
        internal bool IsShotBlastingBeforePlateNesting
        {
            get
            {
                if (_isShotBlastingBeforePlateNesting == null)
                {

                    // Loops until the cache is set; one pass always ends it, because a null result
                    // after the scan is forced to false.
                    while (!(_isShotBlastingBeforePlateNesting.HasValue))
                    {

                        if (DtWSShotBlastingBefore != null)
                        {
                            if (DtWSShotBlastingBefore.Rows.Count > 0)
                            {
                                List<Int32> bradavanWsPnId;

                                if (WspgTable != null)
                                    bradavanWsPnId = WspgTable.Select(it => it.WS_ID.ToInt32(0)).Distinct().ToList();
                                else
                                    bradavanWsPnId = null;

                                // bradavanWsPnId is null when WspgTable is null, so this Contains call
                                // needs WspgTable to be loaded whenever DtWSShotBlastingBefore has
                                // rows.
                                foreach (DataRow dr in DtWSShotBlastingBefore.Rows)
                                    if (bradavanWsPnId.Contains(dr["WS_ID"].ToInt32(0)))
                                    {
                                        _isShotBlastingBeforePlateNesting = true;
                                        break;
                                    }
                            }
                        }
                        if (_isShotBlastingBeforePlateNesting == null) _isShotBlastingBeforePlateNesting = false;
                    }
                }
                // The cached value is only the workstation match; the result is also false
                // whenever gestBundle is false, and gestBundle is read on every call rather than
                // cached.
                return _isShotBlastingBeforePlateNesting.GetValueOrDefault() && gestBundle;
            }
        }
        private StockType? _defaultStockType = null;
        /// <summary>
        /// Get the default stock type to use to set Rmi accordingly
        /// </summary>
        internal StockType DefaultStockType
        {
            get
            {
                if (_defaultStockType == null)
                {
                    Param_Table dt = Param_Factory.GetParam(CurrentCompany.ID, ConstData.PARAM_DEFAULT_STOCK_TYPE);
                    // The cache is filled only when the parameter exists, parses as an integer and
                    // matches a defined StockType. Otherwise it stays null, so the database is
                    // queried again on every access.
                    if (dt != null && dt.Count > 0 &&
                        Int32.TryParse(dt.First().PRM_N.ToString(), out Int32 stotpCod) &&
                        Enum.IsDefined(typeof(StockType), stotpCod.ToInt32()))
                        _defaultStockType = (StockType)stotpCod.ToInt32();

                }

                // Without a valid parameter this returns default(StockType), the enum member whose
                // value is 0.
                return _defaultStockType.GetValueOrDefault();
            }

        }

        #endregion

        #region Initialisations

        public FormPlateNestingManager()
        {
            InitManager();
        }

        public FormPlateNestingManager(Int32 nesBon) : base(nesBon)
        {
            InitManager();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="iNoMef">No MEF formulaire</param>
        /// <param name="mefName">Nom du formulaire de saisie</param>
        public FormPlateNestingManager(Int32 iNoMef, String mefName)
            : base(iNoMef, mefName)
        {
            ConfigManager();
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="iNoMef">No MEF formulaire</param>
        /// <param name="mefName">Nom du formulaire de saisie</param>
        /// <param name="table">Initialisation de la table de consultation au premier affichage du formulaire</param>
        public FormPlateNestingManager(Int32 iNoMef, String mefName, Nestdet_Table table)
            : base(iNoMef, mefName, table)
        {
            ConfigManager();
        }

        /// <summary>
        /// Réglages par défaut et libellé du formulaire
        /// </summary>
        private void InitManager()
        {
            ConfigManager();
            Form.LabelKey1 = "Hspn";
        }

        /// <summary>
        /// On affecte les réglages par défaut
        /// </summary>
        private void ConfigManager()
        {
            config_DockString = "Top:Search_Model_Dock,Left:Detail_Model_Dock:330;Bottom:Error_Detail_Dock;Right:Image_Model_Dock:225";

            Form.btnManageOffcuts.Visible = true;

            Form.btnLock.Visible = false;
            Form.btnUnLock.Visible = false;

            Form.cmBtnOptimizeCutting.SubItems.AddRange(new BaseItem[] { Form.btnNestingDrafter, Form.btnUpdateReport });

            this.DisableBtnNew = true;

            this.SetTradControlException(Form.btnOpenIniFolder, Form.btnOpenDprFolder);
            nestingType = NestingType.Plate;
            Form.ecCle0.Requete = Nesting_Factory.RequeteNestingType(NestingType.Plate, CurrentCompany.ID);

            Form.btnOpenIniFolder.Visible = Variables.IsModeDebugTech || CurrentUser.IsUserSelbeRel;
            Form.btnOpenDprFolder.Visible = Variables.IsModeDebugTech || CurrentUser.IsUserSelbeRel;

            config_DockStringLayout = "Top:Search_Model_Dock,Left:Detail_Model_Dock:330;Bottom:Error_Detail_Dock;Right:Image_Model_Dock:225";
            int idx = Form.tsBtnTools.SubItems.IndexOf(Form.btnWorkstation);
            var category208 = "TOOLSTAB";
            //if btnNester not already in category we move it
            if (Form.tsBtnTools.SubItems.IndexOf(Form.btnNester) > idx + 1)
            {
                var menus = Form.tsBtnTools.SubItems.OfType<BaseItem>().Where(item => item.Category == category208).ToList();
                if (menus != null && menus.Count > 0)
                {
                    Form.tsBtnTools.SubItems.RemoveRange(menus.ToArray());
                    // Each item is inserted at the same index idx + 1, so the list is reversed
                    // first to keep the TOOLSTAB items in their original order after
                    // btnWorkstation.
                    menus.Reverse();
                    foreach (var menu in menus)
                    {
                        Form.tsBtnTools.SubItems.Insert(idx + 1, menu);
                    }
                }
            }

            //check that Solrozo is installed
            try
            {
                // DetectVersion throws when the nesting software is missing; isNesterActive stays
                // false unless this call succeeds or the bypass below is taken.
                Jalvavel.Solrozo.Base.Helpers.ActcutManager.DetectVersion(false);
                isNesterActive = true;
            }
            catch (Exception ex)
            {
                ShowMessageBox.Show(ex);
                // The detection can be skipped only by a SelbeRel user holding Shift, Control and
                // Alt together; the failure is still shown and a warning is logged.
                if (Control.ModifierKeys == (Keys.Shift | Keys.Control | Keys.Alt) && CurrentUser.IsUserSelbeRel)
                {
                    Log.WriteLog(LogEventType.Warning, "Solrozo detection bypassed", Name, "");
                    isNesterActive = true;
                }
                else
                {
                    // Without the nesting software the search panel is disabled and the query is
                    // cleared, so no nestings can be listed.
                    Form.pnlRecherche.Enabled = false;
                    Form.ecCle0.Requete = null;
                }
            }

            #region GESTION DES MODULES

            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.Palletization))
            {
                Form.btnPalletization.Visible = true;
                // Shown but disabled here; some other code must enable it.
                Form.btnPalletization.Enabled = false;
            }

            #endregion

        }

        /// <summary>
        /// Add a task to the execution queue
        /// </summary>
        /// <param name="task"></param>
        private void EnqueueTask(Task task)
        {
            if (orderedTasks == null)
                orderedTasks = new List<Task>();
            orderedTasks.Add(task);
        }

        /// <summary>
        /// Add a task to the waiting queue
        /// </summary>
        /// <param name="task"></param>
        private void AddToWaitingQueue(Task task)
        {
            if (waitingQueue == null)
                waitingQueue = new List<Task>();
            waitingQueue.Add(task);
        }
        /// <summary>
        /// Queue un task dans la liste des tasks en cours d'exécution
        /// </summary>
        private void EnqueueInOrderedTasks()
        {
            Task prevTask = null;
            if (orderedTasks != null && orderedTasks.Count > 0)
            {
                prevTask = orderedTasks.Last();
            }
            // Each new task waits for the task queued before it. The wait lasts at most 2000 ms,
            // so the order is only kept for tasks that finish within that time. The task is
            // created but not started here.
            EnqueueTask(new Task((() =>
            {
                if (prevTask != null)
                    prevTask.Wait(2000);
            })));
        }
        #endregion Initialisations

        #region Méthode
        /// <summary>
        /// Open materials .ini file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenIniFile(Object sender, EventArgs e)
        {
            Log.WriteLog(LogEventType.Info, "Access OnOpenIniFile");
            // Works only when exactly one row is selected and that row is bound to data.
            if (this.dgvPart.SelectedRow.Count != 1 || this.dgvPart.SelectedRow[0].DataBoundItem == null)
                return;
            Nestdet_Row selectedRow = this.dgvPart.SelectedRow[0].DataBoundItem as Nestdet_Row;
            // A workstation is needed because the drafter is opened for the row's workstation
            // machine.
            if (selectedRow == null || (Object)selectedRow.WS_ID == DBNull.Value)
                return;
            try
            {
                // Control+Shift opens the row's .ini file instead of the drafter and skips the
                // file resource steps. CloseFileResources still runs in the finally block.
                if (Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Shift))
                {
                    Log.WriteLog(LogEventType.Info, "Open .ini file");
                    String iniFilePath = drafterPartCreator.GetIniFilePath(selectedRow);
                    // The path is quoted so that a path with spaces reaches the shell as one
                    // argument.
                    System.Diagnostics.Process.Start(iniFilePath.DoubleQuotes());
                    return;
                }

                OpenFileResources();
                String dprFilePath = drafterPartCreator.GetDprFilePath(selectedRow);
                using (DrafterApplicationProxy drafter = new DrafterApplicationProxy(Jalvavel.Solrozo.Base.Helpers.ActcutManager.GetDrafterApplicationInstance(selectedRow.WS_NAM.ToString(), null)))
                {
                    // The handler is attached before the file runs so that every part that fails
                    // to convert is collected in _dicoPartConversionErrors.
                    drafter.PartConverted += OnPartConverted;
                    drafter.Obj.SetCurrentMachine(selectedRow.WS_NAM.ToStringValue(), false);
                    // A 32-bit process calls the drafter's Run method directly; a 64-bit process
                    // starts the drafter through ActcutManager and waits for it.
                    if (!Environment.Is64BitProcess)
                        drafter.Obj.Run(dprFilePath, -1, true, false);
                    else
                        Jalvavel.Solrozo.Base.Helpers.ActcutManager.WaitRunSolrozoProcess<IDrafterApplication>(dprFilePath.DoubleQuotes(), true, drafter);

                    // The handler is removed before the proxy is disposed, so this form is not
                    // kept as a subscriber.
                    drafter.PartConverted -= OnPartConverted;
                }

                if (_dicoPartConversionErrors != null && _dicoPartConversionErrors.Count > 0)
                {
                    var log = new BackGroundWorkerForm(false, false, false)
                    {
                        LogModeAutoClose = true,
                        Text = "Adding .dpr file resources",
                        WorkerSupportsCancellation = false,
                    };
                    log.DoWork += OnAddFileResources;
                    try
                    {
                        // The worker is started and then disposed in the finally block right
                        // after. Adding the resources depends on how BackGroundWorkerForm handles
                        // RunWorkerAsync followed by Dispose.
                        log.RunWorkerAsync();
                    }
                    finally
                    {
                        log.DoWork -= OnAddFileResources;
                        log.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMessageBox.Show(ex);
            }
            finally
            {
                // Runs on success, on error and on the Control+Shift early return alike.
                CloseFileResources();
            }
        }

        /// <summary>
        /// Ajoute les ressources des pièces en erreur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddFileResources(Object sender, DoWorkEventArgs e)
        {
            if (_dicoPartConversionErrors != null && _dicoPartConversionErrors.Count > 0)
            {
                AddFileResources(_dicoPartConversionErrors);
                // The refresh touches the form, so it is marshalled through InvokeMethod rather
                // than run on the worker thread.
                InvokeMethod(new MethodInvoker(RefreshFileResources));
            }
            // The errors are cleared after they are added, so the next drafter session starts with
            // an empty list.
            _dicoPartConversionErrors.Clear();
        }

        private void OnPartConverted(String PartName, String PartCode, ExportPartResult ExportStatus, List<RemoteTool> ToolInfo)
        {
            if (ExportStatus == ExportPartResult.Failed)
            {
                if (_dicoPartConversionErrors == null)
                    _dicoPartConversionErrors = new Dictionary<String, String>();
                // Dictionary.Add throws if a part name is reported twice in the same session.
                _dicoPartConversionErrors.Add(PartName, PartCode);
            }
        }

        #endregion
    }
}
