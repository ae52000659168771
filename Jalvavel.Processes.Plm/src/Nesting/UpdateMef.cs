#region usings
// System
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using ValvoNia.Cad;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Param;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;
using NormeLin.Plm.ToolStd;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.NotchTool;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Enums;
using NormeLin.Base.Customer;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.ProductionTree;
using TeldaRia;
using ValvoNia.Base.Threading;
using System.Diagnostics;
#endregion

#pragma warning disable CS8618

namespace Jalvavel.Processes.Plm.Nesting
{
     #pragma warning disable CS0169, CS0649
    /// <summary>
    /// Process that first writes accepted part changes back to the parts, then rebuilds machining
    /// data for the batches in BradavanMefUsi, then rechecks each batch in BradavanMefNesting
    /// against its nesting data. Callers set the lists, flags and events before running, and read
    /// BradavanMefError afterwards to get the IDs of the batches that failed. Reference tables held
    /// by the checker after one batch are kept in fields and handed to the next batch, so later
    /// batches can reuse them.
    /// </summary>
    public class UpdateMef : ApplicationProcess
    {
        #region Class variables
        
        /// <summary>
        /// Batch IDs processed by the nesting loop in RunCore. The machining step and the checker
        /// can both append to it, and only the machining step's append avoids duplicates.
        /// </summary>
        private List<int> _bradavanMefNesting;
        /// <summary>
        /// Batch IDs whose machining data is rebuilt. When this is null, the whole machining step
        /// is skipped.
        /// </summary>
        private List<int> _bradavanMefUsi;
        /// <summary>
        /// Collects the ID of every batch whose processing threw in the nesting loop. It is
        /// initialised so it can be appended to without a null check, and it is never cleared
        /// between runs.
        /// </summary>
        private List<int> _bradavanMefError = new List<int>();
        /// <summary>
        /// When set, standard machining is deleted and reassigned for the machining batches, and
        /// those batches are queued for a nesting recheck.
        /// </summary>
        private bool _usiStandard;
        /// <summary>
        /// The treatment and finishing flags go together to one delete call and one assign call, so
        /// either flag being set triggers both calls.
        /// </summary>
        private bool _usiTraitement;
        private bool _usiFinition;
        /// <summary>
        /// Assembly tooling identifier. The default of -1, like zero or any negative value, skips
        /// the assembly tooling step, because only values above zero are acted on.
        /// </summary>
        private int _usiAssemblage = -1;
        /// <summary>
        /// Export link read from the LNK_ID_EXPORT parameter at the start of the nesting loop, with
        /// 0 passed as the default. Exports after a save happen only when it is above zero.
        /// </summary>
        int _lnkIdExport = -1;

        /// <summary>
        /// Nesting rows of the current batch when that batch has no nesting detail left. It is
        /// reset to null at the start of each batch, so OnSaveFinish exports only for batches that
        /// took that branch.
        /// </summary>
        private Nesting_Table? _nestingTab;

        private Fabjob_Table? _fabJobTab;
        
        private Fabdet_Table? _fabDetTab;
        
        /// <summary>
        /// This and the following reference tables start null and are passed to CheckDataNestingMef
        /// as they stand. Each is then replaced by whatever the checker holds after Process, so a
        /// table set up for one batch carries over to the next.
        /// </summary>
        private DataTable? _dtFeedBackBarTab;
        private DataTable? _dtWayGrpWsCutTab;

        private Project_Table _projectTab;
        
        private DataTable? _dtProfileTI;

        private WSPARAM_Table? _wsParamTab;
        
        private Ws_Table? _wsTab;
        
        private Profile_Table? _profileTab;

        private Material_Table? _materialTab;

        private Treatment_Table? _treatmentTab;

        private WsCutParamset_Table? _wsCutParamSetTab;
        private WsHoleParamset_Table? _wsHoleParamSetTab;

        private DataTable? _dtWsShotBlastingBeforeTab;
        private DataTable? _dtWsShotBlastingAfterTab;

        private Storage_Table? _stockageTable;
        private DataTable? _dtStockageWsCut;

        ProfileEquality_Table? _profileEqualityTable;
        MaterialEqualityList? _bradavanMaterialEquality;

        /// <summary>
        /// Passed to the checker unchanged for every batch.
        /// </summary>
        private bool _batchMode;
        private List<int>? _bradavanPaintingLotUnit;
        #endregion

