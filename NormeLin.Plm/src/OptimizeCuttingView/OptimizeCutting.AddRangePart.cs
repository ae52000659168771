/*
 * Turns nesting-detail rows into nest-item rows and child items on this bar, and works out how
 * many times the bar can still be nested. AddRangePart builds NestItem_Row records, can split a
 * quantity across rows of the DtFabdetGuid table, puts each wrapped item into a flange list and
 * into childRows, and adds the usage to the source row's QTY_USE. CanAddNestDetRow and
 * GetMaxNestingQuantity both compare NED_QTY minus QTY_USE with BAR_QTY. UpdateOrderItem sorts
 * before it recomputes the length. GetStringCam joins the BuildFrom text with the CCam entries it
 * collects.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Math = System.Math;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting
    {
        #region LinearNestingBarRow Members

        /// <summary>
        /// Returns an array the same length as the input. Null or rejected entries stay null there.
        /// When one entry yields several rows, its slot keeps only the last item.
        /// </summary>
        public OptimizeCuttingItem[] AddRangePart(Nestdet_Row[] nestDetRowList, int index = -1, Flange flange = Flange.Web, int qty = -1, bool isPartSet = false)
        {
            // A cut-to-length bar accepts parts only while it has no children.
            if (IsCutToLength && childRows.Count > 0)
                throw new InvalidOperationException();
            // With the default index, items go to the end of the flange list picked by flange.
            if (index == -1)
            {
                if (flange == Flange.Web)
                    index = childRowsAileSup.Count;
                else
                    index = childRowsAileInf.Count;
            }

            // The table's primary key is cleared while rows are added. The finally block puts it
            // back even when an exception escapes.
            var tempKey = OptimizeCuttingViewTable.NestItemTable.GetTable().PrimaryKey;
            OptimizeCuttingViewTable.NestItemTable.GetTable().PrimaryKey = null;

            try
            {
                var list = new OptimizeCuttingItem[nestDetRowList.Length];
                for (var i = 0; i < nestDetRowList.Length; i++)
                {
                    // isPartSet or flag21 bypasses the remaining-quantity check.
                    if (nestDetRowList[i] != null && (isPartSet || flag21 || CanAddNestDetRow(nestDetRowList[i])))
                    {
                        // A negative qty means one unit. A qty of 0 skips the loop, so no row is
                        // created for that entry.
                        var q = qty >= 0 ? qty : 1;
                        // Without the fabdet branch, f stays equal to q and one pass uses up the
                        // whole quantity. With it, each pass may be capped by one fabdet row. For
                        // example, q=5 against a row with 3 remaining gives a row of 3, then a
                        // second pass for 2.
                        while (q > 0)
                        {
                            var newNestItemRow = new NestItem_Row(OptimizeCuttingViewTable.NestItemTable.GetTable());
                            newNestItemRow.NED_PRIORITY = nestDetRowList[i].NED_PRIORITY;
                            newNestItemRow.BAR_ID = nestBarRow.BAR_ID;
                            newNestItemRow.NED_ID = nestDetRowList[i].NED_ID;
                            // ITM_ORD is one-based and taken from the child count before
                            // insertion.
                            newNestItemRow.ITM_ORD = childRows.Count + 1;
                            newNestItemRow.PCE_REV = nestDetRowList[i].PCE_REV;
                            if (optimizeCuttingViewTable.NestingRow != null)
                                newNestItemRow.ITM_REV = optimizeCuttingViewTable.NestingRow.NES_NB_REV;
                            newNestItemRow.ITM_SUP = (int)flange;
                            // BAR_R90 falls back to false. Each symmetry flag is true only when
                            // its value converts to 1.
                            newNestItemRow.UpdateRet(nestDetRowList[i].SymetrieNotForced(BAR_R90.ToBoolean(false), NestingType.Profile, null),
                                nestDetRowList[i].GetSymX(BAR_R90.ToBoolean(false), null).ToInt32(0) == 1,
                                nestDetRowList[i].GetSymY(BAR_R90.ToBoolean(false), null).ToInt32(0) == 1,
                                nestDetRowList[i].GetSymXY(BAR_R90.ToBoolean(false), null).ToInt32(0) == 1);
                            newNestItemRow.PCE_ID = nestDetRowList[i].PCE_ID;
                            // f is the quantity this pass assigns. If no allocation applies, it
                            // keeps q.
                            var f = q;

                            if (flag21 == false)
                                if (optimizeCuttingViewTable.DtFabdetGuid != null && optimizeCuttingViewTable.DtFabdetGuid.Rows.Count > 0)
                                {
                                    var ned = optimizeCuttingViewTable.NestDetTable.FindPrimaryKey(newNestItemRow.NED_ID);
                                    // Allocation from fabdet rows happens only for details whose
                                    // BOO_GUID converts to 1.
                                    if (ned.BOO_GUID.ToInt32(0) == 1)
                                    {
                                        // The first Select only checks that the part appears at
                                        // all. If it doesn't, allocation is skipped and f keeps q.
                                        var filter = "" + nameof(ned.PCE_ID) + " = " + ned.PCE_ID;
                                        if (optimizeCuttingViewTable.DtFabdetGuid.Select(filter, "" + FAB_DIM_QTY_USE).Length > 0)
                                        {

                                            if (!CompareFunctions.NullOrDbNull(ned.DWG_ID))
                                                filter += " AND " + FAB_DIM_DRAWINGID + " = " + ned.DWG_ID;
                                            if (!CompareFunctions.NullOrDbNull(ned.ASS_ID))
                                                filter += " AND " + FAB_DIM_ASSEMBLYID + " = " + ned.ASS_ID;
                                            if (!CompareFunctions.NullOrDbNull(ned.JOB_ID))
                                                filter += " AND " + FAB_DIM_JOBID + " = " + ned.JOB_ID;

                                            // The filter is narrowed by any drawing, assembly and
                                            // job ids that are present. Rows are sorted by
                                            // ascending FAB_DIM_QTY_USE, so the least-used row is
                                            // tried first.
                                            DataRow[] rows = optimizeCuttingViewTable.DtFabdetGuid.Select(filter, "" + FAB_DIM_QTY_USE);
                                            for (int k = 0; k < rows.Length; k++)
                                            {
                                                DataRow dr = rows[k];
                                                // f becomes the smaller of the row's remaining
                                                // quantity and q. A row with zero or negative
                                                // remaining quantity gives f ≤ 0 and is passed over.
                                                if (dr[FAB_DIM_QTY].ToInt32(0) - dr[FAB_DIM_QTY_USE].ToInt32(0) < q)
                                                {
                                                    f = dr[FAB_DIM_QTY].ToInt32(0) - dr[FAB_DIM_QTY_USE].ToInt32(0);

                                                }
                                                else
                                                    f = q;
                                                // The first row with a positive share is charged and
                                                // supplies its assembly, drawing and key values to
                                                // the new row.
                                                if (f > 0)
                                                {
                                                    newNestItemRow.PREASSI_ID = dr[FAB_DIM_PREASSI_ID];
                                                    dr[FAB_DIM_QTY_USE] = dr[FAB_DIM_QTY_USE].ToInt32(0) + f;
                                                    newNestItemRow.ASS_NAM = dr[FAB_DIM_ASSEMBLYNAME];
                                                    newNestItemRow.GUID_ASS = dr[FAB_DIM_ASSEMBLYGUID];
                                                    newNestItemRow.KEYDI_ID = dr[FAB_DIM_KEYDIM_ID];
                                                    newNestItemRow.KEYRI_ID = dr[FAB_DIM_KEYRIGHT_ID];
                                                    newNestItemRow.DWG_NAM = dr[FAB_DIM_DRAWINGNAME];
                                                    newNestItemRow.GUID_PCE = dr[FAB_DIM_PARTGUID];
                                                    break;
                                                }

                                            }
                                            // The exception is thrown only when rows matched but
                                            // all were used up. If the narrowed filter matches
                                            // nothing, the loop doesn't run and f keeps q.
                                            if (f <= 0)
                                                throw new InvalidOperationException("Failed to add nestdet");
                                        }
                                    }
                                }
                            // This is the only place the pass count shrinks. Each pass always has
                            // f > 0 here, since f ≤ 0 threw above.
                            q -= f;
                            // ITM_NOTCH is cleared only after the row has been handed to the
                            // table.
                            OptimizeCuttingViewTable.NestItemTable.NewRow(newNestItemRow);
                            if (GroupMillingParts)
                                newNestItemRow.ITM_NOTCH = DBNull.Value;

                            var optimizeCuttingItem = new OptimizeCuttingItem(OptimizeCuttingViewTable, this, newNestItemRow);

                            // Web items go at index+i in the web list. Other items go into their
                            // own list, and into childRows after all web items, so childRows lists
                            // web items first.
                            var indexItem = index + i;
                            if (optimizeCuttingItem.Flange == Flange.Web)
                                childRowsAileSup.Insert(index + i, optimizeCuttingItem);
                            else
                            {
                                childRowsAileInf.Insert(index + i, optimizeCuttingItem);
                                indexItem = childRowsAileSup.Count + index + i;
                            }

                            // Repeated passes for the same entry insert at the same position, so
                            // later rows come before earlier ones.
                            childRows.Insert(indexItem, optimizeCuttingItem);
                            list[i] = optimizeCuttingItem;
                            // Usage is charged as f times BAR_QTY, so f=3 with BAR_QTY 2 adds 6.
                            // It is skipped when flag21 is set.
                            if (flag21 == false)
                                nestDetRowList[i].QTY_USE = nestDetRowList[i].QTY_USE.ToInt32(0) + (f > 0 ? (f * BAR_QTY.ToInt32(0)) : BAR_QTY.ToInt32(0));
                            // The quantity is written after the item has been created and
                            // inserted.
                            newNestItemRow.ITM_QTY = f;
                            // The symmetry test runs last, once the row is complete.
                            optimizeCuttingItem.TestMachineSymetrie();
                        }
                    }
                }

                return list;
            }
            catch
            {
                // The exception is rethrown unchanged, and the finally block still restores the
                // key.
                throw;
            }
            finally
            {
                OptimizeCuttingViewTable.NestItemTable.GetTable().PrimaryKey = tempKey;
            }
        }

        /// <summary>
        /// Checks that the remaining quantity covers one more bar. For example, NED_QTY 10, QTY_USE
        /// 6 and BAR_QTY 4 leave 4, which is ≥ 4, so it returns true.
        /// </summary>
        public bool CanAddNestDetRow(Nestdet_Row nestDetRow)
        {
            return nestDetRow.NED_QTY.ToInt32(0) - nestDetRow.QTY_USE.ToInt32(0) >= BAR_QTY.ToInt32(0);
        }

        /// <summary>
        /// Returns the largest BAR_QTY the bar could reach with the quantities left. Each branch
        /// adds the current BAR_QTY to the number of extra bars still possible.
        /// </summary>
        public int GetMaxNestingQuantity()
        {
            var result = 0;

            if (IsCutToLength)
            {
                // Only the first child is read, since a cut-to-length bar accepts parts only while
                // it has none. For example, BAR_QTY 2 with 6 remaining and a child BAR_QTY of 3
                // gives 2 + 2 = 4.
                var maxValue = BAR_QTY.ToInt32(0);
                if (childRows.Count > 0)
                {
                    var remainQty = childRows[0].NestDetRow.NED_QTY.ToInt32(0) - childRows[0].NestDetRow.QTY_USE.ToInt32(0);
                    var itmQty = childRows[0].BAR_QTY.ToInt32(0);

                    result = maxValue + (int)Math.Floor(remainQty / (double)itmQty);
                }
                else
                    result = maxValue;
            }
            else
            {
                var barQty = BAR_QTY.ToInt32(0);
                // The stock left on the nest row sets the starting upper bound.
                var maxValue = NestDorrevikRow.NST_QTY.ToInt32(0) - NestDorrevikRow.NST_USED_QTY.ToInt32(0);
                result = barQty + maxValue;
                // Sums the children's BAR_QTY for each detail row. This way a part placed twice on
                // the bar counts twice per bar.
                var calculValues = new Dictionary<Nestdet_Row, int>();
                var i = 0;
                if (childRows.Count > 0)
                {
                    do
                    {
                        if (calculValues.ContainsKey(childRows[i].NestDetRow))
                            calculValues[childRows[i].NestDetRow] = calculValues[childRows[i].NestDetRow] + childRows[i].BAR_QTY.ToInt32(0);
                        else
                            calculValues.Add(childRows[i].NestDetRow, childRows[i].BAR_QTY.ToInt32(0));

                        i++;
                    } while (i < childRows.Count);

                    foreach (var item in calculValues)
                    {
                        var nestDetRow = item.Key;
                        var itmQty = item.Value;
                        var remainQty = nestDetRow.NED_QTY.ToInt32(0) - nestDetRow.QTY_USE.ToInt32(0);
                        // The tightest detail limits the result. For example, barQty 2, itmQty 4
                        // and 9 remaining give 2 + 2 = 4.
                        var newQty = barQty + (int)Math.Floor(remainQty / (double)itmQty);
                        if (newQty < result)
                            result = newQty;
                    }
                }
            }

            return result;
        }

        public void SortSubItem()
        {
            // Sorting is done by the view table for this bar.
            optimizeCuttingViewTable.SortSubItem(this);
        }

        public void UpdateOrderItem()
        {
            // Sorting comes first so that ComputeLength works on the final order.
            SortSubItem();
            ComputeLength();
        }

        /// <summary>
        /// Connector bars give empty text. BuildFrom fills lCam while it builds the bar's text.
        /// </summary>
        public string GetStringCam(bool withPartCam = true)
        {
            if (this.GetNestingType() == NestingType.Connector)
                return string.Empty;

            var lCam = new List<CCam>();

            StringBuilder b = new StringBuilder();
            b.Append(NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable.BuildFrom(this, lCam).ToString());
            b.Append(Environment.NewLine);

            // When withPartCam is false, only the BuildFrom text is kept.
            if (withPartCam)
            {
                foreach (CCam ccam in lCam)
                {
                    b.Append(ccam.ToString());
                    b.Append(Environment.NewLine);
                }
            }

            // If BuildFrom collected no CCam entries, the text is dropped and an empty string is
            // returned, even when withPartCam is false.
            if (lCam.Count > 0)
                return b.ToString();
            return string.Empty;
        }
        #endregion
    }
}
