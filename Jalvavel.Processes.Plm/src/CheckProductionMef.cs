/*
 * Runs a production check on MEF batches identified by integer ids, either saving the results for
 * each batch or recalculating in memory on a manager the caller supplies. When the
 * production-manager module is absent, OnRun only resets MEF_CHK_PROD on the fabjob rows for
 * bradavanMef and saves them. In save mode each id gets a fresh ProcessProductionManager over one
 * shared SP_Database that is cleared on every iteration. CheckProductionManager then runs, and
 * follow-up SQL commands are queued before db.Save. In calculation mode the already-loaded manager
 * is checked without saving. UseScpVar decides, for each batch, whether a dedicated
 * TimeCalculationProcess replaces the global ProductionEntity.TimeCalculator, which the finally
 * block restores.
 */
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.TimeCalculation;
using NormeLin;
using NormeLin.Plm.Production;
using NormeLin.Plm.OptimizeCuttingView;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.ProcessingTtsTime;
using NormeLin.Base.Enums;
using Jalvavel.Logic;
using ValvoNia.Base.Module;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Cam3DUpdateMode = NormeLin.Cam3DUpdateMode;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;

namespace Jalvavel.Processes.Plm
{
    /// <summary>
	/// Provides a ControlProdMef process.
	/// </summary>
	/// <remarks>
	/// Used to get a report. This class cannot be inherited.
	/// </remarks>
    public partial class CheckProductionMef : ApplicationProcess
    {
        #region IApplicationProcess

        // Properties
        public override string Name
        {
            get { return "ControlProdMef"; }
        }

        public override string Text
        {
            get { return global::Jalvavel.Logic.Loc.ControleontheManufacturingyield; }
        }
        #endregion

        #region CheckProductionMef

        // Champs prive :
        private ProcessProductionManager processProductionManager;
        /// <summary>
        /// Ids of the MEF batches to process, in list order. Save mode requires at least one entry
        /// and the module-absent path passes the list to Fabjob_Factory.GetByMefIds, while
        /// calculation mode ignores it and takes the id from the manager's MefId.
        /// </summary>
        private List<int> bradavanMef;
        /// <summary>
        /// Selects the OnRun branch: true builds, checks and saves a manager for each id; false
        /// checks the caller's processProductionManager in memory and saves nothing.
        /// </summary>
        private bool saveMode;
        /// <summary>
        /// Reset to false before each save-mode batch is checked. If it is true once
        /// CheckProductionManager returns, a delete of that MEF's stored TTS processing time is
        /// queued to run before the first table is saved.
        /// </summary>
        private bool needReinitTTSTime = false;
        private bool needRedo;
        private bool canRedo = true;
        private bool allowFilter=true;

        // Properties
        /// <summary>
        /// Manager de la production
        /// </summary>
        public ProcessProductionManager ProcessProductionManager
        {
            get { return processProductionManager; }
            set { processProductionManager = value; }
        }
        /// <summary>
        /// Mef à traiter
        /// </summary>
        public List<int> BradavanMef
        {
            get { return bradavanMef; }
            set { bradavanMef = value; }
        }
        /// <summary>
        /// Mode sauvegarde
        /// </summary>
        public bool SaveMode
        {
            get { return saveMode; }
            set { saveMode = value; }
        }
        /// <summary>
        /// Indique si on doit ignorer le temps TTS déja calculé
        /// </summary>
        public bool NeedReinitTTSTime
        {
            get { return needReinitTTSTime; }
        }
        /// <summary>
        /// Dereferences processProductionManager on every access, so in save mode it follows the
        /// manager built for the current batch, and it throws if the manager is null.
        /// </summary>
        private ProcessProductionData ProductionData { get { return processProductionManager.ProcessProductionData; } }
        /// <summary>
        /// Voir BaseMroProcessing.NeedRedo
        /// </summary>
        public bool NeedRedo
        {
            get { return needRedo; }
        }
        /// <summary>
        /// Voir BaseMroProcessing.CanRedo
        /// </summary>
        public bool CanRedo
        {
            get { return canRedo; }
            set { canRedo = value; }
        }
        /// <summary>
        /// Indique si on prendre en compte les paramètres SCP_MEF_TMP et SCP_MEF_APPRO_TMP pour filtrer les MEF
        /// </summary>
        public bool AllowFilter
        {
            get { return allowFilter; }
            set { allowFilter = value; }
        }

