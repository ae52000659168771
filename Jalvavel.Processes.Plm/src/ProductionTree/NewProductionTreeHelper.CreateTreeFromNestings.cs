/*
 * Builds the fabrication tree of a serialized project from nesting (optimization) data: for a
 * given PLM job it loads production data, then fills one fabrication job with batches and bars and
 * runs a project check at the end. CreateTreeFromNestings drives the work. It puts one batch under
 * the job for each bundle production entity and one batch for each single bar, creates each
 * serialized bar with GetFromNestBar, and fills it through LoadProductionTree or
 * AddTransFormsIntoBars. addPaperLabelToBar attaches parts to a serialized bar from the nest item
 * rows, following child bars recursively. The methods share static state of the partial class:
 * prodDataManager, siDataTable, the cached profile dictionary, the progress counters and the bar
 * and bundle filters. While the tree is built, a job-specific time calculator replaces the global
 * ProductionEntity.TimeCalculator, and the previous one is put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cn;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Production;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm.TimeCalculation;
using Jalvavel.ActionScript;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static partial class NewProductionTreeHelper
    {
        #region Methods


        /// <summary>
        /// Creates the <see cref="Serialization.Project"/> Tree from Nestings (optimization).
        /// </summary>
        /// <param name="project"> The <see cref="Serialization.Project"/>. </param>
        /// <param name="plmJId"> The Plm Job Id. </param>
        /// <param name="bdlIdGroup"> Bundle ids to get and add to project </param>
        /// <param name="partIdGroup"> Part ids to get and add to project (filter) </param>
        /// <param name="prfIdGroup"> Profile ids to get and add to project (filter) </param>
        /// <param name="jobFab"> FabricationJob to fill projet with </param>
        /// <param name="optBarCapacity">
        /// Number of optimized Bar that we want.
        /// -1 not use
        /// </param>
        private static void CreateTreeFromNestings(Serialization.Project project, int plmJId, List<int> bdlIdGroup, List<int> partIdGroup, List<int> prfIdGroup, Serialization.FabricationJob jobFab, int optBarCapacity)
        {
            Serialization.Batch batch = null, singlesBarsBatch = null;
            int insertedBarCount;

            // Arguments are validated before any data is loaded, so a bad call leaves the shared
            // static state and the global time calculator untouched.
            if (project == null)
                throw new ArgumentNullException("project");

            if (jobFab == null)
                throw new ArgumentNullException("jobFab");

            if (project.FabricationJobs == null)
                throw new InvalidOperationException("The Project has no FabricationJobs.");

            // jobFab must already belong to project.FabricationJobs, because its batches are built
            // against this project's parts and bars.
            if (!project.FabricationJobs.Contains(jobFab))
                throw new InvalidOperationException("jobFab is not a child of the Project.");


            // enabling the tech time calculator
            TimeCalculationProcess tp = null;
            // The current global calculator is saved here so the finally block can restore it,
            // even when loading or building throws.
            IProcessingTimeCalculation oldTimeCalculator = ProductionEntity.TimeCalculator;

            // inits
            RaiseOnProgress(default(ProgressArgType), 75000, Traduction.TradWord("ps_oc_af_lpwd"));

            try
            {
                var normelin = new SP_Database();

                // prodDataManager is a static member shared with the other helpers, so it is
                // replaced for every call and holds this job's data from here on.
                prodDataManager = new ProcessProductionManager(plmJId, normelin, new HanchAutoMarkManager());
                tp = new TimeCalculationProcess(plmJId, prodDataManager, null);
                // The time calculator is installed globally only after it has been created, so the
                // production entities built below compute their times against this job's data.
                ProductionEntity.TimeCalculator = tp;

                if (jobFab != null) 
                {
                    // Load data with boundaries
                    if (jobFab.OnlyCurrentPath)
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            RaiseOnProgress(default(ProgressArgType), 76000, "MET_HappeningHistory_0 + MET_HappeningInput_0");
                            if (Variables.NewProductionTreeHelperForHandling)
                            {
                                RaiseOnProgress(default(ProgressArgType), 76000, "General's Save");
                            }
                        }
                        prodDataManager.ProcessProductionData.Load(plmJId, true, false);
                    }
                    else
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            RaiseOnProgress(default(ProgressArgType), 76000, "MET_HappeningHistory_0 + MET_HappeningInput_0 filtered");
                        }

                        // The filter must be set before InitEmpty so that the initialisation
                        // already honours FilteredBarIds.
                        prodDataManager.ProcessProductionData.FilterBarId = FilteredBarIds; // Filter load for files if filtered nest
                        prodDataManager.ProcessProductionData.InitEmpty(plmJId, RaiseOnProgress);

                        if (Variables.IsModeDebugTech)
                        {
                            // fill dic => Simulation of the path processing
                            RaiseOnProgress(default(ProgressArgType), 76000, "MET_HappeningInput_0 + MET_Simulation");
                        }

                        // Runs after InitEmpty because the simulation works on the structure that
                        // InitEmpty has just prepared.
                        prodDataManager.InitSimulationPathProcessingForMef();
                    }
                }

                siDataTable = null;
                // siDataTable is filled with processing feedback only on the OnlyCurrentPath
                // branch and is left null on the other branch.
                if (jobFab != null && jobFab.OnlyCurrentPath)
                {
                    siDataTable = Processing_Factory.GetFeedbackProcessingInfoForPeBar(plmJId);
                }
                else
                {
                    siDataTable = null;
                }

                // The profile dictionary is a cache kept across calls and is rebuilt only when it
                // is null or empty, so profiles loaded earlier are reused.
                if (prfSubAssemblyUccDictionary == null || prfSubAssemblyUccDictionary.Count <= 0)
                {
                    // Upload dicProfiles
                    RaiseOnProgress(default(ProgressArgType), 77000, Traduction.TradWord("ps_oc_af_pldd"));

                    // Profile ids are taken from the nest bar rows, rows with a DBNull PRF_ID are
                    // skipped, and the HashSet removes duplicates, so each profile is fetched
                    // once.
                    SortableBindingList<Profile_Row> bradavanProfileRow =
                        Profile_Factory.GetByIds(
                            new HashSet<int>(
                                prodDataManager.ProcessProductionData.NestbarTable
                                                         .Where(er => er.PRF_ID != DBNull.Value)
                                                         .Select(ex => ex.PRF_ID.ToInt32())));
                    prfSubAssemblyUccDictionary = new Dictionary<int, PrfEntity>();
                    foreach (Profile_Row profileRow in bradavanProfileRow)
                    {
                        int prfId = profileRow.PRF_ID.ToInt32();
                        var cam3dProfile = (Profile) profileRow.ToCam3D();

                        // Profiles whose Cam3D conversion returns null are left out, and if an id
                        // appears twice only the first row is kept.
                        if (cam3dProfile != null && !prfSubAssemblyUccDictionary.ContainsKey(prfId))
                            prfSubAssemblyUccDictionary.Add(prfId, FncConverter.ToFnc(cam3dProfile));
                    }
                }

                List<ProductionEntity_Bundle> lstpeBdl = prodDataManager.GetBundlePEList();
                List<ProductionEntity_Bar> lstpeBar = prodDataManager.GetSingleBarPEList();

                // idMefOuv counts every bundle and single bar before filtering, and it sets the
                // size of each progress step.
                idMefOuv = lstpeBdl.Count + lstpeBar.Count;
                // A job with no bundles and no single bars aborts the build here, but the finally
                // block still restores the time calculator.
                if (idMefOuv <= 0) throw new Exception("ProductionEntity.Count <= 0");

                // The progress range of 850000 is split evenly across the entities with integer
                // division. For example, with 3 entities each step is 283333, so progress runs
                // from 77000 to 926999. When filters drop entities, fewer steps are taken and the
                // end value is lower.
                previousWorkshopId = 850000 / idMefOuv;
                nextWorkshopId = 77000;

                string progMessage = Traduction.TradWord("ps_oc_af_ecf");
                // Process bundles
                if (lstpeBdl != null && lstpeBdl.Count > 0)
                {
                    // When FilteredBdlIds is set, only the listed bundles are processed. The
                    // progress step above was still computed from the unfiltered count.
                    if (FilteredBdlIds != null && FilteredBdlIds.Count > 0)
                    {
                        // an update with thread was done
                        lstpeBdl = new List<ProductionEntity_Bundle>(lstpeBdl.Where(peb => FilteredBdlIds.Contains(peb.BundleId)));
                    }

                    foreach (ProductionEntity_Bundle peBundle in lstpeBdl)
                    {
                        // Each bundle gets its own batch, keyed by job, nest and bundle id, and
                        // the batch is added to the job before any of its bars are created.
                        batch = new Serialization.Batch(plmJId, peBundle.NestId, peBundle.BundleId, false);
                        jobFab.Batches.Add(batch);

                        // text summary
                        nextWorkshopId += previousWorkshopId;
                        RaiseOnProgress(default(ProgressArgType), nextWorkshopId, string.Format(progMessage, peBundle.DisplayName, Traduction.TradWord("ps_oc_af_p")));

                        foreach (ProductionEntity_Bar peBar in peBundle.BradavanProductionEntityBar)
                        {
                            NestBar_Row row = peBar.RowAttached as NestBar_Row;
                            // Bars that carry no NestBar_Row are skipped, so they get neither a
                            // serialized bar nor paper labels.
                            if (row == null)
                                continue;

                            Serialization.Bar peBarSerialization = GetFromNestBar(project, batch, peBundle.NestId, row);

                            // Paper labels, meaning parts taken from the nest items, are attached
                            // only when NewProductionTreeHelperForHandling is off.
                            if (!Variables.NewProductionTreeHelperForHandling)
                            {
                                addPaperLabelToBar(project, peBar, peBarSerialization, peBarSerialization.BarId);
                            }
                        }

                        RaiseOnProgress(default(ProgressArgType), -1, string.Format(progMessage, peBundle.DisplayName, Traduction.TradWord("ps_oc_af_d")));

                        // Add a bundle
                        LoadProductionTree(
                            project, batch, plmJId, -1, -1, peBundle, null, new List<int>(),
                            bdlIdGroup, partIdGroup, prfIdGroup, optBarCapacity, jobFab);

                        if (isBatchEmpty(batch))
                            jobFab.Batches.Remove(batch);
                    }
                }

                // Single bars => Bundle with only a bar
                progMessage = Traduction.TradWord("ps_oc_af_ecs");
                List<ProductionEntity_Bar> lstpeBarTemp = lstpeBar;
                // Single bars are processed in ascending BAR_IDT order. Sorting casts RowAttached
                // to NestBar_Row, so every single bar is expected to carry one.
                lstpeBarTemp = lstpeBarTemp.OrderBy(sbper => (sbper.RowAttached as NestBar_Row).BAR_IDT.ToInt32()).ToList();
                lstpeBar = lstpeBarTemp;
                if (lstpeBar != null && lstpeBar.Count > 0)
                {
                    // As with bundles, FilteredBarIds narrows the single bars to those listed.
                    if (FilteredBarIds != null && FilteredBarIds.Count > 0)
                    {
                        // an update with thread was done
                        lstpeBar = new List<ProductionEntity_Bar>(lstpeBar.Where(peb => FilteredBarIds.Contains(peb.BarId)));
                    }

                    foreach (ProductionEntity_Bar peBar in lstpeBar)
                    {
                        // text summary
                        nextWorkshopId += previousWorkshopId;
                        RaiseOnProgress(default(ProgressArgType), nextWorkshopId, string.Format(progMessage, peBar.DisplayName, Traduction.TradWord("ps_oc_af_p")));

                        // Each single bar gets a batch of its own, built with the drilling tool
                        // key count and the flag true, where bundle batches are built with a
                        // bundle id and false.
                        singlesBarsBatch = new Serialization.Batch(plmJId, peBar.NestId, GetDrillingToolKeyCount(), true);
                        jobFab.Batches.Add(singlesBarsBatch);

                        NestBar_Row row = peBar.RowAttached as NestBar_Row;
                        if (row != null)
                        {
                            Serialization.Bar peBarSerialization = GetFromNestBar(project, singlesBarsBatch, peBar.NestId, row);

                            if (!Variables.NewProductionTreeHelperForHandling)
                            {
                                addPaperLabelToBar(project, peBar, peBarSerialization, peBarSerialization.BarId);
                            }
                        }

                        RaiseOnProgress(default(ProgressArgType), -1, string.Format(progMessage, peBar.DisplayName, Traduction.TradWord("ps_oc_af_d")));

                        // Add a bundle
                        insertedBarCount = AddTransFormsIntoBars(
                            project, singlesBarsBatch, singlesBarsBatch.RootBars.GetById(peBar.BarId.ToString()), plmJId, -1, -1, false, peBar, null, new List<int>(),
                            bdlIdGroup, partIdGroup, prfIdGroup, optBarCapacity, peBar, jobFab, -1, null, 0).Item1;

                        // If no operations for peBar remove
                        if (insertedBarCount > 0)
                        {
                            if (isBatchEmpty(singlesBarsBatch))
                                jobFab.Batches.Remove(singlesBarsBatch);
                        }
                        else
                        {
                            // A single bar that produced no inserted bars has its batch removed,
                            // so the job keeps no batch with an idle bar.
                            jobFab.Batches.Remove(singlesBarsBatch);
                        }
                    }
                }


                // Do a project check
                //Project checkProject
                ProjectCheck checkFlags;
                // The full check runs only when the project's lengths have been checked; otherwise
                // only empty batches are checked.
                if (project.LengthsChecked)
                    checkFlags = ProjectCheck.All;
                else
                    checkFlags = ProjectCheck.EmptyBatch;

                using (ProjectChecker checker = new ProjectChecker(project))
                {
                    foreach (ProjectCheckerLogMessage message in checker.CheckProject(checkFlags))
                    {
                        ProgressArgType line = default(ProgressArgType);
                        // Checker warnings and errors are mapped to the matching progress types,
                        // and every other message type is reported with the default type.
                        switch (message.Type)
                        {
                            case ProjectCheckerLogType.Warning:
                                line = ProgressArgType.PbExWarning;
                                break;

                            case ProjectCheckerLogType.Error:
                                line = ProgressArgType.PbExError;
                                break;

                            default:
                                line = default(ProgressArgType);
                                break;
                        }

                        // Each message is translated and reported together with its details, and
                        // -1 is passed for the progress value.
                        RaiseOnProgress(
                            line,
                            -1,
                            string.Format("{0} : {1}",
                                Traduction.TradWord(message.Message), message.Details));
                    }
                }
            }
            finally
            {
                // The time calculator is disposed and the saved global one is restored on both the
                // success and the failure path.
                if (tp != null)
                    tp.Dispose();

                tp = null;

                // Restore
                ProductionEntity.TimeCalculator = oldTimeCalculator;
            }
        }

        private static bool isBatchEmpty(Serialization.Batch batch)
        {
            return false;
        }

        /// <param name="project"> To add part to project </param>
        /// <param name="peBar"> Bar founded </param>
        /// <param name="peBarSerialization"> Bar Serialization been added </param>
        /// <param name="batchId"> Bar id of the nest items to add </param>
        private static void addPaperLabelToBar(Serialization.Project project, ProductionEntity_Bar peBar, Serialization.Bar peBarSerialization, string batchId)
        {

            // The parameter holds a bar id. Nest item rows are selected whose BAR_IDT equals it,
            // with the id placed directly into the DataTable filter expression.
            NestItem_Row[] itemList = prodDataManager.ProcessProductionData.NestItemTable.Select($"BAR_IDT = {batchId}");

            foreach (NestItem_Row nestItemRow in itemList)
            {
                Serialization.Part part;
                // Linq
                IEnumerable<PENestdetRow> nestdetRows = peBar.BradavanPENestdetRow.Where(er => er.NestId == peBar.NestId);

                // Parts come from the first nestdet row of peBar whose NestId matches the bar's
                // nest, and item rows are taken only when at least one such row exists.
                if (nestdetRows.Count() > 0)
                {
                    Nestdet_Row nestdetRow = nestdetRows.First().NestdetRow;

                    // A part that already exists in the project, found by PCE_ID, has the item
                    // quantity added to it (0 when ITM_QTY cannot be converted). Otherwise
                    // GetFromNestdet creates the part.
                    part = project.Parts.GetById(nestdetRow.PCE_ID.ToString());
                    if (part != null)
                    {
                        //Need to cumulate part quantity
                        part.Quantity += ObjectExtensions.ToInt32(nestItemRow.ITM_QTY, 0);
                    }
                    else
                    {
                        part = GetFromNestdet(project, nestItemRow, nestdetRow);
                    }

                    // One BarPart is added per unit of ITM_QTY, all with the same part, order and
                    // value from GetPceNafor. For example, ITM_QTY 3 adds three entries, and 0 or
                    // a value that cannot be converted adds none.
                    for (uint i = 0; i < ObjectExtensions.ToInt32(nestItemRow.ITM_QTY, 0); i++)
                        peBarSerialization.BarParts.Add(new Serialization.BarPart(
                            part, ObjectExtensions.ToInt32(nestItemRow.ITM_ORD, 0), GetPceNafor(nestItemRow)));
                }
                else if (ObjectExtensions.ToInt32(nestItemRow.BAR_IDS, -1) > 0)
                {
                    // Add child
                    string idsString = nestItemRow.BAR_IDS.ToString();
                    // An item with no matching nestdet row but a positive BAR_IDS points to a
                    // child bar. Its items are attached to the same serialized bar by recursion,
                    // which ends once no selected item points to a further bar.
                    addPaperLabelToBar(project, peBar, peBarSerialization, idsString);
                }
            }
        }

        #endregion
    }
}
