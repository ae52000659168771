/*
 * Recursively builds, inside a Batch, the chain of Transform steps and BarRef outputs that carries
 * one production entity through its workstation ways. It returns how many transforms or leaf bars
 * it produced, plus a prune flag. For each chosen way it walks the way's workstation steps in row
 * order and gets a processing per step: an existing one when the fabrication job restricts to the
 * current path, otherwise one created by simulation. It then either reuses a matching transform or
 * adds a new one with a copied bar. When a processing reports pass, the bar enters a loading
 * transform whose offspring entities get their own bars and recursive calls. The partial class's
 * static prodDataManager, siDataTable and marking and profile counters are shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree
{
    public static partial class NewProductionTreeHelper
    {
        /// <summary>
        /// Returns (count, prune). count is the number of step transforms obtained plus leaf bars
        /// attached under this entity. prune is true only when simulated way resolution asks to
        /// drop the entity. level, peInstance and rootleaftobecutways may arrive unresolved
        /// (negative or null) and are then filled from the entity's ways.
        /// </summary>
        static (int, bool) AddTransFormsIntoBars(Project p, Batch b, BarRef previousBarRef, int orderQty, int level, int currentWsId, bool transitTest, ProductionEntity currentProduit, Processing_Row previousProcessing, List<int> partsDone, List<int> wsAllowedList, List<int> wsExcludedList, List<int> toolingExcludedList, int loadingAreaWsId, ProductionEntity_Bar rootProductionEntityBar, FabricationJob fabricationJob, int peInstance = -1, HashSet<int> rootleaftobecutways = null, int count=0)
         {
             // Incremented before being passed down, so a child logs one more than its parent; a
             // root call with the default 0 logs N1.
             count++;
             if (p == null) throw new ArgumentNullException("Project_ln3008");
             if (b == null) throw new ArgumentNullException("Batch_ln3008");
             // A fabrication job given here must be one of the project's own jobs; otherwise the
             // call fails before any bar or transform is added.
             if (fabricationJob != null && !p.FabricationJobs.Contains(fabricationJob))  throw new InvalidOperationException();
             Console.WriteLine($"{DateTime.Now} {currentProduit.DisplayType} {currentProduit.DisplayName}");

             var countOfChildren = 0;
             // With handling mode on, bar segments are left as they are: nothing is added and zero
             // children are returned, which a calling level treats as a leaf.
             if (Variables.NewProductionTreeHelperForHandling && currentProduit.PDE_TYP.ToEnumType(ProductionEntityType.None) == ProductionEntityType.BarSegment)
             {
                 Console.WriteLine($"{DateTime.Now} New BarSegment Already Setted");
                 return (countOfChildren,false);
             }

             // Chooses the mode for the whole call: follow the processings that already exist for
             // the entity, or simulate them from the way validity table and delete them
             // afterwards.
             var onlyCurrentPath = fabricationJob != null && fabricationJob.OnlyCurrentPath;
             List<WayQuantity> actuallyWay;
             if (onlyCurrentPath)
             {
                 // A parent call passes a one-way set per offspring instance, so this lookup runs
                 // only when no set was given, as on a root call.
                 if (rootleaftobecutways == null)
                 {
                     actuallyWay = currentProduit.GetActuallyWay();
                     rootleaftobecutways = new HashSet<int>();
                     // A negative peInstance takes every actual way; otherwise only the way at
                     // that index, which must be below the list's count.
                     if (peInstance < 0)
                     {
                         foreach (var wayQuantity in actuallyWay)
                         {
                             rootleaftobecutways.Add(wayQuantity.Way);
                             // While the level is unknown and a loading-area workstation is given,
                             // level becomes that workstation's index in BradavanInt. IndexOf
                             // yields -1 when it is absent, so the next way is tried.
                             if (loadingAreaWsId > 0 && level < 0) level = wayQuantity.BradavanInt.IndexOf(loadingAreaWsId);
                         }
                     }
                     else
                     {
                         rootleaftobecutways.Add(actuallyWay[peInstance].Way);
                         if (loadingAreaWsId > 0 && level < 0) level = actuallyWay[peInstance].BradavanInt.IndexOf(loadingAreaWsId);
                     }
                 }
             }
             else
             {
                 // Captured before GetWaySimList overwrites level, so tooling levels before the
                 // loading area are recorded only when this call resolved the level itself.
                 var doGetLevel = level < 0 && loadingAreaWsId > 0;
                 // Resolution Niveau PE
                 var resolutionPe = GetWaySimList(currentProduit, level, currentWsId, wsAllowedList, wsExcludedList, loadingAreaWsId);
                 rootleaftobecutways = resolutionPe.Item1;
                 level = resolutionPe.Item2;
                 // A true third item prunes this entity at once: nothing is built, and the caller
                 // marks its loading transform as pruned.
                 if (resolutionPe.Item3) return (0, true);
                 if (level >= 0 && doGetLevel)
                 {
                     var processingLevels =
                         GetOperSimList(currentProduit, level);
                     // A null or empty result leaves ToolingsOnLevelsBeforeLoadingArea on the
                     // incoming bar untouched.
                     if (processingLevels?.Count > 0)
                     {
                         previousBarRef.InternalBar.ToolingsOnLevelsBeforeLoadingArea = processingLevels;
                     }
                 }
             }

             if (Variables.IsModeDebugTech)
             {
                 Log.WriteLine($"{currentProduit.DisplayName}  CheminPreTransformer: N{count}");
                 // Groups WayValidTable4Sim rows into runs of equal GWW_WAY and logs each run when
                 // the value changes, then the last run after the loop. If the first row's way is
                 // not 1, an empty run labelled 1 is logged first.
                 var debut = 1;
                 var wayValidList4SimCurrent = new List<WayValid_Row>();
                 foreach (var wayValid4SimRowCur in currentProduit.WayValidTable4Sim.AsEnumerable())
                 {
                     var way = wayValid4SimRowCur.GWW_WAY.ToInt32(0);
                     if (way != debut)
                     {
                         Log.WriteLine($"Debut {debut} {DescribeWayLevels(wayValidList4SimCurrent)}");
                         wayValidList4SimCurrent.Clear();
                         debut = way;
                     }
                     wayValidList4SimCurrent.Add(wayValid4SimRowCur);
                 }
                 Log.WriteLine($"Debut {debut} {DescribeWayLevels(wayValidList4SimCurrent)}");
             }

             // Each way is tried independently from the same incoming bar and previous processing,
             // so several ways can each add their own chain.
             foreach (var way in rootleaftobecutways)
             {
                 var level1 = level;
                 if (previousProcessing != null && previousProcessing.PCS_WS_TYP.ToInt32(0) == 1)
                     level1--;

                 if (!onlyCurrentPath)
                 {
                     // In simulation mode, processings left on the entity by the previous way are
                     // removed before this way's processings are created.
                     prodDataManager.DeleteProcesses(currentProduit);
                 }
                 List<WayValid_Row> wayValidsAll;
                 if (onlyCurrentPath)
                 {
                     // Keeps rows of every way numbered up to and including this one, from the
                     // real table in current-path mode and the simulation table otherwise. They
                     // feed the tool sets below, while wayValidList holds only this way's rows.
                     wayValidsAll = currentProduit.WayValidTable.AsEnumerable().Where(end => end.GWW_WAY.ToInt32(0) <= way).ToList();
                 }
                 else
                 {
                     wayValidsAll = currentProduit.WayValidTable4Sim.AsEnumerable().Where(end => end.GWW_WAY.ToInt32(0) <= way).ToList();
                 }
                 
                 var tolIds = wayValidsAll.Select(end => end.TOL_ID.ToInt32(0)).Distinct().ToList();
                 var wayValidList = wayValidsAll.Where(d => d.GWW_WAY.ToInt32(0) == way).ToList();
                 // Each row becomes (level, tool id or -1, TOL_VIR, USI_QTY, GWW_USI, USI_CUT,
                 // GWW_OBL). Steps later select by level and drop the first item to get a six-item
                 // toolings list.
                 var mashes = wayValidList.Select(end => (end.GWW_LEVEL.ToInt32(0), end.TOL_ID.ToInt32(-1),end.TOL_VIR.ToInt32(0),end.USI_QTY.ToInt32(0),end.GWW_USI.ToInt32(0),end.USI_CUT.ToBoolean(false),end.GWW_OBL.ToBoolean(false))).ToList();
                 if (Variables.IsModeDebugTech)
                 {
                     Log.WriteLine($"{currentProduit.DisplayName}  CheminTransformer: N{count} Way:{way} Level:{level + 1} {DescribeWayLevels(wayValidsAll)}");
                 }

                 var wayToolIds = wayValidList.Select(wd => wd.TOL_ID.ToInt32(0)).Where(ent => ent > 0).ToList();
                 // A way needing any tool already in partsDone is skipped whole; this is logged
                 // only in debug mode.
                 if (partsDone.Intersect(wayToolIds).Count() > 0)
                 {
                     if (Variables.IsModeDebugTech)
                     {
                         Log.WriteLine($"{currentProduit.DisplayName}  CheminDejaOutille: N{count} Way:{way}");
                     }
                 }
                 else
                 {
                     // Positive tool ids of rows on allowed workstations that are neither done nor
                     // on this way; if any remain, the way is skipped without a log. Example:
                     // partsDone {4}, this way {7}, rows {4,7} leave nothing, so the way proceeds;
                     // an extra 9 would skip it.
                     var otherToolIds = wayValidsAll.Where(wv => wsAllowedList.Contains(wv.WS_ID.ToInt32(0))).Select(wd => wd.TOL_ID.ToInt32(0)).Where(fab => fab > 0).ToList()
                         .Except(partsDone).Except(wayToolIds).ToList();
                     if (otherToolIds.Count <= 0)
                     {
                         if (currentProduit is ProductionEntity_Bar productionEntityBar)
                         {
                             // A bar entity's cut workstation is switched to the workstation of
                             // this way's first cut row when the two differ.
                             int? wsIdCut = wayValidList.Where(wd => wd.USI_CUT.ToBoolean(false)).Select(wd => wd.WS_ID.ToInt32(0)).FirstOrDefault();
                             if (wsIdCut.HasValue && wsIdCut.Value != productionEntityBar.WsIdCut)
                             {
                                 productionEntityBar.ChangeWsCutOnRowAttached(wsIdCut.Value);
                             }
                         }

                         // One path step per distinct (workstation, way, level), in order of each
                         // group's first row. PassThrue and Obgl are the maxima of GWW_USI and
                         // GWW_OBL, so one using row makes the whole step non-pass-through.
                         var allParties = wayValidList.GroupBy(w => new
                         {
                             Ws = w.WS_ID.ToInt32(0), Way = w.GWW_WAY.ToInt32(0), Level = w.GWW_LEVEL.ToInt32(0)
                         });

                         // pathSteps is a lazy query rebuilt on each enumeration; the loop indexes
                         // the materialized pathStepArray instead.
                         IEnumerable<PathStep> pathSteps = allParties.Select(get =>
                         {
                             var pathStep = new PathStep() { WsId = get.Key.Ws, WayNum = get.Key.Way, WayLevel = get.Key.Level };
                             pathStep.PassThrue = get.Max(lje => lje.GWW_USI.ToInt32(0));
                             pathStep.Obgl = get.Max(ljh => ljh.GWW_OBL.ToInt32(0));
                             return pathStep;
                         });

                         // State carried between steps: the processing and bar to chain from, the
                         // last transform lookup, the last pass flag, and tool ids copied from
                         // partsDone, so additions made here stay off the caller's list.
                         Processing_Row newProcessing = null;
                         var previousProcessing3 = previousProcessing;
                         Transform existingTransform = null;
                         var previousBarRef2 = previousBarRef;
                         var pass = false;
                         var toolingIds = new List<int>(partsDone);
                         var wsId = -1;
                         var wayNum = -1;
                         var wayLevel = -1;
                         var pathStepArray = pathSteps.ToArray();
                         // wsId, wayNum and wayLevel outlive the loop because the pass handling
                         // after it uses the step where the loop stopped.
                         for (var stepIndex = 0; stepIndex < pathStepArray.Length; stepIndex++)
                         {
                             var wayUsi = pathStepArray[stepIndex];
                             wsId = wayUsi.WsId;
                             wayNum = wayUsi.WayNum;
                             wayLevel = wayUsi.WayLevel;
                             var passThrough = wayUsi.PassThrue <= 0;
                             // The first step on a workstation that is not allowed ends the walk,
                             // and later steps of the way are ignored.
                             if (!wsAllowedList.Contains(wsId))
                                 break;

                             var levelAndOrderedColumns = mashes.Where(ljk => ljk.Item1 == wayLevel).Select(ljk =>
                                 (ljk.Item2, ljk.Item3, ljk.Item4, ljk.Item5, ljk.Item6, ljk.Item7)).ToList();
                             var levelToolIds = levelAndOrderedColumns.Select(ljo => ljo.Item1).ToList();
                             // Tools used on these ways but not on this step's level; simulation
                             // hands them to CreateProcess as skipped toolings.
                             var skippedToolIds = tolIds.Except(levelToolIds).ToList();
                             // Skipped tools that the workstation carries in WstoolTable become
                             // (id, 0, 1, 0, false, false), plus the level's first row without a
                             // positive tool. They replace the level's toolings only when the
                             // level has no positive tool id. Example: tolIds {5,7,9}, a level
                             // with only tool -1 and a workstation carrying 7 gives
                             // [(7,0,1,0,false,false), (-1,...)].
                             var wsMachinesToolings = prodDataManager.ProcessProductionData.WstoolTable.Where(wtt => wtt.WS_ID.ToInt32(0) == wsId).Select(wtt => wtt.TOL_ID.ToInt32(0)).Intersect(skippedToolIds).Select(ent => (ent, 0, 1, 0, false, false)).ToList();
                             var mashesIntial = levelAndOrderedColumns.Where(e => e.Item1 <= 0);
                             if (mashesIntial.Any())
                             {
                                 wsMachinesToolings.Add(mashesIntial.First());
                             }

                             if (wsMachinesToolings != null && wsMachinesToolings.Count > 0 && levelAndOrderedColumns.Where(e => e.Item1 > 0).Count() <= 0)
                             {
                                 levelAndOrderedColumns = wsMachinesToolings;
                             }

                             if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                             {
                                 // Current-path mode follows the existing processing on this
                                 // workstation after the previous one. When none is found the
                                 // previous one is kept, so this step adds no transform and no
                                 // count.
                                 newProcessing = currentProduit.FindNextProcessing(previousProcessing3, wsId, out pass);
                                 if (newProcessing == null)
                                 {
                                     newProcessing = previousProcessing3;
                                 }
                                 else
                                 {
                                     var processingToolings0 = prodDataManager.ProcessProductionData.ProcessingToolingTable.SelectDataRows($"PCS_ID = {newProcessing.PCS_ID.ToInt32(0)}");
                                     foreach (var processingTooling in processingToolings0)
                                     {
                                         // The found processing's tool ids are merged into
                                         // toolingIds without duplicates, so later steps and
                                         // offspring calls treat them as done.
                                         if (toolingIds.IndexOf(processingTooling[Processing_Tooling_Cst.TOL_ID].ToInt32(0)) < 0)
                                             toolingIds.Add(processingTooling[Processing_Tooling_Cst.TOL_ID].ToInt32(0));
                                     }
                                 }
                             }
                             else
                             {
                                 // Simulation creates the processing, listing the tools skipped at
                                 // this level; pass comes back through the out argument.
                                 var skipToolings = new List<SkipTooling>();
                                 foreach (var skippedToolId in skippedToolIds)
                                 {
                                     skipToolings.Add(new SkipTooling(skippedToolId, 0));
                                 }
                                 newProcessing = currentProduit.CreateProcess(previousProcessing3, wsId, 1, wayNum, toolingIds, wayLevel, orderQty, out pass, skipToolings, false, true);
                             }

                             // Only a step that yields a different processing from the previous
                             // one produces or reuses a transform.
                             if (newProcessing != previousProcessing3)
                             {
                                 previousProcessing3 = newProcessing;
                                 // A processing without toolings also counts as pass-through, and
                                 // a pass-through step never reports pass.
                                 passThrough |= prodDataManager.GetProcessingToolings4Processing(newProcessing.PCS_ID.ToInt32(0), true).Count() <= 0;
                                 if (passThrough)
                                     pass = false;
                                 var wsCurrent = p.Layout.GetMachineOrUnloadingAreaById(wsId);
                                 if (wsCurrent == null)
                                     throw new Exception("Machine not found, WS_ID: " + wsId.ToString());
                                 // The lookup uses the incoming bar id, machine name, both flags
                                 // and the toolings; a match continues the chain from its first
                                 // output bar instead of adding a duplicate.
                                 existingTransform = b.Transforms.GetExisting(previousBarRef2.BarRefId, wsCurrent.Name, passThrough, pass, levelAndOrderedColumns);
                                 // On pass the loop stops before chaining or counting this step;
                                 // the block after the loop builds the loading transform from the
                                 // current bar.
                                 if (pass)
                                     break;
                                 if (existingTransform != null)
                                 {
                                     previousBarRef2 = existingTransform.OutBars[0];
                                 }
                                 else
                                 {
                                     BarRef nextBarRef = null;
                                     var isLeaf = false;
                                     var isLastStep = pathSteps.Last().Equals(wayUsi);
                                     var nextWsId = -1;
                                     if (stepIndex < pathStepArray.Length - 1)
                                         nextWsId = pathStepArray[stepIndex + 1].WsId;
                                     var nextNotAllowed = !wsAllowedList.Contains(nextWsId);
                                     // A step ends the path when the next step's workstation is
                                     // not allowed. For the last index nextWsId stays -1, which
                                     // counts as not allowed unless -1 is listed. A part ending
                                     // here reuses the leaf bar already registered for its
                                     // PDE_KEY_2.
                                     if (isLastStep | nextNotAllowed)
                                     {
                                         if (currentProduit is ProductionEntity_Part)
                                         {
                                             isLeaf = true;
                                             var part = currentProduit as ProductionEntity_Part;
                                             if (part != null)
                                             {
                                                 nextBarRef = b.LeafBars.GetByPartId(part.PDE_KEY_2.ToString());
                                             }
                                         }
                                     }

                                     if (nextBarRef == null)
                                     {
                                         // Otherwise the current bar is copied under a new marking
                                         // number, with a name built from the call's incoming bar
                                         // id, entity, instance, way and level. The copy is added
                                         // to AllBars and, for a part leaf, also to LeafBars as a
                                         // separate BarRef.
                                         var barCopy = previousBarRef2.InternalBar.Copy(GetMarkingCount().ToString(),
                                             string.Format(SerializationStrings.Bar4U, previousBarRef.BarRefId,
                                                 GetFormatedBarName(currentProduit), previousBarRef2.InternalBar.PeInstance, wayNum, wayLevel));
                                         b.AllBars.Add(barCopy);
                                         nextBarRef = new BarRef(barCopy, false);
                                         if (isLeaf)
                                         {
                                             b.LeafBars.Add(new BarRef(barCopy, false));
                                         }
                                     }

                                     double nombreDePerçages = 0;
                                     double nombreDeCoupes = 0;
                                     double nombreDeCoupages = 0;
                                     double nombreDeMarquages = 0;
                                     double nombreDeTracages = 0;
                                     var processingToolings =
                                         prodDataManager.GetProcessingToolings4Processing(newProcessing.PCS_ID.ToInt32(0), true);
                                     // GetTimes splits the processing's toolings into drilling,
                                     // cutting, coping, marking and scribing times. The machine
                                     // gets all five, the output bar only the first three.
                                     GetTimes(processingToolings, out nombreDePerçages, out nombreDeCoupes, out nombreDeCoupages, out nombreDeMarquages, out nombreDeTracages);
                                     var transformWs = new TransformMachine(wsCurrent);
                                     transformWs.ToolingTime.DrillingTime = nombreDePerçages;
                                     transformWs.ToolingTime.CuttingTime = nombreDeCoupes;
                                     transformWs.ToolingTime.CopingTime = nombreDeCoupages;
                                     transformWs.ToolingTime.MarkingTime = nombreDeMarquages;
                                     transformWs.ToolingTime.ScribingTime = nombreDeTracages;
                                     var done = false;
                                     // done is set only in current-path mode, from the first
                                     // siDataTable row for this processing: WS_CAB_PST at most 0
                                     // means done, and no row leaves it false.
                                     if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                                     {
                                         if (siDataTable != null)
                                         {
                                             var cabottv = siDataTable.Select(
                                                 "PCS_ID_GPU = " + newProcessing.PCS_ID);
                                             if (cabottv.Length > 0)
                                             {
                                                 done = cabottv[0]["WS_CAB_PST"].ToInt32(0) <= 0;
                                             }
                                         }
                                     }

                                     var transform = new Transform(
                                         string.Format(SerializationStrings.Transform4W, transformWs.MachineName,
                                             previousBarRef2.BarRefId, nextBarRef.BarRefId),
                                         previousBarRef2, transformWs, GetProfilCount());
                                     // pass is false here, because a true pass already left the
                                     // loop above.
                                     transform.DidTransform = pass;
                                     transform.PassThrough = passThrough;
                                     transform.Done = done;
                                     transform.Toolings = levelAndOrderedColumns;
                                     transform.Way = wayNum;
                                     transform.Level = wayLevel;
                                     b.Transforms.Add(transform);
                                     nextBarRef.DrillingTime = nombreDePerçages;
                                     nextBarRef.CuttingTime = nombreDeCoupes;
                                     nextBarRef.CopingTime = nombreDeCoupages;
                                     transform.OutBars.Add(nextBarRef);
                                     previousBarRef2 = nextBarRef;
                                 }
                                 // Counts each step that got a new processing without passing,
                                 // whether its transform was new or reused.
                                 countOfChildren++;
                             }
                         }

                         // existingTransform holds the last lookup, so a transform already found
                         // for the passing step means its subtree is not rebuilt.
                         if (pass)
                         {
                             if (existingTransform == null)
                             {
                                 // The current bar's head cut, tail cut and flange option are
                                 // taken from their hidden counterparts at this point.
                                 previousBarRef2.InternalBar.HeadCut = previousBarRef2.InternalBar.HiddenHeadCut;
                                 previousBarRef2.InternalBar.TailCut = previousBarRef2.InternalBar.HiddenTailCut;
                                 previousBarRef2.InternalBar.ProduceOnFlange = previousBarRef2.InternalBar.HiddenProduceOnFlange;
                                 var wsCurrent = p.Layout.GetMachineOrUnloadingAreaById(wsId);
                                 if (wsCurrent == null)
                                     throw new Exception("Machine not found, WS_ID: " + wsId.ToString());
                                 double nombreDePerçages = 0;
                                 double nombreDeCoupes = 0;
                                 double nombreDeCoupages = 0;
                                 double nombreDeMarquages = 0;
                                 double nombreDeTracages = 0;

                                 var processingToolings =
                                     prodDataManager.GetProcessingToolings4Processing(newProcessing.PCS_ID.ToInt32(0), true);
                                 GetTimes(processingToolings, out nombreDePerçages, out nombreDeCoupes, out nombreDeCoupages, out nombreDeMarquages, out nombreDeTracages);
                                 var transformWs = new TransformMachine(wsCurrent);
                                 transformWs.ToolingTime.DrillingTime = nombreDePerçages;
                                 transformWs.ToolingTime.CuttingTime = nombreDeCoupes;
                                 transformWs.ToolingTime.CopingTime = nombreDeCoupages;
                                 transformWs.ToolingTime.MarkingTime = nombreDeMarquages;
                                 transformWs.ToolingTime.ScribingTime = nombreDeTracages;
                                 var done = false;
                                 var cab = false;
                                 if (fabricationJob != null)
                                 {
                                     if (fabricationJob.OnlyCurrentPath)
                                     {
                                         if (siDataTable != null)
                                         {
                                             var cabottv = siDataTable.Select(
                                                 "PCS_ID_GPU = " + newProcessing.PCS_ID);
                                             if (cabottv.Length > 0)
                                             {
                                                 done = cabottv[0]["WS_CAB_PST"].ToInt32(0) <= 0;
                                                 cab = cabottv[0]["TOL_CAB"].ToBoolean(false);
                                             }

                                         }
                                     }
                                 }
                                 // The loading transform goes from the current bar to the Loading
                                 // marker. Its toolings are the level's own rows, not the
                                 // workstation substitutes from the loop. In current-path mode,
                                 // TOL_CAB sets SupportFeedback on its machine.
                                 var systBarRef = new Transform(
                                     string.Format(SerializationStrings.Transform4W, transformWs.MachineName,
                                         previousBarRef2.BarRefId, SerializationStrings.Loading),
                                     previousBarRef2, transformWs, GetProfilCount());
                                 {
                                     systBarRef.Toolings = mashes.Where(mashe => mashe.Item1 == wayLevel).Select(mash => (mash.Item2, mash.Item3, mash.Item4, mash.Item5, mash.Item6, mash.Item7)).ToList();
                                     systBarRef.DidTransform = pass;
                                     systBarRef.Done = done;
                                     if (systBarRef.Machine.InternalMachine != null)
                                     {
                                         systBarRef.Machine.InternalMachine.SupportFeedback = cab;
                                     }
                                     systBarRef.Way = wayNum;
                                     systBarRef.Level = wayLevel;
                                     b.Transforms.Add(systBarRef);
                                 }

                                 // Each offspring entity of the passing processing gets up to
                                 // PeQty instances, each a new output bar of the loading transform
                                 // built further by a recursive call.
                                 var peOffsprings = prodDataManager.GetProcessingOffSpringPEList(newProcessing);
                                 Dictionary<int, Dictionary<int, int>> daywise = null;
                                 for (var index = 0; index < peOffsprings.Count; index++)
                                 {
                                     var peOffspring = peOffsprings[index];
                                     Dictionary<int, int> qFor = null;
                                     if (fabricationJob != null && fabricationJob.OnlyCurrentPath)
                                     {
                                         // In current-path mode, daywise caches per offspring
                                         // PDE_ID a map from way to quantity, summed over that
                                         // entity's actual ways under this processing; offspring
                                         // entries with the same PDE_ID draw from one map.
                                         if (daywise == null) daywise = new Dictionary<int, Dictionary<int, int>>();
                                         if (daywise.ContainsKey(peOffspring.PE.PDE_ID.ToInt32(0)))
                                             qFor = daywise[peOffspring.PE.PDE_ID.ToInt32(0)];
                                         else
                                         {
                                             var actuallyWay1 = peOffspring.PE.GetActuallyWay(newProcessing);
                                             qFor = new Dictionary<int, int>();
                                             foreach (var wayQuantity in actuallyWay1)
                                             {
                                                 if (!qFor.ContainsKey(wayQuantity.Way))
                                                     qFor.Add(wayQuantity.Way, wayQuantity.Quantity);
                                                 else
                                                     qFor[wayQuantity.Way] = qFor[wayQuantity.Way] + wayQuantity.Quantity;
                                             }
                                             daywise.Add(peOffspring.PE.PDE_ID.ToInt32(0), qFor);
                                         }
                                     }

                                     for (var index1 = 0; index1 < peOffspring.PeQty; index1++)
                                     {
                                         
                                         var createIt = true;
                                         HashSet<int> wayLeavesToGets = null;
                                         if (qFor != null)
                                         {
                                             // Each instance takes one unit from the first map
                                             // entry and is limited to that single way. An emptied
                                             // entry is removed, and instances beyond the total
                                             // are not created. Example: {3:2, 4:1} in that order
                                             // with PeQty 4 gives ways 3, 3, 4 and no fourth bar.
                                             createIt = qFor.Count > 0;
                                             if (createIt)
                                             {
                                                 var boToBeCut = qFor.First();
                                                 qFor[boToBeCut.Key] = qFor[boToBeCut.Key] - 1;
                                                 if (qFor[boToBeCut.Key] == 0) qFor.Remove(boToBeCut.Key);
                                                 wayLeavesToGets = new HashSet<int>();
                                                 wayLeavesToGets.Add(boToBeCut.Key);
                                             }
                                         }

                                         if (createIt)
                                         {
                                             // The bar is named from the current bar id, offspring
                                             // entity, instance, way and level. It takes the
                                             // current bar as parent and its profile, plus the
                                             // entity's length, type, keys and the instance;
                                             // weight is the entity's weight times 1000.
                                             var barInstanciated = new Bar(GetMarkingCount().ToString(),
                                                 string.Format(SerializationStrings.Bar4U, previousBarRef2.BarRefId,
                                                     GetFormatedBarName(peOffspring.PE), index1, wayNum, wayLevel), previousBarRef2.BarRefId);
                                             if (p.Parts != null && p.Parts.Count > 0)
                                                 barInstanciated.BarParts.AddRange(GetParts(peOffspring.PE, p));
                                             barInstanciated.Length = peOffspring.PE.Length;
                                             barInstanciated.Weight = peOffspring.PE.Weight * 1000;
                                             barInstanciated.PrfId = previousBarRef2.InternalBar.PrfId;
                                             barInstanciated.PeType = peOffspring.PE.PDE_TYP.ToInt32(0);
                                             barInstanciated.PeKey1 = peOffspring.PE.PDE_KEY_1.ToInt32(0);
                                             barInstanciated.PeKey2 = peOffspring.PE.PDE_KEY_2.ToInt32(0);
                                             barInstanciated.PeInstance = index1;
                                             if (p.Workload)
                                             {
                                                 var instanceIndex = 0;
                                                 // Example: offspring index 1, instance 2 and
                                                 // peInstance 1 give instanceIndex 4; with a negative
                                                 // peInstance it is 3.
                                                 if (peInstance >= 0) instanceIndex = index + index1 + peInstance;
                                                 else instanceIndex = index + index1;
                                                 barInstanciated.Handling = GetFormatedOption(rootProductionEntityBar, peOffspring.PE, instanceIndex);
                                             }

                                             var previousBarRef1 = new BarRef(barInstanciated, false);
                                             systBarRef.OutBars.Add(previousBarRef1);
                                             b.AllBars.Add(barInstanciated);
                                             // The child starts from this step's level,
                                             // workstation and processing, with the accumulated
                                             // tool ids as its done list and this instance's way
                                             // set. A null set, as in simulation, makes the child
                                             // resolve its own ways.
                                             var (cntval, prune) = AddTransFormsIntoBars(p, b, previousBarRef1, orderQty, wayLevel, wsId, false, peOffspring.PE, previousProcessing3, toolingIds, wsAllowedList, wsExcludedList, toolingExcludedList, loadingAreaWsId, rootProductionEntityBar, fabricationJob, index1, wayLeavesToGets, count);
                                             // A pruned child keeps its bar, marks the loading
                                             // transform as pruned and adds nothing to the count.
                                             if (prune)
                                             {
                                                 systBarRef.Prune = true;
                                             }
                                             else if (cntval <= 0)
                                             {
                                                 // A child that built nothing is a leaf. For a part
                                                 // whose leaf bar already exists, the new bar is
                                                 // removed from the outputs and AllBars and the
                                                 // existing leaf is attached instead; otherwise the
                                                 // new bar is registered as a leaf. Either way it
                                                 // counts as one.
                                                 BarRef referencingLeafInDeepsCopy = null;
                                                 if (peOffspring.PE is ProductionEntity_Part part)
                                                 {
                                                     var part1 = peOffspring.PE as ProductionEntity_Part;
                                                     if (part1 != null)
                                                     {
                                                         referencingLeafInDeepsCopy = b.LeafBars.GetByPartId(part1.PDE_KEY_2.ToString());
                                                     }
                                                 }
                                                 if (referencingLeafInDeepsCopy == null)
                                                 {
                                                     b.LeafBars.Add(previousBarRef1);
                                                 }
                                                 else
                                                 {
                                                     systBarRef.OutBars.Remove(previousBarRef1);
                                                     b.AllBars.Remove(barInstanciated);
                                                     systBarRef.OutBars.Add(referencingLeafInDeepsCopy);
                                                     previousBarRef1 = null;
                                                     barInstanciated = null;
                                                 }
                                                 countOfChildren++;
                                             }
                                             else
                                             {
                                                 // A child that built steps adds its own count
                                                 // instead of one.
                                                 countOfChildren += cntval;
                                             }
                                         }
                                     }
                                 }
                             }
                         }
                     }
                 }
             }

             // Simulation mode deletes the processings created for this entity once its transforms
             // are recorded; current-path mode leaves them in place.
             if (fabricationJob == null || !fabricationJob.OnlyCurrentPath)
             {
                 prodDataManager.DeleteProcesses(currentProduit);
             }

             return (countOfChildren,false);
         }
    }
}
