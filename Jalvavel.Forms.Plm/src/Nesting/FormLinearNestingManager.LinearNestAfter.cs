/*
 * Applies a finished linear nesting run to the cutting view. For each material it reconciles the
 * existing bars with the plate nestings, rewrites each bar's child parts and beam result, and
 * creates bars for nestings that have no bar yet. First it drops bars whose GUID starts with the
 * material's root name but that no plate nesting names. Matched bars then go through a main pass
 * that trims children and builds the beam result, an update pass over bradavanBarForUpdating that
 * adds or removes parts, and a pass that resumes computing and calls UpdateManager. Any exception
 * cancels the action and is rethrown as OperationCanceledException, and the stock view is rebuilt
 * whenever a stock row was created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.UI;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar.SuperGrid;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using System.Data;
using ValvoNia.Base.Extensions;
using ElnoRa.Graphics;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Processes.Plm;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {

        /// <summary>
        /// Reconciles the bars of optimizeCuttingViewTable with the plate nestings of each
        /// material; dictPath is only passed on to ConvertAmperageToRequired. A null or empty
        /// material list returns before any work, so the closing log line is not written in that
        /// case.
        /// </summary>
        private void LinearNestAfter(List<MaterialData> materialDataList, Dictionary<MaterialData, List<Tuple<int, string>>> dictPath = null)
        {
            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "begin of LinearNestAfter");
            if (materialDataList == null || materialDataList.Count == 0)
                return;

            List<string> barGuids = null;

            // Pruning runs only when the view already holds bars. A bar belongs to a material when
            // its BAR_GUID starts with the material's root name, and it is dropped when no plate
            // nesting of that material has the same Name. When PlateNestings is null, every bar of
            // that material is dropped.
            if (optimizeCuttingViewTable.Count > 0)
            {
                barGuids = new List<string>();

                foreach (var materialData in materialDataList)
                {
                    string rootName = materialData.GetRootName();

                    // ToList takes a snapshot, so removing bars from the view table further down
                    // does not disturb this scan.
                    var flt = optimizeCuttingViewTable.OptimizeCuttingList.Where(o => o.BAR_GUID.ToString().StartsWith(rootName)).ToList();

                    var bradavan = new List<NormeLin.Plm.OptimizeCuttingView.OptimizeCutting>();

                    foreach (NormeLin.Plm.OptimizeCuttingView.OptimizeCutting oc in flt)
                    {
                        //if not exists in nestingResult
                        if (materialData.PlateNestings == null || !materialData.PlateNestings.Exists(o => o.Name == oc.BAR_GUID.ToString()))
                        {
                            // Each GUID is recorded once, even when several bars share it.
                            if (!barGuids.Contains(oc.BAR_GUID.ToString()))
                                barGuids.Add(oc.BAR_GUID.ToString());

                            bradavan.Add(oc);
                        }
                    }

                    // Removal is done after the scan: each collected bar is deleted from
                    // nestbarToolTable by its BAR_ID and from the view table itself.
                    if (bradavan != null && bradavan.Count > 0)
                    {
                        foreach (NormeLin.Plm.OptimizeCuttingView.OptimizeCutting oc in bradavan)
                        {
                            nestbarToolTable.RemoveBar(oc.NestBarRow.BAR_ID.ToInt32());
                            optimizeCuttingViewTable.Remove(oc);
                        }
                    }
                }
            }

            // Declared outside the try so that the finally block can still rebuild the stock view
            // after an exception.
            bool barsAdded = false;

            try
            {
                foreach (var material in materialDataList)
                {
                    // The amperage string is computed before the PlateNestings check, so it is
                    // also worked out for materials that are skipped. It is used only when a plate
                    // nesting has no Amperage of its own.
                    string amp = ConvertAmperageToRequired(material, dictPath);

                    if (material.PlateNestings == null || material.PlateNestings.Count <= 0)
                        continue;

                    // Folder under the temp root, named after the material's root name, that
                    // AddPartToNestingPlan receives for both matched and newly created bars.
                    string rootDir = System.IO.Path.Combine(SolrozoHelper.GetSolrozoTempRootDir(), material.GetRootName());

                    // Work deferred until the main pass is over. Each tuple holds the bar, its
                    // plate nesting, the nest result and the matched child, which is null when no
                    // child matched. Despite its name, the second list holds plate nestings that
                    // have no bar yet; the last loop of this method creates a bar for each of
                    // them.
                    var bradavanBarForUpdating = new List<Tuple<OptimizeCutting, PlateNesting, PnNestResult, OptimizeCuttingItem>>();
                    var bradavanBarForDeleting = new List<PlateNesting>();

                    // Per stock row NST_ID, the total by which NST_QTY was raised for bars whose
                    // Multiplicity exceeds their BAR_QTY. The same amounts are subtracted again
                    // after the main pass.
                    var dictQuantityForStock = new Dictionary<int, int>();  //key=NST_ID, value=quantity

                    // Plate nestings are visited in a fixed order: by Name, then Index, then
                    // BarId. The pass that resumes computing further down uses the same order.
                    foreach (var plateNesting in material.PlateNestings.OrderBy(pn => pn.Name).ThenBy(o => o.Index).ThenBy(p => p.BarId))
                    {
                        // When several bars share the GUID, the one with the lowest BAR_IDT is
                        // used.
                        var optimizeCutting = optimizeCuttingViewTable.OptimizeCuttingList.OrderBy(oc => oc.BAR_GUID.ToString()).ThenBy(oc => oc.BAR_IDT.ToInt32()).FirstOrDefault(oc => oc.BAR_GUID.ToString() == plateNesting.Name);

                        // A nesting with no bar is left for the creation loop at the end of the
                        // method.
                        if (optimizeCutting == null)
                        {
                            bradavanBarForDeleting.Add(plateNesting);
                            continue;
                        }

                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "begin of LinearNestAfter:barinfo=");

                        bool barExist = false;

                        // Fresh beam result for this bar. Length and Remnant come from the plate
                        // nesting's UtilLength and LengthUsed, and the items are rebuilt below.
                        var newBeamResult = new BeamResult()
                        {
                            LinearLocation = 0,
                            Length = plateNesting.UtilLength,
                            Remnant = plateNesting.LengthUsed,
                            Scrap = 0
                        };

                        // Amperage precedence: the plate nesting's own value, then the converted
                        // material value. If both are empty, Amperage is not set.
                        if (!string.IsNullOrEmpty(plateNesting.Amperage))
                            newBeamResult.Amperage = plateNesting.Amperage;
                        else if (!string.IsNullOrEmpty(amp))
                            newBeamResult.Amperage = amp;


                        // Opening scrap marker at location 0. The waste marker at the stock length
                        // is added last, so the part items end up between the two.
                        var scrapItem = new RemainBeamItem() { LinearLocation = 0, RemainType = RemainType.None, IsScrap = true };
                        newBeamResult.Items.Add(scrapItem);

                        // Computing stays suspended through all three passes. It is turned back on
                        // either in the update pass or in the resume pass that follows it.
                        optimizeCutting.SuspendComputing = true;

                        // Difference between the nested multiplicity and the bar's current
                        // quantity. For example, Multiplicity 3 with BAR_QTY 1 gives 2. Any
                        // nonzero value clears all children, so they are rebuilt from the nest
                        // results.
                        int quantityNotUse = plateNesting.Multiplicity - optimizeCutting.BAR_QTY.ToInt32();

                        optimizeCutting.NestBarRow.BAR_NEED_RECALC = 0;

                        if (quantityNotUse != 0)
                        {
                            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "begin of LinearNestAfter:delete this bar's child");
                            while (optimizeCutting.ChildRows.Count > 0)
                            {
                                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "delete this bar's child=" + optimizeCutting.ChildRows[0].NestDetRow.GetDisplayName());
                                optimizeCutting.ChildRows.RemoveAt(0);
                            }
                        }

                        // The stock item is swapped only when the nesting points at a different
                        // NST_ID and its FormatKey equals the NST_FORMAT of the bar's current
                        // stock row. The new row is looked up by FormatIdentifier, and if it is
                        // not found the bar keeps its stock.
                        if (plateNesting.FormatIdentifier != optimizeCutting.NestBarRow.NST_ID.ToString())
                        {
                            //when changing stock to one of remainder
                            if (!string.IsNullOrEmpty(plateNesting.FormatKey))
                                if (plateNesting.FormatKey.Equals(optimizeCutting.NestDorrevikRow.NST_FORMAT.ToString()))
                                {
                                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "when changing stock to one of remainder=");
                                    Neststk_Row nestDorrevik = nestDorrevikTable.FindPrimaryKey(plateNesting.FormatIdentifier.ToInt32());
                                    if (nestDorrevik != null)
                                    {
                                        optimizeCutting.SetStockItem(nestDorrevik);
                                    }
                                }
                        }

                        optimizeCutting.BAR_STAGE = 0;

                        // Registers this nesting's parts in the nesting plan under rootDir. The
                        // bar's lengths and wastes are overwritten right after.
                        AddPartToNestingPlan(rootDir, plateNesting, optimizeCutting, material.KeepSolrozoProgramName);

                        // The program name is taken from MefName only when the material keeps the
                        // program name.
                        if (material.KeepSolrozoProgramName)
                            newBeamResult.ProgramName = plateNesting.MefName;

                        optimizeCutting.NestBarRow.BAR_CHU = plateNesting.LengthUsed;
                        optimizeCutting.BAR_LENGTH_USED = plateNesting.UtilLength;
                        optimizeCutting.BAR_NEED_RECALC = 0;
                        optimizeCutting.BAR_FRONT_WASTE = plateNesting.FrontWaste;
                        optimizeCutting.BAR_TOTAL_WASTE = plateNesting.TotalWaste;

                        // Children to drop are collected first and removed afterwards, so
                        // ChildRows is not changed while it is being enumerated. A child is
                        // dropped when its NED_ID matches no PartKey in the nest results.
                        List<OptimizeCuttingItem> bradavanItmToDel = new List<OptimizeCuttingItem>();

                        foreach (var item in optimizeCutting.ChildRows)
                        {
                            // With null NestResults every child is removed, and the loops that
                            // follow treat NestResults as empty.
                            var search = plateNesting.NestResults?.Find(itm => itm.PartKey == item.NED_ID.ToString());
                            if (search == null)
                                bradavanItmToDel.Add(item);
                        }
                        if (bradavanItmToDel.Count > 0)
                        {
                            foreach (var itemToDel in bradavanItmToDel)
                            {
                                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "delete this item:frot" + itemToDel.NestDetRow.GetDisplayName());
                                optimizeCutting.ChildRows.Remove(itemToDel);
                            }
                        }

                        foreach (var result in plateNesting.NestResults ?? Enumerable.Empty<PnNestResult>())
                        {
                            // Here children are matched by PCE_ID and NED_POSITION against PartKey
                            // and PartPosition, not by NED_ID as in the removal loop above.
                            var oci = optimizeCutting.ChildRows.FirstOrDefault(p => p.NestDetRow.PCE_ID.ToInt32() == result.PartKey.ToInt32() && p.NestDetRow.NED_POSITION.ToInt32() == result.PartPosition.ToInt32());

                            // Part Set
                            if (oci == null)
                            {
                                // A part in the nest result with no child on the bar is queued
                                // with a null child, so the update pass adds it as a new part.
                                barExist = true;

                                bradavanBarForUpdating.Add(Tuple.Create(optimizeCutting, plateNesting, result, oci));

                                continue;
                            }

                            // Planned quantity is the sum of the matching children's Quantity,
                            // multiplied by the matched child's BAR_QTY. For example, two children
                            // of quantity 1 with BAR_QTY 2 give 4.
                            int qtyPlan = optimizeCutting.ChildRows.Where(o => o.NestDetRow.PCE_ID.ToInt32() == result.PartKey.ToInt32() && o.NestDetRow.NED_POSITION.ToInt32() == result.PartPosition.ToInt32()).Sum(p => p.Quantity);
                            qtyPlan *= oci.BAR_QTY.ToInt32();

                            // Integer division spreads the total over the bar's multiplicity. For
                            // example, Qty 6 with Multiplicity 2 gives 3.
                            int qtyNest = result.Qty / plateNesting.Multiplicity;

                            // For items with a KEYDI_ID while the view has a DtFabdetGuid, the raw
                            // result Qty is compared with the number of children whose NED_ID
                            // equals PartKey. More queues the bar to add parts, equal leaves it as
                            // is, and fewer queues it at the front to remove parts.
                            if (oci.NestItemRow.KEYDI_ID != DBNull.Value)
                            {
                                if (oci.OptimizeCuttingViewTable.DtFabdetGuid != null)
                                {
                                    Nestdet.Nestdet_Row nestdet = nestdetTable.FindPrimaryKey(result.PartKey.ToInt32());
                                    if (nestdet == null)
                                    {
                                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("Row in nestdet is missing id={0}", result.PartKey));
                                        continue;
                                    }

                                    // For example, Qty 4 against 3 such children queues the bar,
                                    // and the update pass later adds 4 minus 3, which is 1, part.
                                    if (result.Qty > optimizeCutting.ChildRows.Count(p => p.NED_ID.ToString() == result.PartKey))
                                    {
                                        barExist = true;
                                        bradavanBarForUpdating.Add(Tuple.Create(optimizeCutting, plateNesting, result, oci));
                                        continue;
                                    }

                                    if (result.Qty >= optimizeCutting.ChildRows.Count(p => p.NED_ID.ToString() == result.PartKey))
                                        continue;

                                    barExist = true;

                                    //put barForUpdating in 1st position of the list
                                    //because if you begin with quantity reduction
                                    //plateNesting.NestResults is not empty and barForUpdating is in target sub folder
                                    bradavanBarForUpdating.Insert(0, Tuple.Create(optimizeCutting, plateNesting, result, oci));
                                    continue;
                                }
                            }

                            //plan without that quantity
                            if (qtyNest < qtyPlan)
                            {
                                // Surplus children are removed from the end of the list for that
                                // PCE_ID and position, with one removal per unit of difference. For example,
                                // plan 5 and nest 3 removes 2.
                                for (int i = qtyPlan - qtyNest; i > 0; i--)
                                {
                                    var oci0 = optimizeCutting.ChildRows.Where(p => p.NestDetRow.PCE_ID.ToInt32() == result.PartKey.ToInt32() && p.NestDetRow.NED_POSITION.ToInt32() == result.PartPosition.ToInt32()).LastOrDefault();
                                    if (oci0 != null)
                                        optimizeCutting.ChildRows.Remove(oci0);
                                }
                            }
                            else if (qtyNest > qtyPlan)
                            {
                                // A shortfall is deferred to the update pass, which adds parts and
                                // then sets the child's BAR_QTY to the nested quantity.
                                barExist = true;

                                bradavanBarForUpdating.Add(Tuple.Create(optimizeCutting, plateNesting, result, oci));
                            }
                        }

                        // The stock row is raised only when the extra bars would push its used
                        // count past NST_QTY. For example, NST_QTY 4, used 3 and extra 2 gives 5,
                        // which is more than 4, so NST_QTY becomes 6. The 2 is recorded and
                        // subtracted again after the main pass.
                        if (quantityNotUse > 0 &&
                            optimizeCutting.NestDorrevikRow.NST_USED_QTY.ToInt32() + quantityNotUse > optimizeCutting.NestDorrevikRow.NST_QTY.ToInt32())
                        {
                            optimizeCutting.NestDorrevikRow.NST_QTY = optimizeCutting.NestDorrevikRow.NST_QTY.ToInt32() + quantityNotUse;

                            var idx = optimizeCutting.NestDorrevikRow.NST_ID.ToInt32();

                            if (dictQuantityForStock.ContainsKey(idx))
                                dictQuantityForStock[idx] += quantityNotUse;
                            else
                                dictQuantityForStock.Add(idx, quantityNotUse);
                        }

                        // A bar with nothing queued resumes manager updating now. A queued bar
                        // resumes it only after the update pass.
                        if (!barExist)
                        {
                            optimizeCutting.SuspendManagerUpdating = false;
                        }

                        // Builds one beam item per placed part from the plate nesting's positions.
                        // A position matches a result on PartName, PartId and a Quantity equal to
                        // the result's total Qty.
                        foreach (var r in plateNesting.NestResults ?? Enumerable.Empty<PnNestResult>())
                        {
                            // qt is the count of this part per bar. The earlier comparisons used
                            // the same division.
                            int qt = r.Qty / plateNesting.Multiplicity;

                            Nestdet.Nestdet_Row nestdet = nestdetTable.FindPrimaryKey(r.PartKey.ToInt32());

                            if (nestdet == null)
                            {
                                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("Row in nestdet is missing id={0}", r.PartKey));
                                continue;
                            }

                            // A single part takes the first matching position and attaches it to
                            // the first child whose NED_ID equals PartKey.
                            if (qt == 1)
                            {
                                // An empty list places no item.
                                var _bradavan = plateNesting.Positions?.Where(p => p.PartName == r.PartName && p.PartId == r.PartKey.ToInt32() && p.Quantity == r.Qty).ToList();

                                if (_bradavan != null && _bradavan.Count > 0)
                                {
                                    foreach (var item in optimizeCutting.ChildRows)
                                    {
                                        if (item.NED_ID.ToString() == r.PartKey)
                                        {
                                            BeamItem newScrapItem = GetBeamItem(_bradavan[0], item);
                                            newBeamResult.Items.Add(newScrapItem);
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Several parts walk the children of this NED_ID and take the
                                // positions in order. A position is used only if nestdetTable has
                                // a row with the same PCE_ID whose NED_INDEX equals the position's
                                // PartIndex; otherwise idx stays put and the next child tries the
                                // same position.
                                List<PnPosition> positions = null;

                                positions = plateNesting.Positions?.Where(p => p.PartName == r.PartName && p.PartId == r.PartKey.ToInt32() && p.Quantity == r.Qty).ToList();

                                if (positions != null)
                                {
                                    int pceId = nestdet.PCE_ID.ToInt32();

                                    int idx = 0;

                                    foreach (var item in optimizeCutting.ChildRows)
                                    {
                                        if (item.NED_ID.ToString() == r.PartKey)
                                        {
                                            if (idx < positions.Count && nestdetTable.FirstOrDefault(p => p.PCE_ID.ToInt32() == pceId && p.NED_INDEX.ToInt32() == positions[idx].PartIndex) != null)
                                            {
                                                BeamItem newScrapItem = GetBeamItem(positions[idx], item);
                                                newBeamResult.Items.Add(newScrapItem);
                                                idx++;
                                            }

                                            // Stops once qt items are placed. With fewer valid
                                            // positions, fewer items are added.
                                            if (idx == qt)
                                                break;
                                        }
                                    }
                                }
                            }
                        }


                        // Closing waste marker at the stock plate's length. The update pass relies
                        // on it being the last item.
                        var rbi = new RemainBeamItem() { LinearLocation = plateNesting.StockPlate.Length, RemainType = RemainType.Waste, IsScrap=false };
                        newBeamResult.Items.Add(rbi);

                        // The result is stored on the bar row before RefreshScrap runs.
                        optimizeCutting.NestBarRow.SetNestingResult(newBeamResult);
                        optimizeCutting.RefreshScrap();
                    }

                    // Undoes the temporary stock raises of the main pass, one subtraction per
                    // stock row, using the totals collected in dictQuantityForStock.
                    if (dictQuantityForStock.Count > 0)
                    {
                        foreach (var kv in dictQuantityForStock)
                        {
                            Neststk_Row dorrevik = optimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(kv.Key);
                            if (dorrevik != null)
                                dorrevik.NST_QTY = dorrevik.NST_QTY.ToInt32() - kv.Value;
                        }
                    }

                    // The update pass runs after every bar of the material has had its main pass,
                    // and entries are handled in list order, so quantity reductions inserted at
                    // the front run first.
                    if (bradavanBarForUpdating != null && bradavanBarForUpdating.Count > 0)
                    {
                        foreach (var barForUpdating in bradavanBarForUpdating)
                        {
                            var ocBar = barForUpdating.Item1;
                            ocBar.SuspendComputing = true;
                            var pnBar = barForUpdating.Item2;
                            var nestResult = barForUpdating.Item3;
                            var ociBar = barForUpdating.Item4;
                            // The stored beam result is edited in place. The trailing waste marker
                            // is taken off here and appended again at the end, so new part items
                            // land before it.
                            var beamResult = ocBar.NestBarRow.GetNestingResult();
                            var lastItem = beamResult.Items.Last();
                            beamResult.Items.Remove(lastItem);
                            // Per-bar quantity of this part, for example Qty 6 with Multiplicity 2
                            // gives 3.
                            int qty = nestResult.Qty / pnBar.Multiplicity;
                            bool fabdet = false;

                            // In the fabdet case the matched child is discarded so the add or
                            // remove path below runs, and the quantity is counted against the
                            // existing children.
                            if (ociBar != null && ociBar.NestItemRow.KEYDI_ID != DBNull.Value)
                            {
                                if (ociBar.OptimizeCuttingViewTable.DtFabdetGuid != null)
                                {
                                    fabdet = true;
                                    ociBar = null;
                                }
                            }

                            if (ociBar == null)
                            {
                                Nestdet.Nestdet_Row nestdet = nestdetTable.FindPrimaryKey(nestResult.PartKey.ToInt32());
                                if (nestdet == null)
                                {
                                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("Row in nestdet is missing id={0}", nestResult.PartKey));
                                    continue;
                                }

                                // Only the difference is kept. For example, qty 5 with 3 children
                                // having this NED_ID gives 2 to add, and qty 2 with 3 such
                                // children gives -1.
                                if (fabdet)
                                    qty -= ocBar.ChildRows.Count(p => p.NED_ID.ToString() == nestResult.PartKey);

                                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "add part=" + nestdet.GetDisplayName());

                                if (qty > 0)
                                {
                                    if (qty == 1)
                                    {
                                        // A single part is added as one item with index -1 and
                                        // carries the quantity itself. Its direction and angle
                                        // come from the first matching position.
                                        OptimizeCuttingItem oci = ocBar.AddPart(nestdet, -1, Core.Base.Enums.Flange.HP, qty, nestResult.IsPartSet);

                                        if (pnBar.Positions != null)
                                        {
                                            var positions = pnBar.Positions.Where(p => p.PartName == nestResult.PartName && p.PartId == nestResult.PartKey.ToInt32() && p.Quantity == nestResult.Qty).ToList();

                                            if (positions != null && positions.Count > 0)
                                            {
                                                oci.ITM_RET = (int)GetDirRet(positions[0]);
                                                oci.ITM_ANGLE = positions[0].Angle;

                                                // No beam item is added when no position matched.
                                                BeamItem newItem = GetBeamItem(positions[0], oci);
                                                beamResult.Items.Add(newItem);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        var positions = pnBar.Positions?.Where(p => p.PartName == nestResult.PartName && p.PartId == nestResult.PartKey.ToInt32() && p.Quantity == nestResult.Qty).ToList();

                                        int pceId = nestdet.PCE_ID.ToInt32();

                                        // Several parts are added one at a time with quantity 1
                                        // and index i. Only those with a matching position receive
                                        // a direction, an angle and a beam item.
                                        for (int i = 0; i < qty; i++)
                                        {
                                            // Each iteration picks the nestdet row with this PCE_ID
                                            // and the position's index, else the first row with this PCE_ID.
                                            var nestdet0 = (positions != null && i < positions.Count ? nestdetTable.FirstOrDefault(p => p.PCE_ID.ToInt32() == pceId && p.NED_INDEX.ToInt32() == positions[i].PartIndex) : null) ?? nestdetTable.FirstOrDefault(p => p.PCE_ID.ToInt32() == pceId);

                                            if (nestdet0 != null)
                                            {
                                                OptimizeCuttingItem oci = ocBar.AddPart(nestdet0, i, Core.Base.Enums.Flange.HP, 1, nestResult.IsPartSet);

                                                if (oci != null && positions != null && i < positions.Count)
                                                {
                                                    oci.ITM_RET = (int)GetDirRet(positions[i]);
                                                    oci.ITM_ANGLE = positions[i].Angle;

                                                    BeamItem newItem = GetBeamItem(positions[i], oci);
                                                    beamResult.Items.Add(newItem);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (qty < 0)
                                {
                                    // A negative qty is handled here. The names of the child
                                    // stored in the tuple identify which children to remove: one
                                    // matching child per unit, so -2 removes up to two.
                                    string comName = barForUpdating.Item4.COM_NAM.ToString();
                                    string dwgName = barForUpdating.Item4.DWG_NAM.ToString();
                                    string assName = barForUpdating.Item4.ASS_NAM.ToString();
                                    string pceName = barForUpdating.Item4.PCE_NAM.ToString();

                                    for (int i = qty; i < 0; i++)
                                    {
                                        ociBar = ocBar.ChildRows.FirstOrDefault(p => p.COM_NAM.ToString() == comName && p.DWG_NAM.ToString() == dwgName && p.ASS_NAM.ToString() == assName && p.PCE_NAM.ToString() == pceName);

                                        if (ociBar != null)
                                        {
                                            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "delete this item:frot" + ociBar.NestDetRow.GetDisplayName());
                                            ocBar.ChildRows.Remove(ociBar);
                                        }
                                    }
                                }
                            }

                            // For a matched child outside the fabdet case, its BAR_QTY is set to
                            // the nested per-bar quantity.
                            if (ociBar != null && !fabdet)
                                ociBar.BAR_QTY = qty;

                            // The waste marker goes back on as the last item before the result is
                            // stored and scrap is recomputed.
                            beamResult.Items.Add(lastItem);
                            ocBar.NestBarRow.SetNestingResult(beamResult);
                            ocBar.RefreshScrap();
                            // Computing is resumed and the manager updated right after each entry.
                            // A bar queued several times goes through this once per entry.
                            ocBar.SuspendComputing = false;
                            ocBar.UpdateManager();
                        }

                        // Manager updating is resumed only after every queued change of the
                        // material has been applied.
                        foreach (var barForUpdating in bradavanBarForUpdating)
                        {
                            var ocBar = barForUpdating.Item1;

                            if (ocBar.SuspendManagerUpdating)
                            {
                                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "resume manager updating bar=" + ocBar.BAR_IDT.ToInt32().ToString());
                                ocBar.SuspendManagerUpdating = false;
                            }
                        }
                    }

                    // Resume pass: every matched bar leaves the suspended state set in the main
                    // pass and updates its manager, including bars that had nothing queued.
                    foreach (var plateNesting in material.PlateNestings.OrderBy(pn => pn.Name).ThenBy(o => o.Index).ThenBy(p => p.BarId))
                    {
                        if (!bradavanBarForDeleting.Contains(plateNesting))
                        {
                            var optimizeCutting = optimizeCuttingViewTable.OptimizeCuttingList.OrderBy(oc => oc.BAR_GUID.ToString()).ThenBy(oc => oc.BAR_IDT.ToInt32()).FirstOrDefault(oc => oc.BAR_GUID.ToString() == plateNesting.Name);

                            if (optimizeCutting != null)
                            {
                                optimizeCutting.SuspendComputing = false;
                                optimizeCutting.UpdateManager();
                            }
                        }
                    }

                    // Creates a bar for each plate nesting that had no bar. A nesting with no nest
                    // results is skipped.
                    foreach (var plateNesting in bradavanBarForDeleting)
                    {
                        if (plateNesting.NestResults == null || plateNesting.NestResults.Count <= 0)
                            continue;

                        Neststk_Row nestDorrevik = null;

                        // A negative FormatIdentifier makes the stock row match on profile and
                        // material. An existing row gains one in NST_QTY, and otherwise a row
                        // commented as "Supply" is created.
                        if (plateNesting.FormatIdentifier.ToInt32() < 0)
                        {
                            var approPlate = plateNesting.StockPlate;
                            if (approPlate == null)
                                continue;

                            nestDorrevik = nestDorrevikTable.FirstOrDefault(s => s.PRF_ID.ToInt32() == approPlate.ProfileId.ToInt32() && s.MAT_ID.ToInt32() == approPlate.MaterialId.ToInt32());

                            if (nestDorrevik == null)
                            {
                                nestDorrevik = CreateNestDorrevik(approPlate);
                                nestDorrevik.NST_CMT1 = Core.Base.Traduction.TradWord("Supply");
                                nestDorrevik.PRF_ID = approPlate.ProfileId;
                                nestDorrevik.MAT_ID = approPlate.MaterialId;
                                barsAdded = true;
                            }
                            else
                                nestDorrevik.NST_QTY = nestDorrevik.NST_QTY.ToInt32() + 1;
                        }
                        else
                        {
                            // Otherwise the stock row is found by primary key, then by NST_FORMAT.
                            // If neither is found, a row commented as "Remnant" is created.
                            nestDorrevik = nestDorrevikTable.FindPrimaryKey(plateNesting.FormatIdentifier.ToInt32());

                            if (nestDorrevik == null)
                                nestDorrevik = nestDorrevikTable.FirstOrDefault(s => s.NST_FORMAT.ToString() == plateNesting.FormatKey);

                            if (nestDorrevik == null)
                            {
                                nestDorrevik = CreateNestDorrevik(plateNesting.StockPlate);
                                nestDorrevik.NST_CMT1 = Core.Base.Traduction.TradWord("Remnant");
                                // The second comment falls back to a used count such as "Used 2/5"
                                // when the stock plate has no Comment2.
                                nestDorrevik.NST_CMT2 = string.IsNullOrWhiteSpace(plateNesting.StockPlate.Comment2)
                                    ? Core.Base.Traduction.TradWord("Used") + string.Format(" {0}/{1}", plateNesting.StockPlate.UsedQuantity, plateNesting.StockPlate.Quantity)
                                    : plateNesting.StockPlate.Comment2;
                                nestDorrevik.NST_CMT3 = plateNesting.FormatIdentifier;

                                // A material id of 0 is filled from the material being processed.
                                if (nestDorrevik != null && nestDorrevik.MAT_ID.ToInt32() == 0)
                                    nestDorrevik.MAT_ID = material.MaterialId;

                                // A profile id of 0 is logged and then taken from the first part
                                // in the material's NestParts, which also sets the stock type.
                                if (nestDorrevik != null && nestDorrevik.PRF_ID.ToInt32() == 0)
                                {
                                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("Profile missing in stock id={0}", nestDorrevik.NST_ID));
                                    NormeLin.Plm.Part.Part_Table parts = NormeLin.Plm.Part.Part_Factory.GetById(material.NestParts[0].PartId, false, false, false, null);
                                    if (parts != null && parts.Count > 0)
                                    {
                                        nestDorrevik.PRF_ID = parts[0].PRF_ID;
                                        nestDorrevik.NST_TYP = Core.Base.Enums.StockType.Stock;
                                    }
                                }

                                barsAdded = true;
                            }
                            else if (nestDorrevik.NST_QTY.ToInt32() < plateNesting.UsedQuantity)
                                nestDorrevik.NST_QTY = plateNesting.UsedQuantity;

                            nestDorrevik.NST_FORMAT = plateNesting.FormatKey;
                        }

                        if (nestDorrevik == null)
                            continue;

                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "add new bar");

                        // The new bar stays suspended while its fields, parts and beam result are
                        // filled in, and is resumed at the end of this iteration.
                        var newBar = optimizeCuttingViewTable.AddNewOptimizeCutting(nestDorrevik, false, false, false);
                        newBar.SuspendComputing = true;
                        newBar.WS_ID = material.WsId;
                        newBar.BAR_GUID = plateNesting.Name;
                        newBar.BAR_QTY = plateNesting.Multiplicity;
                        newBar.BAR_STAGE = 0;
                        newBar.BAR_TEC = 0;
                        AddPartToNestingPlan(rootDir, plateNesting, newBar, material.KeepSolrozoProgramName);
                        newBar.NestBarRow.BAR_CHU = plateNesting.LengthUsed;
                        newBar.BAR_FRONT_WASTE = plateNesting.FrontWaste;
                        newBar.BAR_TOTAL_WASTE = plateNesting.TotalWaste;
                        newBar.BAR_LENGTH_USED = plateNesting.UtilLength;
                        newBar.BAR_IDX = plateNesting.Index;
                        // A material Amperage of -1 leaves BAR_AMP unchanged.
                        if (material.Amperage != -1)
                            newBar.BAR_AMP = material.Amperage;

                        // The beam result is built the same way as for matched bars: amperage
                        // precedence, an opening scrap marker, part items and a closing waste
                        // marker.
                        var beamResult = new BeamResult()
                        {
                            LinearLocation = 0,
                            Length = plateNesting.UtilLength,
                            Remnant = plateNesting.LengthUsed,
                            Scrap = 0
                        };

                        if (!string.IsNullOrEmpty(plateNesting.Amperage))
                            beamResult.Amperage = plateNesting.Amperage;
                        else if (!string.IsNullOrEmpty(amp))
                            beamResult.Amperage = amp;

                        var scrapItem = new RemainBeamItem() { LinearLocation = 0, RemainType = RemainType.None, IsScrap = true };
                        beamResult.Items.Add(scrapItem);

                        // NestResults is not null here because of the check at the top of this
                        // loop.
                        foreach (var result in plateNesting.NestResults)
                        {
                            // Per-bar count of the part, for example Qty 4 with Multiplicity 2
                            // gives 2.
                            int qt = result.Qty / plateNesting.Multiplicity;

                            Nestdet.Nestdet_Row nestdet = nestdetTable.FindPrimaryKey(result.PartKey.ToInt32());

                            if (nestdet == null)
                            {
                                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Error, string.Format("Row in nestdet is missing id={0}", result.PartKey));
                                continue;
                            }

                            nestdet.DisableBreakCalc();

                            // One part is added with index -1 and quantity qt. Several parts are
                            // added one by one with quantity 1, as in the update pass.
                            if (qt == 1)
                            {
                                OptimizeCuttingItem oci = newBar.AddPart(nestdet, -1, Core.Base.Enums.Flange.HP, qt, result.IsPartSet);

                                if (plateNesting.Positions != null)
                                {
                                    var positions = plateNesting.Positions.Where(p => p.PartName == result.PartName && p.PartId == result.PartKey.ToInt32() && p.Quantity == result.Qty).ToList();

                                    if (positions != null && positions.Count > 0)
                                    {
                                        oci.ITM_RET = (int)GetDirRet(positions[0]);
                                        oci.ITM_ANGLE = positions[0].Angle;

                                        // Same as above: no beam item when no position matches.
                                        BeamItem newItem = GetBeamItem(positions[0], oci);
                                        beamResult.Items.Add(newItem);
                                    }
                                }
                            }
                            else
                            {
                                var positions = plateNesting.Positions?.Where(p => p.PartName == result.PartName && p.PartId == result.PartKey.ToInt32() && p.Quantity == result.Qty).ToList();

                                int pceId = nestdet.PCE_ID.ToInt32();

                                for (int i = 0; i < qt; i++)
                                {
                                    // Picks the nestdet row whose NED_INDEX matches the position,
                                    // else the first row with this PCE_ID.
                                    var nestdet0 = (positions != null && i < positions.Count ? nestdetTable.FirstOrDefault(p => p.PCE_ID.ToInt32() == pceId && p.NED_INDEX.ToInt32() == positions[i].PartIndex) : null) ?? nestdetTable.FirstOrDefault(p => p.PCE_ID.ToInt32() == pceId);

                                    if (nestdet0 != null)
                                    {
                                        OptimizeCuttingItem oci = newBar.AddPart(nestdet0, i, Core.Base.Enums.Flange.HP, 1, result.IsPartSet);

                                        if (oci != null && positions != null && i < positions.Count)
                                        {
                                            oci.ITM_RET = (int)GetDirRet(positions[i]);
                                            oci.ITM_ANGLE = positions[i].Angle;

                                            BeamItem newItem = GetBeamItem(positions[i], oci);
                                            beamResult.Items.Add(newItem);
                                        }
                                    }
                                }
                            }
                        }

                        var rbi = new RemainBeamItem() { LinearLocation = plateNesting.StockPlate.Length, RemainType = RemainType.Waste, IsScrap = false };
                        beamResult.Items.Add(rbi);

                        newBar.NestBarRow.SetNestingResult(beamResult);
                        newBar.RefreshScrap();
                        newBar.SuspendComputing = false;
                        newBar.UpdateManager();

                        // The path finder button follows the current selection. It is enabled only
                        // when the form is not read-only, the selected bar is cut to length and
                        // IsVupathConnected returns true.
                        if (selectedOptimizeCutting != null)
                        {
                            Form.btnPathFinderTube.Enabled = !isReadOnly && selectedOptimizeCutting.IsCutToLength && IsVupathConnected();
                        }
                        else
                            Form.btnPathFinderTube.Enabled = false;
                    }
                }

                // After all materials are processed, the preview panel refreshes through
                // UpdateTvOutils, but only when it shows a bar row.
                if (currentNestingPreviewPanel.NestingBarRow != null)
                {
                    currentNestingPreviewPanel.UpdateTvOutils();
                }
            }
            catch (NormeLin.Plm.PlateOffcutInUseException)
            {
                Action_Cancel();
                throw new OperationCanceledException();
            }
            catch (Exception ex)
            {
                // Any other exception is shown to the user before the action is cancelled.
                ElnoRa.MessageBox.Show(ex);
                Action_Cancel();
                throw new OperationCanceledException();
            }
            finally
            {
                // Runs on success and on failure, so stock rows created before an exception still
                // show up in the stock view.
                if (barsAdded)
                {
                    stockViewTable.BuildTable(false);
                }
            }

            if (barGuids != null && barGuids.Count > 0)
            {
                bool equaled = false;

                foreach (var materialData in materialDataList)
                {
                    if (materialData.PlateNestings != null)
                        foreach (var pn in materialData.PlateNestings)
                        {
                            if (barGuids.Contains(pn.Name))
                                barGuids.Remove(pn.Name);

                            if (barGuids.Count == 0)
                            {
                                equaled = true;
                                break;
                            }
                        }

                    if (equaled)
                        break;
                }
            }

            ValvoNia.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Information, "end of LinearNestAfter");
        }

    }
}
