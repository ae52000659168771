/*
 * Keeps the optimize-cutting view in step with plate nesting results. ComparePlateNesting rebuilds
 * a PlateResult from a nesting and checks it against the one serialized in an OptimizeCutting's
 * BAR_LOC, first by cut lines and then by placed items. FillOptimizeCuttingView writes a nesting
 * whose multiplicity is above one into further OptimizeCutting entries found by consecutive
 * BAR_IDT values, reusing or creating them, then empties the child rows of entries past the
 * multiplicity. UpdatePartialQuantity recomputes the used and available counts of the plate offcut
 * linked to a stock row, and FillOptimizeCuttingView calls it for copies that have a stock row and
 * a stock plate.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using NormeLin;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.Plate_Offcut;
    using NormeLin.Plm.PlateNesting;
    using NormeLin.Plm.WsHoleParamset;
    using PartPlateItem = NormeLin.Plm.PlateNesting.PartPlateItem;
    using Jalvavel.Forms.Plm.Plan;
    using System;
    using System.Data;
    using System.Linq;

	#region FormPlateNestingManager --> class
	public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
	{
        /// <summary>
        /// Returns true when the layout built from nest1 matches the layout stored in oc; both
        /// sides are turned into PlateResult objects so they can be compared field by field.
        /// </summary>
        private bool ComparePlateNesting(PlateNesting nest1, OptimizeCutting oc)
        {
            PlateResult result1 = nest1.ToPlateResult(oc);
            // BAR_LOC holds the serialized string that FillOptimizeCuttingView assigns, so this
            // reads back the layout last written for this entry.
            PlateResult result2 = PlateResult.Deserialize(oc.BAR_LOC.ToString());
            // Cut lines are only compared when both results have them and the counts agree;
            // otherwise flag starts false and only the item fallback below can set it.
            bool flag = result1.CutLines != null && result2.CutLines != null && result1.CutLines.Count == result2.CutLines.Count;
            if (flag)
            {
                // Keeping flag in the loop condition lets a point mismatch found in the inner loop
                // also stop the outer loop, because the inner break leaves only the inner loop.
                for (int i = 0; flag && i < result1.CutLines.Count; i++)
                {
                    CutLine cutLine = result1.CutLines[i];
                    CutLine line = result2.CutLines[i];
                    flag = cutLine.Points.Count == line.Points.Count;
                    if (flag)
                    {
                        for (int j = 0; j < cutLine.Points.Count; j++)
                        {
                            CutLinePoint point = cutLine.Points[j];
                            CutLinePoint point2 = line.Points[j];
                            // Cut flags and positions must be exactly equal here, with no
                            // tolerance, unlike the item comparison below.
                            flag = (point.Cut == point2.Cut) && point.Position.Equals(point2.Position);
                            if (!flag)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // The item fallback runs only when the cut lines did not match, at least one side has
            // no cut lines, and both sides hold the same non-zero number of items.
            if (!flag && (result1.CutLines == null || result2.CutLines == null) && ((result1.Items != null && (result1.Items.Count > 0)) && ((result2.Items != null && (result2.Items.Count > 0)) && (result1.Items.Count == result2.Items.Count))))
            {
                // Both lists are sorted with the same comparer so that items at the same index
                // pair up whatever their original order; this reorders the local result lists
                // only.
                result1.Items.Sort(new Comparison<NormeLin.Plm.PlateNesting.PlateItem>(NormeLin.Plm.PlateNesting.PartPlateItemSortHelper.Compare));
                result2.Items.Sort(new Comparison<NormeLin.Plm.PlateNesting.PlateItem>(NormeLin.Plm.PlateNesting.PartPlateItemSortHelper.Compare));
                for (int j = 0; j < result1.Items.Count; j=j+1)
                {
                    // The explicit cast throws InvalidCastException if an item is not a
                    // PartPlateItem.
                    PartPlateItem item = (PartPlateItem) result1.Items[j];
                    PartPlateItem item2 = (PartPlateItem) result2.Items[j];
                    // Angles may differ by up to 0.01, so 90.005 against 90.0 still matches, while
                    // Rotation must be identical.
                    if ((Math.Abs((double) (item.Angle - item2.Angle)) > 0.01) || (item.Rotation != item2.Rotation))
                    {
                        break;
                    }
                    if (Point2D.Distance(item.Position, item2.Position) > 0.01)
                    {
                        break;
                    }
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Copies the result of a multi-plate nesting into the view, one OptimizeCutting entry per
        /// extra plate, and clears entries that the current multiplicity no longer needs.
        /// </summary>
        private void FillOptimizeCuttingView(int headerId, PlateNesting plateNesting, string plateResult, Neststk_Row neststkRow, WsHoleParamset_Table wsHoleParamset)
        {
            OptimizeCutting optimizeCutting;
            //>> MultiPlate
            if (plateNesting.Multiplicity > 1)
            {
                // The lowest BAR_IDT among entries that have one serves as the base; the default
                // of 1 is used only when the list itself is null.
                int baseIdx = this.optimizeCuttingViewTable.OptimizeCuttingList?.Where(oc => ValvoNia.Base.Extensions.ObjectExtensions.IsNotNullOrDbNull(oc.BAR_IDT))?.Min(oc => oc.BAR_IDT.ToInt32(0)) ?? 1;

                // idx starts at 1, so with Multiplicity 3 the entries at base + 1 and base + 2 are
                // filled.
                for (int idx = 1; idx < plateNesting.Multiplicity; idx++)
                {
                    bool reuse = false;

                    optimizeCutting = this.optimizeCuttingViewTable.OptimizeCuttingList.FirstOrDefault(oc => oc.BAR_IDT.ToInt32() == baseIdx + idx);
                    if (optimizeCutting == null)
                    {
                        // When no entry has BAR_IDT base + idx, the one at base + Multiplicity +
                        // idx is taken instead and marked as reused.
                        optimizeCutting = this.optimizeCuttingViewTable.OptimizeCuttingList.FirstOrDefault(oc => oc.BAR_IDT.ToInt32() == baseIdx + plateNesting.Multiplicity + idx);
                        reuse = true;
                    }

                    if (optimizeCutting != null)
                    {
                        // Existing part rows are removed from the front one at a time, each with a
                        // log line, so the entry is refilled from empty.
                        while (optimizeCutting.ChildRows.Count > 0)
                        {
                            Log.WriteLog(LogEventType.INFO, "Delete Part Nest Bar Detail " + optimizeCutting.ChildRows[0].NestDetRow.GetDisplayName(), "", "");

                            optimizeCutting.ChildRows.RemoveAt(0);
                        }
                    }
                    else
                    {
                        //... create from scratch ...
                        optimizeCutting = this.optimizeCuttingViewTable.AddNewOptimizeCutting(neststkRow, false, false, false);
                    }

                    optimizeCutting.SuspendComputing = true;
                    optimizeCutting.WS_ID = headerId;
                    optimizeCutting.BAR_STAGE = (int)plateNesting.Stage;
                    optimizeCutting.BAR_FRONT_WASTE = plateNesting.FrontWaste;
                    optimizeCutting.BAR_TOTAL_WASTE = plateNesting.TotalWaste;
                    optimizeCutting.BAR_LENGTH_USED = plateNesting.UtilLength;
                    // Each entry stands for a single plate; the multiplicity is spread across
                    // separate entries rather than kept as a quantity.
                    optimizeCutting.BAR_QTY = 1;
                    optimizeCutting.BAR_GUID = plateNesting.Name;
                    if (!reuse)
                    {
                        // A reused entry keeps the BAR_IDX it already had.
                        optimizeCutting.BAR_IDX = plateNesting.Index;
                    }

                    foreach (PnNestResult item in plateNesting.NestResults)
                    {
                        Nestdet_Row nestDetRow = nestdetTable.FindPrimaryKey(item.PartKey.ToInt32());
                        if (nestDetRow == null)
                        {
                            // A part key that is not in the Nestdet table is logged and skipped,
                            // so the entry gets the remaining parts only.
                            Log.WriteLog(LogEventType.WARNING, $"PartKey {item.PartKey} Not Found in Nestdet Table while adding Nesting Result.", "", "");
                            continue;
                        }

                        // Integer division splits the part count evenly across plates: Qty 10 with
                        // Multiplicity 3 gives 3 per entry.
                        int qty = item.Qty / plateNesting.Multiplicity;
                        OptimizeCuttingItem newChild = optimizeCutting.AddPart(nestDetRow, -1, qty: qty, isPartSet: item.IsPartSet);
                        if (newChild != null)
                            newChild.BAR_QTY = qty;
                    }
                    optimizeCutting.BAR_LOC = plateResult;
                    // Drill data is attached to this entry's nest bar row through its BAR_ID.
                    PlateNestingHelper.AddNestBarDrill(headerId, wsHoleParamset, plateNesting, optimizeCutting.NestBarRow.BAR_ID.ToInt32(), nestbarToolTable);
                    if (optimizeCutting.NestDorrevikRow != null)
                    {
                        if (plateNesting.StockPlate != null)
                        {
                            this.UpdatePartialQuantity(optimizeCutting.NestDorrevikRow, plateNesting.StockPlate.UsedQuantity);
                        }
                    }
                    optimizeCutting.SuspendManagerUpdating = false;
                }
            }
            //<< MultiPlate

            int optimizeCount = this.optimizeCuttingViewTable.OptimizeCuttingList.Count(oc => oc.NestDorrevikRow.NST_ID.ToInt32(0) == neststkRow.NST_ID.ToInt32(0));
            // Entries linked to the same stock row beyond the current multiplicity are surplus,
            // for example left from an earlier run with more plates.
            if (plateNesting.Multiplicity < optimizeCount)
            {
                int barIdx = this.optimizeCuttingViewTable.OptimizeCuttingList?.Where(oc => ValvoNia.Base.Extensions.ObjectExtensions.IsNotNullOrDbNull(oc.BAR_IDT))?.Min(oc => oc.BAR_IDT.ToInt32(0)) ?? 1;

                for (int idx = plateNesting.Multiplicity; idx < optimizeCount; idx++)
                {
                    optimizeCutting = this.optimizeCuttingViewTable.OptimizeCuttingList.FirstOrDefault(oc => oc.BAR_IDT.ToInt32() == barIdx + idx);
                    if (optimizeCutting != null)
                    {
                        barIdx = optimizeCutting.BAR_IDT.ToInt32();

                        // Surplus entries stay in the list but lose all their part rows.
                        while (optimizeCutting.ChildRows.Count > 0)
                        {
                            Log.WriteLog(LogEventType.INFO, "Delete Part Nest Bar Detail " + optimizeCutting.ChildRows[0].NestDetRow.GetDisplayName(), "", "");

                            optimizeCutting.ChildRows.RemoveAt(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the used and available counts of the plate offcut that the stock row points
        /// to through PLO_ID.
        /// </summary>
        private void UpdatePartialQuantity(Neststk_Row neststkRow, int qty)
        {
            // Nothing changes when there is no offcut table, the table is empty, or the stock row
            // has no PLO_ID.
            if ((plateOffcutTable != null) && (plateOffcutTable.Count() > 0) && ValvoNia.Base.Extensions.ObjectExtensions.IsNotNullOrDbNull(neststkRow.PLO_ID))
            {
                PlateOffcut_Row plateOffcutRow = plateOffcutTable.FirstOrDefault(row => row.PLO_ID.ToInt32(0) == neststkRow.PLO_ID.ToInt32(0));
                if (plateOffcutRow != null)
                {
                    qty = plateOffcutRow.PLO_QTY.ToInt32(0) - neststkRow.NST_QTY.ToInt32(0);

                    // Used quantity is offcut total minus stock quantity plus stock used quantity:
                    // PLO_QTY 10, NST_QTY 4 and NST_USED_QTY 3 give 6 + 3 = 9.
                    plateOffcutRow.PLO_USED_QTY = qty + neststkRow.NST_USED_QTY.ToInt32(0);
                    // Available is clamped at zero, so with PLO_QTY 10 and a used quantity of 11
                    // it becomes 0 instead of -1.
                    plateOffcutRow.AVAILABLE_QTY = Math.Max(0, plateOffcutRow.PLO_QTY.ToInt32(0) - plateOffcutRow.PLO_USED_QTY.ToInt32(0));
                }
            }
        }

    }
	#endregion
}
