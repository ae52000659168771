/*
 * Builds the processing chain and bar transform graph for one bundle, one way at a time. For each
 * selected way it pairs every bundle bar with its root bar, then walks the way's workstation steps
 * in level order. At each step it creates or finds a processing and moves every bar forward,
 * either through an existing Transform or through a new copied bar and Transform added to the
 * batch. A step that reports a hole stops the walk, and each offspring bar entity continues in
 * InternalCreateProductionTreeBarsTransforms2022 from its last bar. The bundle's processes are
 * deleted after each way is prepared and again at the end, unless the job follows only the current
 * path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

#pragma warning disable SP0031

namespace Jalvavel.Processes.Plm.ProductionTree.Legacy;

public static partial class ProductionTreeHelperV1
{
    private static void BuildBundleProcessings(Project project, Batch batch, int creationMode, int prsyraNo, int levelLimit, ProductionEntity_Bundle bundle, Processing_Row startProcessing, List<int> machinesUsed, List<int> wsAllowedList, List<int> wsExcludedList, List<int> wsOtherList, FabricationJob fabricationJob)
    {
        Bar copiedBar;
        TransformMachine transformMachine;
        bool transformDone;
        if (Variables.IsModeDebugTech)
            RaiseReportProgress(0, 100, abc.lch(27637));
        // Null here means no ways are chosen yet, so the fallback at the next assignment applies.
        HashSet<int> ways = null;

        if (fabricationJob != null)
            if (fabricationJob.OnlyCurrentPath)
            {
                // A current-path job keeps only the ways the bundle already uses, and the set
                // drops repeated way numbers.
                List<WayQuantity> actualWays = bundle.GetActuallyWay();
                ways = new HashSet<int>();
                foreach (WayQuantity wayQuantity in actualWays)
                    ways.Add(wayQuantity.Way);
            }

        // With no job, or a job not limited to the current path, the ways come from the level
        // limit and the workstation filters.
        if (ways == null) ways = GetExplodeWayMax(bundle, prsyraNo, levelLimit, wsAllowedList, wsExcludedList);

        if (Variables.IsModeDebugTech)
            RaiseReportProgress(0, 100, abc.lch(27486));
        foreach (int way in ways)
        {
            // Clearing the processes lets each way build its chain from scratch. Current-path jobs
            // keep the existing processings, because FindNextProcessing looks them up later.
            if (fabricationJob == null || !fabricationJob.OnlyCurrentPath) _productionManager.DeleteProcesses(bundle);
            List<BarContext> barContexts = new List<BarContext>();
            // Ordering by BAR_IDT keeps the bar contexts in a stable order, and the cast requires
            // every attached row to be a NestBar_Row.
            foreach (ProductionEntity_Bar sbper in bundle.BradavanProductionEntityBar.OrderBy(sbper => ((NestBar_Row)sbper.RowAttached).BAR_IDT.ToInt32()))
                barContexts.Add(new BarContext(batch.RootBars.GetById(sbper.BarId.ToString())));

            // Rows need a positive WS_ID on this way, and a null allow or exclude list disables
            // that filter. For a job not on the current path, with prsyraNo 3 and a start
            // processing, Level 5 yields no steps, while Level 3 passes only if the job's Ws
            // equals the start processing's WS_ID.
            var steps = from w in bundle.WayValidTable.AsEnumerable()
                where w.WS_ID.ToInt32(0) > 0 && w.GWW_WAY.ToInt32(0) == way && (wsAllowedList == null || wsAllowedList.Contains(w.WS_ID.ToInt32(0))) && (wsExcludedList == null || !wsExcludedList.Contains(w.WS_ID.ToInt32(0)))
                group w by new { Ws = w.WS_ID.ToInt32(), Way = w.GWW_WAY.ToInt32(), Level = w.GWW_LEVEL.ToInt32() } into nd
                where (fabricationJob == null || fabricationJob.OnlyCurrentPath || prsyraNo == -1 || startProcessing == null || fabricationJob.Level.HasValue && fabricationJob.Level > prsyraNo || fabricationJob.Level.HasValue && fabricationJob.Level == prsyraNo && fabricationJob.Ws.HasValue && fabricationJob.Ws == startProcessing.WS_ID.ToInt32(0)) && nd.Key.Way == way && (!(fabricationJob is { OnlyCurrentPath: false }) || !(fabricationJob.Level > prsyraNo))
                orderby nd.Key.Level
                select new { wsId = nd.Key.Ws, wayNum = nd.Key.Way, wayLevel = nd.Key.Level, passThrue = nd.Max(r => r.GWW_USI.ToInt32()), obgl = nd.Max(r => r.GWW_OBL.ToInt32()) };
            Processing_Row prev = null;
            // The chain grows from next, which starts at the caller's processing.
            Processing_Row next = startProcessing;
            bool foundHole = false;
            List<int> bradavanMachinesUsed = new List<int>(machinesUsed);
            // These keep the last step's values after the loop, and the hole handling passes them
            // on.
            int wsId = -1;
            int wayNum = -1;
            int wayLevel = -1;
            foreach (var w in steps)
            {
                wsId = w.wsId;
                wayNum = w.wayNum;
                wayLevel = w.wayLevel;
                // A step counts as pass-through when the group's highest GWW_USI is zero or less.
                bool passThrue = w.passThrue <= 0;
                int offcutGap = w.obgl;
                if (fabricationJob != null)
                    if (fabricationJob.OnlyCurrentPath)
                    {
                        // If no existing processing is found, prev becomes next, so the check
                        // below skips this step.
                        prev = bundle.FindNextProcessing(next, wsId, out foundHole);
                        if (prev == null)
                            prev = next;
                    }
                    else prev = bundle.CreateProcess(next, wsId, 1, wayNum, bradavanMachinesUsed, wayLevel, creationMode, out foundHole, null, false, false);
                else prev = bundle.CreateProcess(next, wsId, 1, wayNum, bradavanMachinesUsed, wayLevel, creationMode, out foundHole, null, false, false);

                // An unchanged prev means no new processing was added, so no transforms are built
                // for this step.
                if (prev != next)
                {
                    // next is advanced before the hole check, so after a break it holds the holed
                    // processing.
                    next = prev;
                    Serialization.Machine mac = project.Layout.GetMachineOrUnloadingAreaById(wsId);
                    if (mac == null)
                        throw new Exception(abc.lch(27519) + wsId);
                    // Breaking here leaves every bar at its previous InBar and ends the way's
                    // walk.
                    if (foundHole)
                        break;

                    foreach (BarContext b1 in barContexts)
                    {
                        // A Transform already in the batch is reused, and its first output bar
                        // becomes the input for the next step.
                        b1.Transform = batch.Transforms.GetExisting(b1.InBar.BarRefId, mac.Name, passThrue, foundHole, false);
                        if (b1.Transform != null)
                            b1.InBar = b1.Transform.OutBars[0];
                        else
                        {
                            // The copy receives the next negative index, and its label combines
                            // the root bar, entity code, instance, way and level.
                            copiedBar = b1.InBar.InternalBar.Copy(NextNegativeIndex().ToString(), string.Format(abc.lch(27420), (object)b1.RootBar.BarRefId, (object)GetEntityCode(bundle), (object)b1.InBar.InternalBar.PeInstance, (object)wayNum, (object)wayLevel));
                            batch.AllBars.Add(copiedBar);
                            BarRef newbarRef = new BarRef(copiedBar, false);
                            double cuttingTime = 0, drillingTime = 0, copingTime = 0, scribingTime = 0, markingTime = 0;
                            // Tooling times are read from the toolings of the new processing and
                            // stored on both the machine and the output bar.
                            var ltdata = _productionManager.GetProcessingToolings4Processing(prev.PCS_ID.ToInt32(), true);
                            GetToolingTimes(ltdata, out drillingTime, out cuttingTime, out copingTime, out markingTime, out scribingTime);
                            transformMachine = new TransformMachine(mac);
                            transformMachine.ToolingTime.DrillingTime = drillingTime;
                            transformMachine.ToolingTime.CuttingTime = cuttingTime;
                            transformMachine.ToolingTime.CopingTime = copingTime;
                            transformMachine.ToolingTime.MarkingTime = markingTime;
                            transformMachine.ToolingTime.ScribingTime = scribingTime;
                            transformDone = false;
                            // transformDone stays false unless a current-path job finds a row for
                            // this processing, where a value of zero or less marks it done.
                            if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                                if (DoneProcessingsTable != null)
                                {
                                    DataRow[] rows = DoneProcessingsTable.Select(string.Format(abc.lch(27426), prev.PCS_ID));
                                    if (rows.Length > 0)
                                        transformDone = rows[0][abc.lch(27444)].ToInt32() <= 0;
                                }
                            var transformName = string.Format(abc.lch(27265), transformMachine.MachineName, b1.InBar.BarRefId, newbarRef.BarRefId);
                            var transform = new Transform(transformName, b1.InBar, transformMachine, NextSecondaryIndex())
                            {
                                DidTransform = foundHole,
                                PassThrough = passThrue,
                                Done = transformDone
                            };
                            batch.Transforms.Add(transform);
                            newbarRef.DrillingTime = drillingTime;
                            newbarRef.CuttingTime = cuttingTime;
                            newbarRef.CopingTime = copingTime;
                            transform.OutBars.Add(newbarRef);
                            // The new bar becomes the input for the next step, chaining the
                            // transforms bar by bar.
                            b1.InBar = newbarRef;
                        }
                    }
                }
            }

            if (foundHole)
            {
                if (Variables.IsModeDebugTech)
                    RaiseReportProgress(0, 100, abc.lch(27307));
                // Only bar offspring are continued. The matching context is found by root bar id,
                // and the first match supplies the last bar in its chain.
                foreach (ProcessProductionManager.CoupleProductionEntityQty p in _productionManager.GetProcessingOffSpringPEList(prev))
                {
                    ProductionEntity_Bar pebar = p.PE as ProductionEntity_Bar;
                    if (pebar != null)
                    {
                        BarRef prevLastBara = null;
                        foreach (BarContext b1 in barContexts)
                            if (b1.RootBar.BarRefId == pebar.BarId.ToString())
                            {
                                prevLastBara = b1.InBar;
                                break;
                            }

                        // The continuation starts from the holed step's level, workstation and
                        // processing, and it shares this way's machine list.
                        if (prevLastBara != null)
                            InternalCreateProductionTreeBarsTransforms2022(project, batch, prevLastBara, creationMode, wayLevel, wsId, true, p.PE, next, bradavanMachinesUsed, wsAllowedList, wsExcludedList, wsOtherList, pebar, fabricationJob, -1, null);
                    }
                }
            }
        }

        // This final clear matches the per-way clear, so the same current-path exception applies.
        if (fabricationJob == null || !fabricationJob.OnlyCurrentPath) _productionManager.DeleteProcesses(bundle);
    }
}
