/*
 * Recursively turns a production entity's work-path table into bars and machine transforms inside
 * a batch, and returns a count of the transforms and leaf bars it produced. For each selected way,
 * the leading steps on workstations listed in toInternalMacroBars are walked in level order, and
 * each step chains a new or reused transform onto the current bar. When a processing reports a new
 * transform, the code builds one splitting transform and then recurses into every offspring
 * entity, once per instance, with the offspring's bar as input. Two modes exist: with a
 * fabrication job set to OnlyCurrentPath, existing processings are only looked up and way
 * quantities are shared out among offspring; otherwise processes are deleted and re-created, and
 * back links and redo passes can repeat the work.
 */
using ValvoNia.Base;
using Variables = ValvoNia.Base.Variables;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;

using NormeLin.Plm;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;


namespace Jalvavel.Processes.Plm.ProductionTree.Legacy
{
    public static partial class ProductionTreeHelperV1
    {
        static int InternalCreateProductionTreeBarsTransforms2022(Project project, Batch batch, BarRef barRef, int qty, int level, 
            int currentWsId, bool redoLevel, ProductionEntity pe, Processing_Row prevProcessing,
            List<int> inheritedBackLinks, List<int> toInternalMacroBars, List<int> head, List<int> hiWs,
            ProductionEntity_Bar handling, FabricationJob fabricationJob, int witem = -1, HashSet<int> witems = null)
        {
            // The level is forwarded to GetExplodeWayMax under this name; it stays the same for
            // the whole call.
            int prsyraNo = level; 
            if (project == null) throw new ArgumentNullException(nameof(project));
            if (batch == null) throw new ArgumentNullException(nameof(batch));
            // A fabrication job that is passed in must already belong to the project.
            if (fabricationJob != null && project.FabricationJobs.Contains(fabricationJob) == false) throw new InvalidOperationException();

            // Logs a timestamp with the entity's display type and name for each entity visited,
            // including each recursive call.
            Console.WriteLine($"{System.DateTime.Now} - {pe.DisplayType}  {pe.DisplayName}");

            // cq is the running total returned to the caller; recursive results are added to it.
            int cq = 0;
            // The type code is parsed with Bar as the fallback, so an unreadable code never
            // matches Packet; a packet under the new handling flag produces nothing and reports 0.
            if (Variables.NewProductionTreeHelperForHandling == true &&
                pe.PDE_TYP.ToEnumType(ProductionEntityType.Bar) == ProductionEntityType.Packet)
            {
                Console.WriteLine($"{System.DateTime.Now} - Box exit.OK");
                return cq;
            }



            // Back links are only collected for plain bars (not sub-bars) outside OnlyCurrentPath
            // mode, so in that mode the outer loop always runs once.
            List<int> backLinks = new List<int>();

            if (fabricationJob == null || fabricationJob.OnlyCurrentPath == false)
            {
                if (pe is ProductionEntity_Bar && pe is ProductionEntity_SubBar == false)
                {
                    backLinks.AddRange(DownUpLevelProductionTree((pe as ProductionEntity_Bar), toInternalMacroBars, head));
                }
            }


            // The outer loop repeats all way processing once for each back link, after the bar is
            // re-cut for that link at the bottom of the loop.
            bool DoWhile = false;
            do
            {

                {
                    // In OnlyCurrentPath mode the ways come from the entity's actual ways,
                    // computed only if the caller passed none; a recursive call passes the single
                    // way it extracted for that instance.
                    if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                    {
                        if (witems == null)
                        {
                            var way = pe.GetActuallyWay();
                            witems = new HashSet<int>();
                            // A negative witem takes every actual way; otherwise only the way at
                            // index witem is used.
                            if (witem < 0)
                            {
                                foreach (var item in way) witems.Add(item.Way);
                            }
                            else witems.Add(way[witem].Way);
                        }

                    }
                    else witems = GetExplodeWayMax(pe, prsyraNo, currentWsId, toInternalMacroBars, head);
                }

                // Each way is built independently; in normal mode any processes left from the
                // previous way are deleted first.
                foreach (int way in witems)
                {
                    int currentWay = way;
                    bool redoWay = false;



                    // restore is true only on the first pass of the inner loop, so the
                    // delete-and-clear at the top of the loop runs only on a redo pass.
                    bool restore = true;
                    if (fabricationJob == null || fabricationJob.OnlyCurrentPath == false)
                    {
                        _productionManager.DeleteProcesses(pe);
                        // A non-empty hiWs makes the first pass a forced-cutting pass and
                        // schedules one more normal pass; the second pass clears redoWay, so there
                        // are at most two passes per way.
                        redoWay = (hiWs != null) ? hiWs.Count > 0 : false;
                    }

                    do
                    {


                        bool cuttingForced = false;
                        if (restore == false)
                        {
                            redoWay = false;
                            _productionManager.DeleteProcesses(pe);
                        }

                        // Keeps rows of the current way whose columns are all set, orders them by
                        // way, level and USI, and merges rows sharing workstation, way and level
                        // into one step with the largest USI and OBL values; keys with a zero or
                        // negative part are dropped. The query is lazy and is run once by ToArray
                        // below.
                        IEnumerable<PathStep> AandBPaths =

                        pe.WayValidTable.OrderBy(w => w.GWW_WAY.ToInt32(0)).ThenBy(w => w.GWW_LEVEL.ToInt32(0)).ThenBy(w => w.GWW_USI.ToInt32(-1)).AsEnumerable().Where(w => w.WS_ID != null && w.GWW_ID != null && w.GWW_WAY != null && w.GWW_LEVEL != null && w.GWW_OBL != null && w.GWW_USI != null && w.GWW_WAY.ToInt32(-1) == currentWay)

                        .GroupBy(w => new { Ws = w.WS_ID.ToInt32(0), Way = w.GWW_WAY.ToInt32(0), Level = w.GWW_LEVEL.ToInt32(0) }).Where(w => w.Key.Ws > 0 && w.Key.Way > 0 && w.Key.Level > 0)
                        .Select(grp => new PathStep()
                        {
                            WsId = grp.Key.Ws,
                            WayNum = grp.Key.Way,
                            WayLevel = grp.Key.Level,
                            PassThrue = grp.Max(row => row.GWW_USI.ToInt32(0)),
                            Obgl = grp.Max(row => row.GWW_OBL.ToInt32(0)),
                        });



                        Processing_Row cp = null;
                        // p is the processing row the next step is chained from; it starts at the
                        // caller's processing and advances each time a different row is obtained.
                        Processing_Row p = prevProcessing;
                        Transform existingTransform = null;
                        // newBarRef is the bar currently being transformed; it moves to each
                        // step's output bar so steps form a chain.
                        BarRef newBarRef = barRef;
                        bool newTransform = false;

                        // A copy of the inherited links, so this pass and its recursive calls do
                        // not work on the caller's list object.
                        var processBackLinks = new List<int>(inheritedBackLinks);

                        int wsId = -1;
                        int wayNum = -1;
                        int wayLevel = -1;
                        bool passThrue;

                        var steps = AandBPaths.ToArray();


                        int i = 0;
                        PathStep fixingPath = null;
                        // After the loop ends or breaks, wsId, wayNum and wayLevel still hold the
                        // last step examined, and the new-transform block below relies on them.
                        for (i = 0; i < steps.Length; ++i)
                        {
                            fixingPath = steps[i];
                            wsId = fixingPath.WsId;
                            wayNum = fixingPath.WayNum;
                            wayLevel = fixingPath.WayLevel;
                            // A step counts as pass-through when its largest USI value is zero or
                            // less; a processing with no toolings is also marked pass-through
                            // further down.
                            passThrue = fixingPath.PassThrue <= 0;

                            // Only the leading run of steps on toInternalMacroBars workstations is
                            // handled; the first other workstation ends the walk for this pass.
                            if (toInternalMacroBars.Contains(wsId) == false) break;

                            // The tooling IDs collected here become skip entries for
                            // CreateProcess, so they name toolings to leave out, not to apply.
                            List<int> ListaTooling = new List<int>();

                            // find tools by ID type
                            if (pe is ProductionEntity_Bar && pe is ProductionEntity_SubBar == false)
                            {
                                ProductionEntity_Bar b = pe as ProductionEntity_Bar;
                                // On any workstation except the bar's cut workstation, the cut
                                // toolings are skipped.
                                if (b.WsIdCut != wsId)
                                {
                                    ListaTooling.AddRange(_productionManager.ProcessProductionData.BradavanToolingCut);
                                }
                                else if (redoWay)
                                {
                                    // On the first pass of a redo, at the cut workstation listed
                                    // in hiWs, every other tooling is skipped so that only cutting
                                    // is left, and the step is flagged as forced cutting.
                                    if (hiWs.Contains(b.WsIdCut))
                                    {
                                        List<int> toolingCuttingForced = _productionManager.ProcessProductionData.ToolingTable.Select(tr => tr.TOL_ID.ToInt32(0)).Distinct().Except(_productionManager.ProcessProductionData.BradavanToolingCut).ToList();
                                        ListaTooling.AddRange(toolingCuttingForced);
                                        cuttingForced = true;
                                    }
                                }
                            }


                            // OnlyCurrentPath only looks for the next existing processing at this
                            // workstation; when none is found cp stays equal to p and the step
                            // adds nothing.
                            if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                            {
                                cp = pe.FindNextProcessing(p, wsId, out newTransform);
                                if (cp == null) cp = p;
                            }
                            else
                            {
                                List<SkipTooling> bradavanSkip = new List<SkipTooling>();
                                foreach (int dt in ListaTooling) bradavanSkip.Add(new SkipTooling(dt, 0));
                                // Normal mode creates a fresh process, and newTransform reports
                                // whether it splits the bar into offspring.
                                cp = pe.CreateProcess(p, wsId, 1, wayNum, processBackLinks, wayLevel, qty, out newTransform, bradavanSkip);
                            }

                            // Only a step that moved to a different processing row produces or
                            // reuses a transform and is counted.
                            if (object.ReferenceEquals(cp, p) == false)
                            {
                                p = cp;

                                passThrue |= _productionManager.GetProcessingToolings4Processing(cp.PCS_ID.ToInt32(0), true).Count() <= 0;
                                Machine machine = project.Layout.GetMachineOrUnloadingAreaById(wsId);
                                // A workstation with no machine or unloading area in the layout
                                // aborts the whole build with an exception.
                                if (machine == null) throw new Exception("Machine not found " + wsId.ToString());
                                // Looks for a transform already in the batch for the same input
                                // bar, machine and flags, so shared paths are not duplicated.
                                existingTransform = batch.Transforms.GetExisting(newBarRef.BarRefId, machine.Name, passThrue, newTransform, cuttingForced);
                                // A splitting processing ends the step walk; the split transform
                                // and the offspring are built after the loop, using this step's
                                // values.
                                if (newTransform) break;
                                if (existingTransform != null)
                                {
                                    // Reusing an existing transform continues the chain from its
                                    // first output bar, without creating a new bar.
                                    newBarRef = existingTransform.OutBars[0];
                                }
                                else
                                {
                                    #region analisi - new bar/transformation creation
                                    BarRef alreadyExistingPeBar = null;
                                    bool alreadyExistingPeProcessed = false;

                                    int nextWsId = -1;
                                    if (i < steps.Length - 1) nextWsId = steps[i + 1].WsId;
                                    // The output is a final bar when this is the last step or when
                                    // the next step leaves the internal workstations; on the last
                                    // step nextWsId stays -1.
                                    bool newSplitBar = steps.Last().Equals(fixingPath) == true || toInternalMacroBars.Contains(nextWsId) == false;

                                    if (newSplitBar)
                                    {
                                        // For a part reaching its final bar, an existing leaf bar
                                        // with the same part key is reused, so a part is
                                        // represented by one leaf bar.
                                        if (pe is ProductionEntity_Part)
                                        {
                                            alreadyExistingPeProcessed = true;
                                            ProductionEntity_Part part = pe as ProductionEntity_Part;
                                            if (part != null) alreadyExistingPeBar = batch.LeafBars.GetByPartId(part.PDE_KEY_2.ToString());
                                        }
                                    }


                                    if (alreadyExistingPeBar == null)
                                    {
                                        Bar bar;
                                        // Without a reusable leaf, the current bar is copied with
                                        // a fresh negative ID; for example, input bar B1, entity
                                        // code X, instance 0, way 2 and level 3 give the name
                                        // B1-X-v0-WB2-L3.
                                        bar = newBarRef.InternalBar.Copy(NextNegativeIndex().ToString(), $"{barRef.BarRefId}-{GetEntityCode(pe)}-v{newBarRef.InternalBar.PeInstance}-WB{wayNum}-L{wayLevel}");
                                        batch.AllBars.Add(bar);
                                        alreadyExistingPeBar = new BarRef(bar);
                                        // A copied part bar also becomes a leaf, so later steps
                                        // for the same part find it through the lookup above.
                                        if (alreadyExistingPeProcessed) batch.LeafBars.Add(new BarRef(bar));
                                    }
                                    #endregion

                                    #region analisi - creating transform
                                    double cutting;
                                    double drilling;
                                    double coping;
                                    double marking;
                                    double scribing;
                                    var aaaa = _productionManager.GetProcessingToolings4Processing(cp.PCS_ID.ToInt32(0), true);
                                    // Tooling times are summed per kind for this processing and
                                    // stored on the machine entry of the transform.
                                    GetToolingTimes(aaaa, out drilling, out cutting, out coping, out marking, out scribing);
                                    TransformMachine tm = new TransformMachine(machine);

                                    tm.ToolingTime.CuttingTime = cutting;
                                    tm.ToolingTime.DrillingTime = drilling;
                                    tm.ToolingTime.CopingTime = coping;
                                    tm.ToolingTime.MarkingTime = marking;
                                    tm.ToolingTime.ScribingTime = scribing;


                                    bool done = false;
                                    // The done state is read only in OnlyCurrentPath mode, from
                                    // the first table row matching the processing ID; done becomes
                                    // true when its DONE value is zero or less.
                                    if (DoneProcessingsTable != null && fabricationJob != null && fabricationJob.OnlyCurrentPath)
                                    {
                                        DataRow[] ggv = DoneProcessingsTable.Select($"PCS_ID = {cp.PCS_ID}");
                                        if (ggv.Length > 0)
                                            done = ggv[0]["DONE"].ToInt32(0) <= 0;
                                    }


                                    // The name joins machine, input bar and output bar; drilling,
                                    // cutting and coping times (not marking or scribing) are also
                                    // copied onto the output bar.
                                    Transform transform = new Transform($"{tm.MachineName}_{newBarRef.BarRefId}_{alreadyExistingPeBar.BarRefId}", newBarRef, tm, NextSecondaryIndex());
                                    transform.DidTransform = newTransform;
                                    transform.PassThrough = passThrue;
                                    transform.Done = done;
                                    batch.Transforms.Add(transform);
                                    alreadyExistingPeBar.DrillingTime = drilling;
                                    alreadyExistingPeBar.CuttingTime = cutting;
                                    alreadyExistingPeBar.CopingTime = coping;
                                    transform.OutBars.Add(alreadyExistingPeBar);
                                    // The output bar becomes the input of the next step.
                                    newBarRef = alreadyExistingPeBar;
                                    #endregion
                                }


                                cq++;
                            } //__new transform
                        }


                        // Only a step that broke out on a splitting processing gets here with
                        // newTransform set; when a matching transform already exists, nothing more
                        // is built for this pass.
                        if (newTransform)
                        {
                            if (existingTransform == null)
                            {
                                // Before the split, the bar's head cut, tail cut and flange flag
                                // are set from their hidden counterparts.
                                newBarRef.InternalBar.HeadCut = newBarRef.InternalBar.HiddenHeadCut;
                                newBarRef.InternalBar.TailCut = newBarRef.InternalBar.HiddenTailCut;
                                newBarRef.InternalBar.ProduceOnFlange = newBarRef.InternalBar.HiddenProduceOnFlange;


                                Machine machine = project.Layout.GetMachineOrUnloadingAreaById(wsId);
                                double cutting, drilling, coping, marking, scribing;
                                GetToolingTimes(_productionManager.GetProcessingToolings4Processing(cp.PCS_ID.ToInt32(0), true), out drilling, out cutting, out coping, out marking, out scribing);



                                TransformMachine tm;

                                if (machine == null) throw new Exception("Machine not found " + wsId.ToString());
                                tm = new TransformMachine(machine);
                                tm.ToolingTime.DrillingTime = drilling;
                                tm.ToolingTime.CuttingTime = cutting;
                                tm.ToolingTime.CopingTime = coping;
                                tm.ToolingTime.MarkingTime = marking;
                                tm.ToolingTime.ScribingTime = scribing;

                                // done and kr stay false unless OnlyCurrentPath mode finds a table
                                // row for this processing.
                                var done = false;
                                var kr = false;
                                if (DoneProcessingsTable != null)
                                    if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                                    {
                                        DataRow[] ggv = DoneProcessingsTable.Select($"PCS_ID = {cp.PCS_ID}");
                                        if (ggv.Length > 0)
                                        {
                                            done = ggv[0]["DONE"].ToInt32(0) <= 0;
                                            kr = ggv[0]["XXXX"].ToBoolean();
                                        }
                                    }


                                // The name suffix marks whether this was the forced-cutting redo
                                // pass or a normal one.
                                Transform transform = new Transform(
                                    $"{tm.MachineName}_{newBarRef.BarRefId}_{((cuttingForced?"(REDO CUTTING)":"(REDO)"))}",
                                    newBarRef, tm, NextSecondaryIndex());
                                transform.OnlyCutForced = cuttingForced;
                                transform.DidTransform = newTransform;
                                transform.Done = done;

                                // The feedback flag can only be set when the transform machine
                                // wraps an internal machine.
                                if(transform.Machine.InternalMachine != null)
                                {
                                    transform.Machine.InternalMachine.SupportFeedback = kr;
                                }

                                batch.Transforms.Add(transform);


                                #region NEW AFTER BROTHERS

                                // Each offspring entity of the splitting processing is built as an
                                // output bar of this transform, once per instance, and then
                                // expanded recursively.
                                var brothers = _productionManager.GetProcessingOffSpringPEList(cp);


                                Dictionary<int, Dictionary<int, int>> wayReusables = null;
                                for (int r = 0; r < brothers.Count; r++)
                                {
                                    var brother = brothers[r];


                                    Dictionary<int, int> opW = null;
                                    if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                                    {

                                        // Way quantities are cached by entity ID, so offspring
                                        // entries sharing an entity draw from the same remaining
                                        // counts.
                                        if (wayReusables == null)
                                            wayReusables = new Dictionary<int, Dictionary<int, int>>(); //==>peId,dicPath<path,extractedQty>
                                        if (wayReusables.ContainsKey(brother.PE.PDE_ID.ToInt32(0)))
                                            opW = wayReusables[brother.PE.PDE_ID.ToInt32(0)];
                                        else
                                        {
                                            // Actual ways for the same way number are summed; for
                                            // example, way 1 with 2 and way 1 with 1 give way 1
                                            // with 3.
                                            var actWay = brother.PE.GetActuallyWay(cp);
                                            opW = new Dictionary<int, int>();
                                            foreach (WayQuantity wq in actWay)
                                            {
                                                if (opW.ContainsKey(wq.Way) == false) opW.Add(wq.Way, wq.Quantity);
                                                else opW[wq.Way] += wq.Quantity;
                                            }
                                            wayReusables.Add(brother.PE.PDE_ID.ToInt32(0), opW);
                                        }
                                    }
                                    // Each instance takes one unit from the first way left in the
                                    // dictionary and removes the way when it reaches zero; for
                                    // example, counts {1:2, 3:1} cover three instances and a
                                    // fourth is skipped.
                                    for (int rr = 0; rr < brother.PeQty; ++rr)
                                    {
                                        bool mayExtract = true;
                                        HashSet<int> extracted = null;
                                        if (opW != null)
                                        {
                                            mayExtract = opW.Count > 0;
                                            if (mayExtract)
                                            {
                                                var kvp = opW.First();
                                                int extractedWay = kvp.Key;
                                                opW[extractedWay]--;
                                                if (opW[extractedWay] == 0) opW.Remove(extractedWay);

                                                extracted = new HashSet<int>();
                                                extracted.Add(extractedWay);
                                            }
                                        }
                                        if (mayExtract)
                                        {

                                            // The negative index is used as the new bar's ID, not
                                            // as a workstation ID; the current bar's ID is passed
                                            // as the parent.
                                            int wsid = NextNegativeIndex();

                                            Bar brotherBar = new Bar(wsid.ToString(), $"{newBarRef.BarRefId}-{GetEntityCode(brother.PE)}-v{rr}-WB{wayNum}-L{wayLevel}", newBarRef.BarRefId);
                                            if (project.Parts?.Count > 0)
                                                brotherBar.BarParts.AddRange(GetProductionEntityBarParts(brother.PE, project));
                                            brotherBar.Length = brother.PE.Length;
                                            // The entity weight is multiplied by 1000 before it is
                                            // stored on the bar.
                                            brotherBar.Weight = brother.PE.Weight * 1e3;
                                            brotherBar.PrfId = newBarRef.InternalBar.PrfId;
                                            brotherBar.PeType = brother.PE.PDE_TYP.ToInt32(0);
                                            brotherBar.PeKey1 = brother.PE.PDE_KEY_1.ToInt32(0);
                                            brotherBar.PeKey2 = brother.PE.PDE_KEY_2.ToInt32(0);
                                            brotherBar.PeInstance = rr;
                                            if (project.Workload)
                                            {
                                                // The handling sequence number adds the offspring
                                                // index, the instance and a non-negative witem; for
                                                // example, r=1, rr=2 and witem=3 give 6, and with
                                                // witem -1 it is 3.
                                                int handlingSeqNum = 0;
                                                if (witem >= 0) handlingSeqNum = r + rr + witem;
                                                else handlingSeqNum = r + rr;

                                                brotherBar.Handling = GetHandlingNameWithContainer(handling, brother.PE, handlingSeqNum);
                                            }

                                            // The bar is added to the transform and to the batch
                                            // before the recursion, so the recursive call can
                                            // chain from it and the code below can take it back
                                            // out.
                                            var brotherBarRef = new BarRef(brotherBar);
                                            transform.OutBars.Add(brotherBarRef);
                                            batch.AllBars.Add(brotherBar);

                                            // Recurses with the offspring's bar and entity, this
                                            // step's level and workstation, the split processing
                                            // as the previous one, and this instance's index and
                                            // extracted way.
                                            var processed = InternalCreateProductionTreeBarsTransforms2022(project, batch, brotherBarRef,
                                                qty, wayLevel, wsId, false, brother.PE, p, processBackLinks, toInternalMacroBars, head, hiWs, handling, fabricationJob, rr, extracted);
                                            // A recursive call that built nothing makes this bar a
                                            // leaf; for a part that already has a leaf bar, that
                                            // bar replaces the new one in the transform and the
                                            // new one is removed from the batch.
                                            if (processed <= 0)
                                            {
                                                BarRef alreadyExistingBrotherPeBar = null;
                                                ProductionEntity_Part part = brother.PE as ProductionEntity_Part;
                                                if (part != null) alreadyExistingBrotherPeBar = batch.LeafBars.GetByPartId(part.PDE_KEY_2.ToString());

                                                if (alreadyExistingBrotherPeBar == null)
                                                {
                                                    batch.LeafBars.Add(brotherBarRef);
                                                }
                                                else
                                                {
                                                    transform.OutBars.Remove(brotherBarRef);
                                                    batch.AllBars.Remove(brotherBar);
                                                    transform.OutBars.Add(alreadyExistingBrotherPeBar);
                                                    brotherBarRef = null;
                                                    brotherBar = null;
                                                }
                                                // A leaf offspring counts as one; otherwise the
                                                // recursive count is added.
                                                cq++;
                                            }
                                            else cq += processed;
                                        }
                                    }
                                }
                                #endregion
                            }
                        }

                        // The next pass, if redoWay is still set, starts by deleting the processes
                        // and clearing redoWay.
                        restore = false;
                    }
                    while (redoWay);
                }



                // Each back link is used once: the bar is re-cut for the first remaining link, the
                // link is removed, and the outer loop runs again; sub-bars stop here.
                if (backLinks.Count > 0)
                {
                    if (pe is ProductionEntity_SubBar == false)
                    {
                        int p = backLinks.First();
                        (pe as ProductionEntity_Bar).GetProductionEntityRowCut(p, 1, Variables.NewProductionTreeHelperForHandling);
                        DoWhile = true;
                        backLinks.Remove(p);
                    }
                    else DoWhile = false;
                }
                else DoWhile = false;
            }
            while (DoWhile);
            // In normal mode the entity's processes are deleted again before returning, while the
            // bars and transforms added to the batch stay in place.
            if (fabricationJob == null || fabricationJob.OnlyCurrentPath == false) _productionManager.DeleteProcesses(pe);
            return cq;
        }
    }
}
