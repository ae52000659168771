/*
 * Builds a report of the production ways that fabrication lines of one mef id go through, then
 * saves it. OnRun loads nest and fab quantities, tooling rows and process rows, and for each nest
 * expands the process rows into ways with GetToolingFrom and AddToolingFrom. It spreads each fab
 * row's quantity over the capacities of those ways and writes tooling or piece rows for each way
 * step with AddWay. UpdateWay then merges matching ways of a fab id before the report table is
 * saved. The shared table fields are filled by OnRun before any helper reads them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Production;
using NormeLin.Plm.Report.Report_Fabdet_Way;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Report
{
    public class GenerateReportFabdetWay : ApplicationProcess
    {
        #region Private members

        private int _mefId;
        /// <summary>
        /// Copied into the GUID column of every report row that AddWay creates.
        /// </summary>
        private string _guid;
        /// <summary>
        /// Tooling rows keyed by FAB_ID and RFW_ORD, read by AddWay; it stays null until OnRun
        /// loads it.
        /// </summary>
        DataTable _toollns;
        /// <summary>
        /// Process rows with their children; they supply the way steps, their capacities and the
        /// IS_PIECE flag used for steps without tooling.
        /// </summary>
        DataTable _process;
        /// <summary>
        /// Report being built: AddWay adds rows, UpdateWay merges or removes them, and OnRun saves
        /// the result.
        /// </summary>
        Report_Fabdet_Way_Table _reportTbl;

        #endregion

        #region ApplicationProcess

        public override string Name => "";

        public override string Text => "";

        public GenerateReportFabdetWay(int mefId, string guid)
            : base()
        {
            this._mefId= mefId;
            this._guid= guid;
        }

        protected override void OnRun(RunParam<object, object> param)
        {
            // fabId and qty describe the current FAB_ID group and the number of ways counted for
            // it, and dict keeps that count per FAB_ID for UpdateWay.
            int fabId = -1;
            int qty = 0;
            Dictionary<int, int> dict = new Dictionary<int, int>();
            // A NES_ID can appear in several rows, and this set lets only its first row trigger
            // the way allocation.
            HashSet<int> doneNests = new HashSet<int>();
            OnLog(LogEventType.Debug, $"{nameof(GenerateReportFabdetWay)}.Run ");
            OnStarted();

            try
            {
                
                DataTable fab = Fabdet_Factory.GetDataTableNestdetFabdetQuantity(Fabdet_Factory.QueryFabdetNestdetForMef(this._mefId));
                this._toollns = Processing_Tooling_Factory.GetProcessingToolingNestdet(this._mefId);
                this._process = Processing_Factory.GetProcessingWithChild(this._mefId);
                this._reportTbl = Report_Fabdet_Way_Factory.GetTblEmpty();
                
                // Sorting by FAB_ID keeps equal ids consecutive, which the group-change test below
                // depends on.
                DataRow[] arrowNestdetFab = fab.Select(string.Empty, "FAB_ID");
                int nbUsinageFab = 0;
                for (int iNestdet = 0; iNestdet < arrowNestdetFab.Length; iNestdet++)
                {
                    DataRow row = arrowNestdetFab[iNestdet];

                    // On a new FAB_ID, the finished group's way count is stored and the counter
                    // restarts. The first row compares against -1, so it always starts a group.
                    if (fabId != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["FAB_ID"], 0))
                    {
                        if (qty > 0)
                            dict[fabId] = qty;
                        fabId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["FAB_ID"], 0);
                        qty = 0;
                    }

                    if (!doneNests.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["NES_ID"], 0)))
                        continue;
                    // Quantity in each returned way is its remaining capacity. Every fab row of
                    // this nest draws on the same list, so capacity used by one row is gone for
                    // the next.
                    List<WayQuantity> fabTooling = GetToolingFrom(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["NES_ID"], 0), _process);
                    DataRow[] rowArrFab = fab.Select("NES_ID=" + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row["NES_ID"], 0).ToString(), "FAB_ID");
                    for (int iFab = 0; iFab < rowArrFab.Length; iFab++)
                    {
                        DataRow rowFab = rowArrFab[iFab];
                        nbUsinageFab = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowFab["FAB_QTY"], 0);
                        for (int iTool = 0; iTool < fabTooling.Count; iTool++)
                        {
                            // Example: way capacities 3 and 5 with FAB_QTY 4 fill the first way
                            // (AddWay with 3, capacity 0) and leave 1. The second way then gets
                            // AddWay with 1 and keeps capacity 4, and the loop breaks. Whatever
                            // remains after the last way is not assigned.
                            if (fabTooling[iTool].Quantity > 0)
                            {
                                // qty is incremented before AddWay, so way numbers for a group
                                // start at 1.
                                qty++;
                                if (nbUsinageFab > fabTooling[iTool].Quantity)
                                {
                                    nbUsinageFab -= fabTooling[iTool].Quantity;
                                    AddWay(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowFab["FAB_ID"], 0), fabTooling[iTool], fabTooling[iTool].Quantity, qty);
                                    fabTooling[iTool].Quantity = 0;
                                }
                                else
                                {
                                    fabTooling[iTool].Quantity = fabTooling[iTool].Quantity - nbUsinageFab;
                                    AddWay(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowFab["FAB_ID"], 0), fabTooling[iTool], nbUsinageFab, qty);
                                    nbUsinageFab = 0;
                                    break;
                                }
                            }
                        }
                    }

                }
                // Stores the count of the last group, which the loop never reaches with a group
                // change.
                if (qty > 0)
                    dict[fabId] = qty;
                // UpdateWay runs once per sorted row, so a FAB_ID found in several rows is merged
                // once for each of them; ids with no counted ways get 0.
                foreach (DataRow item in arrowNestdetFab)
                {
                    qty = 0;
                    if (dict.ContainsKey(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item["FAB_ID"], 0)))
                        qty = dict[ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item["FAB_ID"], 0)];
                    UpdateWay(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item["FAB_ID"], 0), qty);
                }
                Report_Fabdet_Way_Factory.Save(_reportTbl);


            }
            catch (Exception ex)
            {
                // Any failure is logged and aborts the process, and nothing is saved in that case.
                OnLog(ex, $"{nameof(GenerateReportFabdetWay)}.Run");
                OnAborted(ex);
            }

        }

        /// <summary>
        /// Each distinct RFW_ORD of the matching process rows becomes a root, starting with that
        /// row's RFW_QTY as capacity, and AddToolingFrom expands every root into complete chains.
        /// </summary>
        private List<WayQuantity> GetToolingFrom(int fabId, DataTable process)
        {
            int lastWay = -1;
            List<WayQuantity> quantityListInt = new List<WayQuantity>();
            DataRow[] wayOfFab = process.Select("FAB_ID=" + fabId.ToString(), "RFW_ORD");
            foreach (DataRow wayRow in wayOfFab)
            {

                // Rows are sorted by RFW_ORD, so consecutive duplicates of an order start only one
                // root.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(wayRow["RFW_ORD"], 0) != lastWay)
                {
                    lastWay = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(wayRow["RFW_ORD"], 0);
                    WayQuantity quantityInt = new WayQuantity();
                    quantityInt.BradavanInt.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(wayRow["RFW_ORD"], 0));
                    quantityInt.Id = fabId;
                    quantityInt.Quantity = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(wayRow["RFW_QTY"], 0);
                    AddToolingFrom(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(wayRow["RFW_ORD"], 0), fabId, process, quantityInt, quantityListInt);

                }
            }
            return quantityListInt;
        }
        /// <summary>
        /// Recursively extends a chain with every row of a higher RFW_ORD, and a chain with no
        /// higher order left is stored. Example: orders 1, 2 and 3 with quantities 5, 4 and 6 give,
        /// from root 1, the chains [3,2,1] with quantity 4 and [3,1] with quantity 5. The count of
        /// chains grows quickly with the number of rows.
        /// </summary>
        private void AddToolingFrom(int order,int fabId, DataTable fab, WayQuantity quantityInt, List<WayQuantity> bradavanWayQuantity)
        {
            WayQuantity wayToClone;
            DataRow[] test = fab.Select("FAB_ID="+ fabId+ " and RFW_ORD>"+order, "RFW_ORD");
            if (test != null && test.Length > 0)
                foreach (DataRow rowTest in test)
                {
                    // Each branch gets its own clone, so sibling branches do not share BradavanInt or
                    // Quantity.
                    wayToClone = (WayQuantity)quantityInt.Clone();
                    // A chain's capacity is the smallest RFW_QTY along it.
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowTest["RFW_QTY"], 0) < wayToClone.Quantity)
                        wayToClone.Quantity = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowTest["RFW_QTY"], 0);
                    // Inserting at index 0 keeps each chain ordered from the highest RFW_ORD down
                    // to the root.
                    wayToClone.BradavanInt.Insert(0, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowTest["RFW_ORD"], 0));
                    AddToolingFrom(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowTest["RFW_ORD"], 0), fabId, fab, wayToClone, bradavanWayQuantity);
                }
             else
                bradavanWayQuantity.Add(quantityInt);
        }

        /// <summary>
        /// Writes one report row per tooling row of each chain step, or a single piece row when a
        /// step has no tooling and IS_PIECE is 1. Steps without tooling or the piece flag add
        /// nothing.
        /// </summary>
        private void AddWay(int fabId,WayQuantity way,int qty,int ord)
        {
            Report_Fabdet_Way_Row rowWayPiece;
            for (int iTool = 0; iTool < way.BradavanInt.Count; iTool++)
            {
                DataRow[] arrayRowForTool = _toollns.Select("FAB_ID =" + way.Id.ToString() + " and RFW_ORD=" + way.BradavanInt[iTool].ToString());
                if (arrayRowForTool != null && arrayRowForTool.Length > 0)
                {
                    foreach(DataRow row in arrayRowForTool)
                    {
                      rowWayPiece =   new Report_Fabdet_Way_Row(_reportTbl.GetTable());
                      rowWayPiece.LMF_ID = fabId;
                      rowWayPiece.WS_ID = row["WS_ID"];
                      rowWayPiece.GUID = _guid;
                      rowWayPiece.TOL_ID = row["TOL_ID"];
                      // Time per tool unit is scaled by step and way quantity. Example:
                      // RFW_TOL_TIM 10 over RFW_TOL_QTY 2, with RFW_QTY 3 and qty 4, gives
                      // 10/2*3*4 = 60.
                      rowWayPiece.RFW_TOL_TIM = (row["RFW_TOL_TIM"].ToDouble(0d) / row["RFW_TOL_QTY"].ToDouble(0d)) * row["RFW_QTY"].ToDouble(0d) * qty;
                      rowWayPiece.RFW_TOL_QTY = row["RFW_TOL_QTY"].ToInt32(0) * qty;
                      rowWayPiece.RFW_WAY = ord;
                      // RFW_ORD holds the step's position in the chain (0 is the highest order),
                      // not the process order.
                      rowWayPiece.RFW_ORD = iTool;
                      rowWayPiece.RFW_QTY = qty;
                      _reportTbl.NewRow(rowWayPiece);
                    }
                }
                else
                {
                    // The chain's orders all came from _process rows with this id, so at least one
                    // row matches here.
                    DataRow[] arrayRowPiece = _process.Select("FAB_ID=" + way.Id.ToString() + " and RFW_ORD=" + way.BradavanInt[iTool].ToString());
                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(arrayRowPiece[0]["IS_PIECE"], 0) == 1)
                    {
                        rowWayPiece = new Report_Fabdet_Way_Row(_reportTbl.GetTable());
                        rowWayPiece.GUID = _guid;
                        rowWayPiece.LMF_ID = fabId;
                        rowWayPiece.RFW_WAY = ord;
                        rowWayPiece.RFW_ORD = iTool;
                        rowWayPiece.RFW_QTY = qty;
                        rowWayPiece.WS_ID = arrayRowPiece[0]["WS_ID"];
                        _reportTbl.NewRow(rowWayPiece);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the rows of way ord with those of each later way up to fabQty. When both have
        /// the same row count and equal RFW_QTY_ORD position by position, the later way's
        /// quantities and times are added to the earlier way's rows and the later rows are removed.
        /// </summary>
        private void UpdateWay(int fabId, int fabQty)
        {
            List<Report_Fabdet_Way_Row> rowRemove2 = new List<Report_Fabdet_Way_Row>();
            for (int ord = 0; ord <= fabQty; ord++)
            {
                // Way 0 is also checked, although AddWay numbers ways from 1.
                DataRow[] rowLower = _reportTbl.SelectDataRows("FAB_ID =" + fabId + " and RFW_WAY=" + ord);
                if (rowLower.Length > 0)
                {
                    for (int i = ord + 1; i <= fabQty; i++)
                    {
                        DataRow[] rowUpper = _reportTbl.SelectDataRows("FAB_ID =" + fabId + " and RFW_WAY=" + i);
                        // Rows are matched only by position in the selection, so differing row
                        // counts mean no merge.
                        bool for1 = rowLower.Length == rowUpper.Length;
                        if (for1)
                        {
                            for (int o = 0; o < rowUpper.Length; o++)
                            {
                                for1 = rowLower[o]["RFW_QTY_ORD"].ToInt32(0) == rowUpper[o]["RFW_QTY_ORD"].ToInt32(0);
                                if (!for1)
                                    break;
                            }
                            if (for1)
                            {
                                rowRemove2.Clear();
                                for (int o = 0; o < rowUpper.Length; o++)
                                {
                                    Report_Fabdet_Way_Row rowLower2 = rowLower[o].ToSpRow<Report_Fabdet_Way_Row>();
                                    Report_Fabdet_Way_Row rowUpper2 = rowUpper[o].ToSpRow<Report_Fabdet_Way_Row>();
                                    // The sums go through the ToSpRow wrappers. rowLower remains
                                    // the array selected for ord, so later matching ways keep
                                    // adding into the same rows.
                                    rowLower2.RFW_QTY = rowLower2.RFW_QTY.ToInt32(0) + rowUpper2.RFW_QTY.ToInt32(0);
                                    rowLower2.RFW_TOL_QTY = rowLower2.RFW_TOL_QTY.ToInt32(0) + rowUpper2.RFW_TOL_QTY.ToInt32(0);
                                    rowLower2.RFW_TOL_TIM = rowLower2.RFW_TOL_TIM.ToDouble(0d) + rowUpper2.RFW_TOL_TIM.ToDouble(0d);
                                    rowRemove2.Add(rowUpper2);
                                }
                                // Removal happens only after every pair has been summed, so the
                                // removed rows are not read again within this pass.
                                for (int r = rowRemove2.Count - 1; r >= 0; r--)
                                    _reportTbl.Remove(rowRemove2[r]);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
