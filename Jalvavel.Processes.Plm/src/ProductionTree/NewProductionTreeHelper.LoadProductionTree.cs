/*
 * Builds the production tree of one production entity in a batch. For each chosen route it walks
 * that route's machines in level order and asks the entity for the processing at each machine. For
 * every root bar it records a bar transform, reusing one the batch already holds when there is
 * one. Bar contexts carry each bar's latest output bar from one machine to the next, so the chain
 * depends on that order. When a processing transforms the bar, the walk stops and each bar child
 * of that processing goes to AddTransFormsIntoBars with the last processing, tools, level and
 * machine.
 */
using NormeLin.Plm.Production;
using NormeLin.Plm.NestBar;
using ValvoNia.Base;
using Data = NormeLin;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static partial class NewProductionTreeHelper
    {
        /// <summary>
        /// Walks every route of the entity in level order, creating one processing per machine
        /// above prsyraNo and chaining bar transforms; when a machine splits the bar, the loop
        /// stops and the child entities are walked from that machine's level.
        /// </summary>
        private static void LoadProductionTree(Project project, Batch batch, int level, int prsyraNo, int wayNum, ProductionEntity_Bundle productionEntity, Processing_Row prevProcessingRow, List<int> prevAllowedTooling, List<int> wsAllowedList, List<int> wsExcludedList, List<int> excludedTooling, int barId, FabricationJob job)
        {
            // Progress messages are raised only in debug tech mode and do not affect the result.
            if (Variables.IsModeDebugTech)
                RaiseOnProgress(default(ProgressArgType), 100, "Way:");
            HashSet<int> ways = null;
            // In current-path mode the routes come from the entity's recorded way quantities, and
            // the set drops repeated ways. Otherwise GetWaySimList picks them and may replace
            // prsyraNo, which later decides which machine levels are skipped.
            if (job != null && job.OnlyCurrentPath)
            {
                List<WayQuantity> actuallyWay = productionEntity.GetActuallyWay();
                ways = new HashSet<int>();
                foreach (WayQuantity wayQ in actuallyWay)
                    ways.Add(wayQ.Way);
            }
            else
            {
                (ways, prsyraNo, _) = GetWaySimList(productionEntity, prsyraNo, wayNum, wsAllowedList, wsExcludedList, barId);
            }
            if (Variables.IsModeDebugTech)
                RaiseOnProgress(default(ProgressArgType), 100, "Ways picked from db. Len:");
            // With an empty set of ways no processing or transform is built, but the final
            // DeleteProcesses still runs.
            foreach (int way in ways)
            {
                #region PickBarContexts

                // Rebuilt for each way, so every route starts again from the root bars. The
                // contexts are ordered by the BAR_IDT of each attached nest bar row.
                List<BarContext> barContexts = new List<BarContext>();
                foreach (var sbper in
                    productionEntity.BradavanProductionEntityBar
                    .OrderBy(sbper => ((NestBar_Row)sbper.RowAttached).BAR_IDT.ToInt32()))
                    barContexts.Add(new BarContext(batch.RootBars.GetById(sbper.BarId.ToString())));

                #endregion PickBarContexts

                #region PreventProcessingExistance
                // Processings of the entity are removed before each way unless only the current
                // path is followed. In that mode the existing processings are exactly what
                // FindNextProcessing walks, so they must stay.
                if(job == null || !job.OnlyCurrentPath)
                    prodDataManager.DeleteProcesses(productionEntity);
                #endregion PreventProcessingExistance

                #region MachineParams
                List<Data.Plm.Grp_Ws_Way.WayValid_Row> wsMachinesAllowed = productionEntity.WayValidTable4Sim.AsEnumerable()
                    .Where(r => r.WS_ID.ToInt32() == way && r.GWW_WAY.ToInt32() == 1000).ToList();
                List<int> listTools = wsMachinesAllowed.Select(r => r.TOL_ID.ToInt32()).Distinct().ToList();
                // A null or empty allowed list admits every machine, and the excluded list then
                // removes its entries. With allowed {3} and excluded {3}, no row survives.
                List<Data.Plm.Grp_Ws_Way.WayValid_Row> wMach = wsMachinesAllowed
                    .Where(r => (wsAllowedList == null || wsAllowedList.Count == 0 || wsAllowedList.Contains(r.WS_ID.ToInt32()))
                        && (wsExcludedList == null || !wsExcludedList.Contains(r.WS_ID.ToInt32()))).ToList();

                // Each tuple holds level, tool, TOL_VIR, USI_QTY, GWW_USI, USI_CUT and GWW_OBL.
                // Rows whose tool id is zero or negative are dropped.
                List<(int, int, int, int, int, bool, bool)> addedOptions = wMach.Where(add => add.TOL_ID.ToInt32() > 0).Select(@add => (@add.GWW_LEVEL.ToInt32(), @add.TOL_ID.ToInt32(), @add.TOL_VIR.ToInt32(), @add.USI_QTY.ToInt32(), @add.GWW_USI.ToInt32(), @add.USI_CUT.ToBoolean(), @add.GWW_OBL.ToBoolean())).ToList();
                IEnumerable<Data.Plm.Grp_Ws_Way.WayValid_Row> wMachines2Ways = productionEntity.WayValidTable4Sim.AsEnumerable().Where(w => w.GWW_WAY.ToInt32() == way);
                // Machines with id -1 and levels at or below prsyraNo are left out, so a
                // recursive call resumes after the machine that split the bar.
                var machines2Ways = wMachines2Ways.GroupBy(w => new { Ws = w.WS_ID.ToInt32(), Way = w.GWW_WAY.ToInt32(), Level = w.GWW_LEVEL.ToInt32() }).Where(s => s.Key.Ws != -1 && s.Key.Level > prsyraNo);
                var sortMachines = machines2Ways.OrderBy(arg => arg.Key.Level);
                // Rows are grouped per machine, way and level. passThrue is the largest GWW_USI in
                // the group. For GWW_USI values 0 and 2 it is 2, so the machine is not treated as
                // pass-through.
                var gWWUsi = sortMachines.Select(ass => new { wsId = ass.Key.Ws, wayNum = ass.Key.Way, wayLevel = ass.Key.Level, passThrue = ass.Max(r => r.GWW_USI.ToInt32()), obgl = ass.Max(r => r.GWW_OBL.ToInt32()) });

                #endregion MachineParams

                #region  TransformsMachines
                // This state is carried from machine to machine. origProcRow is the last
                // processing in the chain. processingTools is a copy, so the caller's
                // prevAllowedTooling is not changed. machineId and wayLevel keep their last values
                // after the loop and are handed to the recursion.
                Processing_Row processing_Row = null;
                Processing_Row origProcRow = prevProcessingRow;
                bool didTransform = false;
                List<int> processingTools = new List<int>(prevAllowedTooling);
                int machineId = -1;
                int wayNum4Machine = -1;
                int wayLevel = -1;
                foreach (var ws in gWWUsi)
                {
                    #region  newWayOperationHere
                    wayLevel = ws.wayLevel;
                    machineId = ws.wsId;
                    wayNum4Machine = ws.wayNum;
                    bool passThrough = ws.passThrue <= 0;

                    List<(int, int, int, int, bool, bool)> levelOptions = addedOptions.Where(s => s.Item1 == wayLevel)
                        .Select(s => (s.Item2, s.Item3, s.Item4, s.Item5, s.Item6, s.Item7)).ToList();
                    List<int> levelTools = levelOptions.Select(dec => dec.Item1).ToList();
                    // These are the tools of this way that are not options at the current level.
                    // With listTools {5,7,9} and level tools {7}, this gives {5,9}. They reach
                    // CreateProcess as SkipTooling entries with a second argument of 0.
                    List<int> processingToolings = listTools.Except(levelTools).ToList();

                    if (job != null && job.OnlyCurrentPath)
                    {
                        #region OnlyCurrentPath
                        // A null result means no processing follows origProcRow on this machine.
                        // origProcRow is then kept, and the check below skips the machine. Tools
                        // of a found processing are added to processingTools without duplicates.
                        processing_Row = productionEntity.FindNextProcessing(origProcRow, machineId, out didTransform);
                        if (processing_Row == null)
                            processing_Row = origProcRow;
                        else
                        {
                            System.Data.DataRow[] ptList = prodDataManager.ProcessProductionData.ProcessingToolingTable
                                .SelectDataRows($"PCS_ID = {processing_Row.PCS_ID.ToInt32()}");
                            foreach (System.Data.DataRow row in ptList)
                                if (!processingTools.Contains(row["TOL_ID"].ToInt32()))
                                    processingTools.Add(row["TOL_ID"].ToInt32());
                        }
                        #endregion OnlyCurrentPath
                    }
                    else
                    {
                        List<SkipTooling> skipTools = new List<SkipTooling>();
                        foreach (int tolId in processingToolings)
                            skipTools.Add(new SkipTooling(tolId, 0));
                        processing_Row = productionEntity.CreateProcess(origProcRow, machineId, 1,
                                  wayNum4Machine, processingTools, wayLevel, level,
                                  out didTransform, skipTools, false, true);
                    }
                    #endregion newWayOperationHere

                    #region Create Machine Node

                    // Getting back the same row object means no new step exists at this machine.
                    // The machine is skipped without a transform, and the chain stays where it
                    // was.
                    if (object.ReferenceEquals(processing_Row, origProcRow))
                        continue;
                    else
                        origProcRow = processing_Row;

                    // The layout lookup comes before the split check, so a machine that splits the
                    // bar must also exist in the layout.
                    Machine machineRes = project.Layout.GetMachineOrUnloadingAreaById(machineId);
                    if (machineRes == null)
                        throw new Exception("Resource not found." + machineId);

                    // On a split, no transform is recorded for this machine. processing_Row and
                    // origProcRow both point to the splitting processing, which the child walk
                    // below uses.
                    if (didTransform)
                        break;

                    #region MachineJob

                    // Times are summed from this processing's toolings. usedMachines keeps only
                    // the level options whose tool appears in them. For level tools {7,8} and used
                    // tools {8}, only the tool 8 option is kept.
                    IEnumerable<Processing_Tooling_Row> processingToolings4Display = prodDataManager.GetProcessingToolings4Processing(processing_Row.PCS_ID.ToInt32(), true);
                    GetTimes(processingToolings4Display, out double drillingTime, out double cuttingTime, out double copingTime, out double markingTime, out double scribingTime);

                    List<int> processingToolsDisplay =
                        processingToolings4Display.Select(pct => pct.TOL_ID.ToInt32()).Distinct().ToList();
                    List<(int, int, int, int, bool, bool)> usedMachines = levelOptions.Where(dec => processingToolsDisplay.Contains(dec.Item1)).ToList();

                    foreach (BarContext barContext in barContexts)
                    {
                        // An existing transform for this input bar and machine is reused. The
                        // chain then moves on to its first output bar instead of adding a
                        // duplicate.
                        barContext.Transform = batch.Transforms.GetExisting(barContext.InBar.BarRefId,
                            machineRes.Name, passThrough, didTransform, usedMachines);
                        if (barContext.Transform != null)
                            barContext.InBar = barContext.Transform.OutBars[0];
                        else
                        {
                            // Otherwise the bar is copied under a new marking number, with a
                            // description for tracing. The copy is registered in AllBars and
                            // becomes the transform's single output bar.
                            Bar internalBar = barContext.InBar.InternalBar;
                            Bar outInternalBar = internalBar.Copy(GetMarkingCount().ToString(), string.Format(
                                    "pe(b:{0}) pcs: {1} barPe:{2} way:{3} level:{4}",
                                    barContext.RootBar.BarRefId, GetFormatedBarName(productionEntity),
                                    barContext.InBar.InternalBar.PeInstance,
                                    wayNum4Machine, wayLevel));
                            batch.AllBars.Add(outInternalBar);
                            BarRef outBar = new BarRef(outInternalBar, false);

                            TransformMachine transformMachine = new TransformMachine(machineRes);
                            transformMachine.ToolingTime.DrillingTime = drillingTime;
                            transformMachine.ToolingTime.CuttingTime = cuttingTime;
                            transformMachine.ToolingTime.CopingTime = copingTime;
                            transformMachine.ToolingTime.MarkingTime = markingTime;
                            transformMachine.ToolingTime.ScribingTime = scribingTime;

                            bool done = false;
                            // Done is set only in current-path mode, when a row for this
                            // processing exists and its JPR_TRANSFORM is zero or less. Without
                            // such a row the transform stays not done.
                            if (job != null && job.OnlyCurrentPath && siDataTable != null)
                            {
                                System.Data.DataRow[] dr = siDataTable.Select($"(PCS_ID = {processing_Row.PCS_ID})");
                                if (dr.Length > 0)
                                    done = dr[0]["JPR_TRANSFORM"].ToInt32() <= 0;
                            }

                            // DidTransform is false at this point, because a true value left the
                            // loop before the transform was built.
                            Transform transform = new Transform(string.Format("{0} b:{1}_b:{2}",
                                                                transformMachine.MachineName,
                                                                barContext.InBar.BarRefId, outBar.BarRefId),
                                                                barContext.InBar, transformMachine,
                                                                GetProfilCount())
                            {
                                Toolings = usedMachines,
                                DidTransform = didTransform,
                                Way = wayNum4Machine,
                                Level = wayLevel,
                                OutBars = { outBar },
                                PassThrough = passThrough,
                                Done = done
                            };
                            // Making the output bar the new input bar links this machine's
                            // transform to the next machine's transform.
                            outBar.CopingTime = copingTime;
                            outBar.DrillingTime = drillingTime;
                            outBar.CuttingTime = cuttingTime;
                            barContext.InBar = outBar;
                            batch.Transforms.Add(transform);
                        }
                    }
                    #endregion MachineJob
                    #endregion Create Machine Node
                }
                #endregion TransformsMachines

                #region Process NodeChildren

                // didTransform is still true after the loop only when the walk stopped at a
                // splitting machine. Non-bar children, and bar children whose bar matches no root
                // bar of this way, are skipped. The others continue from the current output bar of
                // that root bar.
                if (didTransform)
                {
                    if (Variables.IsModeDebugTech)
                        RaiseOnProgress(default(ProgressArgType), 100, "Processing children");
                    foreach (ProcessProductionManager.CoupleProductionEntityQty pcsChild in prodDataManager.GetProcessingOffSpringPEList(processing_Row))
                    {
                        if (pcsChild.PE is ProductionEntity_Bar peBarChild)
                        {
                            BarRef parentBarRef = null;
                            foreach (BarContext barContext in barContexts)
                            {
                                if (barContext.RootBar.BarRefId ==
                                    peBarChild.BarId.ToString())
                                {
                                    parentBarRef = barContext.InBar;
                                    break;
                                }
                            }
                            if (parentBarRef != null)
                            {
                                AddTransFormsIntoBars(project, batch, parentBarRef, level, wayLevel, machineId, true,
                                    pcsChild.PE, origProcRow, processingTools, wsAllowedList, wsExcludedList,
                                    excludedTooling, barId, peBarChild, job, -1, null, 0);
                            }
                        }
                    }
                }
                #endregion Process NodeChildren
            }
            // The entity's processings are removed once more after all ways, again except in
            // current-path mode.
            if(job == null || !job.OnlyCurrentPath)
                prodDataManager.DeleteProcesses(productionEntity);
        }
    }
}
