/*
 * Turns the sheets of one nesting into bar-stock movement rows. FillStockFromNestingSheet walks
 * the given sheet rows and keeps those of the nesting passed in. For each, it builds an
 * Imb_Stock_Bar_Row, either from the live parent stock row in nestingSheetsView or, when that
 * parent is gone, from a deleted parent row's original values. It then sets the bar type, the
 * project code, a negative quantity and the status, and adds the row to stockBar.
 * GetOrderOrProjectCode builds the project code according to options.TypProjectCode, using a
 * project-contract table that is fetched once and reused, plus nestDetTable. The remaining helpers
 * map reader columns for comments and parse supply keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : NestDorrevikImport, INestDorrevikImport
    {
        /// <summary>
        /// Returns true once at least one sheet row belongs to nestingRow, even if no stock row was
        /// added for it. All sheet columns are read in their Original version, so rows that were
        /// modified or deleted can be read too. For a deleted DataRow, only the original version is
        /// accessible.
        /// </summary>
        private bool FillStockFromNestingSheet(DataRow[] sheetsRows, Imb_Stock_Bar_Table stockBar, Imb_Stock_Pcs_Table stockPcs, Nesting_Row nestingRow, OptimizeCuttingViewTable nestingSheetsView, DataTable existingLots, DataTable existingConts)
        {
            bool result = false;
            if (sheetsRows.Length > 0)
            {
                foreach (DataRow rowSheet in sheetsRows)
                {
                    // Skips sheet rows whose original NES_ID differs from the nesting being
                    // imported. Both sides go through ToInt32(0).
                    if (rowSheet["NES_ID", DataRowVersion.Original].ToInt32(0) == ((Nesting_Base_Row)nestingRow).NES_ID.ToInt32(0))
                    {
                        // A fresh stock row is built for each matching sheet. It reaches stockBar
                        // only through the NewRow call at the end of this block.
                        Imb_Stock_Bar_Row stock = new Imb_Stock_Bar_Row(stockBar.GetTable());
                        stock.NUMBON = ((Nesting_Row)nestingRow).NES_BON.ToInt32(0);
                        stock.ID = rowSheet["NST_ID", DataRowVersion.Original];
                        stock.BAR_IDT_PLM = rowSheet["NST_DESIGNATION", DataRowVersion.Original];
                        // The project code starts blank. The deleted-parent branch fills it only
                        // when GetOrderOrProjectCode returns a non-empty string. The live branch
                        // hands the code to SetDataFromNestDorrevikRow instead.
                        stock.CODE_AFFAIRE = string.Empty;
                        // The sheet's original parent id is looked up among the current stock
                        // rows. A null result means that parent has been removed, and the else
                        // branch rebuilds the data from deleted rows.
                        var parentNestDorrevikRow = nestingSheetsView.NestDorrevikTable.FindPrimaryKey(rowSheet["NST_ID_PARENT", DataRowVersion.Original]);
                        if (parentNestDorrevikRow != null)
                        {
                            stock.CLEPRODUITS = parentNestDorrevikRow.NST_CLEIMP;
                            // The parent's COM_ID and DWG_ID are passed as the order and fabjob
                            // arguments. The result depends on options.TypProjectCode.
                            string projectCode = GetOrderOrProjectCode(nestingRow.MEF_ID, parentNestDorrevikRow.COM_ID, parentNestDorrevikRow.DWG_ID);
                            stock.SetDataFromNestDorrevikRow(parentNestDorrevikRow, ((Nesting_Row)nestingRow).NES_BON.ToInt32(0),
                                existingLots, projectCode, existingConts);
                            LogEventType type = LogEventType.DataImport;
                            // These log lines only report the problem. Rows whose type is empty or
                            // "LE" are still dropped by the test before stockBar.NewRow.
                            if (stock.TYPE_BAR.ToString().Trim() == string.Empty)
                                Log.WriteLog(type, "Conversion type stock673573 impossible de trouver nest stock " + parentNestDorrevikRow.NST_TYP.ToInt32(0));
                            else if (stock.TYPE_BAR.ToString().Trim() == "LE")
                                Log.WriteLog(type, "Conversion type stock LE impossible de trouver nest stock " + parentNestDorrevikRow.NST_TYP.ToInt32(0) + " " + parentNestDorrevikRow.NST_ID.ToInt32(0));

                            // A "BA" parent is switched to "CH" when a NestDorrevikRab row carries
                            // its id. Current rab rows are checked first, then deleted ones
                            // through their original NSR_ID.
                            if (stock.TYPE_BAR.ToString() == "BA")
                            {
                                if (nestingSheetsView.NestDorrevikRabTable != null)
                                {
                                    if (nestingSheetsView.NestDorrevikRabTable.SelectDataRows("NSR_ID=" + parentNestDorrevikRow.NST_ID).Length > 0)
                                        stock.TYPE_BAR = "CH";
                                    else
                                    {
                                        // Deleted rab rows are fetched separately because deleted
                                        // rows can only be reached through their original version.
                                        // A row removed during the same session still counts.
                                        DataRow[] rows = nestingSheetsView.NestDorrevikRabTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                                        for (int j = 0; j < rows.Length; j++)
                                        {
                                            if (rows[j]["NSR_ID", DataRowVersion.Original].ToInt32(0) == rowSheet["NST_ID_PARENT", DataRowVersion.Original].ToInt32(0))
                                            {
                                                stock.TYPE_BAR = "CH";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // The sheet quantity is stored with its sign flipped. An original
                            // NST_QTE of 3 gives QUANTITE -3.
                            stock.QUANTITE = -rowSheet["NST_QTE", DataRowVersion.Original].ToInt32(0);
                            stock.STATUS = 0;
                            stock.DATE_IMB = imbSourceCode;
                        }
                        else
                        {
                            // When the live parent is missing, the first deleted stock row whose
                            // original NST_ID_PARENT matches this sheet's original parent id is
                            // taken as the source.
                            DataRow deletedParent = null;
                            DataRow[] deletedRows = nestingSheetsView.NestDorrevikTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                            for (int j = 0; j < deletedRows.Length; j++)
                            {
                                if (deletedRows[j]["NST_ID_PARENT", DataRowVersion.Original].ToInt32(0) == rowSheet["NST_ID_PARENT", DataRowVersion.Original].ToInt32(0))
                                {
                                    deletedParent = deletedRows[j];
                                    break;
                                }
                            }
                            // This case covers a sheet that was edited and whose old parent was
                            // deleted. The current parent is read through
                            // rowSheet["NST_ID_PARENT"] without a version, which gives the current
                            // value.
                            if (rowSheet.RowState == DataRowState.Modified && deletedParent != null)
                            {
                                var currentParent = nestingSheetsView.NestDorrevikTable.FindPrimaryKey(rowSheet["NST_ID_PARENT"]);
                                if (currentParent != null
                                    && deletedParent["UNREADABLE_PRF_ID", DataRowVersion.Original].ToInt32(0) == currentParent.PRF_ID.ToInt32(0)
                                    && deletedParent["UNREADABLE_MAT_ID", DataRowVersion.Original].ToInt32(0) == currentParent.MAT_ID.ToInt32(0)
                                    && deletedParent["UNREADABLE_TRT_ID", DataRowVersion.Original].ToInt32(0) == currentParent.TRT_ID.ToInt32(0)
                                    && deletedParent["UNREADABLE_NST_LEN", DataRowVersion.Original].ToDouble(0d) == currentParent.NST_LEN.ToDouble(0d)
                                    && deletedParent["UNREADABLE_NST_WDT", DataRowVersion.Original].ToDouble(0d) == currentParent.NST_WDT.ToDouble(0d)
                                    && deletedParent["UNREADABLE_NST_CST", DataRowVersion.Original].ToString().Trim() == currentParent.NST_CST.ToString().Trim()
                                    && deletedParent["UNREADABLE_NST_LOC", DataRowVersion.Original].ToString().Trim() == currentParent.NST_LOC.ToString().Trim()
                                    && deletedParent["UNREADABLE_NST_STR", DataRowVersion.Original].ToString().Trim() == currentParent.NST_STR.ToString().Trim()
                                    && deletedParent["UNREADABLE_STR_ID", DataRowVersion.Original].ToInt32(0) == currentParent.STR_ID.ToInt32(0)
                                    && deletedParent["UNREADABLE_LOC_ID", DataRowVersion.Original].ToInt32(0) == currentParent.LOC_ID.ToInt32(0)
                                    && deletedParent["UNREADABLE_NST_TYP", DataRowVersion.Original].ToInt32(0) == currentParent.NST_TYP.ToInt32(0)
                                    && deletedParent["UNREADABLE_COM_ID", DataRowVersion.Original].ToInt32(0) == currentParent.COM_ID.ToInt32(0))
                                {
                                    deletedParent = null;
                                }
                            }
                            // With no usable deleted parent, the method returns at once. Any
                            // remaining sheet rows are not visited, and result keeps the value set
                            // by earlier matches.
                            if (deletedParent == null)
                                return result;

                            stock.CLEPRODUITS = deletedParent["UNREADABLE_PRODUCT_KEY", DataRowVersion.Original];
                            stock.LONGUEUR = deletedParent["UNREADABLE_NST_LEN", DataRowVersion.Original];
                            stock.LARGEUR = deletedParent["UNREADABLE_NST_WDT", DataRowVersion.Original];
                            // Depot and storage texts pass through
                            // LiaisonStock_Factory.ConvertToASCII. The original key columns are
                            // copied unchanged.
                            stock.CLEDEPOT = LiaisonStock_Factory.ConvertToASCII(deletedParent["UNREADABLE_NST_STR", DataRowVersion.Original].ToString());
                            stock.STOCKAGE = LiaisonStock_Factory.ConvertToASCII(deletedParent["UNREADABLE_NST_LOC", DataRowVersion.Original].ToString());
                            stock.CLELOTS = deletedParent["UNREADABLE_NST_CST", DataRowVersion.Original];
                            // A non-empty lot key is trimmed, passed through
                            // StringFunctions.SpaceLeft with width 10 and looked up in
                            // existingLots. Rows.Find needs a primary key on that table. When no
                            // row is found, the raw original value stays in CLELOTS.
                            if (stock.CLELOTS.ToString() != string.Empty)
                            {
                                if (existingLots != null)
                                {
                                    DataRow lotRow = existingLots.Rows.Find(StringFunctions.SpaceLeft(stock.CLELOTS.ToString().Trim(), 10));
                                    if (lotRow != null)
                                        stock.CLELOTS = lotRow["UNREADABLE_LOT_KEY"];
                                }
                            }
                            // Type 9 keeps the contour value as it is. Any other type maps the
                            // trimmed contour through existingConts, and CLECONTOURS stays unset
                            // when that table is null or has no match.
                            if (deletedParent["UNREADABLE_CONTOUR", DataRowVersion.Original].ToString().Trim() != string.Empty)
                            {
                                if (deletedParent["UNREADABLE_NST_TYP", DataRowVersion.Original].ToInt32(0) != 9)
                                {
                                    if (existingConts != null)
                                    {
                                        DataRow contourRow = existingConts.Rows.Find(deletedParent["UNREADABLE_CONTOUR", DataRowVersion.Original].ToString().Trim());
                                        if (contourRow != null)
                                            stock.CLECONTOURS = contourRow["UNREADABLE_CONTOUR_KEY"];
                                    }
                                }
                                else
                                {
                                    stock.CLECONTOURS = deletedParent["UNREADABLE_CONTOUR", DataRowVersion.Original];
                                }
                            }
                            stock.NUMBON = ((Nesting_Row)nestingRow).NES_BON.ToInt32(0);
                            // The deleted parent's original type selects the bar type. 0 gives
                            // "BA", 2, 3, 5 and 6 give UNREADABLE_TYPE_A, and 1 and 4 give
                            // UNREADABLE_TYPE_B. Any other value leaves TYPE_BAR untouched, which
                            // the empty check below logs.
                            switch (deletedParent["UNREADABLE_NST_TYP", DataRowVersion.Original].ToInt32(0))
                            {
                                case 0:
                                    stock.TYPE_BAR = "BA";
                                    break;
                                case 2:
                                case 3:
                                case 5:
                                case 6:
                                    stock.TYPE_BAR = "UNREADABLE_TYPE_A";
                                    break;
                                case 1:
                                case 4:
                                    stock.TYPE_BAR = "UNREADABLE_TYPE_B";
                                    break;
                            }
                            // Applies the same "BA" to "CH" promotion as the live branch. Current
                            // rab rows are matched on the deleted parent's original NST_ID_PARENT,
                            // and deleted rab rows on the sheet's original parent id.
                            if (stock.TYPE_BAR.ToString() == "BA")
                            {
                                if (nestingSheetsView.NestDorrevikRabTable != null)
                                {
                                    if (nestingSheetsView.NestDorrevikRabTable.SelectDataRows("NSR_ID=" + deletedParent["NST_ID_PARENT", DataRowVersion.Original]).Length > 0)
                                        stock.TYPE_BAR = "CH";
                                    else
                                    {
                                        DataRow[] rows = nestingSheetsView.NestDorrevikRabTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                                        for (int j = 0; j < rows.Length; j++)
                                        {
                                            if (rows[j]["NSR_ID", DataRowVersion.Original].ToInt32(0) == rowSheet["NST_ID_PARENT", DataRowVersion.Original].ToInt32(0))
                                            {
                                                stock.TYPE_BAR = "CH";
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (stock.TYPE_BAR.ToString().Trim() == string.Empty)
                                Log.WriteLog(LogEventType.DataImport, "UNREADABLE_MESSAGE " + deletedParent["UNREADABLE_NST_TYP", DataRowVersion.Original].ToInt32(0));
                            // The project code is built from the deleted parent's original COM_ID
                            // and DWG_ID. It is converted to ASCII only when it is non-empty, so
                            // CODE_AFFAIRE otherwise stays as the blank set earlier.
                            string projectCode = GetOrderOrProjectCode(nestingRow.MEF_ID, deletedParent["UNREADABLE_COM_ID", DataRowVersion.Original], deletedParent["UNREADABLE_DWG_ID", DataRowVersion.Original]);
                            if (projectCode != string.Empty)
                                stock.CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(projectCode);
                            stock.QUANTITE = -rowSheet["NST_QTE", DataRowVersion.Original].ToInt32(0);
                            stock.STATUS = 0;
                            stock.DATE_IMB = imbSourceCode;
                        }
                        // Only rows with a type other than empty or "LE" are added. Trimming means
                        // a type made only of spaces also counts as empty.
                        if (stock.TYPE_BAR.ToString().Trim() != string.Empty && stock.TYPE_BAR.ToString().Trim() != "LE")
                            stockBar.NewRow(stock);
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a Comment kind to a trimmed text taken from the reader. Fournisseur_Commande joins
        /// two columns with " &lt; ", so ZonAlpha1 "X " and Numero6 "12" give "X &lt; 12". Any kind
        /// not listed returns DBNull.Value.
        /// </summary>
        private object InitRowValues(Comment comment, System.Data.Common.DbDataReader reader)
        {
            switch (comment)
            {
                case Comment.NoCommande:
                    return reader["Numero6"].ToString().Trim();
                case Comment.NomFournisseur:
                    return reader["ZonAlpha1"].ToString().Trim();
                case Comment.Certificat:
                    return reader["Certificat"].ToString().Trim();
                case Comment.Fournisseur_Commande:
                    return reader["ZonAlpha1"].ToString().Trim() + " < " + reader["Numero6"].ToString().Trim();
                case Comment.Reference_Ext:
                    return reader["ReferenceExterne"].ToString().Trim();
                default:
                    return DBNull.Value;
            }
        }

        /// <summary>
        /// False for DBNull.Value and for any value whose text is empty or only spaces. It pairs
        /// with the DBNull default of InitRowValues.
        /// </summary>
        private bool IsWithField(object commentValue)
        {
            return commentValue != DBNull.Value && commentValue.ToString().Trim() != string.Empty;
        }

        /// <summary>
        /// options.TypProjectCode chooses the source, and any type other than 0 to 3 returns an
        /// empty string. For types 0 and 1, orderNum is found by primary key in the
        /// project-contract table, and PRJ_REF is returned. For types 2 and 3, strCntNum selects
        /// nestDetTable rows, and the first row's DWG_REF is joined to a PRJ_REF with
        /// options.SepProjectCode: PRJ_REF "P1", separator "-" and DWG_REF "D2" give "P1-D2".
        /// </summary>
        private string GetOrderOrProjectCode(object cntNum, object orderNum, object strCntNum)
        {
            string result = string.Empty;
            DataRow row;
            switch (options.TypProjectCode)
            {
                case 0:
                case 1:
                    // A DBNull order number yields an empty code without a lookup. Rows.Find on a
                    // table without a primary key throws.
                    if (orderNum != DBNull.Value)
                    {
                        row = GetDistinctPrjContractForFabjob(cntNum.ToInt32(0)).Rows.Find(orderNum);
                        if (row != null)
                        {
                            if (options.TypProjectCode == 0)
                            {
                                result = row["PRJ_REF"].ToString().Trim();
                            }
                            else
                            {
                                result = row["PRJ_REF"].ToString().Trim();
                            }
                        }
                    }
                    break;
                case 2:
                case 3:
                    if (strCntNum != DBNull.Value)
                    {
                        // The filter is built by string concatenation on NES_FABJOB_ID. Type 2
                        // takes PRJ_REF from the nestDetTable row itself, while type 3 first
                        // resolves that row's FRS_NOM in the project-contract table.
                        DataRow[] rows = nestDetTable.SelectDataRows("NES_FABJOB_ID=" + strCntNum?.ToString());
                        if (rows.Length > 0)
                        {
                            if (options.TypProjectCode == 2)
                            {
                                result = rows[0]["PRJ_REF"].ToString().Trim() + options.SepProjectCode + rows[0]["DWG_REF"].ToString().Trim();
                            }
                            else
                            {
                                row = GetDistinctPrjContractForFabjob(cntNum.ToInt32(0)).Rows.Find(rows[0]["FRS_NOM"]);
                                if (row != null)
                                {
                                    result = row["PRJ_REF"].ToString().Trim() + options.SepProjectCode + rows[0]["DWG_REF"].ToString().Trim();
                                }
                            }
                        }
                        else
                        {
                            // When nestDetTable has no row for the fabjob,
                            // Drawing_Factory.GetByIDWithComCntNam supplies PRJ_REF and DWG_REF
                            // from its first item. An empty result leaves the code blank.
                            var prj = Drawing_Factory.GetByIDWithComCntNam(strCntNum.ToInt32(0));
                            if (prj.Count > 0)
                            {
                                if (options.TypProjectCode != 2)
                                {
                                    result = prj[0]["PRJ_REF"].ToString().Trim() + options.SepProjectCode + prj[0]["DWG_REF"].ToString().Trim();
                                }
                                else
                                {
                                    result = prj[0]["PRJ_REF"].ToString().Trim() + options.SepProjectCode + prj[0]["DWG_REF"].ToString().Trim();
                                }
                            }
                        }
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Takes the part before the first '¤' of each key and converts it with ToInt32(0), keeping
        /// input order and duplicates. The key "12¤A" gives 12.
        /// </summary>
        private List<int> GetSupplyIDs(List<string> bradavanOldCle)
        {
            List<int> result = new List<int>();
            for (int i = 0; i < bradavanOldCle.Count; i++)
            {
                string[] keys = bradavanOldCle[i].ToString().Split('¤');
                if (keys.Length > 0)
                    result.Add(keys[0].ToInt32(0));
            }
            return result;
        }

        /// <summary>
        /// Nesting_Factory is queried only while the held table is null. After that, the same
        /// DataTable is returned on every call, whatever cntNum is passed.
        /// </summary>
        private DataTable GetDistinctPrjContractForFabjob(int cntNum)
        {
            if (kh == null)
            {
                kh = Nesting_Factory.GetDistinctProjectContractForFabjob(cntNum);
            }
            return kh;
        }

        /// <summary>
        /// Uses the same fetch-once pattern as GetDistinctPrjContractForFabjob, but through
        /// Nesting_Factory.GetProjectContractForFabjob and a separate held table.
        /// </summary>
        private DataTable GetStructForFabjob(int cntNum)
        {
            if (ki == null)
            {
                ki = Nesting_Factory.GetProjectContractForFabjob(cntNum);
            }
            return ki;
        }
    }
}
