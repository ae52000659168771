using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Helpers;
using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.DecimalPrecision;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Link;
using NormeLin.Base.Material;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.Technology;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.Preparation;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
	public partial class UpdateStockNesting
	{
        /// <summary>
        /// Background worker body: runs the link import, then reconciles the nesting stock table
        /// (NestDorrevikTable) with what was imported and reassigns cuts to free bars. The table filter
        /// is restored in the finally block whatever the outcome.
        /// </summary>
        private void BackGoundProc(object sender)
        {
            // These counters and loop indexes are shared by several stages; i in particular serves
            // the DtBarreProduct loop, the partial-stock sum and both cleanup loops, and each of
            // those for loops resets it before reading it.
            int w;
            int i;
            int progressrate;
            int oldprogressrate;
            int processedcount;

            // These bounds are recomputed wherever they are used: first as the tolerance window
            // around an imported item's length and width, later as the bar length and width window
            // a cut needs when it is moved to other stock.
            double minlength;
            double maxlength;
            double minwidth;
            double maxwidth;

            // filter, filter2 and filter3 build DataTable row filter strings for matching imported
            // items; filter22 and filter32 hold the quantity, lock, treatment and dimension parts
            // that the reassignment stage appends to each search. filter is rebuilt before each
            // use in every stage.
            string filter;
            string filter2;
            string filter3;
            string filter22;
            string filter32;
            string oldFilter;

            NestBar_Row NestBarRow;
            Neststk_Row nestDorrevikRowFind;
            Neststk_Row neststkrow;

            NestDorrevikImpImportParameters parameters;

            List<StockBlocked> stockBlockedList;
            // progressrate and oldprogressrate let ReportProgress be called only when the rounded
            // percentage changes, rather than once per item.
            progressrate = 0;
            oldprogressrate = 0;
            processedcount = 0;
            // intliftingslingsused is only used as the loop index over NestDorrevikRab link rows,
            // in both relinking passes.
            int intliftingslingsused = 0;
            // floatDiameter is the plus-or-minus tolerance used whenever lengths and widths are
            // compared as doubles: 0.01 normally, 0.1 when Param.UniteDefaut is false. With 0.01,
            // an item of length 6000 matches stock from 5999.99 to 6000.01.
            double floatDiameter = Convert.ToDouble(0.01);
            if (Param.UniteDefaut == false)
                floatDiameter = Convert.ToDouble(0.1);
            // The blocked-stock list is read before InitCheck and the import touch the table, so
            // it keeps the lock state from before this run; rows added for unlocked imported items
            // are compared to it later and locked again when they match.
            stockBlockedList = GetStockBlockedList(nestingData.NestDorrevikTable, linkId);

            nestingData.NestDorrevikTable.InitCheck(linkId);
            // The parameters object carries the form's tables into the import: the nesting row and
            // its NES_TYP as a NestingType, the part, stock, bar, item and offcut tables, and
            // linkId. The import writes its results back onto this same object, which the rest of
            // the method reads.
            parameters = new NestDorrevikImpImportParameters(backGroundWorkerForm.Invoker, nestingData.NestingRow, (NestingType)ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.NES_TYP, 0), NestingLinkPartTable, StocksPartialTable, MemoryTableStockFabjob, nestingData.NestDetTable, stockOfferForMethodTable, (PlateBizLen_Table)null, MemoryTablePlateOffcut, nestingData.NestBarTable, nestingData.NestItemTable, nestingData.NestDorrevikTable, linkId);
            parameters.StorageTable = storageTable;
            parameters.LocationTable = locationTable;
            parameters.MaterialEqualityTable = MaterialEqualityTable;
            parameters.BradavanMaterialEquality = BradavanMaterialEquality;
            parameters.CurrentBackGroundWorker = (IBackGroundWorkerForm)backGroundWorkerForm;
            parameters.RefreshStock = refreshstock;
            parameters.SavingNest = savingNest;
            parameters.BradavanNestingAppro = bradavanNestingAppro;
            parameters.BradavanReservedProject = bradavanReservedProject;
            // ExeClassPartTable is handed over only when the form already has one; when it has
            // none, the import's own value is picked up afterwards.
            if (exeClassPartTable != null)
            {
                parameters.ExeClassPartTable = exeClassPartTable;
            }
            // Runs the import synchronously. It fills the parameters object, and everything after
            // this call reads its results (DtBarreProduct, BradavanNestDorrevikImp, DtBarPartialProduct,
            // DtBarDel).
            new LinkImportManager((ILinkData)Link_Factory.GetById(linkId, (ConnectionFlavorBase)null).GetFirst()).RunImport(parameters, (string[])null, LinkHelper.GetFormImportInitializer(), DllFile.GetDllFileInitializer());
            // The import's outputs are copied back into the form's fields, so the export flag and
            // the two lists it may have changed are visible to the rest of the form.
            exportObligatory = parameters.ExportObligatory;
            bradavanNestingAppro = parameters.BradavanNestingAppro;
            bradavanReservedProject = parameters.BradavanReservedProject;
            // The form keeps its own ExeClassPartTable when it had one and takes the import's
            // table only when its field was still null.
            if (parameters.ExeClassPartTable != null)
            {
                if (exeClassPartTable == null)
                {
                    exeClassPartTable = parameters.ExeClassPartTable;
                }
            }

            // The filter is saved and cleared before the try begins, so the finally always has a
            // saved value to put back, and the matching below runs with no filter set on the
            // table.
            oldFilter = nestingData.NestDorrevikTable.Filter;
            nestingData.NestDorrevikTable.Filter = null;
            try
            {
                // First stage: for each bar in DtBarreProduct with a non-empty BAR_ID, the stock
                // row behind its cut is turned into, or merged with, a ProductBar stock row. Rows
                // with a null or empty BAR_ID, or with a BAR_ID not found in NestBarTable, are
                // skipped.
                if (parameters.DtBarreProduct != null && parameters.DtBarreProduct.Rows.Count > 0)
                {
                    for (i = 0; i < parameters.DtBarreProduct.Rows.Count; i++)
                    {
                        if (parameters.DtBarreProduct.Rows[i]["BAR_ID"] != DBNull.Value && parameters.DtBarreProduct.Rows[i]["BAR_ID"].ToString() != string.Empty)
                        {
                            NestBarRow = nestingData.NestBarTable.FindPrimaryKey(parameters.DtBarreProduct.Rows[i]["BAR_ID"]);
                            if (NestBarRow != null)
                            {
                                // The cut is found from the bar row; a bar with no cut is skipped.
                                OptimizeCutting optimizeCutting = nestingData.FindByNestBarRow(NestBarRow);

                                // Only cuts whose stock row is not already ProductBar are changed,
                                // so a row converted by an earlier bar in this loop is not
                                // converted again.
                                if (optimizeCutting != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.NestDorrevikRow.NST_TYP, 0) != (int)StockType.ProductBar)
                                {
                                    // When the stock row holds exactly the bar's quantity, the
                                    // whole row changes type in place; for example NST_QTY 4 with
                                    // BAR_QTY 4 becomes a ProductBar row whose NST_CHK rises by 4.
                                    // Otherwise only the bar's share is moved to a ProductBar row.
                                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.NestDorrevikRow.NST_QTY, 0) == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NestBarRow.BAR_QTY, 0))
                                    {
                                        optimizeCutting.NestDorrevikRow.NST_TYP = StockType.ProductBar;
                                        optimizeCutting.NestDorrevikRow.NST_CHK = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.NestDorrevikRow.NST_CHK, 0) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NestBarRow.BAR_QTY, 0);
                                    }
                                    else
                                    {
                                        // Looks for an existing ProductBar row with the same
                                        // profile, material, treatment, length, width and NST_CST
                                        // as the cut's current row, so the bar's quantity can be
                                        // added to it instead of creating a new row. NST_CST goes
                                        // through StringToRowFilter before it is quoted in the
                                        // filter.
                                        filter = "PRF_ID=" + optimizeCutting.NestDorrevikRow.PRF_ID +
                                                     " AND MAT_ID=" + ConversionFunctions.ZeroSiNull(optimizeCutting.NestDorrevikRow.MAT_ID) +
                                                     " AND TRT_ID=" + ConversionFunctions.ZeroSiNull(optimizeCutting.NestDorrevikRow.TRT_ID) +
                                                     " AND NST_LEN=" + optimizeCutting.NestDorrevikRow.NST_LEN +
                                                     " AND NST_WDT=" + ConversionFunctions.ZeroSiNull(optimizeCutting.NestDorrevikRow.NST_WDT) +
                                                     " AND NST_CST='" + StringFunctions.StringToRowFilter(ConversionFunctions.EmptySiNull(optimizeCutting.NestDorrevikRow.NST_CST.ToString())) + "'" +
                                                     " AND NST_TYP=" + (int)StockType.ProductBar;

                                        // Only the first matching ProductBar row receives the
                                        // quantity.
                                        DataRow[] rows_old = nestingData.NestDorrevikTable.SelectDataRows(filter);
                                        if (rows_old.Length > 0)
                                        {
                                            // The current row is saved before SetStockItem
                                            // re-points the cut, because after that call
                                            // optimizeCutting.NestDorrevikRow is the target row.
                                            // For example, a source NST_QTY of 10, a BAR_QTY of 4
                                            // and an existing ProductBar row of 2 end as 6 and 6.
                                            Neststk_Row oldneststkrow = optimizeCutting.NestDorrevikRow;
                                            Neststk_Row rowold = rows_old[0].ToSpRow<Neststk_Row>();
                                            rowold.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowold.NST_QTY, 0) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.BAR_QTY, 0);
                                            optimizeCutting.SetStockItem(rowold);
                                            oldneststkrow.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldneststkrow.NST_QTY, 0) - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.BAR_QTY, 0);
                                            // optimizeCutting.NestDorrevikRow now refers to the target
                                            // row, so the check count goes to the ProductBar row.
                                            optimizeCutting.NestDorrevikRow.NST_CHK = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.NestDorrevikRow.NST_CHK, 0) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NestBarRow.BAR_QTY, 0);
                                        }
                                        else
                                        {
                                            // No ProductBar row exists, so one is cloned from the
                                            // source stock with the bar's quantity. The source
                                            // row's quantity is reduced by the same amount.
                                            Neststk_Row newneststkrow = new Neststk_Row(nestingData.NestDorrevikTable.GetTable());
                                            // Each listed field is copied from the source row
                                            // except NES_ID, which comes from the nesting row,
                                            // NST_QTY, which is the cut's BAR_QTY, and NST_TYP,
                                            // which is ProductBar.
                                            newneststkrow.MAT_ID = optimizeCutting.NestDorrevikRow.MAT_ID;
                                            newneststkrow.NST_LEN = optimizeCutting.NestDorrevikRow.NST_LEN;
                                            newneststkrow.LOC_ID = optimizeCutting.NestDorrevikRow.LOC_ID;
                                            newneststkrow.NST_QTY = optimizeCutting.BAR_QTY;
                                            newneststkrow.CNT_ID = optimizeCutting.NestDorrevikRow.CNT_ID;
                                            newneststkrow.COM_ID = optimizeCutting.NestDorrevikRow.COM_ID;
                                            newneststkrow.NST_WDT = optimizeCutting.NestDorrevikRow.NST_WDT;
                                            newneststkrow.TRT_ID = optimizeCutting.NestDorrevikRow.TRT_ID;
                                            newneststkrow.NES_ID = nestingData.NestingRow.NES_ID;
                                            newneststkrow.PRF_ID = optimizeCutting.NestDorrevikRow.PRF_ID;
                                            newneststkrow.NST_CST = optimizeCutting.NestDorrevikRow.NST_CST;
                                            newneststkrow.NST_CMT1 = optimizeCutting.NestDorrevikRow.NST_CMT1;
                                            newneststkrow.NST_CMT2 = optimizeCutting.NestDorrevikRow.NST_CMT2;
                                            newneststkrow.NST_CMT3 = optimizeCutting.NestDorrevikRow.NST_CMT3;
                                            newneststkrow.NST_IMP = optimizeCutting.NestDorrevikRow.NST_IMP;
                                            newneststkrow.NST_STR = optimizeCutting.NestDorrevikRow.NST_STR;
                                            newneststkrow.NST_LOC = optimizeCutting.NestDorrevikRow.NST_LOC;
                                            newneststkrow.STR_ID = optimizeCutting.NestDorrevikRow.STR_ID;
                                            newneststkrow.LNK_ID = optimizeCutting.NestDorrevikRow.LNK_ID;
                                            newneststkrow.NST_CLEIMP = optimizeCutting.NestDorrevikRow.NST_CLEIMP;
                                            newneststkrow.NST_TYP = StockType.ProductBar;

                                            Neststk_Row oldneststkrow = optimizeCutting.NestDorrevikRow;
                                            oldneststkrow.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldneststkrow.NST_QTY, 0) - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.BAR_QTY, 0);

                                            // The new row joins the table before the cut is
                                            // pointed at it on the form's thread.
                                            nestingData.NestDorrevikTable.NewRow(newneststkrow);

                                            backGroundWorkerForm.InvokMethod((MethodInvoker)delegate
                                            {
                                                try
                                                {
                                                    optimizeCutting.SetStockItem(newneststkrow);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // An exception from SetStockItem is reported through
                                                    // the progress reporter and only ends the delegate;
                                                    // the code after the invoke still runs.
                                                    backGroundWorkerForm.parameters.ProgressReporter.ReportException(ex);
                                                    return;
                                                }
                                            });
                                            // This runs after the synchronous invoke, so
                                            // NestDorrevikRow is already the new ProductBar row.
                                            optimizeCutting.NestDorrevikRow.NST_CHK = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.NestDorrevikRow.NST_CHK, 0) + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NestBarRow.BAR_QTY, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Everything from here to the end of the try, including the relinking, the
                // reassignment, the cleanup and the fabjob step, is skipped for LinkNest nestings.
                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow["NES_TYP"], 0) != (int)NestingType.LinkNest)
                {
                    foreach (NestDorrevikImp item in parameters.BradavanNestDorrevikImp)
                    {
                        // An item becomes a new row when it is locked, or when it has neither a
                        // file name nor a NUM_BON equal to the nesting's NES_BON. Only unlocked
                        // items that carry a file name or the nesting's NUM_BON are matched
                        // against existing stock in the else branch.
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_LCK, 0) > 0 ||
                           !(
                             (item.NST_FILENAME != null && item.NST_FILENAME != System.DBNull.Value) ||
                             ((item.NUM_BON).ToString() != "" && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NUM_BON, -1) == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.NES_BON, -1))
                            )
                           )
                        {
                            nestDorrevikRowFind = AddStockRow(item);
                            // For unlocked items the new row is locked if it equals any stock that
                            // was blocked before the import; several matching entries still just
                            // set NST_LCK to 1.
                            if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_LCK, 0) == 0)
                            {
                                foreach (StockBlocked stockBlocked in stockBlockedList)
                                {
                                    if (stockBlocked.EqualsNestDorrevikRow(nestDorrevikRowFind))
                                    {
                                        nestDorrevikRowFind.NST_LCK = 1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An item with a file name but no PLO_ID gets its offcut id from
                            // MemoryTablePlateOffcut by GUID. When no offcut has that GUID the
                            // item is skipped with continue, which also skips the progress count
                            // at the end of the loop body.
                            if (CompareFunctions.NullOrDbNull(item.PLO_ID))
                            {
                                if (CompareFunctions.NullOrDbNull(item.NST_FILENAME) == false)
                                {
                                    DataRow[] plorow = MemoryTablePlateOffcut.SelectDataRows(PlateOffcutTable_Factory.GUID + "=" + "'" + item.NST_GUID + "'");
                                    if (plorow.Length == 0)
                                        continue;
                                    item.PLO_ID = plorow[0][PlateOffcutTable_Factory.ID];
                                }
                            }
                            // Two key filters are tried in order: filter matches the import key
                            // NST_CLEIMP, and filter2 matches profile, material and treatment,
                            // using IS NULL when the material or treatment id is empty.
                            filter = StockTable_Factory.NST_CLEIMP + "= '" + item.NST_CLEIMP + "'";
                            filter2 = "PRF_ID=" + item.PRF_ID;
                            if (item.MAT_ID.ToString() != string.Empty)
                            {
                                filter2 += " AND MAT_ID = " + item.MAT_ID;
                            }
                            else
                            {
                                filter2 += " AND MAT_ID IS NULL";
                            }
                            if (item.TRT_ID.ToString() != string.Empty)
                            {
                                filter2 += " AND TRT_ID = " + item.TRT_ID;
                            }
                            else
                            {
                                filter2 += " AND TRT_ID IS NULL";
                            }
                            minlength = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item.NST_LEN, 0) - floatDiameter;
                            maxlength = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item.NST_LEN, 0) + floatDiameter;
                            minwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item.NST_WDT, 0) - floatDiameter;
                            maxwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(item.NST_WDT, 0) + floatDiameter;
                            // filter3 accepts stock in either orientation: length and width within
                            // the tolerance, or the two swapped. An item of 2000 by 1000 with
                            // tolerance 0.01 matches rows of 1999.99 to 2000.01 by 999.99 to
                            // 1000.01, and also rows of 999.99 to 1000.01 by 1999.99 to 2000.01.
                            filter3 = " AND ((NST_LEN>=" + minlength + " AND NST_LEN<=" + maxlength + " AND NST_WDT>=" + minwidth + " AND NST_WDT<=" + maxwidth + ")";
                            filter3 += " OR (NST_LEN>=" + minwidth + " AND NST_LEN<=" + maxwidth + " AND NST_WDT>=" + minlength + " AND NST_WDT<=" + maxlength + "))";
                            // Stock identity then narrows further: by offcut id when known, else
                            // by the same file name, else only to rows with no file name.
                            if (!CompareFunctions.NullOrDbNull(item.PLO_ID))
                            {
                                filter3 += " AND PLO_ID=" + item.PLO_ID;
                            }
                            else if (item.NST_FILENAME != null && item.NST_FILENAME != DBNull.Value)
                            {
                                filter3 += " AND " + StockTable_Factory.NST_FILENAME + "='" + StringFunctions.StringToRowFilter(item.NST_FILENAME.ToString()) + "'";
                            }
                            else
                            {
                                filter3 += " AND " + StockTable_Factory.NST_FILENAME + " IS NULL";
                            }
                            // With a non-blank NST_CST the row must carry that value or have a
                            // RAB_ID above 0; with a blank value only rows that have a RAB_ID
                            // qualify.
                            if (!CompareFunctions.NullOrDbNull(item.NST_CST) && item.NST_CST.ToString().Trim() != string.Empty)
                            {
                                filter3 += " AND (" + StockTable_Factory.NST_CST + " ='" + StringFunctions.StringToRowFilter(item.NST_CST.ToString().Trim()) + "' OR RAB_ID>0)";
                            }
                            else
                            {
                                filter3 += " AND " + "RAB_ID IS NOT NULL";
                            }
                            // Only unlocked rows that are in use and have not been marked with a
                            // negative check count are candidates; -1 and -2 are the marks set
                            // when a row's cuts or links could not be placed.
                            filter3 += " AND NST_LCK=0";
                            filter3 += " AND NST_CHK>=0";
                            filter3 += " AND NST_USED_QTY>0";

                            // The exact-quantity search tries the import key first and falls back
                            // to profile, material and treatment only when the key finds nothing.
                            DataRow[] rows = nestingData.NestDorrevikTable.SelectDataRows(filter + filter3 + " AND NST_QTY=" + item.NST_QTY);
                            if (rows.Length == 0)
                            {
                                rows = nestingData.NestDorrevikTable.SelectDataRows(filter2 + filter3 + " AND NST_QTY=" + item.NST_QTY);
                            }
                            if (rows.Length > 0)
                            {
                                // Only rows[0] is used, so the first row in the selection wins
                                // when several match.
                                Neststk_Row nestDorrevikRow = rows[0].ToSpRow<Neststk_Row>();
                                if (nestDorrevikRow != null)
                                {
                                    // This flag turns true when the matched row and the item fall
                                    // in different stock type groups. The assignment runs only
                                    // while the flag is false and no code in this method resets
                                    // it, so once true it stays true for the final fabjob step.
                                    if (atLeastOneElementUpdated == false)
                                    {
                                        atLeastOneElementUpdated = !(GetStockTypeGroup((StockType)(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestDorrevikRow.NST_TYP, 0))) == GetStockTypeGroup((StockType)(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_TYP, 0))));
                                    }
                                    // Linking the parts and refreshing the stock table are two
                                    // separate calls on the form's thread, made in that order; an
                                    // exception from the refresh is reported and ends only that
                                    // delegate.
                                    backGroundWorkerForm.InvokMethod((MethodInvoker)delegate
                                    {
                                        NestLinkPartRowAddStockRow(nestDorrevikRow, item);
                                    });
                                    backGroundWorkerForm.InvokMethod((MethodInvoker)delegate
                                    {
                                        try
                                        {
                                            RefreshNestDorrevikTable(parameters);
                                        }
                                        catch (Exception ex)
                                        {
                                            backGroundWorkerForm.parameters.ProgressReporter.ReportException(ex);
                                            return;
                                        }
                                    });
                                }
                            }
                            else
                            {
                                // Without an exact-quantity match, rows that still have room are
                                // tried: NST_QTY minus NST_CHK must be at least the item's
                                // quantity, highest LNK_ID first. A row with NST_QTY 10 and
                                // NST_CHK 4 can take an item of 6 but not one of 7.
                                rows = nestingData.NestDorrevikTable.SelectDataRows(filter + filter3 + " AND " + StockTable_Factory.NST_QTY + " - " + StockTable_Factory.NST_CHK + " >= " + item.NST_QTY, "LNK_ID DESC");
                                if (rows.Length == 0)
                                {
                                    rows = nestingData.NestDorrevikTable.SelectDataRows(filter2 + filter3 + " AND " + StockTable_Factory.NST_QTY + " - " + StockTable_Factory.NST_CHK + " >= " + item.NST_QTY, "LNK_ID DESC");
                                }
                                if (rows.Length > 0)
                                {
                                    bool noupdate1 = false;
                                    // When the import listed partially produced bars, a candidate
                                    // is taken whole if its quantity equals the item's quantity
                                    // plus the partial quantities recorded for that NST_ID. For
                                    // example NST_QTY 10, an item of 6 and partial rows of 3 and 1
                                    // give 10, so the item's quantity is raised to 10 and linked
                                    // to that row.
                                    if (parameters.DtBarPartialProduct != null && parameters.DtBarPartialProduct.Rows.Count > 0)
                                    {
                                        for (w = 0; w < rows.Length; w++)
                                        {
                                            nestDorrevikRowFind = rows[w].ToSpRow<Neststk_Row>();
                                            if (nestDorrevikRowFind != null)
                                            {
                                                int lngTotalPartialStock = 0;
                                                // This is a plain DataTable.Select on the
                                                // candidate's NST_ID; the NST_QTY values of every
                                                // returned row are summed.
                                                DataRow[] matchRows = parameters.DtBarPartialProduct.Select("NST_ID=" + nestDorrevikRowFind.NST_ID);

                                                for (i = 0; i < matchRows.Length; i++)
                                                {
                                                    lngTotalPartialStock = lngTotalPartialStock + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(matchRows[i]["NST_QTY"], 0);
                                                }
                                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestDorrevikRowFind.NST_QTY, 0) == ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_QTY, 0) + lngTotalPartialStock)
                                                {
                                                    item.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_QTY, 0) + lngTotalPartialStock;

                                                    if (atLeastOneElementUpdated == false)
                                                    {
                                                        atLeastOneElementUpdated = !(GetStockTypeGroup((StockType)(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestDorrevikRowFind.NST_TYP, 0))) == GetStockTypeGroup((StockType)(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_TYP, 0))));
                                                    }

                                                    NestLinkPartRowAddStockRow(nestDorrevikRowFind, item);

                                                    backGroundWorkerForm.InvokMethod((MethodInvoker)delegate
                                                    {
                                                        try
                                                        {
                                                            RefreshNestDorrevikTable(parameters);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            backGroundWorkerForm.parameters.ProgressReporter.ReportException(ex);
                                                            return;
                                                        }
                                                    });
                                                    // The first candidate that balances ends the search,
                                                    // and noupdate1 being true keeps the split below
                                                    // from running.
                                                    noupdate1 = true;
                                                    if (noupdate1)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Otherwise a new stock row is made for the item, and cuts
                                    // found on the old row are added to the cutting edit table
                                    // whole or split until the item's quantity is covered. With
                                    // remainingqty 5, a cut of 3 is added whole and leaves 2; a
                                    // cut of 4 found next is split and the new cutting row gets
                                    // BAR_QTY 2.
                                    if (noupdate1 == false)
                                    {
                                        Neststk_Row oldNestDorrevikRow = rows[0].ToSpRow<Neststk_Row>();
                                        Neststk_Row newnestDorrevikRow = AddStockRow(item);
                                        int remainingqty = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_QTY, 0);
                                        while (remainingqty > 0)
                                        {
                                            if (atLeastOneElementUpdated == false)
                                            {
                                                atLeastOneElementUpdated = !(GetStockTypeGroup((StockType)(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_TYP, 0))) == GetStockTypeGroup((StockType)(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newnestDorrevikRow.NST_TYP, 0))));
                                            }
                                            // Each pass looks up a cut for the old row again; when
                                            // none is found remainingqty is set to 0, which ends
                                            // the loop even if quantity was left.
                                            OptimizeCutting optimizeCutting = nestingData.FindByNestDorrevikRow(oldNestDorrevikRow);
                                            if (optimizeCutting != null)
                                            {
                                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.BAR_QTY, 0) > remainingqty)
                                                {
                                                    // A split takes two invokes: the first prepares a
                                                    // new row from the cut, the second reads that row
                                                    // back from OptimizeCuttingView_AddNewRow so it can
                                                    // receive the remaining quantity on the worker.
                                                    backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                    {
                                                        parameters.OptimizeCuttingEditTable.NewRowViewWithDataRow(optimizeCutting.Row);
                                                    });
                                                    OptimizeCuttingView_Row newOptimizeCutting = null;
                                                    backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                    {
                                                        newOptimizeCutting = backGroundWorkerForm.hmiParameters.HmiNesting.opjCuttingEdit.OptimizeCuttingView_AddNewRow.ToSpRow<OptimizeCuttingView_Row>();
                                                    });
                                                    newOptimizeCutting.BAR_QTY = remainingqty;
                                                    remainingqty = 0;
                                                }
                                                else
                                                {
                                                    backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                    {
                                                        parameters.OptimizeCuttingEditTable.AddRow(optimizeCutting.Row);

                                                    });
                                                    remainingqty = remainingqty - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.BAR_QTY, 0);
                                                }
                                            }
                                            else
                                            {
                                                remainingqty = 0;
                                            }
                                        }
                                        // Once the cuts are handled, parts linked to the old row
                                        // are moved to the item's new row, and its NST_CHK becomes
                                        // the item's quantity, so the cleanup at the end, which
                                        // removes rows with NST_CHK null or 0, keeps it.
                                        backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                        {
                                            NestLinkPartRowAddStockRow(oldNestDorrevikRow, newnestDorrevikRow);
                                        });

                                        newnestDorrevikRow.NST_CHK = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(item.NST_QTY, 0);
                                    }
                                }
                                else
                                {
                                    // No candidate with room exists, so the item simply becomes a
                                    // new stock row.
                                    AddStockRow(item);
                                }
                            }
                        }

                        processedcount++;
                        // Progress is the rounded percentage of items handled; with 8 items the
                        // third gives 37.5, which Math.Round turns into 38, and a report is sent
                        // only when this value differs from the last one sent.
                        progressrate = (int)Math.Round((double)processedcount / (double)parameters.BradavanNestDorrevikImp.Count * 100d);
                        if (progressrate != oldprogressrate)
                        {
                            oldprogressrate = progressrate;
                            ((BackgroundWorker)(BackGroundWorkerForm)sender).ReportProgress(oldprogressrate);
                        }
                    }
                    // Second pass: rows that have NestDorrevikRab links. Each RAB_ID is processed once,
                    // tracked in bradavanId. Every linked used row must be re-pointed to a Sold row of
                    // matching profile, length, material and treatment that has no RAB_ID, taking
                    // one unit from it.
                    if (nestingData.NestDorrevikRabTable != null && nestingData.NestDorrevikRabTable.Count > 0)
                    {
                        List<int> bradavanId = new List<int>();
                        foreach (NestDorrevikRab_Row rab in nestingData.NestDorrevikRabTable)
                        {
                            // NestDorrevikRab rows that share a RAB_ID are handled together
                            // through drlinks, so the list keeps a RAB_ID from being processed
                            // twice.
                            if (bradavanId.IndexOf(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rab.RAB_ID, 0)) < 0)
                            {
                                bradavanId.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rab.RAB_ID, 0));
                                // The stock row is looked up by the RAB_ID value itself, and the
                                // links are selected by NST_ID equal to that same value, so a
                                // RAB_ID holds an NST_ID of NestDorrevikTable.
                                neststkrow = nestingData.NestDorrevikTable.FindPrimaryKey(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rab.RAB_ID, 0));
                                // Only stock rows that are in use have their links moved; the rest
                                // are left as they are.
                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(neststkrow.NST_USED_QTY, 0) > 0)
                                {
                                    DataRow[] drlinks = nestingData.NestDorrevikRabTable.SelectDataRows(NestDorrevikRabTable_Factory.NST_ID + "=" + rab.RAB_ID);
                                    for (intliftingslingsused = 0; intliftingslingsused < drlinks.Length; intliftingslingsused++)
                                    {
                                        // NST_ID_USED points at the stock row that currently
                                        // stands in for this link; its profile, length, material
                                        // and treatment describe what a replacement must match.
                                        Neststk_Row drusedstk = nestingData.NestDorrevikTable.FindPrimaryKey(drlinks[intliftingslingsused][NestDorrevikRabTable_Factory.NST_ID_USED]);
                                        // The replacement must be Sold stock with the same
                                        // profile, a length within the tolerance, no RAB_ID of its
                                        // own, and the same material and treatment, with IS NULL
                                        // used when those are empty.
                                        filter = "PRF_ID=" + drusedstk.PRF_ID +
                                                 " AND " + StockTable_Factory.NST_LEN + ">=" + (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(drusedstk.NST_LEN, 0) - floatDiameter) + " AND " + StockTable_Factory.NST_LEN + "<=" + (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(drusedstk.NST_LEN, 0) + floatDiameter) +
                                                 " AND " + StockTable_Factory.RAB_ID + " IS NULL AND " + StockTable_Factory.NST_TYP + "=" + (int)StockType.Sold;
                                        if (drusedstk.MAT_ID != DBNull.Value)
                                        {
                                            filter += " AND MAT_ID = " + drusedstk.MAT_ID;
                                        }
                                        else
                                        {
                                            filter += " AND MAT_ID IS NULL";
                                        }
                                        if (drusedstk.TRT_ID.ToString() != string.Empty)
                                        {
                                            filter += " AND TRT_ID = " + drusedstk.TRT_ID;
                                        }
                                        else
                                        {
                                            filter += " AND TRT_ID IS NULL";
                                        }
                                        // The search runs on
                                        // OptimizeCuttingViewTable.NestDorrevikTable and takes the
                                        // first match.
                                        DataRow[] dr = OptimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(filter);
                                        if (dr.Length > 0)
                                        {
                                            Neststk_Row nestDorrevikRow2 = dr[0].ToSpRow<Neststk_Row>();
                                            // Each link takes one unit from its replacement row
                                            // and is re-pointed to it; two links that pick the
                                            // same Sold row of quantity 5 leave it at 3.
                                            nestDorrevikRow2.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestDorrevikRow2.NST_QTY, 0) - 1;
                                            drlinks[intliftingslingsused][NestDorrevikRabTable_Factory.NST_ID_USED] = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestDorrevikRow2.NST_ID, 0);
                                        }
                                        else
                                        {
                                            // A link with no replacement marks the RAB stock row
                                            // with NST_CHK -2 and stops the loop over its links.
                                            neststkrow.NST_CHK = -2;
                                            break;
                                        }
                                    }
                                    // With -2, every link row of this RAB_ID is removed, walking
                                    // backwards through drlinks; otherwise the row is marked fully
                                    // checked by setting NST_CHK to its NST_USED_QTY.
                                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(neststkrow.NST_CHK, 0) == -2)
                                    {
                                        for (intliftingslingsused = drlinks.Length - 1; intliftingslingsused >= 0; intliftingslingsused--)
                                        {
                                            nestingData.NestDorrevikRabTable.Remove(drlinks[intliftingslingsused].ToSpRow<NestDorrevikRab_Row>());
                                        }

                                    }
                                    else
                                    {
                                        neststkrow.NST_CHK = neststkrow.NST_USED_QTY;
                                    }
                                }
                            }
                        }
                    }

                    // Third stage, reassigning cuts. The view shows rows that still have used
                    // units not covered by NST_CHK, and the outer loop takes the first of them
                    // each time.
                    using (DataView view = new DataView(nestingData.NestDorrevikTable.GetTable()))
                    {
                        // This list records old rows whose orientation has already been swapped
                        // during this stage.
                        List<int> bradavanIdNestDorrevikRow = new List<int>();
                        view.RowFilter = StockTable_Factory.NST_USED_QTY + ">" + StockTable_Factory.NST_CHK;
                        while (view.Count > 0)
                        {
                            Neststk_Row oldNestDorrevikRow = ((SP_DataRow)view[0].Row).Row as Neststk_Row;
                            // The inner loop keeps working on the same row while it still has
                            // unconfirmed use and a check count that is not negative; setting
                            // NST_CHK to -1 or -2 ends it.
                            while ((ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_USED_QTY, 0) > ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_CHK, 0)) && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_CHK, 0) >= 0)
                            {
                                OptimizeCutting optimizeCutting = nestingData.FindByNestDorrevikRow(oldNestDorrevikRow);

                                if (optimizeCutting != null)
                                {
                                    OptimizeCutting processOptimizeCutting = optimizeCutting;

                                    // remainingqty starts as the cut's full quantity and is the
                                    // amount that still needs stock.
                                    int remainingqty = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(optimizeCutting.BAR_QTY, 0);
                                    if (parameters.DtBarPartialProduct != null && parameters.DtBarPartialProduct.Rows.Count > 0)
                                    {
                                        // A cut whose bar appears in DtBarPartialProduct is split:
                                        // the produced part stays with a new ProductBar copy of
                                        // the old row, and only the rest looks for other stock.
                                        // With BAR_QTY 5 and a partial quantity of 3, the cut
                                        // drops to 3, the copy gets NST_QTY and NST_CHK 3, and a
                                        // new cutting row of 2 becomes processOptimizeCutting with
                                        // remainingqty 2.
                                        DataRow rowBarPartialProduct = parameters.DtBarPartialProduct.Rows.Find(optimizeCutting.NestBarRow.BAR_ID);
                                        if (rowBarPartialProduct != null)
                                        {
                                            Neststk_Row oldNestDorrevikRowNotProduct = new Neststk_Row(nestingData.NestDorrevikTable.GetTable());
                                            oldNestDorrevikRowNotProduct.Copy(oldNestDorrevikRow);
                                            oldNestDorrevikRowNotProduct.NST_TYP = StockType.ProductBar;
                                            nestingData.NestDorrevikTable.NewRow(oldNestDorrevikRowNotProduct);
                                            backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                            {
                                                parameters.OptimizeCuttingEditTable.NewRowViewWithDataRow(optimizeCutting.Row);
                                            });
                                            // Setting NST_CHK equal to NST_QTY marks the
                                            // ProductBar copy as fully checked.
                                            optimizeCutting.BAR_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowBarPartialProduct["NST_QTY"], 0);
                                            oldNestDorrevikRowNotProduct.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowBarPartialProduct["NST_QTY"], 0);
                                            oldNestDorrevikRowNotProduct.NST_CHK = oldNestDorrevikRowNotProduct.NST_QTY;
                                            // When the partial quantity covers the whole cut, no
                                            // new cutting row is made and processOptimizeCutting
                                            // stays the original cut.
                                            if (remainingqty - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowBarPartialProduct["NST_QTY"], 0) > 0)
                                            {
                                                OptimizeCutting newOptimizeCuttingNotProduct = null;
                                                backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                               {
                                                   newOptimizeCuttingNotProduct = backGroundWorkerForm.hmiParameters.HmiNesting.opjCuttingEdit.OptimizeCuttingView_AddNewRow.ToSpRow<OptimizeCutting>();
                                               });
                                                newOptimizeCuttingNotProduct.BAR_QTY = remainingqty - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(rowBarPartialProduct["NST_QTY"], 0);

                                                remainingqty = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newOptimizeCuttingNotProduct.BAR_QTY, 0);
                                                processOptimizeCutting = newOptimizeCuttingNotProduct;
                                            }
                                        }
                                    }

                                    // dataV2 is one view over the whole stock table, re-filtered
                                    // for each search below and disposed at the end of this pass.
                                    DataView dataV2 = new DataView(nestingData.NestDorrevikTable.GetTable());
                                    if (nestingData.NestDorrevikRabTable != null && nestingData.NestDorrevikRabTable.Count > 0)
                                    {
                                        // The relinking of the previous stage is repeated here for
                                        // the row being reassigned, with two differences: the
                                        // replacement must share the old row's lock state, and it
                                        // is not limited to Sold stock.
                                        DataRow[] drlinks = nestingData.NestDorrevikRabTable.SelectDataRows(NestDorrevikRabTable_Factory.NST_ID + "=" + oldNestDorrevikRow.NST_ID);
                                        if (drlinks.Length > 0)
                                        {
                                            for (intliftingslingsused = 0; intliftingslingsused < drlinks.Length; intliftingslingsused++)
                                            {
                                                Neststk_Row drusedstk = nestingData.NestDorrevikTable.FindPrimaryKey(drlinks[intliftingslingsused][NestDorrevikRabTable_Factory.NST_ID_USED]);
                                                filter = "PRF_ID=" + drusedstk.PRF_ID +
                                                         " AND " + StockTable_Factory.NST_LEN + ">=" + (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(drusedstk.NST_LEN, 0) - floatDiameter) + " AND " + StockTable_Factory.NST_LEN + "<=" + (ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(drusedstk.NST_LEN, 0) + floatDiameter) +
                                                         " AND " + StockTable_Factory.RAB_ID + " IS NULL";
                                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_LCK, 0) == 0)
                                                {
                                                    filter += " AND " + StockTable_Factory.NST_LCK + "=0 ";
                                                }
                                                else
                                                {
                                                    filter += " AND " + StockTable_Factory.NST_LCK + "=1 ";
                                                }
                                                if (drusedstk.MAT_ID != DBNull.Value)
                                                {
                                                    filter += " AND MAT_ID = " + drusedstk.MAT_ID;
                                                }
                                                else
                                                {
                                                    filter += " AND MAT_ID IS NULL";
                                                }
                                                if (drusedstk.TRT_ID.ToString() != string.Empty)
                                                {
                                                    filter += " AND TRT_ID = " + drusedstk.TRT_ID;
                                                }
                                                else
                                                {
                                                    filter += " AND TRT_ID IS NULL";
                                                }
                                                dataV2.RowFilter = filter;

                                                if (dataV2.Count > 0)
                                                {
                                                    Neststk_Row newNestDorrevikRow = ((SP_DataRow)dataV2[0].Row).Row as Neststk_Row;
                                                    newNestDorrevikRow.NST_QTY = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_QTY, 0) - 1;
                                                    drlinks[intliftingslingsused][NestDorrevikRabTable_Factory.NST_ID_USED] = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_ID, 0);
                                                }
                                                else
                                                {
                                                    // A link without replacement sets NST_CHK -2, which
                                                    // ends this link loop and, below, removes every link
                                                    // of the row and skips the search for new stock,
                                                    // since that search needs a check count of 0 or
                                                    // more.
                                                    oldNestDorrevikRow.NST_CHK = -2;
                                                    break;
                                                }
                                            }
                                            if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_CHK, 0) == -2)
                                            {
                                                for (intliftingslingsused = drlinks.Length - 1; intliftingslingsused >= 0; intliftingslingsused--)
                                                {
                                                    nestingData.NestDorrevikRabTable.Remove(drlinks[intliftingslingsused].ToSpRow<NestDorrevikRab_Row>());
                                                }

                                            }
                                            else
                                            {
                                                // When every link found a replacement the row counts
                                                // as fully checked, so the search for new stock
                                                // below is skipped and the row leaves the inner
                                                // loop.
                                                oldNestDorrevikRow.NST_CHK = oldNestDorrevikRow.NST_USED_QTY;
                                            }
                                        }
                                    }
                                    //optimize rotation 
                                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_CHK, 0) >= 0 && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_USED_QTY, 0) > ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_CHK, 0))
                                    {
                                        // The bar length window depends on the cut: for
                                        // cut-to-length bars it spans one unit up from the floor
                                        // of the length, otherwise it is the length plus or minus
                                        // the tolerance. BarLength 6000.7 with tolerance 0.01
                                        // gives 5999.99 to 6000.99 in the first case and 6000.69
                                        // to 6000.71 in the second.
                                        minlength = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(processOptimizeCutting.BarLength, 0);
                                        maxlength = 99999;
                                        if (processOptimizeCutting.IsCutToLength)
                                        {
                                            minlength = System.Math.Floor(minlength) - floatDiameter;
                                            maxlength = minlength + 1;
                                        }
                                        else
                                        {
                                            maxlength = minlength + floatDiameter;
                                            minlength = minlength - floatDiameter;
                                        }

                                        filter = string.Empty;
                                        if (oldNestDorrevikRow.MAT_ID != DBNull.Value)
                                        {
                                            filter = " AND MAT_ID = " + oldNestDorrevikRow.MAT_ID;
                                        }
                                        else
                                        {
                                            filter = " AND MAT_ID IS NULL";
                                        }

                                        // filter22 asks for stock with at least remainingqty
                                        // units, the same lock state and the same treatment;
                                        // filter32 holds the length window.
                                        filter22 = " AND NST_QTY >= " + remainingqty;
                                        filter32 = " AND NST_LEN >= " + minlength + " AND " + StockTable_Factory.NST_LEN + "<=" + maxlength;

                                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_LCK, 0) == 0)
                                        {
                                            filter22 += " AND " + StockTable_Factory.NST_LCK + "=0 ";
                                        }
                                        else
                                        {
                                            filter22 += " AND " + StockTable_Factory.NST_LCK + "=1 ";
                                        }
                                        if (oldNestDorrevikRow.TRT_ID.ToString() != string.Empty)
                                        {
                                            filter22 += " AND TRT_ID = " + oldNestDorrevikRow.TRT_ID;
                                        }
                                        else
                                        {
                                            filter22 += " AND TRT_ID IS NULL";
                                        }
                                        // For nesting type 2 the width must match too, the offcut
                                        // id must equal the old row's or, when the old row has
                                        // none, simply be present, and the length and width
                                        // windows are swapped when NST_ROT is 1 or 3.
                                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.NES_TYP, 0) == 2)
                                        {
                                            minwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(processOptimizeCutting.NST_WDT, 0) - floatDiameter;
                                            maxwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(processOptimizeCutting.NST_WDT, 0) + floatDiameter;

                                            if (oldNestDorrevikRow.PLO_ID != DBNull.Value)
                                            {
                                                filter22 += " AND PLO_ID=" + oldNestDorrevikRow.PLO_ID;

                                            }
                                            else
                                            {
                                                filter22 += " AND PLO_ID IS NOT NULL";
                                            }

                                            if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ROT, 0) == 1 || ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ROT, 0) == 3)
                                            {
                                                filter32 = " AND (NST_LEN>=" + minwidth + " AND NST_LEN<=" + maxwidth + " AND NST_WDT>=" + minlength + " AND NST_WDT<=" + maxlength + ")";
                                            }
                                            else
                                            {
                                                filter32 = " AND (NST_LEN>=" + minlength + " AND NST_LEN<=" + maxlength + " AND NST_WDT>=" + minwidth + " AND NST_WDT<=" + maxwidth + ")";
                                            }
                                        }
                                        // noupdate is true when the bar's NST_ID field was already
                                        // changed or the cut row is newly added; in that case the
                                        // first tries also ask for the old row's NST_TYP.
                                        bool noupdate = (optimizeCutting.NestBarRow.IsFieldUpdate(NestBarTable_Factory.NST_ID) || optimizeCutting.Row.State == DataRowState.Added);
                                        // The search relaxes step by step and stops at the first
                                        // filter that finds rows. With an NST_CST value it tries
                                        // rows with that value, first also with the same NST_TYP
                                        // when noupdate, then rows with a null NST_CST. Without a
                                        // value it tries the same NST_TYP and then any row when
                                        // noupdate, and only rows with a null NST_CST otherwise.
                                        if (oldNestDorrevikRow.NST_CST.ToString() != string.Empty)
                                        {
                                            if (noupdate)
                                            {
                                                dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) +
                                                                   "' AND NST_TYP=" + oldNestDorrevikRow.NST_TYP;
                                                if (dataV2.Count == 0)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                           filter +
                                                           filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                }
                                            }
                                            else
                                            {
                                                dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                            }
                                            if (dataV2.Count == 0)
                                            {
                                                if (noupdate)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                }
                                                if (dataV2.Count == 0)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + " IS NULL";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (noupdate)
                                            {
                                                dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                               filter +
                                                               filter22 + filter32 + " AND NST_TYP=" + oldNestDorrevikRow.NST_TYP;
                                                if (dataV2.Count == 0)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32;
                                                }
                                            }
                                            else
                                            {
                                                dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + " IS NULL";
                                            }
                                        }
                                        // The next step drops the NST_CST condition: with a value,
                                        // that value once more and then any value; without one,
                                        // the same NST_TYP when noupdate and then any row. The
                                        // length and width windows still apply at this step.
                                        if (dataV2.Count == 0)
                                        {
                                            if (oldNestDorrevikRow.NST_CST.ToString() != string.Empty)
                                            {
                                                if (noupdate)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) +
                                                                   "' AND NST_TYP=" + oldNestDorrevikRow.NST_TYP;
                                                    if (dataV2.Count == 0)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                       filter +
                                                                       filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                    }
                                                }
                                                else
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                }
                                                if (dataV2.Count == 0)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32;
                                                }
                                            }
                                            else
                                            {
                                                if (noupdate)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32 + " AND NST_TYP=" + oldNestDorrevikRow.NST_TYP;
                                                }
                                                if (dataV2.Count == 0)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter +
                                                                   filter22 + filter32;
                                                }
                                            }
                                        }
                                        // Unless SelectStockUpdate is set or the nesting type is
                                        // 2, old rows with an NST_CST value may then take stock of
                                        // any length from minlength upward, with no upper limit;
                                        // old rows without a value keep the full window at this
                                        // step.
                                        if (dataV2.Count == 0)
                                        {
                                            if ((parameters.SelectStockUpdate == false) && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.NES_TYP, 0) != 2)
                                            {
                                                if (oldNestDorrevikRow.NST_CST.ToString() != string.Empty)
                                                {
                                                    if (noupdate)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                           filter +
                                                                           filter22 + " AND NST_LEN >= " + minlength + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) +
                                                                           "' AND NST_TYP=" + oldNestDorrevikRow.NST_TYP;
                                                        if (dataV2.Count == 0)
                                                        {
                                                            dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                               filter +
                                                                               filter22 + " AND NST_LEN >= " + minlength + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                           filter +
                                                                           filter22 + " AND NST_LEN >= " + minlength + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                    }
                                                    if (dataV2.Count == 0)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                           filter +
                                                                           filter22 + " AND NST_LEN >= " + minlength;
                                                    }
                                                }
                                                else
                                                {
                                                    if (noupdate)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                           filter +
                                                                           filter22 + filter32 + " AND NST_TYP=" + oldNestDorrevikRow.NST_TYP;
                                                    }
                                                    if (dataV2.Count == 0)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                           filter +
                                                                           filter22 + filter32;
                                                    }
                                                }
                                            }
                                        }

                                        // As a last resort with SubstituteEquiv, the material
                                        // condition becomes a list of the old material and its
                                        // equivalents, and the length and width windows are
                                        // dropped, leaving profile, quantity, lock and treatment.
                                        // MAT_ID 12 with equivalents 15 and 18 gives AND MAT_ID IN
                                        // (12,15,18).
                                        if (dataV2.Count == 0)
                                        {
                                            if (parameters.SubstituteEquiv)
                                            {
                                                if (parameters.MaterialEqualityTable != null && parameters.MaterialEqualityTable.Count > 0 && oldNestDorrevikRow.MAT_ID != DBNull.Value)
                                                {
                                                    filter = " AND " + StockTable_Factory.MAT_ID + " IN (" + oldNestDorrevikRow.MAT_ID;

                                                    foreach (int matId in Material_Factory.GetMaterialEqualityEquivalence(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.MAT_ID, 0), parameters.BradavanMaterialEquality, (Equivalence_Table)null))
                                                    {
                                                        filter = filter + "," + matId.ToString();
                                                    }
                                                    filter += ")";

                                                    if (oldNestDorrevikRow.NST_CST.ToString() != string.Empty)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                           filter +
                                                                           filter22 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                        if (dataV2.Count == 0)
                                                        {
                                                            dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                                   filter + filter22;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID +
                                                               filter + filter22;
                                                    }
                                                }
                                            }
                                        }

                                        // Sorting by NST_ID makes dataV2[0] the matching row with
                                        // the lowest id.
                                        dataV2.Sort = StockTable_Factory.NST_ID;

                                        // A match moves the whole cut: on the form's thread the
                                        // cutting row is prepared for edit and then given the new
                                        // row's NST_ID.
                                        if (dataV2.Count > 0)
                                        {
                                            atLeastOneElementUpdated = true;

                                            Neststk_Row newNestDorrevikRow = ((SP_DataRow)dataV2[0].Row).Row as Neststk_Row;

                                            // A rotation swap is done at most once per old row,
                                            // tracked in bradavanIdNestDorrevikRow. Length and width are
                                            // swapped on the new row and the NST_ROT values are
                                            // exchanged, so the cut keeps its orientation.
                                            if (bradavanIdNestDorrevikRow.IndexOf(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ID, 0)) < 0)
                                            {
                                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ROT, 0) != ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_ROT, 0))
                                                {
                                                    // For example, an old NST_ROT of 0 and a new NST_ROT
                                                    // of 1, with the new row at 2000 by 1000, end with
                                                    // the new row at 1000 by 2000 and NST_ROT 0 and the
                                                    // old row at NST_ROT 1.
                                                    int index = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_ROT, 0);
                                                    double tmpwidth;
                                                    tmpwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(newNestDorrevikRow.NST_LEN, 0);
                                                    newNestDorrevikRow.NST_LEN = newNestDorrevikRow.NST_WDT;
                                                    newNestDorrevikRow.NST_WDT = tmpwidth;
                                                    newNestDorrevikRow.NST_ROT = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ROT, 0);

                                                    oldNestDorrevikRow.NST_ROT = index;
                                                    bradavanIdNestDorrevikRow.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ID, 0));

                                                }
                                            }
                                            backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                {
                                                    parameters.OptimizeCuttingEditTable.NewRowViewWithDataRow(optimizeCutting.Row);
                                                    optimizeCutting.Row.NST_ID = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_ID, 0);
                                                });
                                        }
                                        else
                                        {
                                            // When no single row can take the cut, an old row
                                            // without a file name looks for Sold stock instead and
                                            // spreads the cut over as many rows as needed. No
                                            // minimum quantity is set here, since the loop below
                                            // takes whatever each row has free.
                                            if (oldNestDorrevikRow.NST_FILENAME == System.DBNull.Value)
                                            {
                                                if (oldNestDorrevikRow.MAT_ID != DBNull.Value)
                                                {
                                                    filter = " AND MAT_ID = " + oldNestDorrevikRow.MAT_ID;
                                                }
                                                else
                                                {
                                                    filter = " AND MAT_ID IS NULL";
                                                }

                                                filter22 = " AND " + StockTable_Factory.NST_TYP + "=" + (int)StockType.Sold;
                                                filter32 = " AND NST_LEN >= " + minlength + " AND NST_LEN<=" + maxlength;
                                                if (oldNestDorrevikRow.TRT_ID.ToString() != string.Empty)
                                                {
                                                    filter22 += " AND TRT_ID = " + oldNestDorrevikRow.TRT_ID;
                                                }
                                                else
                                                {
                                                    filter22 += " AND TRT_ID IS NULL";
                                                }
                                                // Nesting type 2 adds the width and orientation
                                                // checks used in the search above, plus a condition
                                                // on the file name.
                                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.NES_TYP, 0) == 2)
                                                {
                                                    minwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(processOptimizeCutting.NST_WDT, 0) - floatDiameter;
                                                    maxwidth = ValvoNia.Base.Extensions.ObjectExtensions.ToDouble(processOptimizeCutting.NST_WDT, 0) + floatDiameter;

                                                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ROT, 0) == 1 || ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_ROT, 0) == 3)
                                                    {
                                                        filter32 = " AND (NST_LEN>=" + minwidth + " AND NST_LEN<=" + maxwidth + " AND NST_WDT>=" + minlength + " AND NST_WDT<=" + maxlength + ")";
                                                    }
                                                    else
                                                    {
                                                        filter32 = " AND (NST_LEN>=" + minlength + " AND NST_LEN<=" + maxlength + " AND NST_WDT>=" + minwidth + " AND NST_WDT<=" + maxwidth + ")";
                                                    }

                                                    if (oldNestDorrevikRow.NST_FILENAME != DBNull.Value)
                                                    {
                                                        filter22 += " AND " + StockTable_Factory.NST_FILENAME + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_FILENAME.ToString()) + "'";
                                                    }
                                                    else
                                                    {
                                                        filter22 += " AND " + StockTable_Factory.NST_FILENAME + " IS NULL";
                                                    }
                                                }
                                                filter22 += filter32;
                                                // Rows with the old NST_CST value are preferred,
                                                // then any value.
                                                if (oldNestDorrevikRow.NST_CST.ToString() != string.Empty)
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID + filter + filter22 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                    if (dataV2.Count == 0)
                                                    {
                                                        dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID + filter + filter22;
                                                    }
                                                }
                                                else
                                                {
                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID + filter + filter22;
                                                }

                                                if (dataV2.Count == 0)
                                                {
                                                    // Equivalent materials are tried last; unlike the
                                                    // earlier equivalence search, filter22 here already
                                                    // holds the length window, so the length limits
                                                    // stay.
                                                    if (parameters.SubstituteEquiv)
                                                    {
                                                        if (parameters.MaterialEqualityTable != null && parameters.MaterialEqualityTable.Count > 0 && oldNestDorrevikRow.MAT_ID != DBNull.Value)
                                                        {
                                                            filter = " AND " + StockTable_Factory.MAT_ID + " IN (" + oldNestDorrevikRow.MAT_ID;

                                                            foreach (int matId in Material_Factory.GetMaterialEqualityEquivalence(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.MAT_ID, 0), parameters.BradavanMaterialEquality, (Equivalence_Table)null))
                                                            {
                                                                filter = filter + "," + matId.ToString();
                                                            }
                                                            filter += ")";

                                                            if (oldNestDorrevikRow.NST_CST.ToString() != string.Empty)
                                                            {
                                                                dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID + filter + filter22 + " AND " + StockTable_Factory.NST_CST + "='" + StringFunctions.StringToRowFilter(oldNestDorrevikRow.NST_CST.ToString()) + "'";
                                                                if (dataV2.Count == 0)
                                                                {
                                                                    dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID + filter + filter22;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                dataV2.RowFilter = StockTable_Factory.PRF_ID + "=" + oldNestDorrevikRow.PRF_ID + filter + filter22;
                                                            }
                                                        }
                                                    }
                                                }

                                                dataV2.Sort = StockTable_Factory.NST_ID;
                                                // The loop ends when the cut is covered, no row
                                                // matches, or the first row in the view has nothing
                                                // free.
                                                while ((remainingqty > 0) && dataV2.Count > 0)
                                                {
                                                    atLeastOneElementUpdated = true;
                                                    Neststk_Row newNestDorrevikRow = ((SP_DataRow)dataV2[0].Row).Row as Neststk_Row;

                                                    // A row's free quantity is NST_QTY minus
                                                    // NST_USED_QTY, capped at what the cut still needs.
                                                    // A row of 10 with 7 used offers 3; with
                                                    // remainingqty 5 the cut is split, the new cutting
                                                    // row gets 3, and 2 remain.
                                                    int qtyBar = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_QTY, 0) - ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(newNestDorrevikRow.NST_USED_QTY, 0);

                                                    if (qtyBar > remainingqty)
                                                    {
                                                        qtyBar = remainingqty;
                                                    }
                                                    if (qtyBar <= 0)
                                                    {
                                                        break;
                                                    }

                                                    // A cut larger than the free quantity is split and
                                                    // the new cutting row gets qtyBar; otherwise the
                                                    // whole cut is added to the edit table.
                                                    if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(processOptimizeCutting.BAR_QTY, 0) > qtyBar)
                                                    {
                                                        backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                        {
                                                            parameters.OptimizeCuttingEditTable.NewRowViewWithDataRow(processOptimizeCutting.Row);
                                                        });
                                                        OptimizeCuttingView_Row newOptimizeCutting = null;
                                                        backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                        {
                                                            newOptimizeCutting = backGroundWorkerForm.hmiParameters.HmiNesting.opjCuttingEdit.OptimizeCuttingView_AddNewRow.ToSpRow<OptimizeCuttingView_Row>();
                                                        });
                                                        newOptimizeCutting.BAR_QTY = qtyBar;
                                                    }
                                                    else
                                                    {
                                                        backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                                                        {
                                                            parameters.OptimizeCuttingEditTable.AddRow(processOptimizeCutting.Row);
                                                        });
                                                    }

                                                    remainingqty = remainingqty - qtyBar;
                                                }
                                            }
                                            // Quantity that found no stock marks the old row with
                                            // NST_CHK -1, which ends the inner loop, unless
                                            // NST_TYP is 9 and NST_FILENAME exists as a file under
                                            // GetMetOffcutsPath(-1); in that case the nesting's
                                            // tasks are run on the form and NST_CHK is left
                                            // unchanged.
                                            if (remainingqty > 0)
                                            {
                                                if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(oldNestDorrevikRow.NST_TYP, 0) != 9)
                                                {
                                                    oldNestDorrevikRow.NST_CHK = -1;
                                                }
                                                else if (File.Exists(Path.Combine(SolrozoPathHelper.GetMetOffcutsPath(-1), oldNestDorrevikRow.NST_FILENAME.ToString())) == false)
                                                {
                                                    oldNestDorrevikRow.NST_CHK = -1;
                                                }
                                                else
                                                {
                                                    backGroundWorkerForm.InvokMethod(new MethodInvoker(delegate ()
                                                    {
                                                        // Tasks run only when MandatoryExport is set: each
                                                        // DtNestTask row for this nesting selects its MET_ID
                                                        // in qckExecuteTask, fires the value-changed
                                                        // handler, narrows the import query list when
                                                        // NET_IMPORT is set and the method is in
                                                        // MethodTable, and clicks UpdateImport.
                                                        if (backGroundWorkerForm.parameters.MandatoryExport == true)
                                                        {
                                                            if (backGroundWorkerForm.parameters.DtNestTask.Rows.Count > 0)
                                                            {
                                                                foreach (DataRow dr45 in backGroundWorkerForm.parameters.DtNestTask.Select("NES_ID=" + ConversionFunctions.EmptySiNull(nestingData.NestingRow.NES_ID)))
                                                                {
                                                                    try
                                                                    {
                                                                        backGroundWorkerForm.hmiParameters.HmiNesting.nesEdit.InvokMethod(new MethodInvoker(delegate ()
                                                                        {
                                                                            // The (int) cast on the column value is an unboxing
                                                                            // cast, so it needs the MET_ID column to hold an
                                                                            // int.
                                                                            if (dr45["MET_ID"] != DBNull.Value)
                                                                                backGroundWorkerForm.hmiParameters.HmiNesting.nesEdit.qckExecuteTask.Value = (int)dr45["MET_ID"];
                                                                            backGroundWorkerForm.hmiParameters.HmiNesting.nesEdit.qckExecuteTask_ValueChanged();
                                                                            if (dr45["MET_ID"] != DBNull.Value && dr45["NET_IMPORT"] != DBNull.Value)
                                                                            {
                                                                                if (MethodTable.Select(MethodTable_Factory.MET_ID + "=" + dr45["MET_ID"].ToString()).Length > 0)
                                                                                {
                                                                                    // The filter keeps nesting imports with IMP_METRIC
                                                                                    // 0, or those with IMP_METRIC above 0 that
                                                                                    // MethodQueryTable links to this MET_ID; AND binds
                                                                                    // tighter than OR in DataColumn expressions, so the
                                                                                    // first two conditions form one group.
                                                                                    backGroundWorkerForm.hmiParameters.HmiNesting.nesEdit.opjManualImport.ImportQuery.BindingSource.Filter = ImportQuery_Factory.IMP_SYSTEM + "=" + (int)SystemsChoices.Nesting + " AND IMP_METRIC=0 OR " +
                                                                                         "(" + ImportQuery_Factory.IMP_SYSTEM + "=" + (int)SystemsChoices.Nesting + " AND " + ImportQuery_Factory.IMP_METRIC + ">0" +
                                                                                         " AND " + ImportQuery_Factory.IMP_ID + " IN (SELECT " + MethodQueryTable_Factory.IMP_ID + " FROM " + MethodQueryTable_Factory.Name + " WHERE " + MethodTable_Factory.MET_ID + "=" + dr45["MET_ID"] + "))";
                                                                                }
                                                                            }
                                                                            // The click is made only after the task and query
                                                                            // filter are set, so the import it starts sees both.
                                                                            backGroundWorkerForm.hmiParameters.HmiNesting.nesEdit.opjManualImport.UpdateImport.PerformClick();
                                                                        }));
                                                                    }
                                                                    catch (Exception ex)
                                                                    {
                                                                        // An exception caught here is reported and returns
                                                                        // from the outer delegate, so the remaining task
                                                                        // rows are skipped.
                                                                        backGroundWorkerForm.parameters.ProgressReporter.ReportException(ex);
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }));
                                                }
                                            }
                                        }
                                    }
                                    dataV2.Dispose();
                                }
                                else
                                {
                                    // A row in use with no cut found for it is marked -1, which
                                    // ends the inner loop for it.
                                    oldNestDorrevikRow.NST_CHK = -1;
                                }
                            }
                        }
                    }

                    // Drops this link's stock that was never checked. LinkTreatment rows that are
                    // still referenced by NestDorrevikRab links are kept.
                    DataRow[] rowsUnused = nestingData.NestDorrevikTable.SelectDataRows("(" + StockTable_Factory.NES_ID + "=" + linkId + " AND (" + StockTable_Factory.NST_CHK + " IS NULL OR " + StockTable_Factory.NST_CHK + "=0))");
                    for (i = 0; i < rowsUnused.Length; i++)
                    {
                        Neststk_Row row2 = rowsUnused[i].ToSpRow<Neststk_Row>();
                        if (row2 != null)
                        {
                            if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row2.NST_TYP, 0) == (int)StockType.LinkTreatment)
                            {
                                if (nestingData.NestDorrevikRabTable != null && nestingData.NestDorrevikRabTable.Count > 0)
                                {
                                    DataRow[] drrab = nestingData.NestDorrevikRabTable.SelectDataRows(NestDorrevikRabTable_Factory.NST_ID + "=" + row2.NST_ID);
                                    if (drrab.Length == 0)
                                        nestingData.NestDorrevikTable.Remove(row2);
                                }
                                else
                                {
                                    nestingData.NestDorrevikTable.Remove(row2);
                                }
                            }
                            else
                            {
                                // Rows of any other NST_TYP are removed whatever links they have.
                                nestingData.NestDorrevikTable.Remove(row2);
                            }
                        }
                    }
                    // When addbartoTask is set, DtBarDel from the import is merged into the
                    // cutting edit table through MergeDeleteTable on the form's thread.
                    if (addbartoTask)
                    {
                        backGroundWorkerForm.InvokMethod((MethodInvoker)delegate ()
                       {
                           parameters.OptimizeCuttingEditTable.MergeDeleteTable(parameters.DtBarDel);
                       });
                    }

                    // With a price list, used LinkTreatment rows that have no NestDorrevikRab link are
                    // also dropped.
                    if (addpricelist)
                    {
                        rowsUnused = nestingData.NestDorrevikTable.SelectDataRows(StockTable_Factory.NES_ID + "=" + linkId + " AND " + StockTable_Factory.NST_TYP + "=" + (int)StockType.LinkTreatment + " AND " + StockTable_Factory.NST_USED_QTY + ">0");
                        for (i = 0; i < rowsUnused.Length; i++)
                        {
                            Neststk_Row row2 = rowsUnused[i].ToSpRow<Neststk_Row>();

                            if (row2 != null)
                            {
                                // When there are no NestDorrevikRab rows at all, each selected row
                                // is removed.
                                if (nestingData.NestDorrevikRabTable != null && nestingData.NestDorrevikRabTable.Count > 0)
                                {
                                    if (nestingData.NestDorrevikRabTable.SelectDataRows(NestDorrevikRabTable_Factory.NST_ID + "=" + ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row2.NST_ID, 0)).Length == 0)
                                        nestingData.NestDorrevikTable.Remove(row2);
                                }
                                else
                                {
                                    nestingData.NestDorrevikTable.Remove(row2);
                                }
                            }
                        }
                    }

                    // The linked fabjob is flagged only when each of these holds: the
                    // ProductionManager module is present, linkedmef exists, updateFabjob is set,
                    // atLeastOneElementUpdated is true, NestBarTable has added rows, and the
                    // nesting's MEF_ID has a process for the current company.
                    if (ModuleManager.Manager.HaveModule(Features.ProductionManager) == true)
                    {
                        if (linkedmef != null)
                        {
                            if (updateFabjob)
                            {
                                if (atLeastOneElementUpdated)
                                {
                                    if (nestingData.NestBarTable.SelectDataRows("", "", DataViewRowState.Added).Length != 0)
                                    {
                                        if (Processing_Factory.HaveProcess(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.MEF_ID, 0), ValvoNia.Base.CurrentCompany.ID))
                                        {
                                            // The fabjob is loaded by MEF_ID; only a non-empty
                                            // result is added to linkedmef, and its first row gets
                                            // MEF_CHK_PROD 1.
                                            fabjoblinkedtmp = Fabjob_Factory.GetById(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(nestingData.NestingRow.MEF_ID, 0));
                                            if (fabjoblinkedtmp != null)
                                            {
                                                if (fabjoblinkedtmp.Count > 0)
                                                {
                                                    linkedmef.Add(fabjoblinkedtmp);
                                                    fabjoblinkedtmp.GetFirst().MEF_CHK_PROD = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                nestingData.NestDorrevikTable.Filter = oldFilter;
            }
        }
    }
}