        #endregion

        // Constructors
        /// <summary>
		/// Constructeur de la classe
		/// </summary>
        public CheckProductionMef()
        {
            TradStatus = false;
        }

        #region ApplicationProcess

        // Méthodes proteges :
        protected override void OnRun(RunParam<object, object> param)
        {
            // Without the production-manager module no check runs at all: the fabjob rows of the
            // requested ids get MEF_CHK_PROD set to 0 and are saved. The method then returns
            // before OnStarted, before any logging and before the time calculator is touched.
            if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                Fabjob_Table fabjobs = Fabjob_Factory.GetByMefIds(bradavanMef.ToArray());
                if (fabjobs != null && fabjobs.Count > 0)
                {
                    SP_Database db = new SP_Database();
                    db.Add(fabjobs);
                    foreach (Fabjob_Row row in fabjobs)
                        row.MEF_CHK_PROD = 0;

                    db.Save();
                }
                return;
            }

            // Declared outside the try so the outer finally can dispose whichever calculator the
            // last batch, or calculation mode, left installed.
            TimeCalculationProcess timeCalculationProcess = null;
            // Holds the id being processed so the outer catch can name it; it stays -1 if the
            // failure happens before any id is read, such as a mode validation error.
            int idx = -1;
            const string s_COMMANDHEADER = "CheckProductionMef.\r\n";

            // Captured before anything replaces the global calculator, so that each batch can
            // start from it and the outer finally can put it back.
            IProcessingTimeCalculation prevTimeCalc = ProductionEntity.TimeCalculator;

            this.OnLog(LogEventType.Information, s_COMMANDHEADER, "");

            this.OnStarted();

