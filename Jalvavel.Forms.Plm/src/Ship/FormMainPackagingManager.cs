/*
 * Drives the packaging form: it holds the package, detail, type, view and status tables, the locks
 * taken on them, and the flags used by search, preview and background loading. The constructors
 * seed either the search ids or the paf ids from the filter, or an initial package row. Open/new
 * fills in the project and package-type tables that were not supplied. Before a save, deleted
 * packages with no modified part rows get delete commands queued for their status and detail rows,
 * and packages in open states are collected for destocking. After the save, a destock dialog is
 * shown for those packages. Closing releases locks, cancels background work and clears shared
 * package-element state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Linq;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.PackageType;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship.Search;
using Jalvavel.Forms.Plm.Stock.Contexts;
using Jalvavel.Processes.Base.BackendApi;
using Control = System.Windows.Forms.Control;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        #region Campi Locali



        Element _stepElement; // Passaggio
        UnitConverter _unitConverter;
        ButtonItem _btnDocCollections; // Pulsante di apertura menu collezioni documenti

        /// <summary>
        /// Starts as AnyFilter. MefFilter makes the constructor fill the paf ids instead of the
        /// search ids, and makes AfterSave clear the MEF parts held in PackageEltMgr.
        /// </summary>
        MainShippingFilter _filter = MainShippingFilter.AnyFilter;
        Element _currentElement;
        bool _fillRowInfo = false; //flag per far partire la valorizzazione dei campi RowError e Info
        bool _pendingFlag = false;
        bool _secondaryFlag = false;
        Project_Table _projectTable = null;



        #region Tabelle del documento
        Fabjob_Table _fabjobTable;
        Package_Table _packageTable;
        PackageDet_Table _packageDetTable;
        PackageType_Table _packageTypeTable;
        PackageAssemblyView_Table _packageAssemblyViewTable;
        PackagePartView_Table _packagePartViewTable;
        PackageComponentView_Table _packageComponentViewTable;
        PackageComponentView_Table _packageComponentViewTable2;

        /// <summary>
        /// PackageStatus_Table
        /// </summary>
        PackageStatus_Table _packageStatusTable = null;
        #endregion

        #region Righe del documento
        /// <summary>
        /// When not null, BeforeSave updates its weights, and if the row is Modified it checks it
        /// against the detail table.
        /// </summary>
        Package_Row _currentPackageRow = null;
        PackageDet_Row _currentPackageDetRow = null;

        #endregion
        FormPackagingSearchManager _searchManager;


        #region Variabili multithread
        /// <summary>
        /// true se il file xml di currentUi deve essere ricaricato
        /// </summary>
        bool _reloadUiXml = true;

        /// <summary>
        /// Indica la posizione dell'elemento nello stato ExecTest o InsPlanning
        /// </summary>
        int _execTestPosition;

        /// <summary>
        /// Riga del fascicolo cliente letta per ultima
        /// </summary>
        NormeLin.Plm.Ship.Commons.IDetRow _lastDetRow;
        /// <summary>
        /// Posizione dell'elemento letto per ultimo
        /// </summary>
        int _lastPosition = -1;
        /// <summary>
        /// Se true blocca la ricerca alla ricezione dell'id
        /// </summary>
        bool _blockOnEnteredId = false;

        /// <summary>
        /// Stabilisce quale sia l'id della commessa impostato per il paf
        /// </summary>
        int _pafProjectId = -1;

        /// <summary>
        /// Stabilisce quale sia l'id dell'elemento della distinta impostato per il paf e il mef
        /// </summary>
        int _pafElementId = -1;

        /// <summary>
        /// Indica l'id del progetto idoneo per la ricerca
        /// </summary>
        int _searchProjectId = -1;

        /// <summary>
        /// Indica l'elemento idoneo alla ricerca
        /// </summary>
        int _searchElementId = -1;

        /// <summary>
        /// Funzione di apertura dei messaggi
        /// </summary>
        Function _messageFunction;
        
        /// <summary>
        /// Progress Monitor per la notifica di caricamento
        /// </summary>
        private ShippingProgressMonitorManager _progressMonitor = null;

        /// <summary>
        /// Manual Reset Event
        /// </summary>
        ManualResetEvent _resetEventA;

        /// <summary>
        /// Manual Reset Event
        /// </summary>
        ManualResetEvent _resetEventB;

        /// <summary>
        /// Manual Reset Event
        /// </summary>
        ManualResetEvent _resetEventC;

        /// <summary>
        /// Thread selezione emails
        /// </summary>
        Thread _emailSelectionThread;

        LateLoadingManager _lateLoadingManager = null;
        #endregion

        #region Variabili di Tracciatura
        LockRequete _packageLock; // Lock sulla tabella Package
        LockRequete _packageDetLock; // Lock sulla tabella PackageDetail
        LockRequete _packageTypeLock; // Lock sulla tabella PackageType
        List<LockRequete> _genericLocks; // Lock generico
        LockManager _productionLockManager = null; // Lock dello strato produttivo
        LockManager _catalogLockManager = null; // Lock dello strato cat imma           
        /// <summary>
        /// Both this flag and the next must be true before packages are collected in BeforeSave or
        /// offered for destocking in AfterSave.
        /// </summary>
        readonly bool _isStockManaged = false;
        readonly bool _isDestockEnabled = false;
        List<int> _processedDocIds; // Id Ic Doc processati
        /// <summary>
        /// Exposed to the rest of the assembly through AlreadyLocked.
        /// </summary>
        Boolean _lockAcquired = false; // Indica che è riuscito ad effettuare il lock e può salvare
        /// <summary>
        /// Chiave da utilizzare per aprire il registry
        /// </summary>
        String _registryKey = null;
        #endregion

        #region Criteri di ricerca per Scansioni
        DockPanel _scanDockPanel = null;
        bool _scanFlag;
        #endregion

        #region Variabili MultiThreading

        PreviewControl _previewControl;
        /// <summary>
        /// Read-only view of _lockAcquired.
        /// </summary>
        internal bool AlreadyLocked => _lockAcquired;
        Control _activeControl = null;
        MultiThreading _multiThreading;
        uq _uiState = new uq();
        bool _auxFlag;
        Representation2DOptions _representation2DOptions = null;
        bool _previewFlag = false;
        bool _previewFlag2 = false;

        SpDockingExtenderProperties _mefDockPanel;
        SpDockingExtenderProperties _varPanel;
        Package_Row _initialPackageRow = null;
        private Jalvavel.Forms.Plm.Stock.Contexts.StockContext _stockContext;

        #endregion
        #endregion




        bool IsStockManaged => _isStockManaged;

        bool IsDestockEnabled => _isDestockEnabled;

        /// <summary>
        /// Built lazily on first read and cached in _stockContext, so each later read returns the
        /// same context. It uses the backend caller info, a stock-manager caller with the Employee
        /// role, and the company and user ids of PlmContext.
        /// </summary>
        private Jalvavel.Forms.Plm.Stock.Contexts.StockContext CurrentStockContext
        {
            get
            {
                // ReferenceEquals tests for null without going through any overloaded equality
                // operator.
                if (object.ReferenceEquals(_stockContext, null))
                {
                    _stockContext = new Jalvavel.Forms.Plm.Stock.Contexts.StockContext(GetNewBackendApiCallerBaseInfo(), new Jalvavel.Processes.Base.BackendApi.BackendApiCallerStockMgr(PlmContext, Processes.Base.BackendApi.ContributorRole.Employee), PlmContext.CpyId, PlmContext.UserId);
                }
                return _stockContext;
            }
        }

        /// <summary>
        /// Filled in BeforeSave and consumed in AfterSave, which then replaces it with an empty
        /// set. It stays null until a save runs on the package tab with stock management and
        /// destock enabled, which is why AfterSave reads it with a null-conditional.
        /// </summary>
        HashSet<int> _packagesToDestock;



        #region Costruttori

        /// <summary>
        /// A single id feeds both halves of one pair. For example, id 42 with MefFilter sets
        /// _pafProjectId and _pafElementId to 42 and leaves both search ids at -1; any other filter
        /// sets the search ids instead. A null table argument is loaded later in AfterOpenAndNew.
        /// </summary>
        public FormMainPackagingManager(int id, MainShippingFilter filter, PackageType_Table packageTypeTable, Project_Table projectTable, bool blockOnEnteredId = false) : this()
        {
            if (filter == MainShippingFilter.MefFilter)
            {
                _pafProjectId = id;
                _pafElementId = id;
            }
            else
            {
                _searchProjectId = id;
                _searchElementId = id;
            }
            _filter = filter;
            _blockOnEnteredId = blockOnEnteredId;
            _packageTypeTable = packageTypeTable;
            _projectTable = projectTable;
        }

        /// <summary>
        /// Only stores the starting package row; the filter stays AnyFilter and the tables are
        /// loaded on open.
        /// </summary>
        public FormMainPackagingManager(Package_Row packageRow) : this()
        {
            _initialPackageRow = packageRow;
        }

        #endregion

        #region Metodi Form
        /// <summary>
        /// Runs after the base save, so locks are released and the destock step is offered only
        /// once the data is committed.
        /// </summary>
        protected override void AfterSave()
        {
            base.AfterSave();

            ReleaseDetailLocks();
            // Leaves the package grid's edit mode so the saved rows are shown read-only again.
            if (this.form.dgvPackages.EditGrid)
                this.form.dgvPackages.EditGrid = false;

            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelPackage)
            {
                // Makes the bound controls re-read the current package after the save.
                this.form.bsPackageTable.ResetCurrentItem();
                // The "== true" comparison treats a null set and an empty set alike, so the dialog
                // opens only when at least one package id was collected.
                if (_packagesToDestock?.Any() == true && IsStockManaged && IsDestockEnabled)
                {
                    using (var frestock = new FormShippingProductDestockManager(new ShippingProductDestockContext(this.CurrentStockContext) { PackageToDestockList = _packagesToDestock }))
                    {
                        frestock.Load();
                        frestock.ShowDialog();
                    }
                    // Replaced with an empty set so the same packages are not offered again on the
                    // next save.
                    _packagesToDestock = new HashSet<int>();
                }
            }
            if (this._filter == MainShippingFilter.MefFilter)
            {
                NormeLin.Plm.Ship.Commons.PackageEltMgr.ClearMefParts();
            }
            // Runs last, after any destock dialog has closed.
            ControlMenuPackages();
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            base.ReportLoadingProgress(-1, aps.aicm(315616));

            #region Definizione parametri aggiuntivi
            // Tables passed to the constructor are kept; only the missing ones are fetched here.
            if (_projectTable == null)
                _projectTable = GetProjects();
            if (_packageTypeTable == null)
                _packageTypeTable = getPackageTypeTable();
            #endregion
            // Called after both tables are ensured, so it always works on a non-null package-type
            // table.
            LoadPackageTypeTable();
        }

        #region Alla chiusura
        /// <summary>
        /// The cleanup steps sit in a try whose errors are swallowed, so a close that starts early
        /// does not fail. The finally block and base.BeforeClose still run.
        /// </summary>
        protected override void BeforeClose()
        {
            try
            {
                ReleaseLocks();

                // BackgroundWorker.CancelAsync only requests cancellation and does not wait for
                // the worker to stop.
                if (this.form.bgwTreeSelection.IsBusy)
                    this.form.bgwTreeSelection.CancelAsync();

                if (this.form.bgwStateString.IsBusy)
                    this.form.bgwStateString.CancelAsync();

                if (this.form.shipExplorer.IsLoading)
                    this.form.shipExplorer.CancelLoading();

                if (this._progressMonitor != null)
                    this._progressMonitor.Dispose();
                // Unsubscribing keeps the dock panel from calling back into this manager after
                // close.
                if (this._scanDockPanel != null)
                    this._scanDockPanel.VisibilityChanged -= ScanDockPanel_VisibilityChanged;

                SaveCameraPosition();

                removeLog();
                AbortResultSelection();

                // Stores the state-filter selection under a key built from the form name plus a
                // fixed suffix.
                this.form.projectMgrStateFilterSelector.SaveLastSelectionUser(this.form.Name + aps.aicm(315647), false);
            }
            catch
            {/*Se si chiude molto subito può capitare */}
            finally
            {
                // In finally so that shared package-element state and the tables are cleared even
                // when a cleanup step above throws.
                NormeLin.Plm.Ship.Commons.PackageEltMgr.Clear();
                ResetTables();
            }
            base.BeforeClose();
        }

        /// <summary>
        /// The late-loading manager exists only if it was created, hence the null check before
        /// disposing it.
        /// </summary>
        protected override void OnDisposing()
        {
            if (this._lateLoadingManager != null)
            {
                _lateLoadingManager.Dispose();
            }
            base.OnDisposing();
        }

        #endregion
        #region Alla Conferma sul DB
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);





            // The view sees only rows in Deleted state; for these, DataRowView returns the
            // original values, so the package id can still be read.
            using (DataView _iView = new DataView(_packageTable.GetTable()))
            {
                _iView.RowStateFilter = DataViewRowState.Deleted;
                if (_iView.Count > 0)
                {
                    List<int> _iPkgIdList = new List<int>();
                    List<int> _iPkgIdFullDeletedList = new List<int>();
                    foreach (DataRowView _iRowView in _iView)
                    {
                        Int32 _iPkgId = _iRowView[aps.aicm(315810)].ToInt32(0);
                        // Each distinct package id is handled once, even if several deleted rows
                        // carry it.
                        if (!_iPkgIdList.Contains(_iPkgId))
                        {
                            _iPkgIdList.Add(_iPkgId);

                            // Looks for modified part-view rows tied to this package. When there
                            // are none, the package counts as fully deleted. For example, if
                            // packages 5 and 7 are deleted and only 5 still has a modified part
                            // row, only 7 enters the full-deletion list.
                            DataRow[] _iRowArray =
                                _packagePartViewTable.SelectDataRows(string.Format(aps.aicm(315372) + aps.aicm(315406) + aps.aicm(315776),
                                                               _iRowView[aps.aicm(315810)]), "", DataViewRowState.ModifiedCurrent);
                            if (_iRowArray == null || _iRowArray.Count() == 0)
                                _iPkgIdFullDeletedList.Add(_iPkgId);
                        }

                        // Runs for every deleted row, duplicates included, dropping that package's
                        // cached components.
                        NormeLin.Plm.Ship.Commons.PackageEltMgr.ClearComponents(_iRowView[aps.aicm(315810)].ToInt32(0));
                    }
                    // Queued to run before the first table is written, status deletes ahead of
                    // detail deletes, so those child rows go before the package rows.
                    SpDatabase.dbcExecBeforeFirstTable.Add(PackageStatus_Factory.GetCommandDeleteByPkgIds(_iPkgIdFullDeletedList));
                    SpDatabase.dbcExecBeforeFirstTable.Add(PackageDet_Factory.GetCommandDeleteByPkgIds(_iPkgIdFullDeletedList));
                }
                _iView.Dispose();
            }





            // Weights are recomputed before the check below, so the check sees the updated values.
            if (_currentPackageRow != null)
                UpdatePackageWeights();

            // Added or unchanged rows skip the composition-line check; only a Modified row is
            // checked.
            if (_currentPackageRow != null && _currentPackageRow.State == DataRowState.Modified)
                _currentPackageRow.Check(false, PackageCheckingType.COMPO_LINES, this._packageDetTable, null);

            // Destock candidates are collected only when the package tab is active, matching the
            // tab test in AfterSave.
            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelPackage)
            {
                if (IsStockManaged && IsDestockEnabled)
                {
                    // A fresh set on each save discards candidates from an earlier attempt.
                    _packagesToDestock = new HashSet<int>();
                    // Builds a filter of the form "<status column>in(a,b,c)" over Undefined,
                    // Opened and PartiallyOpened, and applies it only to modified rows in their
                    // current version.
                    var rrows = this._packageTable?.SelectDataRows(string.Format("{0}in({1},{2},{3})",
                        NormeLin.Plm.Ship.Package.Package_Table.PKG_STA,
                        PackageStatus.PKG_Undefined,
                        PackageStatus.PKG_Opened,
                        PackageStatus.PKG_PartiallyOpened), "", System.Data.DataViewRowState.ModifiedCurrent);
                    if (rrows?.Any() == true)
                    {
                        foreach (var r in rrows)
                        {
                            var pkgId = r.ToSpRow<Package_Row>().PKG_ID.ToInt32(0);
                            // The HashSet keeps each package id once.
                            _packagesToDestock.Add(pkgId);
                        }
                    }
                }
            }
        }
        #endregion
        #region Alla Cancellazione
        /// <summary>
        /// After the base cancel, the package tab only releases detail locks. The other tabs
        /// re-apply the current package row so that dependent data matches the restored values.
        /// </summary>
        protected override void Cancel()
        {
            base.Cancel();

            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelPackage)
                ReleaseDetailLocks();
            else if (this.form.bsPackageTable.Current != null)
                CurrentPackageRowChanged(this.form.bsPackageTable.Current as Package_Row);

            // On the composition tab, the composition production progress is recomputed after the
            // cancel.
            if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition)
                updateProductionProgressCompo();
            else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition)
                FormPackageManager_ItemFilterListChanged();

        }
        #endregion


        #endregion

        #region Metodi Operativi


        #endregion

        #region Metodi di servizio

        #endregion
    }

}
