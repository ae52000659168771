/*
 * Keeps the nesting's stock rows in this.acpx.NestDorrevikTable in step with import records and
 * with the user's edits. Rows of one link are listed as blocked stock when locked, and the same
 * pass removes rows that are unused. Import records either become new rows or refresh existing
 * ones. In both cases NST_IMP is set to 3 when the import's bon equals the nesting's NES_BON, and
 * to 1 otherwise. UpdateStockNest collects the optimisations behind rows flagged as new and shows
 * them in an anomaly dialog, and it updates the change flag this.acqm as it goes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using Jalvavel;
using ValvoNia.Base.CultureInfoTools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Security;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.OfPrint;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Base.ValueList;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using Jalvavel.Edition;
using VelviLor;
using TeldaRia;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using ValvoNia.Base.Maths;
using Jalvavel.Solrozo.Base.Model;
using System.IO;
using Jalvavel.Solrozo.Base.Helpers;


namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class UpdateStockNesting
    {
        /// <summary>
        /// Returns a StockBlocked for each row of the link whose NST_LCK is 1, and as a side effect
        /// removes rows of that link that pass the test below. A locked row can be both listed and
        /// removed. An empty selection gives an empty list.
        /// </summary>
        private List<StockBlocked> GetStockBlockedListForNestDorrevikTable(Neststk_Table nestDorrevikTable, int defaultLinkId)
        {
            var listRet = new List<StockBlocked>();

            // The filter is built by concatenating the integer, so defaultLinkId 5 gives "Lnk_Id =
            // 5".
            foreach (var dataRow in nestDorrevikTable.SelectDataRows("Lnk_Id = " + defaultLinkId.ToString()))
            {
                var nestDorrevikRow = dataRow.ToSpRow<Neststk_Row>();
                if (nestDorrevikRow != null)
                {
                    if (nestDorrevikRow.NST_LCK.ToInt32() == 1)
                    {
                        var stockBlocked = new StockBlocked();
                        stockBlocked.SetWithNestDorrevikRow(nestDorrevikRow);
                        listRet.Add(stockBlocked);
                    }

                    var hasTempFile = this.IsThereATempFileInNestDorrevikRab(nestDorrevikRow);
                    // wasUsed can only be true for rows already in Modified state; Added or
                    // Unchanged rows never count as used before.
                    var wasUsed = nestDorrevikRow.State == DataRowState.Modified &&
                                  nestDorrevikRow.DataRow["", DataRowVersion.Original].ToInt32() > 0;
                    // A row is removed only when all four hold: nothing of it is used, it is not
                    // flagged 3 (stock from this nesting's own bon), no NestDorrevikRab row points at
                    // it, and it had no used quantity before the current edit.
                    if (nestDorrevikRow.NST_USED_QTY.ToInt32() == 0 && nestDorrevikRow.NST_IMP.ToInt32() != 3 && !hasTempFile && !wasUsed)
                    {
                        // Removal goes through this.acpw.InvokMethod rather than a direct Remove.
                        // The loop walks the array returned by SelectDataRows, so removing rows
                        // does not change the sequence being iterated.
                        this.acpw.InvokMethod(new MethodInvoker(() => nestDorrevikTable.Remove(nestDorrevikRow)));
                    }
                }
            }
            return listRet;
        }

        /// <summary>
        /// When this.acpx.NestDorrevikRabTable is null the result is false, which lets
        /// GetStockBlockedListForNestDorrevikTable remove the row if its other conditions hold.
        /// </summary>
        private bool IsThereATempFileInNestDorrevikRab(Neststk_Row nestDorrevikRow)
        {
            var ret = false;
            if (this.acpx.NestDorrevikRabTable != null)
                ret = this.acpx.NestDorrevikRabTable.SelectDataRows("NST_Id = " + nestDorrevikRow.NST_ID + " And Rab_Id = " + nestDorrevikRow.NST_ID).Length > 0;
            return ret;
        }

        /// <summary>
        /// Builds a row for this nesting from one import record, adds it to
        /// this.acpx.NestDorrevikTable and returns it. The nesting id comes from
        /// this.acpx.NestingRow and the link id from this.acpy, not from the import.
        /// </summary>
        private Neststk_Row NewNestDorrevikRow(NestDorrevikImp nestDorrevikImp)
        {
            var nestDorrevikRow = new Neststk_Row(this.acpx.NestDorrevikTable.GetTable());

            nestDorrevikRow.NES_ID = this.acpx.NestingRow.NES_ID.ToInt32();

            nestDorrevikRow.PRF_ID = nestDorrevikImp.PRF_ID.ToInt32();

            // MAT_ID, and TRT_ID below, are only assigned when their string form is non-empty, so
            // a blank import value leaves the new row's value as it was.
            if (nestDorrevikImp.MAT_ID.ToString() != string.Empty)
            {
                nestDorrevikRow.MAT_ID = nestDorrevikImp.MAT_ID.ToInt32();
            }

            nestDorrevikRow.NST_LEN = nestDorrevikImp.NST_LEN.ToDouble();
            nestDorrevikRow.NST_WDT = nestDorrevikImp.NST_WDT.ToDouble();
            if (nestDorrevikImp.TRT_ID.ToString() != string.Empty)
            {
                nestDorrevikRow.TRT_ID = nestDorrevikImp.TRT_ID;
            }

            nestDorrevikRow.CNT_ID = nestDorrevikImp.CNT_ID;
            nestDorrevikRow.NST_CMT1 = nestDorrevikImp.NST_CMT1;
            nestDorrevikRow.COM_NAM = nestDorrevikImp.COM_NAM;
            nestDorrevikRow.NST_CMT3 = nestDorrevikImp.NST_CMT3;
            nestDorrevikRow.NST_CLEIMP = nestDorrevikImp.NST_CLEIMP;
            nestDorrevikRow.COM_ID = nestDorrevikImp.COM_ID;
            nestDorrevikRow.DWG_NAM = nestDorrevikImp.DWG_NAM;
            nestDorrevikRow.NST_NEXT_DATE_LIV = nestDorrevikImp.NST_NEXT_DATE_LIV;
            nestDorrevikRow.NST_CMT2 = nestDorrevikImp.NST_CMT2;
            nestDorrevikRow.DWG_ID = nestDorrevikImp.DWG_ID;
            nestDorrevikRow.NST_DATE_LIV = nestDorrevikImp.NST_DATE_LIV;
            nestDorrevikRow.LNK_ID = this.acpy;
            nestDorrevikRow.CNT_NAM = nestDorrevikImp.CNT_NAM;
            nestDorrevikRow.NST_CST = nestDorrevikImp.NST_CST == null ? null : nestDorrevikImp.NST_CST.ToString().Trim();
            if (!nestDorrevikImp.PLO_ID.NullOrDbNull())
                nestDorrevikRow.PLO_ID = nestDorrevikImp.PLO_ID;
            nestDorrevikRow.NST_ORD = nestDorrevikImp.NST_ORD;
            nestDorrevikRow.NST_REF = nestDorrevikImp.NST_REF;
            nestDorrevikRow.NST_CER = nestDorrevikImp.NST_CER;
            nestDorrevikRow.NST_QTY = nestDorrevikImp.NST_QTY.ToInt32();
            nestDorrevikRow.NST_SUP = nestDorrevikImp.NST_SUP;

            // When this.acqo has any element, store and location go into STR_ID and LOC_ID,
            // otherwise into NST_STR and NST_LOC. UpdateCurrentDorrevikRowWith makes the same
            // split, so both places must change together.
            if (this.acqo.Count > 0)
            {
                nestDorrevikRow.STR_ID = nestDorrevikImp.NST_STR;
                nestDorrevikRow.LOC_ID = nestDorrevikImp.NST_LOC;
            }
            else
            {
                nestDorrevikRow.NST_STR = nestDorrevikImp.NST_STR;
                nestDorrevikRow.NST_LOC = nestDorrevikImp.NST_LOC;
            }

            nestDorrevikRow.NST_TYP = nestDorrevikImp.NST_TYP;
            nestDorrevikRow.NST_FILENAME = nestDorrevikImp.NST_FILENAME;
            nestDorrevikRow.NST_GUID = nestDorrevikImp.NST_GUID;
            nestDorrevikRow.NumBonOri = nestDorrevikImp.NST_CLEMISE_EN_BARRE;
            // Example: an import bon of "120" with NES_BON 120 gives NST_IMP 3, while a null,
            // blank or different bon gives 1. The Trim check runs first, so a whitespace-only
            // value never reaches ToInt32.
            if (nestDorrevikImp.NST_CLEMISE_EN_BARRE != null)
            {
                if ((nestDorrevikImp.NST_CLEMISE_EN_BARRE).ToString().Trim() != string.Empty &&
                    nestDorrevikImp.NST_CLEMISE_EN_BARRE.ToInt32() == this.acpx.NestingRow.NES_BON.ToInt32())
                {
                    nestDorrevikRow.NST_IMP = 3;
                }
                else
                {
                    nestDorrevikRow.NST_IMP = 1;
                }
            }
            else
            {
                nestDorrevikRow.NST_IMP = 1;
            }
            nestDorrevikRow.NST_LCK = nestDorrevikImp.NST_LCK;
            // NST_CHK starts equal to the quantity just copied, so NST_QTY 4 gives NST_CHK 4.
            nestDorrevikRow.NST_CHK = (int)nestDorrevikRow.NST_QTY;

            // Only rows that name an offcut file are checked against a file on disk; the path is
            // looked up from the GUID and file name, and nothing happens if no path is returned or
            // the file is absent.
            if (ConversionFunctions.EmptySiNull(nestDorrevikRow.NST_FILENAME).Trim() != string.Empty)
            {
                string diskPath = SolrozoPathHelper.GetFirstValidDprOffcutFilePath(nestDorrevikRow.NST_GUID.ToStringValue(null), nestDorrevikRow.NST_FILENAME.ToStringValue(null));

                if (!string.IsNullOrWhiteSpace(diskPath))
                {
                    if (File.Exists(diskPath))
                    {
                        DprOffcutInfo offcutInfo = SolrozoHelper.GetOffcutInfo(diskPath, false, false);
                        // If the row's width exactly equals the file's length and its length
                        // exactly equals the file's width, the sizes are swapped to the file's and
                        // NST_ROT is set to 1. For example, a row with length 300 and width 1200
                        // against a file 1200 long and 300 wide becomes length 1200, width 300,
                        // rotated.
                        if (nestDorrevikRow.NST_WDT.ToDouble() == offcutInfo.GetMmLength())
                        {
                            if (nestDorrevikRow.NST_LEN.ToDouble() == offcutInfo.GetMmWidth())
                            {
                                nestDorrevikRow.NST_LEN = offcutInfo.GetMmLength();
                                nestDorrevikRow.NST_WDT = offcutInfo.GetMmWidth();
                                nestDorrevikRow.NST_ROT = 1;
                            }
                        }
                    }
                }
            }
            // The row joins the table only after every field, including the rotation fix, has been
            // set.
            this.acpx.NestDorrevikTable.NewRow(nestDorrevikRow);

            return nestDorrevikRow;
        }

        /// <summary>
        /// Refreshes an existing row from the import. Profile, material, sizes, treatment, drawing
        /// and lock are left as they are. PLO_ID is copied even when null, unlike in NewNestDorrevikRow.
        /// </summary>
        private void UpdateCurrentDorrevikRowWith(Neststk_Row nestDorrevikRow, NestDorrevikImp nestDorrevikImp)
        {
            nestDorrevikRow.CNT_ID = nestDorrevikImp.CNT_ID;
            nestDorrevikRow.NST_CMT1 = nestDorrevikImp.NST_CMT1;
            nestDorrevikRow.COM_NAM = nestDorrevikImp.COM_NAM;
            nestDorrevikRow.NST_CMT3 = nestDorrevikImp.NST_CMT3;
            nestDorrevikRow.NST_CLEIMP = nestDorrevikImp.NST_CLEIMP;
            nestDorrevikRow.COM_ID = nestDorrevikImp.COM_ID;
            nestDorrevikRow.NST_CMT2 = nestDorrevikImp.NST_CMT2;
            nestDorrevikRow.NST_DATE_LIV = nestDorrevikImp.NST_DATE_LIV;
            nestDorrevikRow.NST_NEXT_DATE_LIV = nestDorrevikImp.NST_NEXT_DATE_LIV;
            nestDorrevikRow.CNT_NAM = nestDorrevikImp.CNT_NAM;
            nestDorrevikRow.NST_CST = nestDorrevikImp.NST_CST == null ? null : nestDorrevikImp.NST_CST.ToString().Trim();
            nestDorrevikRow.NST_ORD = nestDorrevikImp.NST_ORD;
            nestDorrevikRow.NST_REF = nestDorrevikImp.NST_REF;
            nestDorrevikRow.NST_CER = nestDorrevikImp.NST_CER;
            nestDorrevikRow.NST_QTY = nestDorrevikImp.NST_QTY;
            nestDorrevikRow.NST_SUP = nestDorrevikImp.NST_SUP;
            // Same store and location split as in NewNestDorrevikRow.
            if (this.acqo.Count > 0)
            {
                nestDorrevikRow.STR_ID = nestDorrevikImp.NST_STR;
                nestDorrevikRow.LOC_ID = nestDorrevikImp.NST_LOC;
            }
            else
            {
                nestDorrevikRow.NST_STR = nestDorrevikImp.NST_STR;
                nestDorrevikRow.NST_LOC = nestDorrevikImp.NST_LOC;
            }
            nestDorrevikRow.NST_TYP = nestDorrevikImp.NST_TYP;
            nestDorrevikRow.NST_GUID = nestDorrevikImp.NST_GUID;
            nestDorrevikRow.NST_FILENAME = nestDorrevikImp.NST_FILENAME;
            nestDorrevikRow.LNK_ID = this.acpy;
            nestDorrevikRow.PLO_ID = nestDorrevikImp.PLO_ID;

            // The early return keeps NST_IMP at 3 on a matching bon; every other case falls
            // through to 1, which gives the same outcome as NewNestDorrevikRow.
            if (nestDorrevikImp.NST_CLEMISE_EN_BARRE != null)
            {
                if ((nestDorrevikImp.NST_CLEMISE_EN_BARRE).ToString().Trim() != string.Empty &&
                    nestDorrevikImp.NST_CLEMISE_EN_BARRE.ToInt32() == this.acpx.NestingRow.NES_BON.ToInt32())
                {
                    nestDorrevikRow.NST_IMP = 3;
                    return;
                }
            }
            nestDorrevikRow.NST_IMP = 1;
        }

        /// <summary>
        /// Considers only rows with NST_FLG_DORREVIK_NEW non-zero and a non-DBNull LNK_ID. For each
        /// such row, the NestBar child rows reached through the NEST_BAR_NESTSTK relation are
        /// mapped to optimisations with this.acpx.FindByNestBarRow. The dialog opens only if at
        /// least one optimisation is found.
        /// </summary>
        private void UpdateStockNest(bool selectStockUpdate)
        {
            DataRow[] stockRows = this.acpx.NestDorrevikTable.SelectDataRows("NST_FLG_DORREVIK_NEW <> 0");
            if (stockRows.Length > 0)
            {
                List<OptimizeCutting> listOptim = new List<OptimizeCutting>();
                foreach (var stockRow in stockRows)
                {
                    Neststk_Row nestDorrevikRow = stockRow.ToSpRow<Neststk_Row>();
                    if (nestDorrevikRow != null && nestDorrevikRow.LNK_ID != DBNull.Value)
                    {
                        // Once this.acqm is true it stays true. Otherwise each row's stock type is
                        // passed to this.acrr, and a false result sets the flag.
                        if (!this.acqm)
                        {
                            this.acqm = !this.acrr((StockType)nestDorrevikRow.NST_TYP.ToInt32());
                        }
                        DataRow[] rows = nestDorrevikRow.DataRow.GetChildRows("NEST_BAR_NESTSTK");
                        for (int i = 0; i < rows.Length; i++)
                        {
                            // Child rows that are not NestBar_Row are skipped because the "as"
                            // cast yields null.
                            NestBar_Row nestBarRow = rows[i].ToSpRow() as NestBar_Row;
                            if (nestBarRow != null)
                            {
                                var optim = this.acpx.FindByNestBarRow(nestBarRow);
                                if (optim != null)
                                {
                                    listOptim.Add(optim);
                                }
                            }
                        }
                    }
                }
                if (listOptim.Count > 0)
                {
                    // The count is taken before the dialog so a change can be detected after it
                    // closes; for example, 10 before and 9 after sets this.acqm to true.
                    int val = this.acpx.Count;
                    FormAnomalyStockManager form = new FormAnomalyStockManager(listOptim, this.acqk)
                    {
                        ProfileTable = this.acpz,
                        TreatmentTable = this.acqb,
                        MaterialTable = this.acqa,
                        OptimizeCuttingViewTable = this.acpx,
                        SelectStockUpdate = selectStockUpdate,
                    };
                    // Load must run before the modal ShowDialog. Dispose comes only after the
                    // count comparison, so the form is still alive while the flag is computed.
                    form.Load();
                    form.ShowDialog();
                    if (!this.acqm)
                    {
                        this.acqm = this.acpx.Count != val;
                    }
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns true when this.acpx.NestBarTable holds at least one row in Deleted state. The
        /// empty filter and sort strings select every such row, and the method itself deletes
        /// nothing.
        /// </summary>
        private bool DeleteNestBarRowForNesting()
        {
            return this.acpx.NestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted).Length > 0;
        }
    }
}