        #region Public Members

        public override string Name => "UpdateMef";
        
        public override string Text => "Mise a jour des nestings";

        public bool UsiStandard
        {
            get { return _usiStandard; }
            set { _usiStandard = value; }
        }

        public bool UsiTraitement
        {
            get { return _usiTraitement; }
            set { _usiTraitement = value; }
        }

        public  bool UsiFinition
        {
            get { return _usiFinition; }
            set { _usiFinition = value; }
        }

        /// <summary>
        /// Only values above zero trigger the assembly tooling step in RunCore.
        /// </summary>
        public  Int32 UsiAssemblage
        {
            get { return _usiAssemblage; }
            set { _usiAssemblage = value; }
        }

        /// <summary>
        /// The getter returns the live list, so after a run it also holds the batches appended
        /// during processing.
        /// </summary>
        public  List<int> BradavanMefNesting
        {
            get { return _bradavanMefNesting; }
            set { _bradavanMefNesting = value; }
        }

        public List<int> BradavanMefUsi
        {
            get { return _bradavanMefUsi; }
            set { _bradavanMefUsi = value; }
        }

        /// <summary>
        /// An ID is added once for each failed occurrence of it in the nesting list.
        /// </summary>
        public List<int> BradavanMefError
        {
            get { return _bradavanMefError; }
            set { _bradavanMefError = value; }
        }

        /// <summary>
        /// On first read this loads the parameters for the current company with nesting type 0 and
        /// caches them. A supplied table avoids the query. RunCore hands the backing field, not
        /// this property, to the checker, so reading or setting the property before the run is what
        /// preloads it.
        /// </summary>
        public WSPARAM_Table WsParamTable
        {
            get
            {
                _wsParamTab ??= WSPARAM_Factory.GetByCompanyAndNestingType(CurrentCompany.ID, 0);

                return _wsParamTab;
            }
            set { _wsParamTab = value; }
        }

        /// <summary>
        /// Loaded with all rows on first read and cached. Like the other lazy tables, RunCore reads
        /// the field directly.
        /// </summary>
        public Profile_Table ProfileTable
        {
            get
            {
                _profileTab ??= Profile_Factory.GetAll();
                return _profileTab;
            }
            set { _profileTab = value; }
        }

        public Material_Table MaterialTable
        {
            get
            {
                _materialTab ??= Material_Factory.GetAll();
                return _materialTab;
            }
            set { _materialTab = value; }
        }

        public Treatment_Table TreatmentTable
        {
            get
            {
                _treatmentTab ??= Treatment_Factory.GetAll();
                return _treatmentTab;
            }
            set { _treatmentTab = value; }
        }

        /// <summary>
        /// Only workstations of the plate nesting type for the current company are loaded.
        /// </summary>
        public Ws_Table WsTable
        {
            get
            {
                _wsTab ??= Ws_Factory.GetWsByCpyIDForType(CurrentCompany.ID, NestingType.Plate);

                return _wsTab;
            }
            set { _wsTab = value; }
        }

        public WsCutParamset_Table WsCutParamSetTable
        {
            get
            {
                _wsCutParamSetTab ??= WsCutParamset_Factory.GetAll();

                return _wsCutParamSetTab;
            }
            set { _wsCutParamSetTab = value; }
        }

        public WsHoleParamset_Table WsHoleParamSetTable
        {
            get
            {
                _wsHoleParamSetTab ??= WsHoleParamset_Factory.GetAll();
                return _wsHoleParamSetTab;
            }
            set { _wsHoleParamSetTab = value; }
        }

        public bool BatchMode
        {
            get
            {
                return _batchMode;
            }
            set
            {
                _batchMode = value;
            }
        }

        /// <summary>
        /// On first read this is built from every material equality row. The cached instance is
        /// also the one later passed to the plate nesting cleaner.
        /// </summary>
        public MaterialEqualityList BradavanMaterialEquality
        {
            get
            {
                _bradavanMaterialEquality ??= new MaterialEqualityList(MaterialEquality_Factory.GetAll());

                return _bradavanMaterialEquality;
            }
            set { _bradavanMaterialEquality = value; }
        }

        /// <summary>
        /// Parts whose differences were accepted. The profile or material grade difference of each
        /// entry is written back before any machining or nesting work starts.
        /// </summary>
        public List<MefPartManualChecking>? RejectedChangeList { get; set; }

