/*
 * Applies a simulation result (a Serialization.Project with one FabricationJob) to the production
 * entities of a ProcessProductionManager, and reads timing back from it. Simulated transforms are
 * chained by bar reference ids: a chosen transform's InBar ref equals an earlier transform's
 * out-bar ref, and every walk here follows that chain. UpdateEntitiesPaths moves bundles and
 * single bars along their ways to the workstations the transforms chose, or, in _4Sim mode,
 * rebuilds bar processings from the transforms. It then renumbers bundle and bar order per
 * workstation. During the update, the static ProductionEntity.TimeCalculator is replaced and then
 * restored. CollectTTSTimes maps processing ids to the start and end times of the transforms that
 * perform them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.ProductionTree {
    /// <summary>
    /// An instance holds nothing but the manager reference, and every method reads or changes the
    /// production data reached through it.
    /// </summary>
    public class PathHelper {

        #region Constructor & Properties

        private NormeLin.Plm.Production.ProcessProductionManager _sourcePPM;

        /// <summary>
        /// The methods below read both this property and the field, so a replaced manager is seen
        /// by all of them.
        /// </summary>
        public NormeLin.Plm.Production.ProcessProductionManager SourcePPM {
            get {
                return _sourcePPM;
            }
            set {
                _sourcePPM = value;
            }
        }

        public PathHelper(NormeLin.Plm.Production.ProcessProductionManager sourcePPM) {
            _sourcePPM = sourcePPM;
        }

        #endregion

        /// <summary>
        /// CollectTTSTimes fills these, copying StartTime and EndTime from the simulated transform
        /// whose workstation runs processing PcsId.
        /// </summary>
        public class ProcessingTtsTime {
            public int PcsId { get; set; }
            public double StartTime { get; set; }
            public double EndTime { get; set; }
        }

        /// <summary>
        /// The project must hold exactly one FabricationJob. With zero or several,
        /// NotImplementedException is thrown before anything changes. updateOrder turns the
        /// per-workstation renumbering on or off. _4Sim changes only how pseudo batches (single
        /// bars) are handled: their processes are rebuilt from the simulation instead of the
        /// existing bar being moved.
        /// </summary>
        public void UpdateEntitiesPaths(Serialization.Project export, bool updateOrder = true, bool _4Sim = false) {
            if ((export == null)) {
                throw new ArgumentNullException("export");
            }
            Serialization.FabricationJob fbj = null;
            if ((export.FabricationJobs.Count == 1)) {
                fbj = export.FabricationJobs[0];
            }
            else {
                throw new NotImplementedException("Not managed at this time : more than 1 FabricationJob");
            }
            Jalvavel.Processes.Plm.TimeCalculation.TimeCalculationProcess timeCasc = null;
            // The static calculator is saved first so the finally block can put it back even when
            // a move or a process creation throws partway through.
            NormeLin.Plm.Production.IProcessingTimeCalculation savedTimeCalculation = NormeLin.Plm.Production.ProductionEntity.TimeCalculator;
            try {
                // The replacement calculator is built for the manager's MefId and stays installed
                // for every move and process creation until the finally block disposes it.
                timeCasc = new Jalvavel.Processes.Plm.TimeCalculation.TimeCalculationProcess(_sourcePPM.ProcessProductionData.MefId, _sourcePPM, null);
                NormeLin.Plm.Production.ProductionEntity.TimeCalculator = timeCasc;

                // Keyed by the last workstation id of each batch's bundle or bar row. Each value
                // sorts entries by the batch's SelectedOrder and holds (true, bundle id) or
                // (false, root bar id). For example, batches on workstation 10 with SelectedOrder
                // 5 and 2 are later renumbered in the order 2, then 5.
                Dictionary<int, SortedDictionary<int, Tuple<bool, int>>> _BarOrder = new Dictionary<int, SortedDictionary<int, Tuple<bool, int>>>();
                foreach (Serialization.Batch simBatch in fbj.Batches) {
                    Tuple<bool, int> stWayQ = null;

                    // It stays -1 when the pseudo batch's bar entity is not handled below, and
                    // such a batch is then left out of the ordering.
                    int lastWsId = -1;
                    if (!simBatch.IsPseudo) {
                        NormeLin.Plm.Bundle.Bundle_Row bundleRow = null;
                        // Bundle rows are matched on BDL_ORG against the simulated bundle id, and
                        // only the first match is used.
                        NormeLin.Plm.Bundle.Bundle_Row[] bundleRows = _sourcePPM.ProcessProductionData.BundleTable.Select(string.Format("BDL_ORG = {0}", simBatch.BundleId));
                        if (bundleRows != null) {
                            if (bundleRows.Length > 0) {
                                bundleRow = bundleRows[0];
                            }
                        }
                        lastWsId = bundleRow.NES_ID.ToInt32(-1);
                        stWayQ = new Tuple<bool, int>(true, simBatch.BundleId);
                        // Moves the bundle and then its bars along the simulated transforms.
                        UpdateBundlePathFromSim(simBatch);
                    }
                    else {
                        // Only the first root bar of a pseudo batch is used, so RootBars must not
                        // be empty.
                        int rootBarId = simBatch.RootBars[0].InternalBar.BarId.ToInt32(0);
                        NormeLin.Plm.Production.ProductionEntity_Bar inBarPE = GetBarPEFromIdBar(rootBarId);
                        stWayQ = new Tuple<bool, int>(false, rootBarId);

                        if (inBarPE != null) {
                            if (!_4Sim) {

                                NormeLin.Plm.NestBar.NestBar_Row inBarNB = inBarPE.RowAttached as NormeLin.Plm.NestBar.NestBar_Row;
                                lastWsId = inBarNB.NES_ID.ToInt32(-1);

                                if (inBarNB != null) {
                                    // The source workstation defaults to the row's WS_ID. When
                                    // level-0 valid ways exist, it comes from GWW_WSDEP of the
                                    // lowest GWW_WAY instead. For example, rows (way 2, wsdep 7)
                                    // and (way 1, wsdep 4) give 4.
                                    int wsIdSrc = inBarNB.WS_ID.ToInt32(0);
                                    DataRow[] rowWays = inBarPE.WayValidTable.SelectDataRows("GWW_LEVEL = 0", "GWW_WAY");
                                    if (rowWays.Length > 0) {
                                        wsIdSrc = rowWays[0]["GWW_WSDEP"].ToInt32(0);
                                    }
                                    // The bar is placed with its whole PDE_QTY before the path
                                    // walk. The other calls in this class pass the current way
                                    // point and then the target workstation in these positions.
                                    _sourcePPM.MoveProductionEntity(inBarPE, -1, wsIdSrc, inBarPE.PDE_QTY.ToInt32(0), true);
                                }
                                // The walk starts with lastRefWsId -1 and no parent processing, so
                                // every actual way of the bar is considered.
                                UpdatePathFromSim(simBatch, inBarPE, rootBarId, -1, null);

                            }
                            else {
                                // In simulation mode, existing processes are discarded and rebuilt
                                // from the transforms below.
                                _sourcePPM.DeleteProcesses(inBarPE);

                                // The cut workstation is that of the first transform along the
                                // chain that actually transformed. It is changed only when one was
                                // found and differs from the current one.
                                int wsIdCut = GetWsCutFromSim(simBatch, rootBarId);
                                if ((wsIdCut > 0) && (inBarPE.WsIdCut != wsIdCut)) {
                                   inBarPE.ChangeWsCutOnRowAttached(wsIdCut);
                                }
                                NormeLin.Plm.Production.Processing_Row parentPcs = null;
                                // When the simulated bar has toolings on levels before the loading
                                // area, that processing chain is created first. Its last
                                // processing becomes the parent of the transform processings, or
                                // null if the chain could not be built.
                                Serialization.Bar simBar = simBatch.AllBars.Find((Serialization.Bar b) => b.BarId.ToInt32(0) == rootBarId);
                                if (simBar != null) {
                                    List<(ValueTuple<int, int> wsIdLvl, List<ValueTuple<int, int, int, int, bool, bool>> leafTooling)> leafTls = simBar.ToolingsOnLevelsBeforeLoadingArea;
                                    if (leafTls?.Count > 0) {
                                        parentPcs = CreateFromSimLeaf(inBarPE, simBar.ToolingsOnLevelsBeforeLoadingArea);
                                    }
                                }
                                // The boolean result is not used here. The call throws when the
                                // root ref is neither a leaf nor the input of a chosen transform.
                                UpdateBarOnlyFromSim(simBatch, inBarPE, rootBarId, parentPcs);

                            }
                        }
                    }
                    // An entry is added only when the entity and its last workstation were found.
                    // Two batches with the same SelectedOrder on one workstation make
                    // SortedDictionary.Add throw ArgumentException.
                    if (updateOrder) {
                        if (stWayQ != null) {
                            if (lastWsId != -1) {
                                SortedDictionary<int, Tuple<bool, int>> infos = null;
                                if (_BarOrder.ContainsKey(lastWsId)) {
                                    infos = _BarOrder[lastWsId];
                                }
                                else {
                                    infos = new SortedDictionary<int, Tuple<bool, int>>();
                                    _BarOrder.Add(lastWsId, infos);
                                }
                                infos.Add(simBatch.SelectedOrder, stWayQ);
                            }
                        }
                    }
                }
                #region UpdateOrder

                if (updateOrder) {

                    foreach (var itemOrder in _BarOrder) {
                        int wsId = itemOrder.Key;
                        // Bars (BAR_IDT) and bundles (BDL_ORD) are numbered separately from 1
                        // within each workstation.
                        int nProcessed = 1;
                        // Every nest bar and bundle whose WS_ID equals the key starts out as
                        // unprocessed. A repeated BAR_ID or BDL_ID would make Dictionary.Add
                        // throw.
                        NormeLin.Plm.NestBar.NestBar_Row[] nestbars = _sourcePPM.ProcessProductionData.NestbarTable.Select(string.Format("WS_ID = {0}", wsId));
                        NormeLin.Plm.Bundle.Bundle_Row[] bundles = _sourcePPM.ProcessProductionData.BundleTable.Select(string.Format("WS_ID = {0}", wsId));
                        Dictionary<int, NormeLin.Plm.NestBar.NestBar_Row> unprocessedBars = new Dictionary<int, NormeLin.Plm.NestBar.NestBar_Row>();
                        NormeLin.Plm.NestBar.NestBar_Row[] ncpBars = nestbars;
                        for (int i = 0; i < ncpBars.Length; i++) {
                            NormeLin.Plm.NestBar.NestBar_Row row = ncpBars[i];
                            unprocessedBars.Add(row.BAR_ID.ToInt32(-1), row);
                        }
                        Dictionary<int, NormeLin.Plm.Bundle.Bundle_Row> unprocessedBundles = new Dictionary<int, NormeLin.Plm.Bundle.Bundle_Row>();
                        NormeLin.Plm.Bundle.Bundle_Row[] ncpBundles = bundles;
                        for (int i = 0; i < ncpBundles.Length; i++) {
                            NormeLin.Plm.Bundle.Bundle_Row row = ncpBundles[i];
                            unprocessedBundles.Add(row.BDL_ID.ToInt32(-1), row);
                        }
                        int nOrd = 1;
                        // Entries are visited in ascending SelectedOrder. A bundle takes the next
                        // BDL_ORD, and all of its bars take consecutive BAR_IDT values. For
                        // example, a bundle with three bars followed by a single bar gives BDL_ORD
                        // 1, BAR_IDT 1, 2 and 3, and then BAR_IDT 4.
                        foreach (var item in itemOrder.Value) {
                            if (item.Value.Item1) {
                                NormeLin.Plm.Bundle.Bundle_Row bundle = null;
                                var bundleRow = _sourcePPM.ProcessProductionData.BundleTable.Select(string.Format("BDL_ORG = {0}", item.Value.Item2));
                                if (bundleRow != null) {
                                    if (bundleRow.Length > 0) {
                                        bundle = bundleRow[0];
                                    }
                                }
                                bundle.BDL_ORD = nOrd;
                                nOrd++;
                                unprocessedBundles.Remove(bundle.BDL_ID.ToInt32(-1));
                                // Reassigning nestbars here does not affect unprocessedBars, which
                                // was already filled from the earlier query.
                                nestbars = _sourcePPM.ProcessProductionData.NestbarTable.Select(string.Format("BDL_ORG = {0}", item.Value.Item2));
                                foreach (var row in nestbars) {
                                    row.BAR_IDT = nProcessed;
                                    nProcessed++;
                                    unprocessedBars.Remove(row.BAR_ID.ToInt32(0));
                                }
                            }
                            else {
                                // For a pseudo batch, the stored root bar id is looked up directly
                                // by id.
                                NormeLin.Plm.NestBar.NestBar_Row row = _sourcePPM.ProcessProductionData.NestbarTable.FindById(item.Value.Item2);
                                row.BAR_IDT = nProcessed;
                                nProcessed++;
                                unprocessedBars.Remove(row.BAR_ID.ToInt32(0));
                            }
                        }
                        // Rows the simulation did not order are numbered after the ordered ones,
                        // in the order the dictionary enumerates them.
                        foreach (var row in unprocessedBars) {
                            row.Value.BAR_IDT = nProcessed;
                            nProcessed++;
                        }
                        foreach (var row in unprocessedBundles) {
                            row.Value.BDL_ORD = nOrd;
                            nOrd++;
                        }
                    }
                }
                // Runs whether or not ordering was updated, and still inside the try block, so the
                // replacement time calculator is active.
                ProcessProcessingFabdet procPcstFab = new ProcessProcessingFabdet() { ProcessProductionData = _sourcePPM.ProcessProductionData };
                procPcstFab.Run();
                #endregion UpdateOrder
            }
            finally {
                // Restoration happens on success and on failure alike, so the static calculator
                // never stays pointed at the disposed instance.
                if (timeCasc != null) {
                    timeCasc.Dispose();
                }
                timeCasc = null;
                NormeLin.Plm.Production.ProductionEntity.TimeCalculator = savedTimeCalculation;
            }
        }

        /// <summary>
        /// Only the first FabricationJob is read, with no count check. Pseudo batches are collected
        /// bar by bar through the recursive helper. For bundle batches, processings of the bundle,
        /// or else of its root bars, on each chosen transform's workstation take that transform's
        /// times.
        /// </summary>
        public List<ProcessingTtsTime> CollectTTSTimes(Serialization.Project export) {
            List<ProcessingTtsTime> rta = new List<ProcessingTtsTime>();
            NormeLin.Plm.Production.ProductionEntity_Bundle bpeBundle = null;
            foreach (Serialization.Batch simBatch in export.FabricationJobs[0].Batches) {
                if (simBatch.IsPseudo) {
                    // Cleared so GetBarPEFromIdBar searches the single-bar entities rather than
                    // the previous bundle's bars.
                    bpeBundle = null;
                    for (int i = 0; i < simBatch.RootBars.Count; i++) {
                        int rootBarId = simBatch.RootBars[i].InternalBar.BarId.ToInt32(0);
                        NormeLin.Plm.Production.ProductionEntity_Bar inBarPE = GetBarPEFromIdBar(rootBarId, bpeBundle);
                        List<ProcessingTtsTime> localTtsTime = CollectTtsTimesFromBar(simBatch, inBarPE, rootBarId);
                        rta.AddRange(localTtsTime);
                    }
                }
                else {
                    // FirstOrDefault yields null when no bundle entity has this BundleId, and the
                    // next line then dereferences it.
                    bpeBundle = _sourcePPM.GetBundlePEList().Where((bp) => bp.BundleId == simBatch.BundleId).FirstOrDefault();
                    int bundlePdeId = bpeBundle.PDE_ID.ToInt32(0);

                    // Chosen transforms are taken in their list order, and that order decides
                    // which transform's times a processing gets.
                    List<Serialization.Transform> orderedTransform = simBatch.Transforms.Where((trf) => trf.Chosen).ToList<Serialization.Transform>();
                    int orderIdx = 0;
                    // The do-while body runs once even when no transform is chosen. tsfM is then
                    // null, wsIdSrc becomes -1, and nothing is added.
                    do {
                        Serialization.Transform tsfM = orderedTransform.ElementAtOrDefault(orderIdx);
                        // A missing transform, machine or internal machine all give -1, and such a
                        // step is skipped.
                        int wsIdSrc = tsfM?.Machine?.InternalMachine?.WsId ?? -1;
                        if (wsIdSrc != -1) {
                            HashSet<int> bradavanPdeId = _sourcePPM.GetProcessing(bundlePdeId, wsIdSrc);
                            if ((bradavanPdeId != null) && (bradavanPdeId.Count > 0)) {
                                foreach (int pcsId in bradavanPdeId) {
                                    // The first transform to reach a processing id wins. For
                                    // example, if processing 40 runs on workstations reached at
                                    // steps 0 and 2, it keeps the step-0 times.
                                    if (!rta.Any((pt) => pt.PcsId == pcsId)) {
                                        ProcessingTtsTime ttsTime = new ProcessingTtsTime() {
                                            PcsId = pcsId,
                                            StartTime = tsfM.StartTime,
                                            EndTime = tsfM.EndTime
                                        };
                                        rta.Add(ttsTime);
                                    }
                                }
                            }
                            else {
                                // This fallback is used only when the bundle has no processing on
                                // this workstation. Each root bar's own processings there are then
                                // timed with the same transform.
                                foreach (Serialization.BarRef barRefTl in simBatch.RootBars) {
                                    int rootBarIdB = barRefTl.InternalBar.BarId.ToInt32(0);
                                    NormeLin.Plm.Production.ProductionEntity_Bar inBarPEB = GetBarPEFromIdBar(rootBarIdB, bpeBundle);
                                    int pcsIdBar = inBarPEB.PDE_ID.ToInt32(0);
                                    HashSet<int> bradavanPdeIdTl = _sourcePPM.GetProcessing(pcsIdBar, wsIdSrc);
                                    if (bradavanPdeIdTl != null) {
                                        if (bradavanPdeIdTl.Count > 0) {
                                            foreach (int pcsId in bradavanPdeIdTl) {
                                                if (!rta.Any((pt) => pt.PcsId == pcsId)) {
                                                    ProcessingTtsTime ttsTime = new ProcessingTtsTime() {
                                                        PcsId = pcsId,
                                                        StartTime = tsfM.StartTime,
                                                        EndTime = tsfM.EndTime
                                                    };
                                                    rta.Add(ttsTime);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                        orderIdx++;
                    } while (orderIdx < orderedTransform.Count);
                }
            }
            return rta;
        }

        /// <summary>
        /// All root bars of the bundle are advanced in lockstep, one transform per pass. In each
        /// pass, the chosen transforms found for the bars must agree on workstation and
        /// PassThrough, or an exception is thrown. When that workstation is missing from the
        /// bundle's single way, the bundle is moved there. Once the workstation is the last point
        /// of the way, each bar continues alone through UpdatePathFromSim.
        /// </summary>
        void UpdateBundlePathFromSim(Serialization.Batch simBatch) {
            // Exactly one bundle entity with this id must exist. Zero or several throw.
            IEnumerable<NormeLin.Plm.Production.ProductionEntity_Bundle> bundlePEs = SourcePPM.GetBundlePEList().Where((bp) => bp.BundleId == simBatch.BundleId);
            if (bundlePEs.Count() != 1) {
                throw new Exception("Bundle must be found once and only once");
            }
            NormeLin.Plm.Production.ProductionEntity_Bundle bpe = bundlePEs.First();
            // Despite their names, these arrays hold bar reference ids: the current in-bar ref and
            // the next out-bar ref of each root bar.
            int[] rootWsIdSrc = new int[simBatch.RootBars.Count];
            int[] rootWsIdDest = new int[simBatch.RootBars.Count];
            for (int i = 0; i < rootWsIdSrc.Length; i++) {
                rootWsIdSrc[i] = simBatch.RootBars[i].BarRefId.ToInt32(0);
                rootWsIdDest[i] = -1;
            }
            int firstWsIdDest = -1;
            bool passThrough = false;
            int lastRefWsId = -1;
            do {
                // Reset every pass. When no root bar has a chosen transform left, it stays -1 and
                // the loop ends.
                firstWsIdDest = -1;
                passThrough = false;
                for (int i = 0; i < rootWsIdSrc.Length; i++) {
                    Serialization.Transform trf = GetTransformFromBarId(simBatch, rootWsIdSrc[i]);
                    if (trf != null) {
                        if (firstWsIdDest == -1) {
                            firstWsIdDest = trf.Machine.InternalMachine.WsId;
                            passThrough = trf.PassThrough;
                        }
                        else {
                            if ((firstWsIdDest != trf.Machine.InternalMachine.WsId) || (passThrough != trf.PassThrough)) {
                                throw new Exception("Bug in simbatch update");
                            }
                        }
                        // Only the first output bar is followed. A bar with no transform in this
                        // pass keeps its earlier destination value, which equals its current ref,
                        // so it stays where it is.
                        rootWsIdDest[i] = trf.OutBars[0].BarRefId.ToInt32(0);
                    }
                }
                if (firstWsIdDest > 0) {
                    List<NormeLin.Plm.Production.WayQuantity> lW = bpe.GetActuallyWay();
                    if (lW.Count != 1) {
                        throw new Exception("Bundle ways must have 1 and only 1 row");
                    }
                    // On the first pass, lastRefWsId is -1 and IndexOf gives -1, so the first way
                    // point is used. With way points [3, 8, 12], lastRefWsId 8 and target 15, the
                    // bundle moves from 12 to 15. With lastRefWsId 12, index 2 + 1 reaches the
                    // count and an exception is thrown.
                    if (!lW[0].BradavanInt.Contains(firstWsIdDest)) {
                        int nStopIndex = lW[0].BradavanInt.IndexOf(lastRefWsId);
                        if (nStopIndex + 1 >= lW[0].BradavanInt.Count) {
                            throw new Exception("Ways seems to be flawed");
                        }
                        int wsIdOn = lW[0].BradavanInt[nStopIndex + 1];
                        // The quantity is always 1 for a bundle. The last argument is the negation
                        // of the transform's PassThrough flag.
                        _sourcePPM.MoveProductionEntity(bpe, wsIdOn, firstWsIdDest, 1, !passThrough);
                    }
                    // The ways are read again because the move changes them, and a single row is
                    // still required.
                    List<NormeLin.Plm.Production.WayQuantity> lW2 = bpe.GetActuallyWay();
                    if (lW2.Count != 1) {
                        throw new Exception("Ways count is wrong ...");
                    }
                    // A target at the last position ends the shared walk. For example, [3, 15]
                    // with target 15 gives 1 + 1 >= 2. A target that is absent gives IndexOf -1,
                    // which counts as last only for an empty list.
                    if (lW2[0].BradavanInt.IndexOf(firstWsIdDest) + 1 >= lW2[0].BradavanInt.Count) {
                        // Last way point of the bundle: each bar goes on with its own path
                        for (int i = 0; i < simBatch.RootBars.Count; i++) {
                            int rootBarId = simBatch.RootBars[i].InternalBar.BarId.ToInt32(0);
                            // Each bar restarts from the in-bar ref of the transform just handled,
                            // with that transform's workstation as lastRefWsId.
                            int fromBarRefId = rootWsIdSrc[i];
                            NormeLin.Plm.Production.ProductionEntity_Bar inBarPE = GetBarPEFromIdBar(rootBarId, bpe);
                            UpdatePathFromSim(simBatch, inBarPE, fromBarRefId, firstWsIdDest, null);
                        }
                        // In a do-while, continue jumps to the condition, so setting -1 first ends
                        // the loop.
                        firstWsIdDest = -1;
                        continue;
                    }
                    // Otherwise, the next pass starts from the out-bar refs of this pass.
                    lastRefWsId = firstWsIdDest;
                    for (int i = 0; i < simBatch.RootBars.Count; i++) {
                        rootWsIdSrc[i] = rootWsIdDest[i];
                    }
                }
            }
            while (firstWsIdDest > 0);
        }

        /// <summary>
        /// Walks one entity along its chosen transforms, following the first out bar each time.
        /// When a transform's workstation is not on the entity's single way, the entity is moved
        /// there. Toolings are adjusted for pass-through and cut-only transforms. At the last way
        /// point, it recurses into the entities produced by the transform processing, with that
        /// processing as their parent. The walk stops when no way, no transform or no transform
        /// processing remains.
        /// </summary>
        void UpdatePathFromSim(Serialization.Batch simBatch, NormeLin.Plm.Production.ProductionEntity inBarPE, int rootBarId, int lastRefWsId, NormeLin.Plm.Production.Processing_Row parentPcs) {
            int currentBarId = rootBarId;
            Serialization.Transform trf = null;
            while (true) {
                // The ways are re-read every step because moves change them. When parentPcs is
                // set, only ways coming from that processing count.
                List<NormeLin.Plm.Production.WayQuantity> actuallyWay = GetActuallyWayFromParent(inBarPE, parentPcs);
                if (actuallyWay.Count <= 0) {
                    return;
                }
                trf = GetTransformFromBarId(simBatch, currentBarId);
                if (trf == null) {
                    break;
                }
                NormeLin.Plm.Production.WayQuantity way = null;
                // Several matching ways are not supported and throw just like none would.
                if (actuallyWay.Count == 1) {
                    way = actuallyWay[0];
                }
                if (way == null) {
                    throw new Exception("Ways doesn't contain 1 and only 1 row");
                }
                int firstWsIdDest = trf.Machine.InternalMachine.WsId;
                bool passThrough = trf.PassThrough;
                // Non-cut toolings are every tooling id in the table except the BradavanToolingCut
                // ids. They are removed when a transform forces a cut only.
                List<int> nonCutToolings = _sourcePPM.ProcessProductionData.ToolingTable.Select((NormeLin.Base.Tooling.Tooling_Row t) => t.TOL_ID.ToInt32(0)).Except(_sourcePPM.ProcessProductionData.BradavanToolingCut).ToList();

                if (!way.BradavanInt.Contains(firstWsIdDest)) {
                    // Same stop selection as for bundles. The next way point after lastRefWsId is
                    // where the move starts, and -1 (not found) selects the first point.
                    int nStopIndex = way.BradavanInt.IndexOf(lastRefWsId);
                    if (nStopIndex + 1 >= way.BradavanInt.Count) {
                        throw new Exception("Ways seems to be flawed");
                    }
                    int wsIdOn = way.BradavanInt[nStopIndex + 1];
                    // The cloned snapshot taken before the move lets GetMatchingWayQuantity tell
                    // which way row received the moved quantity.
                    List<NormeLin.Plm.Production.WayQuantity> wayBeforeMove = GetActuallyWayFromParent(inBarPE, parentPcs);
                    _sourcePPM.MoveProductionEntity(inBarPE, wsIdOn, firstWsIdDest, way.Quantity, false, wayBeforeMove, parentPcs);
                    if (trf.OnlyCutForced) {
                        foreach (int toolId in nonCutToolings) {
                            _sourcePPM.RemoveToolingForProductionEntityOnWs(inBarPE, firstWsIdDest, toolId, false);
                        }
                    }
                    List<NormeLin.Plm.Production.WayQuantity> wayAfterMove = GetActuallyWayFromParent(inBarPE, parentPcs);
                    // When no row can be matched, the old way is kept, and the last-point test
                    // below then runs against it.
                    NormeLin.Plm.Production.WayQuantity newWq = GetMatchingWayQuantity(wayBeforeMove, wayAfterMove, inBarPE, wsIdOn, firstWsIdDest, way.Quantity);
                    if (newWq != null) {
                        way = newWq;
                    }
                }
                else if (passThrough) {
                    foreach (int toolId in _sourcePPM.ProcessProductionData.BradavanToolingCut) {
                        _sourcePPM.RemoveToolingForProductionEntityOnWs(inBarPE, firstWsIdDest, toolId, false);
                    }
                }
                else if (trf.OnlyCutForced) {
                    foreach (int toolId in nonCutToolings) {
                        _sourcePPM.RemoveToolingForProductionEntityOnWs(inBarPE, firstWsIdDest, toolId, false);
                    }
                }

                // Example: way [5, 9] with target 9 gives index 1 + 1 >= 2, so this is the last
                // point and the walk hands over to the produced entities.
                if (way.BradavanInt.IndexOf(firstWsIdDest) + 1 >= way.BradavanInt.Count) {
                    // Last way point: go on with the entities produced by the transform
                    NormeLin.Plm.Production.Processing_Row pcsTransform = inBarPE.FindProcessingTransform(firstWsIdDest);
                    if (pcsTransform == null) {
                        break;
                    }
                    foreach (NormeLin.Plm.Production.ProcessProductionManager.CoupleProductionEntityQty peQty in _sourcePPM.GetProcessingOffSpringPEList(pcsTransform)) {
                        NormeLin.Plm.Production.ProductionEntity nestedPE = peQty.PE;
                        // An offspring entity is linked to every out bar whose PeType, PeKey1 and
                        // PeKey2 equal its PDE_TYP, PDE_KEY_1 and PDE_KEY_2.
                        foreach (Serialization.BarRef outBar in trf.OutBars.Where((ob) => ob.InternalBar.PeType == nestedPE.PDE_TYP.ToInt32(0) && ob.InternalBar.PeKey1 == nestedPE.PDE_KEY_1.ToInt32(0) && ob.InternalBar.PeKey2 == nestedPE.PDE_KEY_2.ToInt32(0))) {
                            UpdatePathFromSim(simBatch, nestedPE, outBar.BarRefId.ToInt32(0), firstWsIdDest, pcsTransform);
                        }
                    }
                    break;
                }
                // Otherwise the walk advances to the first out bar, remembering this workstation
                // for the next stop search.
                lastRefWsId = firstWsIdDest;
                currentBarId = trf.OutBars[0].BarRefId.ToInt32(0);
            }
        }


        /// <summary>
        /// Creates the processings of the bar from the simulated transforms.
        /// </summary>
        /// <returns>
        /// false when the bar reference is a leaf of the batch, true otherwise
        /// </returns>
        bool UpdateBarOnlyFromSim(Serialization.Batch simBatch, NormeLin.Plm.Production.ProductionEntity inBarPE, int inRootBarRefId, NormeLin.Plm.Production.Processing_Row atRow, List<int> bradavanIdRootGrp = null) {
            // A leaf ref creates nothing and returns false, so the caller adds the remaining
            // processes of the way itself through CreateProcessesAfterWs.
            if (simBatch.LeafBars.Any((lb) => lb.BarRefId.ToInt32(0) == inRootBarRefId)) {
                return false;
            }
            Serialization.Transform trfToDo = GetTransformFromBarId(simBatch, inRootBarRefId);
            if (trfToDo != null) {
                int wsIdSrc = trfToDo.Machine.InternalMachine.WsId;
                int mefId = SourcePPM.ProcessProductionData.MefId;
                bool updatedOn = false;
                // One processing is created under atRow on the transform's workstation, with
                // quantity 1 and the transform's toolings. updatedOn reports whether it was
                // updated rather than added.
                NormeLin.Plm.Production.Processing_Row pcsOn = inBarPE.CreateProcessFromSim(atRow, wsIdSrc, 1, mefId, trfToDo.Toolings, trfToDo.PassThrough, out updatedOn);

                if (bradavanIdRootGrp == null) {
                    bradavanIdRootGrp = new List<int>();
                }
                // Tooling ids of every transform along this branch are accumulated, and each
                // output branch receives its own copy of the list. Ids of 0 or less are ignored.
                bradavanIdRootGrp.AddRange(trfToDo.Toolings.Where((t) => t.Item1 > 0).Select((t) => t.Item1));

                // When the transform split the bar and the processing was updated, the processes
                // of its offspring are deleted and rebuilt. Each output bar must match exactly one
                // offspring by type and both keys, and each branch gets its own copy of the
                // tooling ids.
                if (trfToDo.DidTransform && updatedOn) {
                    List<NormeLin.Plm.Production.ProcessProductionManager.CoupleProductionEntityQty> offsprings = _sourcePPM.GetProcessingOffSpringPEList(pcsOn);
                    foreach (NormeLin.Plm.Production.ProcessProductionManager.CoupleProductionEntityQty peQty in offsprings) {
                        _sourcePPM.DeleteProcesses(peQty.PE);
                    }
                    foreach (Serialization.BarRef outBar in trfToDo.OutBars) {
                        List<NormeLin.Plm.Production.ProcessProductionManager.CoupleProductionEntityQty> childPEs = offsprings.Where((peq) => peq.PE.PDE_TYP.ToInt32(0) == outBar.InternalBar.PeType && peq.PE.PDE_KEY_1.ToInt32(0) == outBar.InternalBar.PeKey1 && peq.PE.PDE_KEY_2.ToInt32(0) == outBar.InternalBar.PeKey2).ToList();
                        if (childPEs.Count != 1) {
                            throw new ArgumentException("Output bar must match 1 and only 1 production entity");
                        }
                        List<int> branchToolIds = new List<int>(bradavanIdRootGrp);
                        // False means the child ref is a leaf, so the child's way is completed
                        // after this workstation, parented to pcsOn.
                        if (!UpdateBarOnlyFromSim(simBatch, childPEs[0].PE, outBar.BarRefId.ToInt32(0), pcsOn, branchToolIds)) {
                            CreateProcessesAfterWs(childPEs[0].PE, wsIdSrc, pcsOn, mefId, branchToolIds);
                        }
                    }
                }
                else if (!UpdateBarOnlyFromSim(simBatch, inBarPE, trfToDo.OutBars[0].BarRefId.ToInt32(0), pcsOn, bradavanIdRootGrp)) {
                    CreateProcessesAfterWs(inBarPE, wsIdSrc, pcsOn, mefId, bradavanIdRootGrp);
                }
            }
            else {
                // A ref that is neither a leaf nor the input of a chosen transform throws.
                throw new ArgumentException("Trying to update bar with no transform");
            }
            return true;
        }

        /// <summary>
        /// Creates the processes of the way that follow afterWsId. The valid way row at afterWsId
        /// with the lowest GWW_WAY gives the way and level. When no row matches, FirstOrDefault
        /// yields (0, 0) and nothing is created. Each row of that way with a higher level then gets
        /// one process, with level + 1 passed every time, taken in table order rather than sorted
        /// by level.
        /// </summary>
        void CreateProcessesAfterWs(NormeLin.Plm.Production.ProductionEntity pe, int afterWsId, NormeLin.Plm.Production.Processing_Row parentPcs, int mefId, List<int> bradavanIdRootGrp) {
            ValueTuple<int, int> wayLevel = pe.WayValidTable
                .Where((NormeLin.Plm.Grp_Ws_Way.WayValid_Row p) => p.WS_ID.ToInt32(0) == afterWsId)
                .Select((p) => new ValueTuple<int, int>(p.GWW_WAY.ToInt32(0), p.GWW_LEVEL.ToInt32(0)))
                .OrderBy((wl) => wl.Item1)
                .FirstOrDefault();
            int way = wayLevel.Item1;
            int level = wayLevel.Item2;
            if (way <= 0) {
                return;
            }
            // A copy is passed to CreateProcess, so the caller's list is not the one handed over.
            List<int> toolIds = new List<int>(bradavanIdRootGrp);
            List<NormeLin.Plm.Production.SkipTooling> skipToolings = null;
            foreach (NormeLin.Plm.Grp_Ws_Way.WayValid_Row row in pe.WayValidTable.Where((NormeLin.Plm.Grp_Ws_Way.WayValid_Row p) => p.GWW_WAY.ToInt32(0) == way && p.GWW_LEVEL.ToInt32(0) > level)) {
                int wsId = row.WS_ID.ToInt32(0);
                bool updated = false;
                NormeLin.Plm.Production.Processing_Row pcs = pe.CreateProcess(parentPcs, wsId, 1, way, toolIds, level + 1, mefId, out updated, skipToolings, false, false);
                // Only a newly created process becomes the parent of the next one. An updated one
                // leaves parentPcs unchanged.
                if (updated) {
                    _sourcePPM.GetProcessingOffSpringPEList(pcs);
                }
                else if (pcs != null) {
                    parentPcs = pcs;
                }
            }
        }

        #region Helper Functions

        /// <summary>
        /// Builds a chain of processes from the pre-loading-area toolings, using the second element
        /// of each entry's pair as the workstation id. Each new process becomes the parent of the
        /// next. If a step returns null or updates an existing process, every process of parentPE
        /// is deleted and null is returned. An empty list also returns null.
        /// </summary>
        NormeLin.Plm.Production.Processing_Row CreateFromSimLeaf(NormeLin.Plm.Production.ProductionEntity_Bar parentPE, List<ValueTuple<ValueTuple<int, int>, List<ValueTuple<int, int, int, int, bool, bool>>>> btoolID) {
            int mefId = _sourcePPM.ProcessProductionData.MefId;
            NormeLin.Plm.Production.Processing_Row origPcs = null;
            NormeLin.Plm.Production.Processing_Row childPcs = null;
            bool updatedOn = false;
            for (int i = 0; i < btoolID.Count; i++) {
                int wsId = btoolID[i].Item1.Item2;
                List<ValueTuple<int, int, int, int, bool, bool>> tools = btoolID[i].Item2;
                childPcs = parentPE.CreateProcessFromSim(origPcs, wsId, 1, mefId, tools, false, out updatedOn);
                if ((childPcs != null) && !updatedOn) {
                    origPcs = childPcs;
                }
                else {
                    _sourcePPM.DeleteProcesses(parentPE);
                    childPcs = null;
                    break;
                }
            }
            return childPcs;
        }

        /// <summary>
        /// Follows the chosen transforms from rootBarId through their first out bar until one
        /// actually transformed, and returns its workstation. It returns -1 when the chain ends or
        /// runs out of out bars first.
        /// </summary>
        int GetWsCutFromSim(Serialization.Batch simBatch, int rootBarId) {
            int wsIdCut = -1;
            Serialization.Transform trf = null;
            do {
                trf = GetTransformFromBarId(simBatch, rootBarId);
                if (trf == null) {
                    break;
                }
                if (trf.DidTransform) {
                    wsIdCut = trf.Machine.InternalMachine.WsId;
                    break;
                }
                if (trf.OutBars.Count <= 0) {
                    break;
                }
                rootBarId = trf.OutBars[0].BarRefId.ToInt32(0);
            }
            while (true);
            return wsIdCut;
        }

        /// <summary>
        /// Picks the way row that received the moved quantity. A row in wqDest with no row of
        /// identical BradavanInt sequence in wqSrc is new and is returned at once. Otherwise, the
        /// first row whose RemainingQty changed by exactly quantity is returned. For example, [3,
        /// 8] going from 10 to 6 with quantity 4 matches. It returns null when neither applies.
        /// </summary>
        NormeLin.Plm.Production.WayQuantity GetMatchingWayQuantity(List<NormeLin.Plm.Production.WayQuantity> wqSrc, List<NormeLin.Plm.Production.WayQuantity> wqDest, NormeLin.Plm.Production.ProductionEntity pe, int wsIdSrc, int wsIdDest, int quantity) {

            NormeLin.Plm.Production.WayQuantity wayMatching = null;
            List<Tuple<NormeLin.Plm.Production.WayQuantity, int>> differentials = new List<Tuple<NormeLin.Plm.Production.WayQuantity, int>>();
            foreach (NormeLin.Plm.Production.WayQuantity currentWQ in wqDest) {
                int differentialQty = 0;
                NormeLin.Plm.Production.WayQuantity srcWQ = null;
                foreach (NormeLin.Plm.Production.WayQuantity wq in wqSrc) {
                    // When several source rows have the same sequence, the last one found sets the
                    // difference.
                    if (wq.BradavanInt.SequenceEqual(currentWQ.BradavanInt)) {
                        srcWQ = wq;
                        differentialQty = wq.RemainingQty - currentWQ.RemainingQty;
                    }
                }
                if (srcWQ == null) {
                    wayMatching = currentWQ;
                    break;
                }
                if (differentialQty != 0) {
                    differentials.Add(new Tuple<NormeLin.Plm.Production.WayQuantity, int>(currentWQ, differentialQty));
                }
            }
            if (wayMatching == null) {
                foreach (var item in differentials) {
                    if (item.Item2 == quantity) {
                        wayMatching = item.Item1;
                        break;
                    }
                }
            }
            return wayMatching;
        }

        /// <summary>
        /// Returns the first chosen transform whose input bar ref equals barId, skipping transforms
        /// that were not chosen. It returns null when there is none.
        /// </summary>
        Serialization.Transform GetTransformFromBarId(Serialization.Batch simBatch, int barId) {
            foreach (Serialization.Transform trf in simBatch.Transforms) {
                if (Convert.ToInt32(trf.InBar.BarRefId) == barId) {

                    if (trf.Chosen) {
                        return trf;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches the single-bar entities, or the bars of the given bundle entity. First throws
        /// InvalidOperationException when no bar has this id.
        /// </summary>
        NormeLin.Plm.Production.ProductionEntity_Bar GetBarPEFromIdBar(int idBar, NormeLin.Plm.Production.ProductionEntity_Bundle parBundlePE = null) {
            System.Collections.Generic.List<NormeLin.Plm.Production.ProductionEntity_Bar> bradavanBPE;
            if (parBundlePE == null) {
                bradavanBPE = _sourcePPM.GetSingleBarPEList();
            }
            else {
                bradavanBPE = parBundlePE.BradavanProductionEntityBar;
            }
            return bradavanBPE.Where((bpe) => bpe.BarId == idBar).First();
        }


        /// <summary>
        /// With a parent processing, only ways whose PcsIdSrc equals its PCS_ID are kept, and rows
        /// with a null PcsIdSrc are dropped. Without one, all rows are kept. An empty input returns
        /// an empty list.
        /// </summary>
        List<NormeLin.Plm.Production.WayQuantity> GetActuallyWayFromParent(NormeLin.Plm.Production.ProductionEntity pe, NormeLin.Plm.Production.Processing_Row parenPcs) {
            List<NormeLin.Plm.Production.WayQuantity> actuallyWay = pe.GetActuallyWay();
            List<NormeLin.Plm.Production.WayQuantity> rta = new List<NormeLin.Plm.Production.WayQuantity>();
            if (actuallyWay.Count > 0) {
                if (parenPcs != null) {
                    foreach (NormeLin.Plm.Production.WayQuantity way in actuallyWay) {
                        if (way.PcsIdSrc != null) {
                            if (way.PcsIdSrc.ToInt32(0) == parenPcs.PCS_ID.ToInt32(0)) {
                                rta.Add(way);
                            }
                        }
                    }
                }
                else {
                    rta = actuallyWay;
                }
            }

            // Clone returning values
            List<NormeLin.Plm.Production.WayQuantity> rtb = new List<NormeLin.Plm.Production.WayQuantity>();
            // Each row is cloned, so a snapshot taken before a move holds separate objects from
            // the ones returned after it.
            foreach (var way in rta) {
                rtb.Add((NormeLin.Plm.Production.WayQuantity)way.Clone());
            }
            return rtb;
        }

        /// <summary>
        /// Recursively times the processings along a bar's chosen transforms. A pass-through
        /// transform adds no entry but the walk still continues past it. A transforming processing
        /// branches into each offspring through its matching out bars, and any other processing
        /// continues with the first out bar on the same entity. The walk stops when no transform or
        /// no next processing is found.
        /// </summary>
        List<ProcessingTtsTime> CollectTtsTimesFromBar(Serialization.Batch simBatch, NormeLin.Plm.Production.ProductionEntity pe, int barRefId) {
            List<ProcessingTtsTime> rta = new List<ProcessingTtsTime>();
            Serialization.Transform trf = GetTransformFromBarId(simBatch, barRefId);
            if (trf == null) {
                return rta;
            }
            int wsId = trf.Machine.InternalMachine.WsId;
            bool passThrough = trf.PassThrough;
            bool isTransform = false;
            // The search starts from no previous processing. isTransform tells whether the
            // processing found produces offspring entities.
            NormeLin.Plm.Production.Processing_Row pcs = pe.FindNextProcessing(null, wsId, out isTransform);
            if (pcs != null) {
                if (!passThrough) {
                    rta.Add(new ProcessingTtsTime() { PcsId = pcs.PCS_ID.ToInt32(0), StartTime = trf.StartTime, EndTime = trf.EndTime });
                }
                if (isTransform) {
                    foreach (NormeLin.Plm.Production.ProcessProductionManager.CoupleProductionEntityQty peQty in _sourcePPM.GetProcessingOffSpringPEList(pcs)) {
                        NormeLin.Plm.Production.ProductionEntity nestedPE = peQty.PE;
                        foreach (Serialization.BarRef outBar in trf.OutBars.Where((ob) => ob.InternalBar.PeType == nestedPE.PDE_TYP.ToInt32(0) && ob.InternalBar.PeKey1 == nestedPE.PDE_KEY_1.ToInt32(0) && ob.InternalBar.PeKey2 == nestedPE.PDE_KEY_2.ToInt32(0))) {
                            rta.AddRange(CollectTtsTimesFromBar(simBatch, nestedPE, outBar.BarRefId.ToInt32(0)));
                        }
                    }
                }
                else {
                    rta.AddRange(CollectTtsTimesFromBar(simBatch, pe, trf.OutBars[0].BarRefId.ToInt32(0)));
                }
            }
            return rta;
        }
        #endregion Helper Functions
    }
}
