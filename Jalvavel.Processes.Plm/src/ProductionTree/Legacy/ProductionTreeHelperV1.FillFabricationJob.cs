/*
 * Builds the contents of a fabrication job that already belongs to the project from one
 * production's nesting data, then runs the project checker and reports what it finds as progress
 * messages. For the whole run it installs a time-calculation process as the static
 * ProductionEntity.TimeCalculator, and the finally block restores the previous one. Data is either
 * fully loaded or initialised empty for path simulation, depending on OnlyCurrentPath. Bundles
 * become batches keyed by bundle id and single bars become batches with fresh ids, each optionally
 * narrowed by FilteredBdlIds or FilteredBarIds, and part quantities add up across bars by PCE_ID.
 */
using System;
using Profile = ValvoNia.Cad.Cam3D.BaseData.Profile;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Processes.Plm.TimeCalculation;

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    public static partial class ProductionTreeHelperV1
    {
        /// <summary>
        /// Requires a non-null project with a FabricationJobs collection that already contains
        /// fabricationJob, and throws otherwise. ids1, ids2 and ids3 are not read here and are
        /// passed unchanged to BuildBundleProcessings and
        /// InternalCreateProductionTreeBarsTransforms2022.
        /// </summary>
        private static void FillFabricationJob(Project project, int productionId, List<int> ids1, List<int> ids2, List<int> ids3, FabricationJob fabricationJob)
        {
            if (project == null) throw new ArgumentNullException("project");
            if (fabricationJob == null) throw new ArgumentNullException("fabricationJob");
            if (project.FabricationJobs == null) throw new InvalidOperationException();
            // The job is only filled here, never added, so the caller must register it in the
            // project first.
            if (!project.FabricationJobs.Contains(fabricationJob)) throw new InvalidOperationException();

            TimeCalculationProcess timeCalculation = null;
            // TimeCalculator is static and shared by every ProductionEntity, so the current value
            // is saved here and put back in finally.
            NormeLin.Plm.Production.IProcessingTimeCalculation previousTimeCalculator = NormeLin.Plm.Production.ProductionEntity.TimeCalculator;
            RaiseReportProgress(0, 75000, Traduction.TradWord("Préparation des données nécessaires à la création de l'arborescence"));

            try
            {
                SP_Database database = new SP_Database((IDbTransactionManager)null);
                // _productionManager is a static field that is replaced on every call, so it keeps
                // only the most recent production.
                _productionManager = new ProcessProductionManager(productionId, database, new HanchAutoMarkManager());
                timeCalculation = new TimeCalculationProcess(productionId, _productionManager, null);
                // From here until finally, the global calculator is this production's
                // TimeCalculationProcess.
                NormeLin.Plm.Production.ProductionEntity.TimeCalculator = timeCalculation;

                if (fabricationJob != null && !fabricationJob.OnlyCurrentPath)
                {
                    if (Variables.IsModeDebugTech)
                    {
                        RaiseReportProgress(0, 76000, "Chargement routage processing");
                        if (Variables.NewProductionTreeHelperForHandling)
                            RaiseReportProgress(0, 76000, "Chargement des pistes de cache pour le nouvel arbre de production");
                    }
                    // A full load runs when the job is not limited to the current path.
                    _productionManager.ProcessProductionData.Load(productionId, true, false);
                }
                else
                {
                    if (Variables.IsModeDebugTech)
                        RaiseReportProgress(0, 76000, "Chargement des données");
                    // The bar filter is assigned before InitEmpty is called, and the simulation
                    // paths are prepared only after that initialisation.
                    _productionManager.ProcessProductionData.FilterBarId = FilteredBarIds;
                    _productionManager.ProcessProductionData.InitEmpty(productionId, RaiseReportProgress);
                    if (Variables.IsModeDebugTech)
                        RaiseReportProgress(0, 76000, "Préparation de la simulation des différents chemins de traitement");
                    _productionManager.InitSimulationPathProcessingForMef();
                }

                // The table is reset on each call, so a current-path run never keeps feedback left
                // over from an earlier production.
                DoneProcessingsTable = null;
                if (fabricationJob != null && !fabricationJob.OnlyCurrentPath)
                    DoneProcessingsTable = Processing_Factory.GetFeedbackProcessingInfoForPeBar(productionId);

                // The profile cache is static and is filled only when it is null or empty, so
                // later calls reuse it. If a profile id appears twice the first entry is kept, and
                // rows whose ToCam3D result is not a Profile are skipped.
                if ((_prfById == null) || (_prfById.Count <= 0))
                {
                    RaiseReportProgress(0, 77000, Traduction.TradWord("Chargement des profils"));

                    _prfById = new Dictionary<int, PrfEntity>();

                    foreach (Profile_Row profileRow in ((SortableBindingList<Profile_Row>) Profile_Factory.GetAll(null)))
                    {
                        int profileId = profileRow.PRF_ID.ToInt32();
                        Profile profile = (Profile) profileRow.ToCam3D();

                        if (profile != null)
                        {
                            if (!_prfById.ContainsKey(profileId))
                                _prfById.Add(profileId, FncConverter.ToFnc(profile, null));
                        }
                    }
                }

                List<ProductionEntity_Bundle> bundles = _productionManager.GetBundlePEList();
                List<ProductionEntity_Bar> singleBars = _productionManager.GetSingleBarPEList();

                // The count is taken before the bundle and bar filters are applied. For example,
                // 10 bundles and 40 bars give a step of 850000 / 50 = 17000, and progress goes
                // from 77000 up to 927000 only if all 50 items are processed. With a filter it
                // stops earlier.
                progressItemCount = bundles.Count + singleBars.Count;
                // An exception is thrown when the production has neither a bundle nor a single
                // bar.
                if (progressItemCount <= 0) throw new Exception("Base de donnée incomplète, impossible de charger des données pour la génération de l'arborescence");
                
                progressStep = 850000 / progressItemCount;
                progressPosition = 77000;

                string messageFormat = Traduction.TradWord("Création de l'arborescence bundle: {0} {1}");

                if (bundles != null && bundles.Count > 0)
                {
                    var filter = FilteredBdlIds;
                    // A null or empty filter keeps every bundle.
                    if (filter != null && filter.Count > 0)
                    {
                        bundles = new List<ProductionEntity_Bundle>(bundles.Where(peb => FilteredBdlIds.Contains(peb.BundleId)));
                    }
                }

                foreach (var peb in bundles)
                {
                    progressPosition += progressStep;

                    RaiseReportProgress(0, progressPosition, string.Format(messageFormat, peb.DisplayName, Traduction.TradWord("en cours de chargement")));

                    // The batch joins the job before its bars are created, and a bundle batch
                    // stays in the job whatever its processings produce.
                    var batch = new Serialization.Batch(productionId, peb.NestId, peb.BundleId, false);
                    fabricationJob.Batches.Add(batch);

                    foreach (var sbper in peb.BradavanProductionEntityBar)
                    {
                        var bar = sbper.RowAttached as NestBar_Row;
                        // Entities whose attached row is not a NestBar_Row are skipped.
                        if (bar == null) continue;

                        var barbatch = CreateBar(project, batch, peb.NestId, bar);

                        // When the new handling helper is enabled, bar parts are not filled here
                        // at all.
                        if (!Variables.NewProductionTreeHelperForHandling)
                        {
                            // This is a DataTable.Select filter expression that picks the nest
                            // items of this bar by its id.
                            var nestItemRows = _productionManager.ProcessProductionData.NestItemTable.Select(string.Format("BAR_ID = {0}", barbatch.BarId));
                            foreach (var nestItemRow in nestItemRows)
                            {
                                // A nest item is matched to a nestdet entry by item order. Items
                                // with no match are skipped, and when several entries match, the
                                // first one is used.
                                var br = sbper.BradavanPENestdetRow.Where(pe => pe.PEN_ITM_ORD == nestItemRow.ITM_ORD.ToInt32(0));
                                if (br.Count() <= 0) continue;
                                var by = br.First().NestdetRow;
                                // Parts are keyed by PCE_ID as a string. A part that already
                                // exists only has its quantity raised; otherwise CreatePart creates it,
                                // presumably starting from this row's quantity.
                                var cp = project.Parts.GetById(by.PCE_ID.ToString());
                                if (cp != null) cp.Quantity += nestItemRow.ITM_QTY.ToInt32();
                                else cp = CreatePart(project, nestItemRow, by);

                                // One BarPart is added for each unit of quantity. For example,
                                // ITM_QTY 3 adds three BarPart entries that all point to the same
                                // part.
                                for (uint i = 0; i < nestItemRow.ITM_QTY.ToInt32(); ++i)
                                    barbatch.BarParts.Add(new BarPart(cp, nestItemRow.ITM_ORD.ToInt32(), GetRetouchLabel(nestItemRow)));
                            }
                        }
                    }

                    RaiseReportProgress(0, -1, string.Format(messageFormat, peb.DisplayName, Traduction.TradWord("terminé avec succès")));

                    // Processings for the bundle are built only after all of its bars and bar
                    // parts exist.
                    BuildBundleProcessings(project, batch, productionId, -1, -1, peb, null, new List<int>(), ids1, ids2, ids3, fabricationJob);
                }

                messageFormat = Traduction.TradWord("Création de l'arborescence monopièces: {0} {1}");

                // Single bars are ordered by the BAR_IDT of their attached NestBar_Row before
                // filtering. The cast assumes every attached row is of that type.
                List<ProductionEntity_Bar> sortedBars = singleBars.OrderBy((sbper) => ((NestBar_Row)sbper.RowAttached).BAR_IDT.ToInt32()).ToList();

                if (sortedBars != null && sortedBars.Count > 0)
                {
                    var filter = FilteredBarIds;
                    if (filter != null && filter.Count > 0)
                    {
                        sortedBars = new List<ProductionEntity_Bar>(sortedBars.Where(peb => FilteredBarIds.Contains(peb.BarId)));
                    }
                }

                foreach (ProductionEntity_Bar singleBar in sortedBars)
                {
                    progressPosition += progressStep;

                    RaiseReportProgress(0, progressPosition, string.Format(messageFormat, singleBar.DisplayName, Traduction.TradWord("en cours de chargement")));

                    // A single-bar batch gets a fresh id from NextIndex and the single flag set to true,
                    // unlike bundle batches, which use the bundle id.
                    var batch2 = new Serialization.Batch(productionId, singleBar.NestId, NextIndex(), true);
                    fabricationJob.Batches.Add(batch2);

                    NestBar_Row barRow = singleBar.RowAttached as NestBar_Row;
                    if (barRow != null)
                    {
                        Serialization.Bar serialBar = CreateBar(project, batch2, singleBar.NestId, barRow);

                        if (!Variables.NewProductionTreeHelperForHandling)
                        {
                            var nestItemRows = _productionManager.ProcessProductionData.NestItemTable.Select(string.Format("BAR_ID = {0}", serialBar.BarId));
                            foreach (var nestidtableRow in nestItemRows)
                            {
                                NestItem_Row[] itemRows = null;
                                // A row that has a NED_ID stands for itself. Otherwise, a row with
                                // BAR_IDS expands to the nest items of the bar it names. A row
                                // with neither throws.
                                if (!nestidtableRow.NED_ID.IsNullOrDbNull()) itemRows = new NestItem_Row[]{ nestidtableRow };
                                else if (!nestidtableRow.BAR_IDS.IsNullOrDbNull()) itemRows = _productionManager.ProcessProductionData.NestItemTable.Select(string.Format("BAR_ID = {0}", nestidtableRow.BAR_IDS));
                                else throw new InvalidOperationException();

                                foreach (var nestItemRow in itemRows)
                                {
                                    var br = singleBar.BradavanPENestdetRow.Where(pe => pe.PEN_ITM_ORD == nestItemRow.ITM_ORD.ToInt32(0));
                                    if (br.Count() > 0)
                                    {
                                        var by = br.First().NestdetRow;
                                        var cp = project.Parts.GetById(by.PCE_ID.ToString());
                                        if (cp != null) cp.Quantity += nestItemRow.ITM_QTY.ToInt32();
                                        else cp = CreatePart(project, nestItemRow, by);

                                        // Quantity and item order come from the inner row, but the
                                        // retouch label comes from the outer row nestidtableRow.
                                        for (uint i = 0; i < nestItemRow.ITM_QTY.ToInt32(); ++i)
                                            serialBar.BarParts.Add(new BarPart(cp, nestItemRow.ITM_ORD.ToInt32(),
                                                GetRetouchLabel(nestidtableRow)));
                                    }
                                }
                            }

                        }
                    }

                    RaiseReportProgress(0, -1, string.Format(messageFormat, singleBar.DisplayName, Traduction.TradWord("terminé avec succès")));

                    // If the transform step returns zero or less for this bar, the whole
                    // single-bar batch is removed from the job. Bundle batches are never removed
                    // this way.
                    if (InternalCreateProductionTreeBarsTransforms2022(project, batch2, batch2.RootBars.GetById(singleBar.BarId.ToString()), productionId, -1, -1, false, singleBar, null, new List<int>(), ids1, ids2, ids3, singleBar, fabricationJob, -1, null) <= 0)
                    {
                        fabricationJob.Batches.Remove(batch2);
                    }
                }

                // All checks run only when the project's lengths have been checked. Otherwise only
                // the empty-batch check runs.
                ProjectCheck check = project.LengthsChecked ? ProjectCheck.All : ProjectCheck.EmptyBatch;
                using (ProjectChecker checker = new ProjectChecker(project))
                {
                    foreach (ProjectCheckerLogMessage message in checker.CheckProject(check))
                    {
                        // Warnings and errors are mapped to their progress types. Any other log
                        // type is reported with the default value 0.
                        ProgressArgType argType = 0;

                        ProjectCheckerLogType logType = message.Type;
                        if (logType == ProjectCheckerLogType.Warning)
                            argType = ProgressArgType.Warning;
                        else if (logType == ProjectCheckerLogType.Error)
                            argType = ProgressArgType.Error;

                        RaiseReportProgress(argType, -1, string.Format("Anomalie détectée : {0} -{1}-", Traduction.TradWord(message.Message), message.Details));
                    }
                }
            }
            finally
            {
                // This cleanup runs even when loading or building throws, so the process is
                // disposed and the global calculator is restored in every case.
                if (timeCalculation != null)
                    timeCalculation.Dispose();
                timeCalculation = null;
                NormeLin.Plm.Production.ProductionEntity.TimeCalculator = previousTimeCalculator;
            }
        }
    }
}
