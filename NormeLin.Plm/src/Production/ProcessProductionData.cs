/*
 * Holds the production tables of one fabrication job, identified by mefId, and keeps them
 * registered with an optional SP_Database. The tables cover processings, their sources, tooling,
 * part details, production entities, monitoring and checking feedback, plus the nesting,
 * workstation and tooling tables these refer to. One of the load methods (by job, for the
 * supervisor, by object ids, by bundle, or empty through InitEmpty) fills and indexes the core
 * processing tables and links them through zAddDependencyTDataBase; most other tables are fetched
 * by their property on first access and cached in a field. Insert handlers on the nestdet, nestbar
 * and bundle tables copy newly assigned database keys into production entity rows, and a
 * before-save handler drops entities of deleted bars. DataBase must be set before loading, because
 * a table loaded while it is null is not added when it is set later; Clear drops many of the job
 * tables so another job can be loaded.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Supplier;
using NormeLin.Base.Supplier_Tool;
using NormeLin.Base.Tooling;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Bundle_Nestitem;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Fabdet_Monitor;
using NormeLin.Plm.Feedback.LinkFabdetMonitor;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.GrpWstoolRemoved;
using NormeLin.Plm.Handling;
using NormeLin.Plm.KeyAss_Typ;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Production;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Ws_Storage;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPath;
using NormeLin.Plm.WsTool;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsActivity;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using NormeLin.Plm.WorkshopDisplay;
using Jalvavel.Fnc;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace NormeLin.Plm.Production
{
    /// <summary>
    /// One instance can serve several jobs in turn: Load and InitEmpty overwrite mefId, but a table
    /// cached by a lazy property keeps the job it was first loaded for until Clear or a setter
    /// replaces it.
    /// </summary>
    public class ProcessProductionData
    {
        /// <summary>
        /// Stays -1 until Load or InitEmpty assigns a job. Lazy getters read it on first access, so
        /// a table touched before loading is fetched for job -1 and stays cached. LoadForSupervisor
        /// reads it without assigning it.
        /// </summary>
        int mefId = -1;
        /// <summary>
        /// 99 means TrimCutTooling has not looked anything up yet. After the first read it holds
        /// the tooling value found, or -1 when no tooling row matched.
        /// </summary>
        int trimCutTooling = 99;
        /// <summary>
        /// -1 means WsIdTrimCutLen has not been computed. Afterwards it is 0 when no parameter row
        /// matched, otherwise a workstation id. Neither Load nor Clear resets it, so the first
        /// result lasts for the life of the instance.
        /// </summary>
        int wsIdTrimCutLen = -1;
        /// <summary>
        /// Passed to CheckDataNestingMef when nestbar rows need checking, and read by GestionT to
        /// copy its CamFromManager once IsLoaded is true. It may be null; GestionT then leaves
        /// camFromManager unset.
        /// </summary>
        private IHanchAutoMarkManager hanchAutoMarkManager = null;
        /// <summary>
        /// The Lazy delays the company query until GrpFabTable is first read, and the result is
        /// reused from then on; Clear does not reset it.
        /// </summary>
        private Lazy<GrpFab_Table> grpFabTable = null;
        /// <summary>
        /// Replaced by a fresh Lazy in zInitNestingDorrevikMacro, which Clear calls, so after Clear
        /// the view is rebuilt from the then-current tables on its next access.
        /// </summary>
        private Lazy<OptimizeCuttingViewTable> optimizeCuttingViewTable = null;
        private NormeLin.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Table fabdetMonitorTable = null;
        private NormeLin.Plm.Feedback.LinkFabdetMonitor.LinkFabdetMonitor_Table linkFabdetMonitorTable = null;
        private NormeLin.Plm.Feedback.Processing_Monitor.Processing_Monitor_Table processingMonitorTable = null;
        private NormeLin.Plm.Feedback.Processing_Monitor_Man.Processing_Monitor_Man_Table processingMonitorManTable = null;
        private Processing_Cnc_Table processingMonitorCncTable = null;
        private NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Table processingMonitorManDetTable = null;
        private NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos.Processing_Monitor_Man_Infos_Table processingMonitorManInfosTable = null;
        private NormeLin.Plm.Feedback.CheckingProductionJob_Table checkingProdJobTable = null;
        private NormeLin.Plm.Feedback.CheckingProductionDetail_Table checkingProdDetTable = null;
        private NormeLin.Plm.Feedback.CheckingProduction_Table checkingProdTable = null;
        private NormeLin.Plm.Feedback.CheckingProductionBreak_Table checkingProdBreakTable = null;
        private NormeLin.Plm.Feedback.CheckingProductionInfos_Table checkingProdInfos = null;
        private Processing_Table processingTable = null;
        private Production_Entity_Table productionEntityTable = null;
        private Processing_Prod_Entity_Table processingProdEntityTable = null;
        private Processing_Tooling_Table processingToolingTable = null;
        private Processing_Src_Table processingSrcTable = null;
        private Processing_Fabdet_Table processingFabdetTable = null;
        private WayValid_Table wayValidTable = null;
        private Nestdet_Table nestdetTable = null;
        private Ws_Table wsTable = null;
        private Ws_Table wsTableSubAssembly = null;
        private Ws_Table wsBundleParamTable = null;
        private WsPath_Table wsPathTable = null;
        private SubAssembly_Table subAssemblyTable = null;
        private Assembly_Table assemblyTableWithCatefory = null;
        private NestBar_Table nestbarTable = null;
        private NestItem_Table nestItemTable = null;
        private Neststk_Table neststkTable = null;
        private Grp_Ws_Way_Table grpWsWayTable = null;
        private GrpWstoolRemoved_Table grpWsToolRemovedTable = null;
        private WSPARAM_Table wsParamTable = null;
        private Nesting_Table nestingTable = null;
        /// <summary>
        /// Filled once from Tooling_Factory by BradavanToolingCut and then reused;
        /// BradavanWsCutting builds its workstation list from it.
        /// </summary>
        private List<int> bradavanToolingIdCut = null;
        /// <summary>
        /// Filled by BradavanPaintingUnit with the PNT_ID of every painting row the factory
        /// returns.
        /// </summary>
        private List<int> bradavanIdPntUnit = null;
        private Ws_Storage_Table wsStorageTable = null;
        private Bundle_Table bundleTable = null;
        private Bundle_Nestitem_Table bundleNestitemTable = null;
        private PartTool_Table partTool_Table = null;
        private PartTool_Table partToolSubBarTable = null;
        private WsTool_Table wstoolTable = null;
        private Part_Table partTableSsBar = null;
        private Tooling_Table toolingTable = null;
        private NestBar_Tool_Table nestbarToolTable = null;
        private NestBar_Pb_Suivi_Table nestbarPbSuiviTable = null;
        private NestBar_Pb_Grugeage_Table nestbarPbGrugeageTable = null;
        private KeyAss_Typ_Table keyAssTypTable = null;
        /// <summary>
        /// Cached by DtFabdetGuid for the current mefId; Clear does not reset it.
        /// </summary>
        private DataTable dtFabdetGuid = null;
        private Profile_Table profileTable = null;
        private Material_Table materialTable = null;
        /// <summary>
        /// Created at most once inside GestionT, from the auto-mark manager's own CamFromManager,
        /// and exposed through GetCamAutoMark.
        /// </summary>
        private CamFromManager camFromManager = null;
        private Handling_Table handlingTable = null;
        /// <summary>
        /// Runs no query: the group table and the cutting view table are both wrapped in Lazy
        /// objects and built on first use.
        /// </summary>
        public ProcessProductionData(IHanchAutoMarkManager hanchAutoMarkManager)
        {
            this.hanchAutoMarkManager = hanchAutoMarkManager;
            // CurrentCompany.ID is read inside the lambda, so the company current at first access
            // of GrpFabTable is used, not the one current at construction.
            grpFabTable = new Lazy<GrpFab_Table>(() => { return GrpFab_Factory.GetForCompany(CurrentCompany.ID); });
            zInitNestingDorrevikMacro();
        }
        private void zInitNestingDorrevikMacro()
        {
            // The factory method zOptimizeCuttingTable reads many lazy table properties, so
            // creating the view can trigger several queries at once.
            optimizeCuttingViewTable = new Lazy<OptimizeCuttingViewTable>(zOptimizeCuttingTable);
        }
        /// <summary>
        /// Each monitoring, checking and processing table is first removed from the attached
        /// database and then dropped. The next access to a monitoring or checking property then
        /// reloads it for the current mefId. The processing tables stay null until a load method
        /// runs again.
        /// </summary>
        public void Clear()
        {
            if (processingMonitorTable != null)
            {
                zRemoveFromDataBase(processingMonitorTable);
                processingMonitorTable = null;
            }
            if (processingMonitorManTable != null)
            {
                zRemoveFromDataBase(processingMonitorManTable);
                processingMonitorManTable = null;
            }
            if (processingMonitorManDetTable != null)
            {
                zRemoveFromDataBase(processingMonitorManDetTable);
                processingMonitorManDetTable = null;
            }
            if (processingMonitorManInfosTable != null)
            {
                zRemoveFromDataBase(processingMonitorManInfosTable);
                processingMonitorManInfosTable = null;
            }
            if (checkingProdJobTable != null)
            {
                zRemoveFromDataBase(checkingProdJobTable);
                checkingProdJobTable = null;
            }
            if (checkingProdDetTable != null)
            {
                zRemoveFromDataBase(checkingProdDetTable);
                checkingProdDetTable = null;
            }
            if (checkingProdTable != null)
            {
                zRemoveFromDataBase(checkingProdTable);
                checkingProdTable = null;
            }
            if (checkingProdBreakTable != null)
            {
                zRemoveFromDataBase(checkingProdBreakTable);
                checkingProdBreakTable = null;
            }
            if (checkingProdInfos != null)
            {
                zRemoveFromDataBase(checkingProdInfos);
                checkingProdInfos = null;
            }
            if (processingFabdetTable != null)
            {
                zRemoveFromDataBase(processingFabdetTable);
                processingFabdetTable = null;
            }
            if (processingToolingTable != null)
            {
                zRemoveFromDataBase(processingToolingTable);
                processingToolingTable = null;
            }
            if (processingProdEntityTable != null)
            {
                zRemoveFromDataBase(processingProdEntityTable);
                processingProdEntityTable = null;
            }
            if (processingSrcTable != null)
            {
                zRemoveFromDataBase(processingSrcTable);
                processingSrcTable = null;
            }
            if (processingTable != null)
            {
                zRemoveFromDataBase(processingTable);
                processingTable = null;
            }
            // Besides being removed from the database, every production entity row is disposed,
            // walking from the last index down; null entries are skipped.
            if (productionEntityTable != null)
            {
                zRemoveFromDataBase(productionEntityTable);
                for (int i = productionEntityTable.Count - 1; i >= 0; i--)
                {
                    Production_Entity_Row row = productionEntityTable[i];
                    if (row != null)
                    {
                        row.Dispose();
                    }
                }
                productionEntityTable = null;
            }
            // nestItemTable is cleared directly because its setter carries no event wiring.
            if (nestItemTable != null)
            {
                zRemoveFromDataBase(nestItemTable);
                nestItemTable = null;
            }
            if (nestbarToolTable != null)
            {
                zRemoveFromDataBase(nestbarToolTable);
                nestbarToolTable = null;
            }
            if (neststkTable != null)
            {
                zRemoveFromDataBase(neststkTable);
                neststkTable = null;
            }
            if (nestbarTable != null)
            {
                zRemoveFromDataBase(nestbarTable);
                // Assigning through the NestbarTable setter, rather than the field, unsubscribes
                // the insert and before-save handlers from the old table.
                NestbarTable = null;
            }
            if (nestdetTable != null)
            {
                zRemoveFromDataBase(nestdetTable);
                // The NestdetTable setter likewise detaches zOnAfterInsertRowInDatabaseNestdet
                // from the table being dropped.
                NestdetTable = null;
            }
            if (bundleTable != null)
            {
                zRemoveFromDataBase(bundleTable);
                // The BundleTable setter detaches zOnAfterInsertRowInBundleTable from the old
                // bundle table before nulling it.
                BundleTable = null;
            }
            // Resets the cutting view so its next access builds a new view instead of returning
            // the one built from the dropped nesting tables.
            zInitNestingDorrevikMacro();
            // These caches are dropped without any database step, because the database never holds
            // them or holds them through other paths. Fields not reset here, such as nestingTable,
            // wsTable, wsParamTable, handlingTable, fabdetMonitorTable and the nestbar problem
            // tables, keep their loaded values.
            dtNestdetFabdet = null;
            ToolingDisabled = null;
            partTool_Table = null;
            subAssemblyTable = null;
            gestionT = null;
            FilterBarId = null;
            partTableSsBar = null;
            fabjobRow = null;
            partToolSubBarTable = null;
        }
        /// <summary>
        /// The next DtNestdetFabdet read queries again. Until something reads it,
        /// zOnAfterInsertRowInDatabaseNestdet finds the field null and skips its fabdet update.
        /// </summary>
        public void ReinitDtFabdetNestdet()
        {
            dtNestdetFabdet = null;
        }
        /// <summary>
        /// Loads the processing tables of job mefId, or, when mefId is not positive and
        /// remainingQty is set, every processing that still has quantity left. Each table is
        /// indexed, added to the database and linked to processingTable and productionEntityTable.
        /// With preLoadEntityTable the four nesting tables are loaded first, and an exception is
        /// thrown if any of them is unavailable.
        /// </summary>
        public void Load(int mefId, Boolean preLoadEntityTable = false, Boolean remainingQty = false)
        {
            // Logs a timestamped start line with the job id; the matching end line adds the
            // elapsed milliseconds measured by the stopwatch.
            Console.WriteLine(string.Format(lm.iwe(993642), DateTime.Now) + mefId.ToString());
            Stopwatch watch = new Stopwatch();
            watch.Reset();
            watch.Start();
            // Dropping the cached valid-way table makes PartWsWayValidTable query again for the
            // new job.
            wayValidTable = null;
            zResetWsParamTable();
            // mefId is assigned before the preload checks so that the lazy getters below fetch the
            // new job, not the previous one.
            this.mefId = mefId;
            if (preLoadEntityTable)
            {
                // The properties load on demand, so these checks fail only when a factory gives
                // back null. Reading them here is what actually preloads the tables.
                if (NestbarTable == null)
                {
                    throw new Exception(lm.iwe(993596));
                }
                if (NestDorrevikTable == null)
                {
                    throw new Exception(lm.iwe(993565));
                }
                if (NestItemTable == null)
                {
                    throw new Exception(lm.iwe(993534));
                }
                if (NestdetTable == null)
                {
                    throw new Exception(lm.iwe(993488));
                }
            }

            // For example, Load(12) and Load(0, remainingQty: false) both query by job id, while
            // Load(0, remainingQty: true) takes GetWithRemainingQty instead.
            if (mefId > 0 || !remainingQty)
            {
                // Short-circuit evaluation means SupplierTable is queried only when subcontracting
                // is enabled; its row count then decides the second argument.
                processingTable = Processing_Factory.GetByMefIdWithQtyPart(mefId, Param.SubContracting && this.SupplierTable.Count > 0, false);
            }
            else
            {
                processingTable = Processing_Factory.GetWithRemainingQty();
            }
            // Indexed on PDE_ID, the column later linked to productionEntityTable.
            processingTable.AddIndex(new[] { Processing_Cols.PDE_ID });
            zAddToDataBase(processingTable);
            processingSrcTable = Processing_Src_Factory.GetByMefId(mefId);
            processingSrcTable.AddIndex(new[] { Processing_Src_Cols.PCS_ID });
            processingSrcTable.AddIndex(new[] { Processing_Src_Cols.PCS_BRO_PCS_ID });
            zAddToDataBase(processingSrcTable);
            // Source rows are linked to processingTable twice, once through PCS_ID and once
            // through PCS_BRO_PCS_ID. Both links are added only for a positive job id, so the
            // remaining-quantity load gets no source dependencies.
            if (this.mefId > 0)
            {
                zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Src_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(993434));
                zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Src_Cols.PCS_BRO_PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(993356));
            }

            processingProdEntityTable = Processing_Prod_Entity_Factory.GetByMefId(mefId);
            processingProdEntityTable.AddIndex(new[] { Processing_Prod_Entity_Cols.PCS_ID });
            processingProdEntityTable.AddIndex(new[] { Processing_Prod_Entity_Cols.PDE_ID });
            zAddToDataBase(processingProdEntityTable);
            // The link is registered only after both tables have been added to the database, which
            // holds for every call to zAddDependencyTDataBase in this method.
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Prod_Entity_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(994176));

            productionEntityTable = Production_Entity_Factory.GetByMefId(mefId);
            // Passes this instance to the entity table so its rows can reach the other tables held
            // here.
            productionEntityTable.SetProductionEntityOnProductionEntityTable(this);
            // Composite index on key and type, the pair that the insert and delete handlers below
            // filter on and rewrite.
            productionEntityTable.AddIndex(new[] { Production_Entity_Cols.PDE_KEY_1, Production_Entity_Cols.PDE_TYP });
            zAddToDataBase(productionEntityTable);
            // processingTable is linked to productionEntityTable through PDE_ID only after
            // productionEntityTable exists, which is why this step comes after the entity load
            // rather than next to the processing load.
            zAddDependencyTDataBase(processingTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(996716));
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Prod_Entity_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(994122));

            processingToolingTable = Processing_Tooling_Factory.GetByMefId(mefId);
            processingToolingTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            zAddToDataBase(processingToolingTable);
            zAddDependencyTDataBase(processingToolingTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(996771));

            // Part details are loaded only for a positive job; otherwise processingFabdetTable
            // keeps whatever it held before this call.
            if (mefId > 0)
            {
                processingFabdetTable = Processing_Fabdet_Factory.GetByMefId(mefId);
                processingFabdetTable.AddIndex(new[] { Processing_Fabdet_Cols.PCS_ID, Fabdet_Cols.PIECENUM, Fabdet_Cols.ID });
                zAddToDataBase(processingFabdetTable);
                zAddDependencyTDataBase(processingFabdetTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(996661));
            }
            // Set last, once every related table is loaded and linked, so processingTable never
            // sees a half-filled set.
            processingTable.ProcessProductionData = this;
            watch.Stop();
            Console.WriteLine(string.Format(lm.iwe(996584), DateTime.Now) + mefId.ToString() + string.Format(lm.iwe(996512), watch.ElapsedMilliseconds));
        }
        /// <summary>
        /// Supervisor variant of Load. It first asks for the processing id pairs still open for
        /// manual or CNC feedback, then restricts every processing query to them. It uses the mefId
        /// already stored and does not assign one, loads no part-detail table, and registers no
        /// dependency for processingSrcTable.
        /// </summary>
        public void LoadForSupervisor()
        {
            Console.WriteLine(string.Format(lm.iwe(996906), DateTime.Now) + mefId.ToString());
            Stopwatch watch = new Stopwatch();
            watch.Reset();
            watch.Start();
            wayValidTable = null;
            zResetWsParamTable();
            // The pairs are kept in currentProcessingIds, which NestbarTable also passes to its
            // factory, so bars loaded afterwards are filtered the same way.
            currentProcessingIds = Processing_Factory.GetFuncFeedbackManProcessings(CurrentCompany.ID, Variables.LocalSettings.ProductionFeedbackOptions.CncMode, ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionScheduling));

            processingTable = Processing_Factory.GetByMefIdWithQtyPart(mefId, Param.SubContracting && this.SupplierTable.Count > 0, false, currentProcessingIds);
            processingTable.AddIndex(new[] { Processing_Cols.PDE_ID });
            zAddToDataBase(processingTable);
            processingSrcTable = Processing_Src_Factory.GetByMefId(mefId, currentProcessingIds);
            processingSrcTable.AddIndex(new[] { Processing_Src_Cols.PCS_ID });
            processingSrcTable.AddIndex(new[] { Processing_Src_Cols.PCS_BRO_PCS_ID });
            zAddToDataBase(processingSrcTable);
            processingProdEntityTable = Processing_Prod_Entity_Factory.GetByMefId(mefId, currentProcessingIds);
            processingProdEntityTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            processingProdEntityTable.AddIndex(new[] { Production_Entity_Cols.PDE_ID });
            zAddToDataBase(processingProdEntityTable);
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(997514));
            productionEntityTable = Production_Entity_Factory.GetByMefId(mefId, currentProcessingIds);
            productionEntityTable.SetProductionEntityOnProductionEntityTable(this);
            productionEntityTable.AddIndex(new[] { Production_Entity_Cols.PDE_KEY_1, Production_Entity_Cols.PDE_TYP });
            zAddToDataBase(productionEntityTable);
            zAddDependencyTDataBase(processingTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(997807));
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Prod_Entity_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(997757));
            processingToolingTable = Processing_Tooling_Factory.GetByMefId(mefId, currentProcessingIds);
            processingToolingTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            zAddToDataBase(processingToolingTable);
            zAddDependencyTDataBase(processingToolingTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(997785));
            processingTable.ProcessProductionData = this;
            watch.Stop();
            Console.WriteLine(string.Format(lm.iwe(997641), DateTime.Now) + mefId.ToString() + string.Format(lm.iwe(997598), watch.ElapsedMilliseconds));
        }

        /// <summary>
        /// Returns true when a bar on a workstation is still unchecked and that workstation has a
        /// matching parameter row. It reads the nestbarTable field, not the property, so it returns
        /// false without querying when no bars are loaded.
        /// </summary>
        internal bool HaveUncheckedBars()
        {

            if (this.nestbarTable != null && this.nestbarTable.Count > 0)
            {
                // Collects the distinct positive WS_IDs of bars whose BAR_CHK converts to
                // UnChecked; Checked is the fallback passed to the conversion.
                var stations = (from nestbar in this.nestbarTable where nestbar.WS_ID.ToInt32() > 0 && nestbar.BAR_CHK.ToEnumType<NestBarCheckState>(NestBarCheckState.Checked) == NestBarCheckState.UnChecked select nestbar.WS_ID.ToInt32()).ToHashSet();
                foreach (var stationId in stations)
                {
                    // Tests each station with a WsParamTable filter built from lm.iwe(998835) and
                    // the station id. For example, with unchecked bars on stations 2 and 5, where
                    // only station 5 has a matching row, station 2 gives null and station 5
                    // returns true.
                    if (this.WsParamTable.SelectFirst(string.Format(lm.iwe(998835), stationId)) != null) { return true; }
                }
            }
            return false;
        }
        /// <summary>
        /// Reading OptimizeCuttingViewTable creates the cutting view if needed. Items that are not
        /// OptimizeCutting rows are skipped, and the first row reporting a negative remnant within
        /// tolerance ends the scan with true.
        /// </summary>
        internal bool HaveNegativeBarRemnantInTolerance()
        {
            foreach (var item in this.OptimizeCuttingViewTable)
            {
                if (item is OptimizeCutting orow && orow.NegativeBarRemnantInTolerance()) 
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Object ids and type of the last LoadByByObjIds call; objTyp stays -1 until then.
        /// </summary>
        int[] objIds = null;
        int objTyp = -1;
        /// <summary>
        /// Loads the processing tables for a set of objects of type objTyp instead of for a job,
        /// with the same indexes and links as Load. Part details and monitoring tables are loaded
        /// only when at least one id is given.
        /// </summary>
        public void LoadByByObjIds(int[] objIds, int objTyp)
        {
            this.objIds = objIds;
            this.objTyp = objTyp;
            processingTable = Processing_Factory.GetByObjIds(objIds, objTyp);
            processingTable.AddIndex(new[] { Processing_Cols.PDE_ID });
            zAddToDataBase(processingTable);
            processingSrcTable = Processing_Src_Factory.GetByObjIds(objIds, objTyp);
            processingSrcTable.AddIndex(new[] { Processing_Src_Cols.PCS_ID });
            processingSrcTable.AddIndex(new[] { Processing_Src_Cols.PCS_BRO_PCS_ID });
            zAddToDataBase(processingSrcTable);
            // objIds?.Length is null for a null array, and a comparison with null is false, so
            // both a null and an empty array skip the source dependencies.
            if (this.objIds?.Length > 0)
            {
                zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Src_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1032651));
                zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Src_Cols.PCS_BRO_PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1032581));
            }
            processingProdEntityTable = Processing_Prod_Entity_Factory.GetByObjIds(objIds, objTyp);
            processingProdEntityTable.AddIndex(new[] { Processing_Prod_Entity_Cols.PCS_ID });
            processingProdEntityTable.AddIndex(new[] { Processing_Prod_Entity_Cols.PDE_ID });
            zAddToDataBase(processingProdEntityTable);
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Prod_Entity_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1032271));
            productionEntityTable = Production_Entity_Factory.GetByObjIds(objIds, objTyp);
            productionEntityTable.SetProductionEntityOnProductionEntityTable(this);
            productionEntityTable.AddIndex(new[] { Production_Entity_Cols.PDE_KEY_1, Production_Entity_Cols.PDE_TYP });
            zAddToDataBase(productionEntityTable);
            zAddDependencyTDataBase(processingTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(1032386));
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Prod_Entity_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(1032334));
            processingToolingTable = Processing_Tooling_Factory.GetByObjIds(objIds, objTyp);
            processingToolingTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            zAddToDataBase(processingToolingTable);
            zAddDependencyTDataBase(processingToolingTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1032543));
            if (this.objIds?.Length > 0)
            {
                // The valid-way table is dropped only in this branch; with no ids the cached one
                // is kept.
                wayValidTable = null;
                processingFabdetTable = Processing_Fabdet_Factory.GetByObjIds(objIds, objTyp);
                processingFabdetTable.AddIndex(new[] { Processing_Fabdet_Cols.PCS_ID, Fabdet_Cols.PIECENUM, Fabdet_Cols.ID });
                zAddToDataBase(processingFabdetTable);
                zAddDependencyTDataBase(processingFabdetTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1033136));

                processingMonitorTable = Processing_Monitor_Factory.GetByObjIds(objIds, objTyp);
                // The second index column comes from lm.iwe(1033009), the same kind of composite
                // index that ProcessingMonitor builds.
                processingMonitorTable.AddIndex(new[] { Processing_Monitor_Cols.PCS_ID, lm.iwe(1033009) });
                zAddToDataBase(processingMonitorTable);
                zAddDependencyTDataBase(processingMonitorTable, new[] { Processing_Monitor_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1032869));

                processingMonitorManTable = Processing_Monitor_Man_Factory.GetByObjIds(objIds, objTyp);
                zAddToDataBase(processingMonitorManTable);
                zAddDependencyTDataBase(processingMonitorManTable, new[] { Processing_Monitor_Man_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1033590));
            }
            // Back-reference set last, as in Load.
            this.processingTable.ProcessProductionData = this;
        }
        /// <summary>
        /// Prepares empty processing tables for job mefId, for example before processings are
        /// generated, with the same indexes and links as Load. The four nesting tables and the
        /// cutting view must all be obtainable, or an exception is thrown before any processing
        /// table is replaced.
        /// </summary>
        public void InitEmpty(int mefId, Action<ProgressArgType, int, string> reportProgress = null)
        {
            this.mefId = mefId;
            // Each null check reads a lazy property, so the nesting tables are loaded here for the
            // job just assigned.
            if (NestbarTable == null)
            {
                throw new Exception(lm.iwe(1033947));
            }
            if (NestDorrevikTable == null)
            {
                throw new Exception(lm.iwe(1033873));
            }
            if (NestItemTable == null)
            {
                throw new Exception(lm.iwe(1033787));
            }
            if (NestdetTable == null)
            {
                throw new Exception(lm.iwe(1033757));
            }
            // Progress messages are sent only when a callback is supplied and technical debug mode
            // is on; -1 is passed as the progress value.
            if (reportProgress != null)
            {
                if (Variables.IsModeDebugTech)
                {
                    reportProgress(ProgressArgType.InitProgressBar, -1, lm.iwe(1034750));
                }
            }
            // Reading the property creates the Lazy value, which builds the view from the nesting
            // tables loaded just above.
            if (OptimizeCuttingViewTable == null)
            {
                throw new Exception(lm.iwe(1034718));
            }
            if (reportProgress != null)
            {
                if (Variables.IsModeDebugTech)
                {
                    reportProgress(ProgressArgType.InitProgressBar, -1, lm.iwe(1034635));
                }
            }
            processingTable = Processing_Factory.GetByMefIdWithQtyPartEmpty();
            processingTable.AddIndex(new[] { Processing_Cols.PDE_ID });
            zAddToDataBase(processingTable);
            processingSrcTable = Processing_Src_Factory.GetEmpty();
            processingSrcTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            processingSrcTable.AddIndex(new[] { Processing_Cols.PCS_BRO_PCS_ID });
            zAddToDataBase(processingSrcTable);
            zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Src_Cols.PCS_ID }, lm.iwe(1034342));
            zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Cols.PCS_BRO_PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1035311));
            processingProdEntityTable = Processing_Prod_Entity_Factory.GetEmpty();
            processingProdEntityTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            processingProdEntityTable.AddIndex(new[] { Processing_Cols.PDE_ID });
            zAddToDataBase(processingProdEntityTable);
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1034475));
            productionEntityTable = Production_Entity_Factory.GetEmpty();
            productionEntityTable.SetProductionEntityOnProductionEntityTable(this);
            productionEntityTable.AddIndex(new[] { Production_Entity_Cols.PDE_KEY_1, Production_Entity_Cols.PDE_TYP });
            zAddToDataBase(productionEntityTable);
            zAddDependencyTDataBase(processingTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(1034412));
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Production_Entity_Cols.PDE_ID }, lm.iwe(1034556));
            processingToolingTable = Processing_Tooling_Factory.GetEmpty();
            processingToolingTable.AddIndex(new[] { Processing_Cols.PCS_ID });
            zAddToDataBase(processingToolingTable);
            zAddDependencyTDataBase(processingToolingTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1034593));
            // Unlike the other load methods, the valid-way table is loaded eagerly here and
            // indexed on PCS_BRO_PCS_ID, as PartWsWayValidTable would do on demand.
            wayValidTable = NormeLin.Plm.Grp_Ws_Way.WayValid_Factory.GetWithValidWay(this.mefId);
            wayValidTable.AddIndex(new[] { Processing_Cols.PCS_BRO_PCS_ID });
            processingTable.ProcessProductionData = this;
        }
        /// <summary>
        /// When the company has a stock workstation, adds a storage processing for each stock row
        /// selected by lm.iwe(1039078) that has bars and a storage workstation. Each bar of that
        /// stock gets a prod-entity row attached to the new processing. For example, a stock with
        /// three bars and storage workstation 40 gives one processing on workstation 40 and three
        /// prod-entity rows.
        /// </summary>
        public void CreateProcessStorage()
        {
            if (GestStorage)
            {
                DataRow[] neststkRows = NestDorrevikTable.SelectDataRows(lm.iwe(1039078));
                if (neststkRows != null)
                {
                    for (int i = 0; i < neststkRows.Length; i++)
                    {
                        Neststk_Row neststkRow = neststkRows[i].ToSpRow<Neststk_Row>();
                        // Reads the nestbarTable field directly, so bars must already be loaded,
                        // for instance by InitEmpty or by Load with preLoadEntityTable.
                        DataRow[] nestbarRows = this.nestbarTable.SelectDataRows(string.Format(lm.iwe(1039038), neststkRow.NST_ID));
                        if (nestbarRows != null && nestbarRows.Length > 0)
                        {
                            // Stocks whose storage workstation resolves to zero or less are
                            // skipped entirely, with no processing created.
                            int wsStorage = neststkRow.GetWsStorage(WsStorageTable);
                            if (wsStorage > 0)
                            {
                                // The stock's production entity supplies the processing's entity
                                // id, quantity and per-unit part count.
                                Production_Entity_Row neststkEntity = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Stock, neststkRow.NST_ID.ToInt32());
                                Processing_Row processingRow = new Processing_Row(processingTable.GetTable());
                                processingRow.MEF_ID = mefId;
                                // The processing is created with workstation type 0 and the
                                // storage workstation as WS_ID.
                                processingRow.PCS_WS_TYP = 0;
                                processingRow.WS_ID = wsStorage;
                                processingRow.PDE_ID = neststkEntity.PDE_ID;
                                processingRow.PCS_QTY = neststkEntity.PDE_QTY.ToInt32();
                                processingRow.NB_PART = neststkEntity.PDE_NB_PART_UNI.ToDouble();
                                // The row is added before the bar loop because each child row
                                // copies processingRow.PCS_ID as it stands after NewRow.
                                processingTable.NewRow(processingRow);
                                for (int j = 0; j < nestbarRows.Length; j++)
                                {
                                    DataRow nestbarRow = nestbarRows[j];
                                    // The bar id is read from the column named by lm.iwe(1040291)
                                    // and used to find that bar's production entity.
                                    Production_Entity_Row nestbarEntity = productionEntityTable.GetProductionEntityRow(ProductionEntityType.NestBar, nestbarRow[lm.iwe(1040291)].ToInt32());
                                    Processing_Prod_Entity_Row prodEntityRow = new Processing_Prod_Entity_Row(processingProdEntityTable.GetTable());
                                    prodEntityRow.PCS_ID = processingRow.PCS_ID;
                                    prodEntityRow.PDE_ID = nestbarEntity.PDE_ID;
                                    prodEntityRow.PPE_QTY = nestbarEntity.PDE_QTY.ToInt32();
                                    prodEntityRow.WS_ID = processingRow.WS_ID;
                                    processingProdEntityTable.NewRow(prodEntityRow);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes a processing row together with its child rows, children first and the processing
        /// last. Child rows are reached through processingRow.DataRow, so they must be collected
        /// while the processing row is still in its table. Children that do not cast to the
        /// expected row type are left in place.
        /// </summary>
        public void DeleteProcessing(Processing_Row processingRow)
        {
            DataRow[] childRows;
            // Handling rows are looked up only for a stored processing (PCS_ID > 0). Reading
            // HandlingTable here loads the handling table if it is not cached yet.
            if (processingRow.PCS_ID.ToInt32() > 0 && HandlingTable != null)
            {
                childRows = processingRow.DataRow.GetChildRows(lm.iwe(1040593));
                for (int i = 0; i < childRows.Length; i++)
                {
                    Handling_Row handlingRow = childRows[i].ToSpRow() as Handling_Row;
                    if (handlingRow != null)
                    {
                        handlingTable.Remove(handlingRow);
                    }
                }
            }
            // Part-detail rows of this processing, taken from the relation named by
            // lm.iwe(1040521).
            childRows = processingRow.DataRow.GetChildRows(lm.iwe(1040521));
            for (int i = 0; i < childRows.Length; i++)
            {
                Processing_Fabdet_Row fabdetRow = childRows[i].ToSpRow() as Processing_Fabdet_Row;
                if (fabdetRow != null)
                {
                    processingFabdetTable.Remove(fabdetRow);
                }
            }
            // Tooling rows of this processing.
            childRows = processingRow.DataRow.GetChildRows(lm.iwe(1040492));
            for (int i = 0; i < childRows.Length; i++)
            {
                Processing_Tooling_Row toolingRow = childRows[i].ToSpRow() as Processing_Tooling_Row;
                if (toolingRow != null)
                {
                    processingToolingTable.Remove(toolingRow);
                }
            }
            // Production entity links of this processing; the production entities themselves are
            // not removed.
            childRows = processingRow.DataRow.GetChildRows(lm.iwe(1040448));
            for (int i = 0; i < childRows.Length; i++)
            {
                Processing_Prod_Entity_Row prodEntityRow = childRows[i].ToSpRow() as Processing_Prod_Entity_Row;
                if (prodEntityRow != null)
                {
                    processingProdEntityTable.Remove(prodEntityRow);
                }
            }
            // Source rows appear under two relations, presumably matching the two PCS_ID and
            // PCS_BRO_PCS_ID links made at load; both sets are removed from processingSrcTable.
            childRows = processingRow.DataRow.GetChildRows(lm.iwe(1040440));
            for (int i = 0; i < childRows.Length; i++)
            {
                Processing_Src_Row srcRow = childRows[i].ToSpRow() as Processing_Src_Row;
                if (srcRow != null)
                {
                    processingSrcTable.Remove(srcRow);
                }
            }
            childRows = processingRow.DataRow.GetChildRows(lm.iwe(1040408));
            for (int i = 0; i < childRows.Length; i++)
            {
                Processing_Src_Row srcRow = childRows[i].ToSpRow() as Processing_Src_Row;
                if (srcRow != null)
                {
                    processingSrcTable.Remove(srcRow);
                }
            }
            processingTable.Remove(processingRow);
        }
        /// <summary>
        /// Looks the workstation up by primary key in WsTable, which loads all company workstations
        /// on first use, and casts its WS_TYP integer to WsType.
        /// </summary>
        public ValvoNia.Base.WorkstationType.WsType GetWsType(int wsId)
        {
            return (ValvoNia.Base.WorkstationType.WsType)WsTable.FindPrimaryKey(new object[] { wsId }).WS_TYP.ToInt32();
        }
        /// <summary>
        /// Queries once per cache; ClearDataExport empties the cache so the next call queries
        /// again.
        /// </summary>
        public void LoadDataExport()
        {
            if (dtFabdetAlreadyExport == null)
            {
                dtFabdetAlreadyExport = Processing_Fabdet_Factory.GetProcessingFabdetAlreadyExport(this.mefId);
            }
        }
        /// <summary>
        /// Removes bundles selected by lm.iwe(1041129) that no bar references any more, together
        /// with their production entity when one exists. The loop walks a fixed array, so removing
        /// rows from bundleTable does not shift the entries still to visit.
        /// </summary>
        public void CheckBundlePacket()
        {
            Bundle_Row[] bundleRows = BundleTable.Select(lm.iwe(1041129));
            for (int i = bundleRows.Length - 1; i >= 0; i--)
            {
                Bundle_Row bundleRow = bundleRows[i];
                // The bar filter is built by concatenating lm.iwe(1047342) with the bundle id; a
                // null BDL_ID adds nothing to the string.
                if (NestbarTable.Select(lm.iwe(1047342) + bundleRow.BDL_ID?.ToString()).Length == 0)
                {
                    // The call passes null and false as extra arguments and may return null; a
                    // bundle without an entity is still removed.
                    Production_Entity_Row prodRow = ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Bundle, bundleRow.BDL_ID.ToInt32(), null, false);
                    if (prodRow != null)
                    {
                        productionEntityTable.Remove(prodRow);
                    }
                    bundleTable.Remove(bundleRow);
                }
            }
        }
        /// <summary>
        /// Empties the cutting view through ClearWithoutBaseEffect. Cancel rebuilds it with
        /// BuildTable. Both check IsValueCreated, so neither creates the view just to clear or
        /// rebuild it.
        /// </summary>
        public void BeforeCancel()
        {
            if (optimizeCuttingViewTable.IsValueCreated)
            {
                optimizeCuttingViewTable.Value.ClearWithoutBaseEffect();
            }
        }
        public void Cancel()
        {
            if (optimizeCuttingViewTable.IsValueCreated)
            {
                optimizeCuttingViewTable.Value.BuildTable();
            }
        }
        /// <summary>
        /// Loads the processing tables of one bundle and links them as Load does, but adds no
        /// indexes. Part details are always loaded here, with no condition on the id.
        /// </summary>
        public void LoadInfoBundle(int bdlId)
        {
            processingTable = Processing_Factory.GetProcessingBdlId(bdlId);
            zAddToDataBase(processingTable);
            processingSrcTable = Processing_Src_Factory.GetProcessingSrcBdlId(bdlId);
            zAddToDataBase(processingSrcTable);
            zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1019066));
            zAddDependencyTDataBase(processingSrcTable, new[] { Processing_Cols.PCS_BRO_PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1018956));
            processingProdEntityTable = Processing_Prod_Entity_Factory.GetProcessingProdEntityBdlId(bdlId);
            zAddToDataBase(processingProdEntityTable);
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1018254));
            productionEntityTable = Production_Entity_Factory.GetForBdlId(bdlId);
            productionEntityTable.SetProductionEntityOnProductionEntityTable(this);
            zAddToDataBase(productionEntityTable);
            zAddDependencyTDataBase(processingTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Processing_Cols.PDE_ID }, lm.iwe(1019038));
            zAddDependencyTDataBase(processingProdEntityTable, new[] { Processing_Cols.PDE_ID }, productionEntityTable, new[] { Processing_Cols.PDE_ID }, lm.iwe(1015939));
            processingToolingTable = Processing_Tooling_Factory.GetProcessingToolingBdlId(bdlId);
            zAddToDataBase(processingToolingTable);
            zAddDependencyTDataBase(processingToolingTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1018347));
            processingFabdetTable = Processing_Fabdet_Factory.GetProcessingFabdetBdlId(bdlId);
            zAddToDataBase(processingFabdetTable);
            zAddDependencyTDataBase(processingFabdetTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1018332));
            processingTable.ProcessProductionData = this;
        }
        /// <summary>
        /// This helper and the two below do nothing when no database is attached, so loading
        /// without a database leaves the tables purely in memory.
        /// </summary>
        private void zRemoveFromDataBase(SOLVEVAN_Table table)
        {
            if (dataBase != null)
            {
                dataBase.Remove(table);
            }
        }
        private void zAddToDataBase(SOLVEVAN_Table table)
        {
            if (dataBase != null)
            {
                dataBase.Add(table);
            }
        }
        /// <summary>
        /// Registers with the database a link from fromTable's columns to toTable's columns,
        /// together with the statement text passed as beforeStatement.
        /// </summary>
        private void zAddDependencyTDataBase(SOLVEVAN_Table fromTable, string[] fromColumns, SOLVEVAN_Table toTable, string[] toColumns, string beforeStatement)
        {
            if (dataBase != null)
            {
                dataBase.AddDependency(fromTable, fromColumns, toTable, toColumns, beforeStatement);

            }
        }
        /// <summary>
        /// Runs after a nestdet row is inserted. It finds the Part production entity attached to
        /// that row and replaces its PDE_KEY_1 with the id from the column named by
        /// lm.iwe(1074202). It also queues the matching update command and rewrites the fabdet rows
        /// that referred to the old key. Only the first entity found is handled.
        /// </summary>
        private void zOnAfterInsertRowInDatabaseNestdet(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            DataRow[] parentProdRow = this.productionEntityTable.SelectDataRows(string.Format(lm.iwe(1019830), (int)ProductionEntityType.Part));
            if (parentProdRow != null)
            {
                for (int i = 0; i < parentProdRow.Length; i++)
                {
                    Production_Entity_Row prodRow = parentProdRow[i].ToSpRow<Production_Entity_Row>();
                    if (prodRow.ProductionEntity.RowAttached != null && prodRow.ProductionEntity.RowAttached == e.Row)
                    {
                        if (dtNestdetFabdet != null)
                        {
                            // The fabdet rows are selected with the entity's old PDE_KEY_1, so
                            // this must run before the key is overwritten two steps below.
                            DataRow[] fabdetRows = dtNestdetFabdet.Select(string.Format(lm.iwe(1019753), prodRow.PDE_KEY_1));
                            if (fabdetRows != null)
                            {
                                for (int j = fabdetRows.Length - 1; j >= 0; j--)
                                {
                                    fabdetRows[j][lm.iwe(1074202)] = e.datarow[lm.iwe(1074202)].ToInt32();
                                }
                            }
                        }
                        // The update command goes into dbcExecAfterLastTable and runs after the
                        // tables are saved. The in-memory key is updated as well, so both stay
                        // consistent.
                        dataBase.dbcExecAfterLastTable.Add(Production_Entity_Factory.UpdateKey1ForProductionEntity(prodRow.PDE_ID.ToInt32(), e.datarow[lm.iwe(1074202)].ToInt32()));
                        prodRow.PDE_KEY_1 = e.datarow[lm.iwe(1074202)].ToInt32();
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Runs after a nestbar row is inserted. It records the row once in BradavanNestBarInsert,
        /// moves the new bar id into the attached Bar production entity, and, for a NestBarRowPart,
        /// copies the bar id into its part's PCE_NAM.
        /// </summary>
        private void zOnAfterInsertRowInDatabaseNestbar(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            NestBar_Row nestBarRow = e.Row as NestBar_Row;
            // IndexOf keeps the list free of duplicates when the same row raises the event twice.
            if (nestBarRow != null && bradavanNestBarInsert.IndexOf(nestBarRow) < 0)
            {
                bradavanNestBarInsert.Add(nestBarRow);
            }
            DataRow[] parentProdRow = this.productionEntityTable.SelectDataRows(string.Format(lm.iwe(1074798), (int)ProductionEntityType.Bar));
            if (parentProdRow != null)
            {
                for (int i = 0; i < parentProdRow.Length; i++)
                {
                    Production_Entity_Row prodRow = parentProdRow[i].ToSpRow<Production_Entity_Row>();
                    if (prodRow.ProductionEntity.RowAttached != null && prodRow.ProductionEntity.RowAttached == e.Row)
                    {
                        dataBase.dbcExecAfterLastTable.Add(Production_Entity_Factory.UpdateKey1ForProductionEntity(prodRow.PDE_ID.ToInt32(), e.datarow[lm.iwe(1074775)].ToInt32()));
                        prodRow.PDE_KEY_1 = e.datarow[lm.iwe(1074775)].ToInt32();
                        break;
                    }
                }
            }
            // The part name is copied after the key update; because this is an after-insert
            // handler, BAR_ID already holds the value the database assigned.
            NestBarRowPart nestBarRowPart = e.Row as NestBarRowPart;
            if (nestBarRowPart != null && nestBarRowPart.PartRow != null)
            {
                nestBarRowPart.PartRow.PCE_NAM = nestBarRowPart.BAR_ID;
            }
        }
        /// <summary>
        /// Bundle counterpart of the nestbar handler: it moves the bundle's new id, from the column
        /// named by lm.iwe(1080308), into the first Bundle entity attached to the inserted row.
        /// </summary>
        private void zOnAfterInsertRowInBundleTable(object sender, SPRowInsertInDatabaseEventArgs e)
        {
            DataRow[] parentProdRow = this.productionEntityTable.SelectDataRows(string.Format(lm.iwe(1077837), (int)ProductionEntityType.Bundle));
            if (parentProdRow != null)
            {
                for (int i = 0; i < parentProdRow.Length; i++)
                {
                    Production_Entity_Row prodRow = parentProdRow[i].ToSpRow<Production_Entity_Row>();
                    if (prodRow.ProductionEntity.RowAttached != null && prodRow.ProductionEntity.RowAttached == e.Row)
                    {
                        dataBase.dbcExecAfterLastTable.Add(Production_Entity_Factory.UpdateKey1ForProductionEntity(prodRow.PDE_ID.ToInt32(), e.datarow[lm.iwe(1080308)].ToInt32()));
                        prodRow.PDE_KEY_1 = e.datarow[lm.iwe(1080308)].ToInt32();
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the fabdet monitor and link tables together the first time either property is
        /// read. Only fabdetMonitorTable is tested, so both are loaded and added to the database as
        /// a pair.
        /// </summary>
        private void zInitFabdetMonitor()
        {
            if (fabdetMonitorTable == null)
            {
                fabdetMonitorTable = Fabdet_Monitor_Factory.GetFabdetMonitorForMefId(mefId);
                // Three-column primary key whose column names come from lm.iwe.
                fabdetMonitorTable.SetPrimaryKey(new[] { lm.iwe(1079980), lm.iwe(1079850), lm.iwe(1079859) });
                linkFabdetMonitorTable = LinkFabdetMonitor_Factory.GetByMefId(mefId);
                zAddToDataBase(linkFabdetMonitorTable);
                zAddToDataBase(fabdetMonitorTable);
            }
        }
        /// <summary>
        /// Detaches the cached workstation parameters from the database, when it holds them, and
        /// drops them, so the next WsParamTable read queries and registers a fresh copy.
        /// </summary>
        private void zResetWsParamTable()
        {
            if (wsParamTable != null)
            {
                if (dataBase != null && dataBase.Contains(wsParamTable))
                {
                    dataBase.Remove(wsParamTable);
                }
                wsParamTable = null;
            }
        }
        /// <summary>
        /// Lazy factory for the cutting view. Every argument is read at creation time: FilterBarId
        /// in effect then filters the view, and the treatment and parameter-set tables are queried
        /// fresh on each rebuild.
        /// </summary>
        private OptimizeCuttingViewTable zOptimizeCuttingTable()
        {
            return new OptimizeCuttingViewTable(NestingType.Linear, NestingTable, NestbarTable, NestDorrevikTable, NestItemTable, NestdetTable, WsParamTable, ProfileTable, MaterialTable, Treatment_Factory.GetAll(), WsTable, WsCutParamset_Factory.GetAll(), WsHoleParamset_Factory.GetAll(), NestBarPbSuiviTable, NestBarPbGrugeageTable, BundleTable, NestBarToolTable, FilterBarId);
        }
        private SP_Database dataBase = null;
        /// <summary>
        /// The setter only stores the reference. Tables already cached are not added to a newly
        /// assigned database, so it has to be set before loading.
        /// </summary>
        public SP_Database DataBase
        {
            get { return dataBase; }
            set
            {
                dataBase = value;
            }
        }
        public int MefId
        {
            get { return mefId; }
        }
        /// <summary>
        /// Looks up, once, the tooling row matched by lm.iwe(954851) combined with the TRONCONNAGE
        /// value. It keeps the column named by lm.iwe(954745) from the first such row, or -1 when
        /// there is none.
        /// </summary>
        public int TrimCutTooling
        {
            get
            {
                if (trimCutTooling == 99)
                {
                    DataRow[] rows = ToolingTable.SelectDataRows(lm.iwe(954851) + ((Int32)Decoupe_Prof.TRONCONNAGE).ToString());
                    if (rows.Length != 0)
                    {
                        trimCutTooling = rows[0][lm.iwe(954745)].ToInt32();
                    }
                    else
                    {
                        trimCutTooling = -1;
                    }
                }
                return trimCutTooling;
            }
        }
        #region NestbarUpdateEvent
        /// <summary>
        /// The event is backed by the private delegate below. UpdateNestbar raises it synchronously
        /// with this instance as sender.
        /// </summary>
        public event NestbarUpdateHandler NestbarUpdate
        {
            add { _onNestbarUpdate += value; }
            remove { _onNestbarUpdate -= value; }
        }
        NestbarUpdateHandler _onNestbarUpdate;

        /// <summary>
        /// Déclenche la mise à jour d'un nestbar
        /// </summary>
        public void UpdateNestbar(NestBar_Row nestbarRow)
        {
            _onNestbarUpdate(this, new NestbarUpdateEventArgs(nestbarRow));
        }
        #endregion
        #region Group
        /// <summary>
        /// Reading the property runs the group query the first time.
        /// </summary>
        public GrpFab_Table GrpFabTable { get { return grpFabTable.Value; } }
        #endregion
        #region Cam3d
        private Cam3DNestdetTableManager cam3DNestdetTableManager = null;
        #endregion
        /// <summary>
        /// Queues a command that deletes all part details of the job before the first table is
        /// saved, then swaps in an empty part-detail table. The new table has the same index and
        /// link as at load and FastSvg enabled. processingTable must already be loaded for the
        /// link.
        /// </summary>
        public void DeleteAllProcessingFabdet()
        {
            dataBase.dbcExecBeforeFirstTable.Add(Processing_Fabdet_Factory.CommandQueryDeleteAllProcessingFabdetForMef(this.mefId));
            // Called on dataBase directly, so this method needs an attached database, unlike the z
            // helpers.
            dataBase.Remove(processingFabdetTable);
            processingFabdetTable = Processing_Fabdet_Factory.GetEmpty();
            processingFabdetTable.AddIndex(new[] { Processing_Fabdet_Cols.PCS_ID, Fabdet_Cols.PIECENUM, Fabdet_Cols.ID });
            processingFabdetTable.FastSvg = true;
            zAddToDataBase(processingFabdetTable);
            zAddDependencyTDataBase(processingFabdetTable, new[] { Processing_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(1041193));
        }
        #region Table Monitoring
        ///Processing_Monitor_Table
        public NormeLin.Plm.Feedback.Processing_Monitor.Processing_Monitor_Table ProcessingMonitor
        {
            // Loads the monitoring rows of the job on first access and indexes them on PCS_ID plus
            // the column named by lm.iwe(955724). The database links are added only when a
            // database is attached.
            get
            {
                if (this.processingMonitorTable == null)
                {
                    processingMonitorTable = Processing_Monitor_Factory.GetByMefId(mefId);
                    processingMonitorTable.AddIndex(new[] { Processing_Monitor_Cols.PCS_ID, lm.iwe(955724) });
                    if (dataBase != null)
                    {
                        zAddToDataBase(processingMonitorTable);
                        zAddDependencyTDataBase(processingMonitorTable, new[] { Processing_Monitor_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(955714));
                        // The CNC link is added here only if the CNC table is already loaded.
                        // ProcessingCncTable adds the same link when it is loaded second, so it
                        // exists whichever table comes first.
                        if (processingMonitorCncTable != null)
                        {
                            zAddDependencyTDataBase(processingMonitorTable, new[] { lm.iwe(955673) }, processingMonitorCncTable, new[] { lm.iwe(955673) }, lm.iwe(955664));
                        }
                    }

                }
                return processingMonitorTable;
            }
        }
        ///Processing_Monitor_Man_Table
        public NormeLin.Plm.Feedback.Processing_Monitor_Man.Processing_Monitor_Man_Table ProcessingMonitorMan
        {
            get
            {
                if (this.processingMonitorManTable == null)
                {
                    processingMonitorManTable = Processing_Monitor_Man_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(processingMonitorManTable);
                        zAddDependencyTDataBase(processingMonitorManTable, new[] { Processing_Monitor_Man_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(955605));
                        if (processingMonitorCncTable != null)
                        {
                            zAddDependencyTDataBase(processingMonitorManTable, new[] { lm.iwe(955533) }, processingMonitorCncTable, new[] { lm.iwe(955533) }, lm.iwe(955524));
                        }
                    }

                }
                return processingMonitorManTable;
            }
        }
        /// <summary>
        /// Loads the CNC processing rows on first access and links them to processingTable. It then
        /// links the monitor tables that are already loaded to itself, mirroring the links those
        /// getters add when they are loaded after it.
        /// </summary>
        public Processing_Cnc_Table ProcessingCncTable
        {
            get
            {
                if (this.processingMonitorCncTable == null)
                {
                    processingMonitorCncTable = Processing_Cnc_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(processingMonitorCncTable);
                        zAddDependencyTDataBase(processingMonitorCncTable, new[] { Processing_Cnc_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(955444));
                        if (processingMonitorManTable != null)
                        {
                            zAddDependencyTDataBase(processingMonitorManTable, new[] { lm.iwe(955412) }, processingMonitorCncTable, new[] { lm.iwe(955412) }, lm.iwe(956391));
                        }
                        if (processingMonitorTable != null)
                        {
                            zAddDependencyTDataBase(processingMonitorTable, new[] { lm.iwe(955412) }, processingMonitorCncTable, new[] { lm.iwe(955412) }, lm.iwe(957414));
                        }
                    }
                }
                return processingMonitorCncTable;
            }
        }
        /// <summary>
        /// The manual-monitoring details are added to the database with no link to any other table.
        /// </summary>
        public NormeLin.Plm.Feedback.ProcessingMonitorManDetail_Table ProcessingMonitorManDetTable
        {
            get
            {
                if (this.processingMonitorManDetTable == null)
                {
                    processingMonitorManDetTable = ProcessingMonitorManDetail_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(processingMonitorManDetTable);
                    }
                }
                return processingMonitorManDetTable;
            }
        }
        /// <summary>
        /// Part-detail quantities per identifier for the job, loaded once and never added to the
        /// database.
        /// </summary>
        public DataTable DtFabdetGuid
        {
            get
            {
                if (dtFabdetGuid == null)
                {
                    dtFabdetGuid = NormeLin.Plm.Fabdet.Fabdet_Factory.GetFabdetQtyGuid(this.mefId);
                }
                return dtFabdetGuid;
            }
        }
        /// <summary>
        /// Job-level checking rows; the checking table below links to this table.
        /// </summary>
        public NormeLin.Plm.Feedback.CheckingProductionJob_Table CheckingProductionJobTable
        {
            get
            {
                if (this.checkingProdJobTable == null)
                {
                    checkingProdJobTable = CheckingProductionJob_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(checkingProdJobTable);
                    }
                }
                return checkingProdJobTable;
            }
        }
        ///Table Checking
        public NormeLin.Plm.Feedback.Processing_Monitor_Man_Infos.Processing_Monitor_Man_Infos_Table ProcessingMonitorManInfosTable
        {
            // Linked through MAN_INFOS_ID to the manual monitoring table held in the field, so
            // ProcessingMonitorMan should be read first.
            get
            {
                if (this.processingMonitorManInfosTable == null)
                {
                    processingMonitorManInfosTable = Processing_Monitor_Man_Infos_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(processingMonitorManInfosTable);
                        zAddDependencyTDataBase(processingMonitorManInfosTable, new[] { Processing_Monitor_Man_Infos_Cols.MAN_INFOS_ID }, processingMonitorManTable, new[] { Processing_Monitor_Man_Infos_Cols.MAN_INFOS_ID }, lm.iwe(959228));
                    }

                }
                return processingMonitorManInfosTable;
            }
        }
        /// <summary>
        /// Checking details are linked to processingTable through PCS_ID, so the processing tables
        /// should be loaded first.
        /// </summary>
        public NormeLin.Plm.Feedback.CheckingProductionDetail_Table CheckingProductionDetTable
        {
            get
            {
                if (this.checkingProdDetTable == null)
                {
                    checkingProdDetTable = CheckingProductionDetail_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(checkingProdDetTable);
                        zAddDependencyTDataBase(checkingProdDetTable, new[] { CheckingProd_Detail_Cols.PCS_ID }, processingTable, new[] { Processing_Cols.PCS_ID }, lm.iwe(959517));
                    }

                }
                return checkingProdDetTable;
            }
        }
        /// <summary>
        /// Pour supprimer les production détail qui sont rattachés à un autre job de la plate
        /// </summary>
        private List<Tuple<int, int>> allJobDet = null;
        /// <summary>
        /// Pour supprimer les production détail qui sont rattachés à un autre job de la plate
        /// </summary>
        public List<Tuple<int, int>> AllJobDet
        {
            // Pairs of checking job id and processing id taken from the query for details attached
            // to other jobs. When the query returns no rows the field stays null, so every read
            // queries again until some rows exist.
            get
            {
                if (allJobDet == null)
                {
                    NormeLin.Plm.Feedback.CheckingProductionDetail_Table table = CheckingProductionDetail_Factory.GetByMefIdWithOtherDetail(mefId);
                    if (table.Count > 0)
                    {
                        allJobDet = new List<Tuple<int, int>>();
                        foreach (var row in table)
                        {
                            allJobDet.Add(new Tuple<int, int>(row.CHJ_ID.ToInt32(), row.PCS_ID.ToInt32()));
                        }
                    }
                }
                return allJobDet;
            }
        }
        /// <summary>
        /// Linked to the job table held in the field, so CheckingProductionJobTable should be read
        /// first.
        /// </summary>
        public NormeLin.Plm.Feedback.CheckingProduction_Table CheckingProductionTable
        {
            get
            {
                if (this.checkingProdTable == null)
                {
                    checkingProdTable = CheckingProduction_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(checkingProdTable);
                        zAddDependencyTDataBase(checkingProdTable, new[] { CheckingProd_Break_Cols.CHJ_ID }, checkingProdJobTable, new[] { CheckingProd_Job_Cols.CHJ_ID }, lm.iwe(960461));
                    }
                }
                return checkingProdTable;
            }
        }
        /// <summary>
        /// Breaks and the infos table below are both linked through CHP_ID to the checking table
        /// held in the field.
        /// </summary>
        public NormeLin.Plm.Feedback.CheckingProductionBreak_Table CheckingProductionBreak
        {
            get
            {
                if (this.checkingProdBreakTable == null)
                {
                    checkingProdBreakTable = CheckingProductionBreak_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(checkingProdBreakTable);
                        zAddDependencyTDataBase(checkingProdBreakTable, new[] { CheckingProd_Break_Cols.CHP_ID }, checkingProdTable, new[] { CheckingProd_Break_Cols.CHP_ID }, lm.iwe(960328));
                    }
                }
                return checkingProdBreakTable;
            }
        }
        public NormeLin.Plm.Feedback.CheckingProductionInfos_Table CheckingProductionInfos
        {
            get
            {
                if (this.checkingProdInfos == null)
                {
                    checkingProdInfos = CheckingProductionInfos_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(checkingProdInfos);
                        zAddDependencyTDataBase(checkingProdInfos, new[] { CheckingProd_Infos_Cols.CHP_ID }, checkingProdTable, new[] { CheckingProd_Infos_Cols.CHP_ID }, lm.iwe(960207));
                    }
                }
                return checkingProdInfos;
            }
        }
        #endregion
        #region table processing
        /// <summary>
        /// Null until one of the load methods has run; the properties down to ProcessingFabdetTable
        /// work the same way.
        /// </summary>
        public Processing_Table ProcessingTable
        {
            get {
                return processingTable;
            }
        }
        #endregion
        #region KeyAssType
        /// <summary>
        /// Loaded once for the job and not registered with the database.
        /// </summary>
        public KeyAss_Typ_Table KeyAssTypTable
        {
            get
            {
                if (keyAssTypTable == null)
                {
                    keyAssTypTable = KeyAss_Typ_Factory.GetByMefId(mefId);
                }
                return keyAssTypTable;
            }
        }
        #endregion
        #region Table Paramètres des machines de coupe
        /// <summary>
        /// Company-wide tool table, loaded on first read; the setter lets a caller supply a table
        /// already loaded.
        /// </summary>
        public WsTool_Table WstoolTable
        {
            get
            {
                if (this.wstoolTable == null)
                {
                    this.wstoolTable = WsTool_Factory.GetByCpyId(CurrentCompany.ID);
                }
                return this.wstoolTable;
            }
            set { this.wstoolTable = value; }
        }
        #endregion
        #region Table processing tooling
        public Processing_Tooling_Table ProcessingToolingTable
        {
            get
            {
                return processingToolingTable;
            }
        }
        #endregion
        #region Table production entity
        public Production_Entity_Table ProductionEntityTable
        {
            get
            {
                return productionEntityTable;
            }
        }
        #endregion
        #region Table prod entity

        public Processing_Prod_Entity_Table ProcessingProdEntityTable
        {
            get
            {
                return processingProdEntityTable;
            }
        }
        #endregion
        #region Table des machines de sous ensembles
        /// <summary>
        /// Subassembly machines, queried once without a company filter.
        /// </summary>
        public Ws_Table WsTableSubAssembly
        {
            get
            {
                if (this.wsTableSubAssembly == null)
                {
                    this.wsTableSubAssembly = Ws_Factory.GetSubAssemblyMachine();
                }
                return this.wsTableSubAssembly;
            }
        }
        #endregion
        #region Table du sous ensemble
        public SubAssembly_Table SubAssemblyTable
        {
            get
            {
                if (this.subAssemblyTable == null)
                {
                    // Reads mefId at first access; Clear resets it so the next job reloads.
                    this.subAssemblyTable = SubAssembly_Factory.GetForMefId(this.mefId);
                }
                return this.subAssemblyTable;
            }
        }
        public Assembly_Table AssemblyTableWithCategory
        {
            get
            {
                // Not reset by Clear, so it keeps the job it was first read for.
                if (this.assemblyTableWithCatefory == null)
                {
                    this.assemblyTableWithCatefory = Assembly_Factory.GetAssembliesFromMefWithCategory(this.mefId);
                }
                return this.assemblyTableWithCatefory;
            }
        }
        #endregion
        #region Table processing src
        public Processing_Src_Table ProcessingSrcTable
        {
            get
            {
                return processingSrcTable;
            }
        }
        #endregion
        #region Table processing fabdet
        public Processing_Fabdet_Table ProcessingFabdetTable
        {
            get
            {
                return processingFabdetTable;
            }
        }
        #endregion
        #region Table nestdet
        /// <summary>
        /// On first access it loads the job's nestdet rows, limits the metadata manager to 400
        /// entries, and registers the table. It then gives the table the workstation parameters and
        /// refreshes its 3D data at production level, and applies material substitutions.
        /// </summary>
        public Nestdet_Table NestdetTable
        {
            get
            {
                if (this.nestdetTable == null)
                {
                    nestdetTable = Nestdet_Factory.GetByMefIdWithOtherFields(-1,mefId);
                    nestdetTable.MetaDataManager.MaxCount = 400;
                    if (dataBase != null)
                    {
                        zAddToDataBase(nestdetTable);
                        // The nest-item link is added only when nest items are already loaded;
                        // NestItemTable adds the reverse link when it is loaded second.
                        if (nestItemTable != null)
                        {
                            dataBase.AddDependency(nestItemTable, new[] { Nestdet_Cols.NDT_ID }, nestdetTable, new[] { Nestdet_Cols.NDT_ID }, lm.iwe(960820));
                        }
                    }
                    nestdetTable.WsParamTable = WsParamTable;
                    // A new 3D manager is created for each newly loaded nestdet table and loaded
                    // immediately, so this first access can be slow.
                    cam3DNestdetTableManager = new Cam3DNestdetTableManager(nestdetTable);
                    cam3DNestdetTableManager.Context.Level = Cam3DUpdateLevel.ProductionStandard;
                    cam3DNestdetTableManager.Context.Mode = Cam3DUpdateMode.Production;
                    cam3DNestdetTableManager.Load();

                    nestdetTable.UpdateNestDetTableSubstitutions(this.MaterialTable);
                }
                // Checked on every read, so a table supplied through the setter without part data
                // gets it loaded here.
                if (this.nestdetTable.NestwsPartTable == null)
                {
                    nestdetTable.NestwsPartTable = Nestwspart_Factory.GetByMefId(mefId);
                }
                return this.nestdetTable;
            }
            // Moves the insert handler from the old table to the new one. Assigning the same table
            // does nothing, and null detaches the handler.
            set
            {
                if (this.nestdetTable != value)
                {
                    if (this.nestdetTable != null)
                    {
                        this.nestdetTable.OnAfterInsertRowInDatabase -= zOnAfterInsertRowInDatabaseNestdet;
                    }
                    this.nestdetTable = value;
                    if (this.nestdetTable != null)
                    {
                        this.nestdetTable.OnAfterInsertRowInDatabase += zOnAfterInsertRowInDatabaseNestdet;
                    }
                }
            }
        }
        #endregion
        #region Table fabdetMonitor
        /// <summary>
        /// Reading this property or LinkFabdetMonitorTable loads both tables through
        /// zInitFabdetMonitor.
        /// </summary>
        public NormeLin.Plm.Feedback.Fabdet_Monitor.Fabdet_Monitor_Table FabdetMonitorTable
        {
            get
            {
                zInitFabdetMonitor();
                return fabdetMonitorTable;
            }
        }
        #endregion
        #region Lié à des méthodes de save
        /// <summary>
        /// Scans the parameter rows matched by lm.iwe(961125) in order. The workstation of each row
        /// is kept, and the scan stops at the first row whose value is below 99999. For example,
        /// with rows (ws 3, 99999), (ws 5, 1200), (ws 7, 500) it returns 5. If every value is 99999
        /// or above it returns the last row's workstation, and with no rows it returns 0.
        /// </summary>
        public int WsIdTrimCutLen
        {
            get
            {
                if (wsIdTrimCutLen == -1)
                {
                    wsIdTrimCutLen = 0;
                    DataRow[] dataRows = WsParamTable.SelectDataRows(lm.iwe(961125));
                    for (int i = 0; i < dataRows.Length; i++)
                    {
                        var dataRow = dataRows[i];
                        wsIdTrimCutLen = dataRow[WsParam_Cols.WS_ID].ToInt32();
                        if (dataRow[WsParam_Cols.WSP_VALUE].ToInt32() < 99999)
                        {
                            break;
                        }
                    }
                }
                return wsIdTrimCutLen;
            }
        }
        #endregion
        #region Table linkFabdetMonitor
        public NormeLin.Plm.Feedback.LinkFabdetMonitor.LinkFabdetMonitor_Table LinkFabdetMonitorTable
        {
            get
            {
                zInitFabdetMonitor();
                return linkFabdetMonitorTable;
            }
        }
        #endregion
        #region Table WsTable
        /// <summary>
        /// Company workstations indexed on WS_ID and added to the database on first load; GetWsType
        /// and GestStorage depend on it.
        /// </summary>
        public Ws_Table WsTable
        {
            get
            {
                if (this.wsTable == null)
                {
                    this.wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID);
                    this.wsTable.AddIndex(new[] { Ws_Cols.WS_ID });
                    if (dataBase != null)
                    {
                        dataBase.Add(this.wsTable);
                    }
                }
                return this.wsTable;
            }
            set
            {
                this.wsTable = value;
            }
        }
        #endregion
        #region Table ws machine bundle
        /// <summary>
        /// Bundle-state workstations for the company, queried once and not registered.
        /// </summary>
        public NormeLin.Plm.Ws.Ws_Table WsBundleParam
        {
            get
            {
                if (wsBundleParamTable == null)
                {
                    wsBundleParamTable = Ws_Factory.GetBundleState(CurrentCompany.ID);
                }
                return wsBundleParamTable;
            }
        }
        #endregion
        #region Table WsPath
        /// <summary>
        /// Company workstation paths indexed on the source and target workstation pair.
        /// </summary>
        public WsPath_Table WsPath
        {
            get
            {
                if (this.wsPathTable == null)
                {
                    this.wsPathTable = WsPath_Factory.GetByCpyId(CurrentCompany.ID);
                    this.wsPathTable.AddIndex(new[] { WsPath_Cols.WSP_WS_ID, WsPath_Cols.WSP_WS_CIBLE_ID });
                }
                return this.wsPathTable;
            }
        }
        #endregion
        /// <summary>
        /// On first access it loads the job's bars, filtered by currentProcessingIds when a
        /// supervisor load set them, and indexes them on BAR_ID. If rows matching lm.iwe(1000517)
        /// exist for a real job, CheckDataNestingMef runs first and the bars are reloaded from the
        /// database. The table is then registered with the database.
        /// </summary>
        public NestBar_Table NestbarTable
        {
            get
            {
                if (this.nestbarTable == null)
                {
                    this.nestbarTable = NestBar_Factory.GetByMefIdWithInfoBar(this.mefId,CurrentCompany.ID,currentProcessingIds);
                    this.nestbarTable.AddIndex(new[] { NestBar_Cols.BAR_ID });
                    DataRow[] rows = this.nestbarTable.SelectDataRows(lm.iwe(1000517));
                    // The check runs only for a positive job with at least one matching row;
                    // otherwise the first load is kept.
                    if (this.mefId > 0 && rows != null && rows.Length > 0)
                    {
                        CheckDataNestingMef checkDataNesting = new CheckDataNestingMef(this.mefId, this.hanchAutoMarkManager);
                        checkDataNesting.Process();
                        ///Si au moment ou l'on a appelé le traitement il y avait des nestbar pour lesquels on a des problèmes, il faut recharger la table des nestbars depuis la base pour avoir les données à jour
                        this.nestbarTable = NestBar_Factory.GetByMefIdWithInfoBar(this.mefId, CurrentCompany.ID, currentProcessingIds);
                        this.nestbarTable.AddIndex(new[] { NestBar_Cols.BAR_ID });
                    }
                    this.NestbarTable = nestbarTable;
                    if (dataBase != null)
                    {
                        dataBase.Add(this.nestbarTable);
                    }
                }
                return this.nestbarTable;
            }
            // Moves the insert and before-save handlers from the old table to the new one.
            // Assigning the same table does nothing.
            set
            {
                if (this.nestbarTable != value)
                {
                    if (this.nestbarTable != null)
                    {
                        this.nestbarTable.OnAfterInsertRowInDatabase -= zOnAfterInsertRowInDatabaseNestbar;
                        this.nestbarTable.BeforeSave -= zNestBar_Table_RowDeleting;
                    }
                    this.nestbarTable = value;
                    if (nestbarTable != null)
                    {
                        this.nestbarTable.OnAfterInsertRowInDatabase += zOnAfterInsertRowInDatabaseNestbar;
                        this.nestbarTable.BeforeSave += zNestBar_Table_RowDeleting;
                    }
                }
            }
        }
        #region zNestBar_Table_RowDeleting
        /// <summary>
        /// Runs before the nestbar table is saved. For each bar row in the Deleted state it removes
        /// the first Bar production entity attached to that row, so the entity is not saved for a
        /// bar that is being deleted. Each deleted row scans every Bar entity.
        /// </summary>
        private void zNestBar_Table_RowDeleting(object sender, EventArgs e)
        {
            DataRow[] rowDeletings = this.nestbarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
            for (int i = 0; i < rowDeletings.Length; i++)
            {
                DataRow rowSupp = rowDeletings[i];
                DataRow[] parentProdRow = this.productionEntityTable.SelectDataRows(string.Format(lm.iwe(1000474), (int)ProductionEntityType.Bar));
                if (parentProdRow != null)
                {
                    for (int j = 0; j < parentProdRow.Length; j++)
                    {
                        Production_Entity_Row prodRow = parentProdRow[j].ToSpRow<Production_Entity_Row>();
                        if (prodRow.ProductionEntity.RowAttached != null && prodRow.ProductionEntity.RowAttached == rowSupp.ToSpRow())
                        {
                            this.productionEntityTable.Remove(prodRow);
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region NestItemTable
        /// <summary>
        /// Loads the job's nest items and registers them. Links to nestdet and nestbar are added
        /// only for tables already loaded; the nestbar table gets two links, the second through the
        /// column named by lm.iwe(1001220).
        /// </summary>
        public NestItem_Table NestItemTable
        {
            get
            {
                if (this.nestItemTable == null)
                {
                    this.nestItemTable = NestItem_Factory.GetByMefId(this.mefId);
                    if (dataBase != null)
                    {
                        dataBase.Add(this.nestItemTable);
                        if (nestdetTable != null)
                            dataBase.AddDependency(this.nestItemTable, new string[] { NestItem_Cols.NDT_ID }, nestdetTable, new string[] { Nestdet_Cols.NDT_ID }, lm.iwe(1001326));
                        if (nestbarTable != null)
                        {
                            dataBase.AddDependency(this.nestItemTable, new string[] { NestItem_Cols.BAR_ID }, nestbarTable, new string[] { NestBar_Cols.BAR_ID }, lm.iwe(1001277));
                            zAddDependencyTDataBase(this.nestItemTable, new string[] { lm.iwe(1001220) }, nestbarTable, new string[] { NestBar_Cols.BAR_ID }, lm.iwe(1001093));
                        }
                    }

                    // The BAR_ID index is added whether or not a database is attached.
                    this.nestItemTable.AddIndex(new string[] { NestItem_Cols.BAR_ID });
                }
                return this.nestItemTable;
            }
            set { this.nestItemTable = value; }
        }
        #endregion
        /// <summary>
        /// Collects the nestbar rows inserted during saves, in insertion order and without
        /// duplicates. Clear does not empty it.
        /// </summary>
        private List<NestBar_Row> bradavanNestBarInsert = new List<NestBar_Row>();
        public List<NestBar_Row> BradavanNestBarInsert
        {
            get { return bradavanNestBarInsert; }
        }

        #region NEstDorrevikTable
        /// <summary>
        /// Stock rows of the job, indexed on the column named by lm.iwe(1004714). When a database
        /// is attached, the cached bar table is linked to them through NST_ID.
        /// </summary>
        public Neststk_Table NestDorrevikTable
        {
            get
            {
                if (this.neststkTable == null)
                {
                    this.neststkTable = Neststk_Factory.GetByMefId(this.mefId);
                    this.neststkTable.AddIndex(new[] { lm.iwe(1004714) });
                    if (dataBase != null)
                    {
                        dataBase.Add(this.neststkTable);
                        zAddDependencyTDataBase(nestbarTable, new[] { NestBar_Cols.NST_ID }, neststkTable, new[] { Neststk_Cols.NST_ID }, lm.iwe(1004645));
                    }
                }
                return neststkTable;
            }
        }
        #endregion
        #region Table Profile
        /// <summary>
        /// All profiles, shared by the cutting view and not tied to the job; loaded once.
        /// </summary>
        public Profile_Table ProfileTable
        {
            get
            {
                if (profileTable == null)
                {
                    profileTable = Profile_Factory.GetAll();
                }
                return profileTable;
            }
        }
        #endregion

        #region Table Material
        /// <summary>
        /// All materials, used by the cutting view and by NestdetTable for substitutions; loaded
        /// once.
        /// </summary>
        public Material_Table MaterialTable
        {
            get
            {
                if (materialTable == null)
                {
                    materialTable = Material_Factory.GetAll();
                }
                return materialTable;
            }
        }
        #endregion

        #region wayValidTable
        /// <summary>
        /// Valid ways of the job indexed on PCS_BRO_PCS_ID. Load, LoadForSupervisor and
        /// LoadByByObjIds drop the cache so it follows the new job.
        /// </summary>
        public WayValid_Table PartWsWayValidTable
        {
            get
            {
                if (wayValidTable == null)
                {
                    wayValidTable = WayValid_Factory.GetWithValidWay(mefId);
                    wayValidTable.AddIndex(new[] { Processing_Cols.PCS_BRO_PCS_ID });
                }
                return this.wayValidTable;
            }
        }
        #endregion

        #region GrpWsWay
        /// <summary>
        /// Indexed on one column and on that column paired with a second, both named through
        /// lm.iwe.
        /// </summary>
        public Grp_Ws_Way_Table GrpWsWayTable
        {
            get
            {
                if (this.grpWsWayTable == null)
                {
                    this.grpWsWayTable = Grp_Ws_Way_Factory.GetByMefId(this.mefId);
                    this.grpWsWayTable.AddIndex(new[] { lm.iwe(1005497) });
                    this.grpWsWayTable.AddIndex(new[] { lm.iwe(1005497), lm.iwe(1005448) });
                    if (dataBase != null)
                    {
                        dataBase.Add(grpWsWayTable);
                    }
                }
                return grpWsWayTable;
            }
            set
            {
                grpWsWayTable = value;
            }
        }
        #endregion

        #region GrpWsToolRemoved

        /// <summary>
        /// Company-level table of tools removed from groups, loaded once.
        /// </summary>
        public GrpWstoolRemoved_Table GrpWsToolRemovedTable
        {
            get
            {
                if (this.grpWsToolRemovedTable == null)
                {
                    this.grpWsToolRemovedTable = GrpWstoolRemoved_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);
                }
                return grpWsToolRemovedTable;
            }
            set
            {
                grpWsToolRemovedTable = value;
            }
        }
        #endregion

        #region GestionStorage
        /// <summary>
        /// Tells whether the company has at least one Stock workstation, using wsIdStorageZz as a
        /// tri-state cache: -1 not checked, 1 yes, 0 no. CreateProcessStorage does nothing when
        /// this is false.
        /// </summary>
        public Boolean GestStorage
        {
            get
            {
                if (wsIdStorageZz == -1)
                {
                    DataRow[] drw = WsTable.SelectDataRows(string.Format(lm.iwe(985368), (int)ValvoNia.Base.WorkstationType.WsType.Stock));
                    if (drw != null && drw.Length > 0)
                    {
                        wsIdStorageZz = 1;
                    }
                    else
                    {
                        wsIdStorageZz = 0;
                    }
                }
                return wsIdStorageZz == 1;
            }
        }
        #endregion

        #region Nesting table
        /// <summary>
        /// Job nesting table used by the cutting view and as the position reference when
        /// BundleTable is inserted into the database.
        /// </summary>
        public Nesting_Table NestingTable
        {
            get
            {
                if (this.nestingTable == null)
                {
                    this.nestingTable = Nesting_Factory.GetByMefId(this.mefId);
                }
                return this.nestingTable;
            }
            set { this.nestingTable = value; }
        }
        #endregion

        #region Nestbartool table
        /// <summary>
        /// The three bar-related tables below follow the same pattern: loaded for the job, added to
        /// the database, and linked to nestbarTable through BAR_ID only if bars are already loaded.
        /// </summary>
        public NestBar_Tool_Table NestBarToolTable
        {
            get
            {
                if (this.nestbarToolTable == null)
                {
                    this.nestbarToolTable = NestBar_Tool_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(nestbarToolTable);
                        if (nestbarTable != null)
                        {
                            dataBase.AddDependency(nestbarToolTable, new[] { NestBar_Tool_Cols.BAR_ID }, nestbarTable, new[] { NestBar_Cols.BAR_ID }, lm.iwe(985287));
                        }
                    }

                }
                return this.nestbarToolTable;
            }
        }
        #endregion

        #region nestbarpbSuivi table
        public NestBar_Pb_Suivi_Table NestBarPbSuiviTable
        {
            get
            {
                if (this.nestbarPbSuiviTable == null)
                {
                    this.nestbarPbSuiviTable = NestBar_Pb_Suivi_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(nestbarPbSuiviTable);
                        if (nestbarTable != null)
                        {
                            dataBase.AddDependency(nestbarPbSuiviTable, new[] { NestBar_Pb_Suivi_Cols.BAR_ID }, nestbarTable, new[] { NestBar_Cols.BAR_ID }, lm.iwe(985273));
                        }
                    }

                }
                return this.nestbarPbSuiviTable;
            }
        }
        #endregion

        #region nestbarpbGrugeage table
        public NestBar_Pb_Grugeage_Table NestBarPbGrugeageTable
        {
            get
            {
                if (this.nestbarPbGrugeageTable == null)
                {
                    this.nestbarPbGrugeageTable = NestBar_Pb_Grugeage_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        zAddToDataBase(nestbarPbGrugeageTable);
                        if (nestbarTable != null)
                        {
                            dataBase.AddDependency(nestbarPbGrugeageTable, new[] { NestBar_Pb_Grugeage_Cols.BAR_ID }, nestbarTable, new[] { NestBar_Cols.BAR_ID }, lm.iwe(985108));
                        }
                    }

                }
                return this.nestbarPbGrugeageTable;
            }
        }
        #endregion

        #region NestbarTable for optimizecuttingview control
        /// <summary>
        /// Reading it builds the view through zOptimizeCuttingTable the first time after
        /// construction or Clear.
        /// </summary>
        public OptimizeCuttingViewTable OptimizeCuttingViewTable
        {
            get { return optimizeCuttingViewTable.Value; }
        }
        #endregion
        /// <summary>
        /// Cutting tooling ids for the current company, queried once.
        /// </summary>
        public List<int> BradavanToolingCut
        {
            get
            {
                if (this.bradavanToolingIdCut == null)
                {
                    bradavanToolingIdCut = Tooling_Factory.GetCutToolingForCurrentCompany();
                }
                return this.bradavanToolingIdCut;

            }
        }
        private List<int> bradavanWsCutting = null;
        /// <summary>
        /// Distinct workstations whose tools use a cutting tooling. The ids are joined with the
        /// separator lm.iwe(986026) and wrapped between lm.iwe(986020) and lm.iwe(986032) to form
        /// the WstoolTable filter. For example, toolings [4, 9] give "4", the separator, then "9".
        /// Workstations keep the order in which they are first met.
        /// </summary>
        public List<int> BradavanWsCutting
        {
            get
            {
                if (bradavanWsCutting == null)
                {
                    string ids = BradavanToolingCut[0].ToString();
                    for (int i = 1; i < BradavanToolingCut.Count; i++)
                    {
                        ids += lm.iwe(986026) + BradavanToolingCut[i];
                    }
                    DataRow[] rows = WstoolTable.SelectDataRows(lm.iwe(986020) + ids +lm.iwe(986032));
                    bradavanWsCutting = new List<int>();
                    for (int i = 0; i < rows.Length; i++)
                    {
                        DataRow row = rows[i];
                        if (bradavanWsCutting.IndexOf(row[WsTool_Cols.WS_ID].ToInt32()) < 0)
                        {
                            bradavanWsCutting.Add(row[WsTool_Cols.WS_ID].ToInt32());
                        }
                    }
                }
                return bradavanWsCutting;
            }
        }

        #region DtToolOnlySubContract
        private DataTable dtToolOnlySubContract = null;
        /// <summary>
        /// Tooling reserved for subcontracting, queried once without a job or company argument.
        /// </summary>
        public DataTable DtToolOnlySubContract
        {
            get
            {
                if (dtToolOnlySubContract == null)
                {
                    dtToolOnlySubContract = Plm.WsTool.WsTool_Factory.GetToolingOnlySubContracting();
                }
                return dtToolOnlySubContract;
            }
        }
        #endregion

        /// <summary>
        /// Null except after LoadForSupervisor; NestbarTable passes it to the bar query either way.
        /// </summary>
        HashSet<Tuple<Int32, Int32>> currentProcessingIds = null;
        public HashSet<Tuple<Int32, Int32>> CurrentProcessingIds
        {
            get { return currentProcessingIds; }
        }
        private List<int> bradavanWsSub = null;
        /// <summary>
        /// Subassembly tooling ids for the company, queried once.
        /// </summary>
        public List<int> BradavanSubAssemblyTooling
        {
            get
            {
                if (bradavanWsSub == null)
                {
                    bradavanWsSub = Tooling_Factory.GetSubAssemblyToolingForCompany();
                }
                return this.bradavanWsSub;
            }
        }

        DataTable dtStorageForWsCut = null;
        /// <summary>
        /// Storage workstations for cutting workstations, queried once.
        /// </summary>
        public DataTable DtStorageForWsCut
        {
            get
            {
                if (this.dtStorageForWsCut == null)
                {
                    this.dtStorageForWsCut = Ws_Factory.GetStorageForWsCut();
                }
                return this.dtStorageForWsCut;
            }
        }
        /// <summary>
        /// PNT_ID of each painting lot unit, in the order the factory returns them.
        /// </summary>
        public List<int> BradavanPaintingUnit
        {
            get
            {
                if (bradavanIdPntUnit == null)
                {
                    Painting_Table painingTable = Painting_Factory.GetPaintingLotUnit();
                    this.bradavanIdPntUnit = new List<int>();
                    foreach (Painting_Row row in painingTable)
                    {
                        this.bradavanIdPntUnit.Add(row.PNT_ID.ToInt32());
                    }
                }
                return this.bradavanIdPntUnit;
            }
        }
        Fabjob_Row fabjobRow = null;
        /// <summary>
        /// First fabjob row for the job id; Clear resets it and the setter lets a caller supply it.
        /// </summary>
        public Fabjob_Row FabjobRow
        {
            get
            {
                if (fabjobRow == null)
                {
                    fabjobRow = Fabjob_Factory.GetById(mefId).GetFirst();
                }
                return fabjobRow;
            }
            set { fabjobRow = value; }
        }

        #region storageTable
        /// <summary>
        /// Company storage table, used by CreateProcessStorage to resolve the storage workstation
        /// of each stock.
        /// </summary>
        public Ws_Storage_Table WsStorageTable
        {
            get
            {
                if (this.wsStorageTable == null)
                {
                    this.wsStorageTable = Ws_Storage_Factory.GetByCpyId(CurrentCompany.ID);
                }
                return wsStorageTable;
            }
            set
            {
                wsStorageTable = value;
            }
        }
        #endregion

        #region Bundle table
        /// <summary>
        /// Loads the job's bundles through the setter, so the insert handler is attached. When a
        /// database is attached the table is inserted relative to NestingTable and linked from the
        /// bars through NEST_BDL_ID, which can load both of those tables.
        /// </summary>
        public Bundle_Table BundleTable
        {
            get
            {
                if (this.bundleTable == null)
                {
                    BundleTable = Bundle_Factory.GetByMefId(this.mefId);
                    if (dataBase != null)
                    {
                        dataBase.Insert(bundleTable, NestingTable);
                        dataBase.AddDependency(NestbarTable, new[] { NestBar_Cols.NEST_BDL_ID }, bundleTable, new[] { Bundle_Cols.NEST_BDL_ID }, lm.iwe(986001));
                    }
                }
                return bundleTable;
            }
            // Detaches the handler from a different previous table, then stores the value and
            // attaches the handler to any non-null value.
            set
            {
                if (this.bundleTable != value)
                {
                    if (this.bundleTable != null)
                    {
                        this.bundleTable.OnAfterInsertRowInDatabase -= zOnAfterInsertRowInBundleTable;
                    }
                }
                this.bundleTable = value;
                if (this.bundleTable != null)
                {
                    this.bundleTable.OnAfterInsertRowInDatabase += zOnAfterInsertRowInBundleTable;
                }
            }
        }
        #endregion
        #region Table bundle nestitem
        /// <summary>
        /// Inserted relative to the nest-item table held in the field and linked to it through
        /// BDLNESTITM_ID with an empty statement text, so nest items should be loaded first.
        /// </summary>
        public Bundle_Nestitem_Table BundleNestitemTable
        {
            get
            {
                if (this.bundleNestitemTable == null)
                {
                    bundleNestitemTable = Bundle_Nestitem_Factory.GetByMefId(mefId);
                    if (dataBase != null)
                    {
                        dataBase.Insert(bundleNestitemTable, nestItemTable);
                        dataBase.AddDependency(bundleNestitemTable, new[] { Bundle_Nestitem_Cols.BDLNESTITM_ID }, nestItemTable, new[] { NestItem_Cols.BDLNESTITM_ID }, "");
                    }
                }
                return bundleNestitemTable;
            }
        }
        #endregion

        #region Table Part Tool
        /// <summary>
        /// Part tools of the job, flagged IgnoreSave and still added to the database.
        /// </summary>
        public PartTool_Table PartToolTable
        {
            get
            {
                if (this.partTool_Table == null)
                {
                    this.partTool_Table = PartTool_Factory.GetByMefId(this.mefId);
                    this.partTool_Table.IgnoreSave = true;
                    if (dataBase != null)
                    {
                        dataBase.Add(partTool_Table);
                    }
                }
                return this.partTool_Table;
            }
            set { partTool_Table = value; }
        }
        #endregion
        #region Table Part Tool for sous barres

        /// <summary>
        /// Part tools of the sub-bars, queried once per job and not registered.
        /// </summary>
        public PartTool_Table PartToolSubBarTable
        {
            get
            {
                if (this.partToolSubBarTable == null)
                {
                    this.partToolSubBarTable = PartTool_Factory.GetPartToolSubBar(mefId);
                }
                return this.partToolSubBarTable;
            }
        }
        #endregion
        #region Table Part pour les sous barres
        /// <summary>
        /// Parts of the job's bars, keyed by PCS_BRO_PCS_ID when the factory returns a table.
        /// </summary>
        public Part_Table PartTableSsBar
        {
            get
            {
                if (this.partTableSsBar == null)
                {
                    this.partTableSsBar = Part_Factory.GetPartBarreFabjob(this.mefId);
                    if (partTableSsBar != null)
                    {
                        partTableSsBar.SetPrimaryKey(new[] { Processing_Cols.PCS_BRO_PCS_ID });
                    }
                }
                return this.partTableSsBar;
            }
        }
        #endregion
        #region ToolingTable
        /// <summary>
        /// Company tooling, loaded once; TrimCutTooling and the two tooling id lists below read it.
        /// </summary>
        public Tooling_Table ToolingTable
        {
            get
            {
                if (this.toolingTable == null)
                {
                    this.toolingTable = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
                }
                return this.toolingTable;
            }
            set { this.toolingTable = value; }
        }
        #endregion
        private List<int> bradavanCuttingCoating = null;
        /// <summary>
        /// TOL_ID of every tooling whose TOL_COR equals the COATING treatment value.
        /// </summary>
        public List<int> BradavanToolingTreatment
        {
            get
            {
                if (bradavanCuttingCoating == null)
                {
                    bradavanCuttingCoating = new List<int>();
                    foreach (Tooling_Row row in ToolingTable)
                    {
                        if (row.TOL_COR.ToInt32() == (Int32)Ws_Treatment.COATING)
                        {
                            bradavanCuttingCoating.Add(row.TOL_ID.ToInt32());
                        }
                    }
                }
                return bradavanCuttingCoating;
            }
        }
        private List<int> bradavanCutOpening = null;
        /// <summary>
        /// For each of the six cut functions listed, it keeps the value of the column named by
        /// lm.iwe(992969) from the first tooling row matched. Functions with no row are skipped, so
        /// the list can hold fewer than six ids.
        /// </summary>
        public List<int> BradavanToolingCoping
        {
            get
            {
                if (bradavanCutOpening == null)
                {
                    bradavanCutOpening = new List<int>();
                    List<Int32> bradavanResult = new List<int>();
                    bradavanResult.Add((Int32)Decoupe_Prof.INTERIEUR);
                    bradavanResult.Add((Int32)Decoupe_Prof.EXTERIEUR);
                    bradavanResult.Add((Int32)Decoupe_Prof.INTERIEUR_SCI);
                    bradavanResult.Add((Int32)Decoupe_Prof.EXTERIEUR_SCI);
                    bradavanResult.Add((Int32)Decoupe_Prof.ENTAILLE);
                    bradavanResult.Add((Int32)Decoupe_Prof.INTERIEUR_SCIP);
                    foreach (var fonctionCoupe in bradavanResult)
                    {
                        DataRow[] drs = this.ToolingTable.SelectDataRows(String.Format(lm.iwe(993019), fonctionCoupe));
                        if( drs != null)
                        {
                            if (drs.Length > 0)
                            {
                                bradavanCutOpening.Add( drs[0][lm.iwe(992969)].ToInt32() );
                            }
                        }


                    }

                }
                return bradavanCutOpening;
            }
        }

        #region DataTable
        private DataTable dtNestdetFabdet = null;
        /// <summary>
        /// Nestdet and fabdet pairs of the job. The nestdet insert handler rewrites its rows, and
        /// Clear or ReinitDtFabdetNestdet drop it.
        /// </summary>
        public DataTable DtNestdetFabdet
        {
            get
            {
                if(dtNestdetFabdet == null)
                {
                    dtNestdetFabdet = NormeLin.Plm.Fabdet.Fabdet_Factory.GetDataTableNestdetFabdet(this.mefId);
                }
                return dtNestdetFabdet;
            }
        }

        private DataTable dtFabdetAlreadyExport = null;
        /// <summary>
        /// Filled through LoadDataExport on first read and emptied by ClearDataExport.
        /// </summary>
        public DataTable ProcessingFabdetAlreadyExport
        {
            get
            {
                if (dtFabdetAlreadyExport == null)
                {
                    LoadDataExport();
                }
                return dtFabdetAlreadyExport;
            }
        }

        DataTable dtWsMacroSubBar = null;
        /// <summary>
        /// Sub-bar macros for workstations, queried once.
        /// </summary>
        public DataTable WsMacro
        {
            get
            {
                if (dtWsMacroSubBar == null)
                {
                    dtWsMacroSubBar=WsTool_Factory.GetWsMacroSubBar();
                }
                return dtWsMacroSubBar;
            }
        }
        #endregion
        SP_DataTable wayValidTableEmpty = null;
        /// <summary>
        /// Keeps one empty valid-way table as a template and returns its Clone on every read, so
        /// callers never receive the template itself.
        /// </summary>
        public SP_DataTable WayValidTableEmpty
        {
            get
            {
                if(wayValidTableEmpty==null)
                {
                    wayValidTableEmpty=WayValid_Factory.GetEmpty();
                }
                return (SP_DataTable)this.wayValidTableEmpty.Clone();
            }
        }
        /// <summary>
        /// Company workstation parameters keyed on workstation and parameter type.
        /// zResetWsParamTable drops it at each job load, and the next read queries it again and
        /// registers it.
        /// </summary>
        public WSPARAM_Table WsParamTable
        {
            get
            {
                if (this.wsParamTable == null)
                {
                    this.wsParamTable = WSPARAM_Factory.GetByCpyId(CurrentCompany.ID);
                    wsParamTable.SetPrimaryKey(new[] { WsParam_Cols.WS_ID, WsParam_Cols.WSP_TYP });
                    if (dataBase != null)
                    {
                        dataBase.Add(wsParamTable);
                    }
                }
                return this.wsParamTable;
            }
        }
        /// <summary>
        /// Set by callers; Clear sets it back to null.
        /// </summary>
        public DataTable ToolingDisabled { get; set; }
        private GestionT gestionT = null;
        /// <summary>
        /// Built on first read with the current database. Only when GetGestionT is not No does it
        /// receive the nestdet, parameter, cutting view and fabjob data, a CamFromManager copy when
        /// the auto-mark manager is loaded, and a call to Load. Otherwise the bare instance is
        /// returned.
        /// </summary>
        public GestionT GestionT
        {
            get
            {
                if (this.gestionT == null)
                {
                    this.gestionT = new GestionT(dataBase);
                    if (this.gestionT.GetGestionT() != NormeLin.Plm.LinearNesting.PartBarState.No)
                    {
                        this.gestionT.NestdetTable = this.NestdetTable;
                        this.gestionT.WsParamTable = this.WsParamTable;
                        gestionT.OptimizeCuttingViewTable = this.OptimizeCuttingViewTable;
                        gestionT.FabjobRow = this.FabjobRow;
                        if (camFromManager == null)
                        {
                            if (this.hanchAutoMarkManager != null)
                            {
                                if (this.hanchAutoMarkManager.IsLoaded)
                                {
                                    camFromManager = new CamFromManager(this.hanchAutoMarkManager.CamFromManager);
                                }
                            }
                        }
                        gestionT.Load();
                    }
                }
                return gestionT;
            }
        }
        /// <summary>
        /// Stays null until GestionT has built it.
        /// </summary>
        public CamFromManager GetCamAutoMark
        {
            get { return camFromManager; }
        }
        /// <summary>
        /// Handling rows of the job, indexed on PCS_ID and the column named by lm.iwe(992771). They
        /// are linked to processingTable only if processings are already loaded.
        /// </summary>
        public Handling_Table HandlingTable
        {
            get
            {
                if (this.handlingTable == null)
                {
                    this.handlingTable = Handling_Factory.GetHandlingByMefId(this.mefId);
                    this.handlingTable.AddIndex(new[] { Handling_Cols.PCS_ID, lm.iwe(992771) });
                    if (dataBase != null)
                    {
                        dataBase.Add(handlingTable);
                        if (processingTable != null)
                            dataBase.AddDependency(handlingTable, new[] { Handling_Cols.PCS_ID }, processingTable, new[] { Handling_Cols.PCS_ID }, lm.iwe(992793));
                    }
                }
                return handlingTable;
            }
        }

        /// <summary>
        /// Bar ids passed to the cutting view when it is built; changing it later has no effect
        /// until Clear resets the view.
        /// </summary>
        public HashSet<int> FilterBarId { get; set; }

        #region supplier
        /// <summary>
        /// Tri-state cache for GestStorage: -1 means not checked yet, 1 means a Stock workstation
        /// exists, 0 means none.
        /// </summary>
        int wsIdStorageZz = -1;
        Supplier_Table supplierTable = null;
        /// <summary>
        /// Subcontractors, queried once. Load and LoadForSupervisor read its row count only when
        /// subcontracting is enabled.
        /// </summary>
        public Supplier_Table SupplierTable
        {
            get
            {
                if (supplierTable == null)
                {
                    supplierTable = Supplier_Factory.GetSubContractor();
                }
                return supplierTable;
            }
        }
        #endregion

        #region SupplierTool
        private Supplier_Tool_Table supplierToolTable = null;
        /// <summary>
        /// All supplier tools, queried once without a filter.
        /// </summary>
        public Supplier_Tool_Table SupplierToolTable
        {
            get
            {
                if (supplierToolTable == null)
                {
                    supplierToolTable = Supplier_Tool_Factory.GetAll();
                }
                return supplierToolTable;
            }
        }
        #endregion
        /// <summary>
        /// Drops the exported part-detail cache so the next ProcessingFabdetAlreadyExport read
        /// queries again.
        /// </summary>
        public void ClearDataExport()
        {
            if(dtFabdetAlreadyExport!=null)
            {
                dtFabdetAlreadyExport = null;
            }
        }
    }
}