            try
            {
                this.OnInitializing();

                // Save mode builds its own manager per batch from bradavanMef, so a preset manager is
                // rejected; calculation mode works on the caller's already-loaded manager, which
                // must therefore be set.
                if (saveMode)
                {
                    if (processProductionManager != null)
                        throw new InvalidOperationException(Loc.WrongInitializeProduction__SaveMode);
                    if (bradavanMef.Count == 0)
                        throw new InvalidOperationException(Loc.WrongInitializeProduction__BradavanMEF);
                }
                else
                {
                    if (processProductionManager == null)
                        throw new InvalidOperationException(Loc.WrongInitializeProduction__CalcMode);
                }

                if (saveMode)
                {
                    this.OnLog(LogEventType.Information, Loc.FillingTheDataTable, "");

                    SP_Database db = new SP_Database();
                    db.DataSetMode = true;

                    // Progress is counted in ids. NbTotal is the number of requested ids, but
                    // NbProcessed only advances for ids whose fabjob row loaded, so with three ids
                    // of which one has no row, the run ends at 2 of 3.
                    this.NbTotal = this.bradavanMef.Count;
                    this.NbProcessed = 0;
                    this.OnProgressChanged(-1, "", null);

                    for (int i = 0; i < bradavanMef.Count; i++)
                    {
                        idx = bradavanMef[i];
                        // The same db instance serves every id, so clearing it keeps the previous
                        // batch's rows out of this batch's save.
                        db.Clear();	//Nous sommes en colocation, on a deux db en mémoire

                        needReinitTTSTime = false;

                        // The command lists are reused across ids too; without clearing them, the
                        // previous batch's delete, accept and progress commands would be executed
                        // again on this save.
                        db.dbcExecBeforeFirstTable.Clear();	// it is very important for progress bar
                        db.dbcExecAfterLastTable.Clear();	// it is very important for progress bar

                        //il ne faut pas creer le manager avec les cout mais le clear pour eviter
                        //les load (cf processProductionManager.Load)
                        processProductionManager = new ProcessProductionManager(idx, db, new HanchAutoMarkManager());
                        processProductionManager.Clear();

                        // Created only when the nest detail table has no table manager yet, and
                        // disposed in the finally so that one batch's manager never outlives its
                        // batch.
                        Cam3DNestdetTableManager nestdetManager = null;
                        try
                        {
                            processProductionManager.Load();

                            // Loaded for each id; calculation mode sets the same value back to
                            // null after its check, while here it is dropped along with the
                            // batch's manager.
                            processProductionManager.ProcessProductionData.ToolingDisabled = Processing_Tooling_Factory.GetToolingDisabledForMef(idx);

                            if (!processProductionManager.ProcessProductionData.NestdetTable.Managers.HaveTableManager())
                            {
                                nestdetManager = new Cam3DNestdetTableManager(processProductionManager.ProcessProductionData.NestdetTable);
                                nestdetManager.Context.Level = Cam3DUpdateLevel.ProductionManager;
                                nestdetManager.Context.Mode = Cam3DUpdateMode.DataOnly;
                                nestdetManager.Load();
                            }

                            // An id with no fabjob row is skipped without a progress tick, a check
                            // or a save, and no error is logged.
                            if (processProductionManager.ProcessProductionData.FabjobRow != null)
                            {
                                this.NbProcessed++;
                                this.OnProgressChanged(-1, processProductionManager.ProcessProductionData.FabjobRow.MEF_NAM.ToString(), null);

                                try
                                {
                                    // When UseScpVar returns false a dedicated time calculator is
                                    // installed for this batch; otherwise the one in place before
                                    // the run is used.
                                    ProductionEntity.TimeCalculator = prevTimeCalc;
                                    // The global calculator is restored and the previous batch's
                                    // dedicated one disposed before this batch decides, so a batch
                                    // for which UseScpVar returns true never runs with the prior
                                    // batch's calculator.
                                    if (timeCalculationProcess != null)
                                        timeCalculationProcess.Dispose();
                                    timeCalculationProcess = null;
                                    if (!UseScpVar())
                                    {
                                        // Each batch creates a new calculator; the previous batch's
                                        // one has been disposed above.
                                        timeCalculationProcess = new TimeCalculationProcess(idx, processProductionManager);
                                        ProductionEntity.TimeCalculator = timeCalculationProcess;
                                    }

                                    this.OnLog(LogEventType.Debug, string.Concat(Loc.CheckProdModificationOnProduction___OptId____DataTable_Id___, idx), "");
                                    CheckProductionManager();

                                    if (needReinitTTSTime)
                                        db.dbcExecBeforeFirstTable.Add(ProcessingTtsTime_Factory.GetCommandDeleteProcessingTTSTimeForMEF(idx));

                                    //Adjuste la distribution totale des OF utilisant cet arrangement aux valeurs réelles produites.
                                    if (processProductionManager.ProcessProductionData.NestItemTable.GetTableChanges().Rows.Count > 0)
                                        db.dbcExecAfterLastTable.Add(NestItem_Factory.GetCommandForAcceptOrderModificationForMef(idx));

                                    // Both commands are queued for every batch that reaches this
                                    // point, after any TTS delete and nest item command. The
                                    // progress update wraps the single id in a one-element list.
                                    db.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandReinitCheckProd(idx));
                                    db.dbcExecAfterLastTable.Add(Fabjob_Factory.DbCommandUpdateProdProgress(new List<int> { idx }, ProgressBarLevel.Production, true));

                                    try
                                    {
                                        // FastSvg is on only for the duration of Save and is
                                        // turned off in finally, so a failed save does not leave
                                        // the monitor in fast mode for the next batch.
                                        ProductionData.ProcessingMonitor.FastSvg = true;//Loop performance optimization
                                        db.Save();
                                    }
                                    finally
                                    {
                                        ProductionData.ProcessingMonitor.FastSvg = false;//Loop performance optimization
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure in the check or save of one batch is logged with
                                    // its MEF name and reported through OnAborted, but the loop
                                    // continues with the next id.
                                    this.OnLog(LogEventType.Error, string.Concat(processProductionManager.ProcessProductionData.FabjobRow.MEF_NAM.ToString(), Loc.SeldomExit_from_the_treatment_of_the_MEF, ex.Message), "");
                                    this.OnAborted(ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from Load, the tooling query or the nest detail manager land
                            // here. A SP_SQLDatabaseException adds its MessageDetail to the log
                            // line, and the loop moves on without calling OnAborted.
                            if(ex is SP_SQLDatabaseException)
                                this.OnLog(LogEventType.Error, string.Format(Loc.ControlOfTheProductionMef_IdMef__0______, idx) + ex.Message + System.Environment.NewLine + (ex as SP_SQLDatabaseException).MessageDetail, "");
                            else
                                this.OnLog(LogEventType.Error, string.Format(Loc.ControlOfTheProductionMef_IdMef__0______, idx) + ex.Message, "");
                        }
                        finally
                        {
                            if (nestdetManager != null)
                            {
                                nestdetManager.Dispose();
                                nestdetManager = null;
                            }
                        }
                    }
                }
                else
                {
                    Cam3DNestdetTableManager nestdetManager = null;
                    try
                    {
                        if (!processProductionManager.ProcessProductionData.NestdetTable.Managers.HaveTableManager())
                        {
                            nestdetManager = new Cam3DNestdetTableManager(processProductionManager.ProcessProductionData.NestdetTable);
                            nestdetManager.Context.Level = Cam3DUpdateLevel.ProductionManager;
                            nestdetManager.Context.Mode = Cam3DUpdateMode.DataOnly;
                            nestdetManager.Load();
                        }

                        // In calculation mode the id comes from the loaded manager, not from
                        // bradavanMef; it is kept in idx for the outer catch's message.
                        idx = processProductionManager.ProcessProductionData.MefId;

                        this.OnLog(LogEventType.Information, Loc.FillingTheDataTable, "");
                        this.OnLog(LogEventType.Debug, string.Concat(Loc.CheckProdModificationOnProduction___OptId____DataTable_Id___, processProductionManager.ProcessProductionData.MefId), "");

                        processProductionManager.ProcessProductionData.ToolingDisabled = Processing_Tooling_Factory.GetToolingDisabledForMef(idx);

                        // Unlike the save-mode loop, nothing resets the global calculator first,
                        // because at this point it still holds prevTimeCalc.
                        if (!UseScpVar())
                        {
                            timeCalculationProcess = new TimeCalculationProcess(processProductionManager.ProcessProductionData.MefId, processProductionManager);
                            ProductionEntity.TimeCalculator = timeCalculationProcess;
                        }
                        CheckProductionManager();


                        processProductionManager.ProcessProductionData.ToolingDisabled = null;	//On libère le stockage
                        processProductionManager.ProcessProductionData.FabjobRow.MEF_CALC_PROD = 0;	//Asynchrone recalcul de la production
                    }
                    finally
                    {
                        if (nestdetManager != null)
                        {
                            nestdetManager.Dispose();
                            nestdetManager = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled inside the save-mode loop is logged with the current
                // idx and aborts the run. This includes the mode validation errors and any error
                // in calculation mode.
                this.OnLog(ex, string.Concat(Loc.CheckProductionCheckProdMefException___Opt__, idx));
                this.OnAborted(ex);
            }
            finally
            {
                // Runs in both modes and on failure, disposing the last dedicated calculator and
                // then reinstating the one in place before OnRun.
                if (timeCalculationProcess != null)
                    timeCalculationProcess.Dispose();
                timeCalculationProcess = null;

                ProductionEntity.TimeCalculator = prevTimeCalc;
            }
        }

        #endregion

        /// <summary>
        /// Returns false, so that a dedicated TimeCalculationProcess is used, when the parameter
        /// matching the batch's status is 0: MefApproTmp for InProgress, MefProdTmp for Exported or
        /// Waiting. For example, status Exported with Param.MefProdTmp == 0 gives false, and the
        /// same status with MefProdTmp == 1 gives true. A null fabjob row or any other status also
        /// gives true.
        /// </summary>
        private bool UseScpVar()
        {
            bool res = true;

            if (processProductionManager.ProcessProductionData.FabjobRow != null)
            {
                // MEF_STA is read as an integer and cast to the enum; a value matching none of the
                // three tested members leaves the result at true.
                MefStatusFilter status = (MefStatusFilter)processProductionManager.ProcessProductionData.FabjobRow.MEF_STA.ToInt32();

                if (status == MefStatusFilter.InProgress && Param.MefApproTmp == 0)
                    res = false;
                else if ((status == MefStatusFilter.Exported || status == MefStatusFilter.Waiting) && Param.MefProdTmp == 0)
                    res = false;
            }
            return res;
        }
    }
}