        /// <summary>
        /// Leaves BradavanMefNesting and BradavanMefUsi null, so a run does nothing beyond the
        /// rejected-change step until one of them is set.
        /// </summary>
        public UpdateMef()
        {
            TradStatus = false;
            LogEnabled = true;
        }

        /// <summary>
        /// Queues exactly one batch for the nesting recheck. The machining list stays null, so that
        /// step is skipped.
        /// </summary>
        public UpdateMef(int mefId)
            : this()
        {
            _bradavanMefNesting = new List<int>();
            _bradavanMefNesting.Add(mefId);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Errors escaping RunCore abort the process; per-batch errors are instead caught in
        /// RunCore and listed in BradavanMefError.
        /// </summary>
        protected override void OnRun(RunParam<object,object> param)
        {
            OnLog(LogEventType.Debug, "Début traitement UPDATEMEF");

            OnStarted("");

            try
            {
                OnInitializing("");

                RunCore();
            }
            catch (Exception ex)
            {
                // The error is logged before the abort is reported, and nothing is rethrown to the
                // caller.
                OnLog(ex, "Erreur traitement UPDATEMEF");

                OnAborted(ex);
            }
        }

        private void RunCore()
        {
            // An empty change list is skipped in the same way as null.
            if (RejectedChangeList != null && RejectedChangeList.Count > 0)
            {
                // Part IDs are made distinct so each part is loaded once even when several entries
                // name it. Every entry is still applied below, so a later entry for the same part
                // overwrites the values of an earlier one.
                var part_PceId_List = RejectedChangeList.Select(item => item.PceId).Distinct().ToList();
                if (part_PceId_List.Count > 0)
                {
                    var partTable = Part_Factory.GetByIdList(part_PceId_List);
                    if (partTable != null)
                    {
                        // One database context holds all the part edits, so they are saved
                        // together by the single Save after the loop. The finally block disposes
                        // it even when an edit throws, in which case nothing is saved.
                        var db = new SP_Database();

                        try
                        {
                            // The part table is registered before it is edited so that Save picks
                            // up the changed values.
                            db.Add(partTable);

                            foreach (var partChange in RejectedChangeList)
                            {
                                // An entry whose part is not in the loaded table is skipped
                                // without any message.
                                var partToUpdate = partTable.FindPrimaryKey(partChange.PceId);
                                if (partToUpdate != null)
                                {
                                    foreach (var change in partChange.Differences)
                                    {
                                        switch (change)
                                        {
                                            case MefPartManualChecking.MefPartDifference.BarProfile:
                                                // The part view row is looked up by company and part
                                                // ID only when the part does not already have one.
                                                // If no row is found, the profile change is dropped.
                                                partToUpdate.PartViewRow ??=NormeLin.Plm.PartView.PartView_Factory.GetPartView(db,
                                                                            partToUpdate.COM_ID.ToInt32(),
                                                                            -1,
                                                                            -1,
                                                                            ProjectGuid.Null,
                                                                           partToUpdate.PCE_ID.ToInt32(), null, false)?.FindPceId(partToUpdate.PCE_ID.ToInt32());
                                                     

                                                if (partToUpdate.PartViewRow != null)
                                                {
                                                    // The profile is stored on the part view row rather
                                                    // than on the part row, unlike the material grade
                                                    // below.
                                                    partToUpdate.PartViewRow.PRF_ID = partChange.BarProfileId;

                                                }
                                                break;

                                            case MefPartManualChecking.MefPartDifference.MaterialGrade:
                                                partToUpdate.MAT_ID = partChange.BarMaterialGradeId ;
                                                break;

                                            // Any other kind of difference is ignored here.
                                            default: 
                                                break;
                                        }
                                    }
                                }
                            }
                            db.Save();
                        }
                        finally
                        {
                            db?.Dispose();
                        }
                    }
                }
            }

            //Mise a jour des MEF Usinage
            if (_bradavanMefUsi != null)
            {
                try
                {
                    // Each machining sub-step below reports progress 20 points higher, ending at
                    // 100.
                    OnProgressChanged(0, Traduction.TradWord("Vérification des paramètres usinage"), null);
                    //Mise a jour de l'usinage de traitement et de finition
                    if (_usiFinition || _usiTraitement)
                    {
                        // Deleting before assigning replaces the previous treatment and finishing
                        // assignment for these batches. Both calls receive both flags, so only the
                        // chosen kinds are touched.
                        Treatment_Tooling_Factory.DeleteUsinageTraitementFinition(CurrentCompany.Prefix,
                            CurrentCompany.Suffix,
                            _bradavanMefUsi,
                            _usiTraitement,
                            _usiFinition);
                        Treatment_Tooling_Factory.AffecteUsinageTraitementFinition(CurrentCompany.Prefix,
                            CurrentCompany.Suffix,
                            _bradavanMefUsi,
                            _usiTraitement,
                            _usiFinition);
                    }

                    OnProgressChanged(20, "", null);

                    //Mise a jour des outillages d'assemblage
                    if (_usiAssemblage > 0)
                    {
                        // Same delete-then-add replacement for the assembly tooling chosen by
                        // _usiAssemblage.
                        PartTool_Factory.DeleteUsinageAssemblage(CurrentCompany.Prefix,
                            CurrentCompany.Suffix,
                            _bradavanMefUsi,
                            _usiAssemblage);
                        PartTool_Factory.AddUsinageAssemblage(CurrentCompany.Prefix,
                            CurrentCompany.Suffix,
                            _bradavanMefUsi,
                            _usiAssemblage);
                    }

                    OnProgressChanged(40, "", null);

                    //Mise a jour des usinages standards
                    if (_usiStandard)
                    {
                        // Same delete-then-assign replacement for standard machining.
                        ToolStd_Factory.DeleteUsinageStandard(CurrentCompany.Prefix,
                            CurrentCompany.Suffix,
                            _bradavanMefUsi);
                        ToolStd_Factory.AffecteUsinageStandard(CurrentCompany.Prefix,
                            CurrentCompany.Suffix,
                            _bradavanMefUsi);
                    }

                    // After this progress report the cutting contour data is assigned for every
                    // machining batch, whatever the flags are.
                    OnProgressChanged(60, "", null);

                    //Mise a jour tables pièces avec les données de coupe.
                    PartTool_Factory.AffecteUsiCoupeContour(CurrentCompany.Prefix, CurrentCompany.Suffix, _bradavanMefUsi);

                    OnProgressChanged(80, "", null);

                    //Si paramètre différent de rien alors passer les MEF Nesting en recalcul complet
                    if (_usiStandard || _usiFinition || _usiTraitement || _usiAssemblage > 0)
                    {
                        // Subscribers are told which machining batches changed before related
                        // batches are queued. With no handler the notification is skipped.
                        if (UpdateVerifGrp != null)
                            UpdateVerifGrp(this, new UpdateMefVerifGrpEventArgs(_bradavanMefUsi));

                        // The reader yields batch IDs linked to the machining batches. Each ID is
                        // appended to the nesting list only if it is not already there, and the
                        // list is created if it was null. For example, the list {5} and reader
                        // rows 5, 7, 7 give {5, 7}.
                        var dataReader = Fabjob_Factory.GetReaderFabJobWithFabdetUpdate(_bradavanMefUsi);
                        try
                        {
                            while (dataReader.Read())
                            {
                                _bradavanMefNesting ??= new List<int>();

                                if (_bradavanMefNesting.IndexOf(Convert.ToInt32(dataReader[MEF_DB.MEF_ID])) == -1)
                                    _bradavanMefNesting.Add(Convert.ToInt32(dataReader[MEF_DB.MEF_ID]));
                            }
                        }
                        finally
                        {
                            // Closing in finally releases the reader even when Read throws.
                            dataReader.Close();
                            dataReader.Dispose();
                        }
                    }

                    // Marks the machining batches as checked. This runs even when no option flag
                    // was set.
                    Fabjob_Factory.SetFabJobUsiCheck(_bradavanMefUsi);

                    OnProgressChanged(100, "", null);
                }
                catch (Exception ex)
                {
                    // A machining failure is logged and reported as an abort, but the exception is
                    // not rethrown. RunCore then continues to the nesting loop with whatever
                    // batches are queued.
                    OnLog(LogEventType.Error, "Impossible de mettre à jour les usinages. " + ex.Message);
                    OnAborted(ex);
                }
            }


            if (_bradavanMefNesting != null)
            {
                NbTotal = _bradavanMefNesting.Count;

                NbProcessed = 0;

                OnProgressChanged(-1, "", null);

                // One database context is reused for every batch and disposed after the loop.
                // OnSaveFinish stays attached for the whole loop, so each Save that raises
                // OnSaveOK can trigger the after-save export.
                SP_Database db = new SP_Database();

                db.OnSaveOK += OnSaveFinish;

                _lnkIdExport = Param_Factory.ValeurParam(CurrentCompany.ID, "LNK_ID_EXPORT", 0).ToInt32();

                // The loop re-reads Count on every pass, so batches appended to _bradavanMefNesting
                // during processing (e.g. by CheckDataNestingMef through BradavanMef, which receives
                // the same list) are also processed; NbTotal stays at the count taken before the
                // loop.
                for (int i = 0; i < _bradavanMefNesting.Count; i++)
                {
                    // Captured index used by the catch blocks to record which batch failed in
                    // _bradavanMefError; each batch is attempted independently and a failure never
                    // stops the loop.
                    int currentMefNesting = i;

                    // Counted before the work starts, so a batch that fails still counts as
                    // processed.
                    NbProcessed++;

                    try
                    {
                        _nestingTab = null;

                        #region MAJ table

                        // Clearing the context and both command lists drops the previous batch's
                        // tables and extra commands, so a Save for this batch does not write them
                        // again.
                        db.Clear();

                        db.dbcExecBeforeFirstTable.Clear();
                        db.dbcExecAfterLastTable.Clear();

                        db.DataSetMode = true;

                        _fabJobTab = Fabjob_Factory.GetByMefIdWithNesTypIco((int)_bradavanMefNesting[i]);

                        // Assumes the batch exists: an empty fabjob table throws here, and the
                        // catch blocks then log the failure without the batch name.
                        OnProgressChanged(-1, _fabJobTab[0][MEF_DB.MEF_NAM].ToString().Trim(), null);

                        // Registered before any removal of the batch row, so that Save applies the
                        // removal.
                        db.Add(_fabJobTab);

                        _fabDetTab = Fabdet_Factory.GetByMefId((int)_bradavanMefNesting[i]);

                        var fabjob = _fabJobTab[0];

                        // A batch with no detail row referencing a nesting detail counts as having
                        // no nesting. It is cleaned up and removed rather than rechecked.
                        if (_fabDetTab.SelectDataRows("NESDET_ID IS NOT NULL").Length == 0)
                        {
                            // Plate nesting cleanup applies only to nesting types above 1 and only
                            // when the plate nesting module is available. A cleanup failure is
                            // logged and does not stop the removal of the batch.
                            if (fabjob.NES_TYP_ICO.ToInt32() > 1)
                            {
                                if (ModuleManager.Manager.HaveModule(Features.PlateNesting))
                                {
                                    using (PlateNestingCleaner cleaner = new PlateNestingCleaner(new List<int> { fabjob.MEF_ID.ToInt32() }))
                                    {
                                        try
                                        {
                                            cleaner.Run();
                                        }
                                        catch (Exception cleanException)
                                        {
                                            OnLog(cleanException, "Unable to clean plate nesting. ");
                                        }
                                    }
                                }
                            }

                            // The nesting rows are loaded before the batch row is removed, so they
                            // can be exported before and after the save.
                            _nestingTab = Nesting_Factory.GetByMefIdSansProvisoire(new List<int> { fabjob.MEF_ID.ToInt32() });

                            _fabJobTab.Remove(fabjob);

                            if(_nestingTab != null)
                            {
                                // This before-save export is raised whether or not an export link
                                // is set. With no handler attached it throws, and the batch ends
                                // in the catch blocks. The after-save export comes from
                                // OnSaveFinish.
                                if(DataExport != null)
                                {
                                    DataExport(this, new DataExportEventArgs(_nestingTab,_lnkIdExport,true));
                                }
                                else
                                {
                                    throw new NotImplementedException("Export de données non définit - DataExport");
                                }
                            }  

                            db.Save();
                        }
                        else
                        {
                            // Otherwise CheckDataNestingMef checks the batch. It shares this
                            // process's database context and batch list, which lets it save
                            // through db and queue further batches.
                            CheckDataNestingMef checkData = new CheckDataNestingMef(_bradavanMefNesting[i], new HanchAutoMarkManager());

                            checkData.Database = db;
                            checkData.BradavanMef = _bradavanMefNesting;
                            checkData.FabjobTable = _fabJobTab;
                            checkData.FabdetTable = _fabDetTab;
                            checkData.FeedBackBar = _dtFeedBackBarTab;
                            checkData.WayGrpWsCut = _dtWayGrpWsCutTab;
                            checkData.ProjectTable = _projectTab;
                            checkData.ProfileTI = _dtProfileTI;
                            checkData.WsParamTable = _wsParamTab;
                            checkData.WsTable = _wsTab;
                            checkData.ProfileTable = _profileTab;
                            checkData.MaterialTable = _materialTab;
                            checkData.TreatmentTable = _treatmentTab;
                            checkData.WsCutParamSetTable = _wsCutParamSetTab;
                            checkData.WsHoleParamSetTable = _wsHoleParamSetTab;
                            checkData.DtWsShotBlastingBefore = _dtWsShotBlastingBeforeTab;
                            checkData.DtWsShotBlastingAfter = _dtWsShotBlastingAfterTab;
                            checkData.StorageTable = _stockageTable;
                            checkData.DtStockageWsCut = _dtStockageWsCut;
                            checkData.BradavanPaintingLotUnit = _bradavanPaintingLotUnit;
                            checkData.ProfileEqualityTable = _profileEqualityTable;
                            checkData.BradavanMaterialEquality = _bradavanMaterialEquality;
                            checkData.LnkIdExport = _lnkIdExport;
                            checkData.BatchMode = _batchMode;

                            // OnDataExport is attached only around Process, so the checker's
                            // exports are filtered and forwarded to this process's DataExport
                            // subscribers.
                            checkData.DataExport += OnDataExport;
                            checkData.Process();
                            checkData.DataExport -= OnDataExport;

                            //Conservation des tables chargées pour la MEF suivante
                            _dtFeedBackBarTab = checkData.FeedBackBar;
                            _dtWayGrpWsCutTab = checkData.WayGrpWsCut;
                            _projectTab = checkData.ProjectTable;
                            _dtProfileTI = checkData.ProfileTI;
                            _wsParamTab = checkData.WsParamTable;
                            _wsTab = checkData.WsTable;
                            _profileTab = checkData.ProfileTable;
                            _materialTab = checkData.MaterialTable;
                            _treatmentTab = checkData.TreatmentTable;
                            _wsCutParamSetTab = checkData.WsCutParamSetTable;
                            _wsHoleParamSetTab = checkData.WsHoleParamSetTable;
                            _dtWsShotBlastingBeforeTab = checkData.DtWsShotBlastingBefore;
                            _dtWsShotBlastingAfterTab = checkData.DtWsShotBlastingAfter;
                            _stockageTable = checkData.StorageTable;
                            _dtStockageWsCut = checkData.DtStockageWsCut;
                            _bradavanPaintingLotUnit = checkData.BradavanPaintingLotUnit;
                            _profileEqualityTable = checkData.ProfileEqualityTable;
                            _bradavanMaterialEquality = checkData.BradavanMaterialEquality;

                            // After the check, the plate nesting details that the checker reported
                            // as updated are cleaned using the material equality list. The type
                            // and module conditions are the same as above, and failures are only
                            // logged.
                            if (fabjob.NES_TYP_ICO.ToInt32() > 1
                                && checkData.BradavanNestdetUpdateInfo.Count > 0
                                && ModuleManager.Manager.HaveModule(Features.PlateNesting))
                            {
                                using (PlateNestingCleaner cleaner = new PlateNestingCleaner(checkData.BradavanNestdetUpdateInfo, _bradavanMaterialEquality, true))
                                {
                                    try
                                    {
                                        cleaner.Run();
                                    }
                                    catch (Exception cleanException)
                                    {
                                        OnLog(cleanException, "Unable to clean plate nesting. ");
                                    }
                                }
                            }

                            // If the check left no detail row referencing a nesting detail, the
                            // batch row is removed and saved as in the first branch, but its
                            // nesting rows are neither loaded nor exported.
                            if (_fabDetTab.SelectDataRows("NESDET_ID IS NOT NULL").Length == 0)
                            {
                                _fabJobTab.Remove(_fabJobTab[0]);
                                db.Save();
                            }
                        }

                        #endregion
                    }
                    catch (SP_SQLDatabaseException ex)
                    {
                        // The batch name is used in the log when the batch row is still present;
                        // otherwise a generic message is logged. Every failure type adds the batch
                        // ID to the error list, and the loop moves on to the next batch.
                        if (_fabJobTab.Count > 0)
                            OnLog(LogEventType.Error, "MEF " + _fabJobTab[0].MEF_NAM.ToString().Trim() + ". " + ex.Message + Environment.NewLine + ex.MessageDetail);
                        else
                            OnLog(LogEventType.Error, "Impossible de mettre à jour les MEF. " + ex.Message + Environment.NewLine + ex.MessageDetail);

                        _bradavanMefError.Add(_bradavanMefNesting[currentMefNesting]);
                    }
                    catch (PlateOffcutInUseException ex)
                    {
                        // Offcut-in-use errors are handled like database errors, including the
                        // appended detail message.
                        if (_fabJobTab.Count > 0)
                            OnLog(LogEventType.Error, "MEF " + _fabJobTab[0].MEF_NAM.ToString().Trim() + ". " + ex.Message + Environment.NewLine + ex.MessageDetail);
                        else
                            OnLog(LogEventType.Error, "Impossible de mettre à jour les MEF. " + ex.Message + Environment.NewLine + ex.MessageDetail);

                        _bradavanMefError.Add(_bradavanMefNesting[currentMefNesting]);
                    }
                    catch (Exception ex)
                    {
                        // Any other error is logged with its message only.
                        if (_fabJobTab.Count > 0)
                            OnLog(LogEventType.Error, "MEF " + _fabJobTab[0].MEF_NAM.ToString().Trim() + ". " + ex.Message);
                        else
                            OnLog(LogEventType.Error, "Impossible de mettre à jour les MEF. " + ex.Message);

                        _bradavanMefError.Add(_bradavanMefNesting[currentMefNesting]);
                    }
                }

                // The save handler is detached before disposal, so the context no longer calls
                // into this process.
                db.OnSaveOK -= OnSaveFinish;
                db.Dispose();
            }
        }


        /// <summary>
        /// Raises the after-save export of the current batch's nesting rows, only when an export
        /// link is set and the batch took the no-nesting branch. With no DataExport handler it
        /// throws from inside the save notification.
        /// </summary>
        private void OnSaveFinish(object sender, EventArgs e)
        {
            if (_lnkIdExport > 0)
            {
                if(_nestingTab != null)
                {
                    if(DataExport != null)
                    {
                        DataExport(sender, new DataExportEventArgs(_nestingTab,_lnkIdExport,false));
                    }
                    else
                    {
                        throw new NotImplementedException("Export de données non définit - DataExport");
                    }
                } 
            }
        }
        #endregion
 
        #region Events

        /// <summary>
        /// Raised once in the machining step with the machining batch IDs, and only when at least
        /// one machining option is set.
        /// </summary>
        public event UpdateVerifGrpEventHandler UpdateVerifGrp;

        public delegate void UpdateVerifGrpEventHandler(object sender, UpdateMefVerifGrpEventArgs e);

        /// <summary>
        /// Receives the before-save and after-save exports raised here, plus the checker's exports
        /// forwarded by OnDataExport.
        /// </summary>
        public event DataExportEventHandler DataExport;

        /// <summary>
        /// Filters exports from CheckDataNestingMef. An after-save event is passed on only when an
        /// export link is set; it is stamped with that link and keeps its original sender. A
        /// before-save event is passed on only when it carries nesting rows to delete, with this
        /// process as sender, whatever the link. All other events are dropped.
        /// </summary>
        private void OnDataExport(object sender, DataExportEventArgs e)
        {
            try
            {
                if (_lnkIdExport > 0 && e.BeforeSave == false)
                {
                    if (DataExport != null)
                    {
                        e.LnkIdExport = _lnkIdExport;
                        DataExport(sender, e);
                    }
                    else
                    {
                        throw new NotImplementedException("Export de données non définit - DataExport");
                    }
                } 

                if (e.NestingTableDelete != null && e.BeforeSave == true)
                {
                    if (DataExport != null)
                    {
                        DataExport(this, e);
                    }
                    else
                    {
                        throw new NotImplementedException("Export de données non définit - DataExport");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any export failure is reported as a process abort and rethrown so the current
                // batch fails.
                OnLog(ex, "Erreur export données paramétrage");
                OnAborted(ex);
                throw;
            }
        }
        #endregion
    }

}
#pragma warning restore CS0169
#pragma warning restore CS8618
