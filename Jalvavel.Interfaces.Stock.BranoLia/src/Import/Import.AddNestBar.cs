/*
 * Turns one nesting bar into stock-interface records. It writes a bar record to stockBarTable, one
 * piece record per nested part to stockPcsTable, optional numbered offcut records to
 * _barreChuteTable and extra bar records for remnant sources. A chain of guards runs first. The
 * method then gathers the bar's piece items from nestItemTable, and the first of them drives the
 * execution class, the fallback project code and the treatment check. It reads the shared instance
 * tables (nestDorrevikTable, nestItemTable, nestDetTable, _nestDorrevikRabTable) and adds entries
 * to _listUpdateNestDorrevikRow. Original, offcut and piece weights gathered along the way give
 * the skeleton weight at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : NestDorrevikImport, INestDorrevikImport, IGetDataInterface, IConfigOptions
    {
        private void AddNestBar(NestBar_Row nestBarRow, Nesting_Row nestingRow, Fabjob_Row fabjobRow, Imb_Stock_Bar_Row stockBarRow, Imb_Stock_Bar_Table stockBarTable,
            Imb_Stock_Pcs_Table stockPcsTable, NestDorrevikExportImportParameters parameters, bool createFlag, DataTable lookupTable, DataTable skipBarTable,
            DataTable otherLookupTable, bool useOffcutTable, DataTable existingBarTable)
        {
            // A bar with no stock row reference is ignored. skipBarTable is searched with
            // Rows.Find, so it needs a primary key on the bar id.
            if (nestBarRow == null || nestBarRow.NST_ID == DBNull.Value)
                return;
            if (skipBarTable.Rows.Find(nestBarRow.BAR_ID) != null)
                return;
            Neststk_Row neststkRow = nestDorrevikTable.FindPrimaryKey(nestBarRow.NST_ID);
            // The stock row goes on if it meets the synchro-stock condition for the link id or is
            // a planning row. It returns only when both tests fail.
            if (!ConditionupdateSynchroStock(neststkRow, parameters.LnkId) && !TestPlanning(neststkRow))
                return;
            DataRow row = null;
            // A bar already found in existingBarTable is not exported again. A null or empty table
            // skips the lookup.
            if (existingBarTable != null && existingBarTable.Rows.Count > 0)
                row = existingBarTable.Rows.Find(nestBarRow.BAR_ID);
            if (row != null)
                return;
            // A stock row with no link id is kept only when it is a planning row, even if it
            // passed the synchro condition above.
            if (neststkRow.LNK_ID == DBNull.Value && !TestPlanning(neststkRow))
                return;

            // Stays -1 unless the first piece has a listed execution class. Both existeData and
            // the product-key suffix below read this value.
            int newtruss = -1;
            List<DataRow> newrow = new List<DataRow>();
            // Items that carry PCE_ID are taken as they are. An item with only PCE_GRP is expanded
            // by selecting the items whose BAR_ID equals that group value, keeping those that have
            // PCE_ID. Expansion goes one level deep, and items with neither column are dropped.
            // newrow[0] is the "first piece" used throughout the method.
            foreach (DataRow row1 in nestItemTable.SelectDataRows("BAR_ID=" + (nestBarRow.BAR_ID == null ? null : nestBarRow.BAR_ID.ToString())))
            {
                if (row1["PCE_ID"] != DBNull.Value)
                    newrow.Add(row1);
                else if (row1["PCE_GRP"] != DBNull.Value)
                {
                    foreach (DataRow row2 in nestItemTable.SelectDataRows("BAR_ID=" + (row1["PCE_GRP"] == null ? null : row1["PCE_GRP"].ToString())))
                    {
                        if (row2["PCE_ID"] != DBNull.Value)
                            newrow.Add(row2);
                    }
                }
            }
            // Only the first piece's class counts, and only if it is in GetClassExecutionList. For
            // example, CLE_NUM 3 with a list of 1 and 3 gives newtruss 3, while CLE_NUM 5 leaves
            // it at -1.
            if (options.ExecutionClass == 1 && parameters.ExeClassPartTable != null && newrow.Count > 0)
            {
                Nestdet_Row nestdetRow = nestDetTable.FindPrimaryKey(newrow[0]["PCE_ID"]);
                if (nestdetRow != null)
                {
                    DataRow row3 = parameters.ExeClassPartTable.Rows.Find(nestdetRow.PCE_ID);
                    if (row3 != null && options.GetClassExecutionList().IndexOf(row3["CLE_NUM"].ToInt32()) >= 0)
                        newtruss = row3["CLE_NUM"].ToInt32();
                }
            }
            // The record is created only now, after every guard has passed, unless one was passed
            // in (it carries the product code the user picked) and is added as is. A null result
            // means nothing is exported for this bar.
            if (stockBarRow == null)
                stockBarRow = existeData(neststkRow, stockBarTable, createFlag, newtruss);
            else
                stockBarTable.NewRow(stockBarRow);
            if (stockBarRow == null)
                return;

            // For a planning row without a link, an update entry is queued carrying the bar's
            // product code. The IndexOf check skips adding an entry equal to one already listed,
            // so the earlier entry's product code stays.
            if (TestPlanning(neststkRow) && neststkRow.LNK_ID == DBNull.Value)
            {
                UpdateNestDorrevikRow updateNestDorrevikRow = new UpdateNestDorrevikRow(neststkRow.NST_ID.ToInt32());
                if (_listUpdateNestDorrevikRow.IndexOf(updateNestDorrevikRow) < 0)
                {
                    updateNestDorrevikRow.CleProduit = stockBarRow.CLEPRODUITS.ToString();
                    _listUpdateNestDorrevikRow.Add(updateNestDorrevikRow);
                }
            }
            // The nest bar id becomes the record id. Offcut records match on it through IDTBARRE,
            // and remnant records copy it.
            stockBarRow.ID = nestBarRow.BAR_ID;
            stockBarRow.BAR_IDT_PLM = nestBarRow.BAR_IDT;
            if (fabjobRow != null && fabjobRow.MEF_DAT_PROD != DBNull.Value)
            {
                DateTime dateTime = fabjobRow.MEF_DAT_PROD.ToDateTime(true);
                // Builds the year followed by a two-digit month and day. For example, month 3 and
                // day 7 end the string with "0307".
                stockBarRow.DAT_PROD = dateTime.Year.ToString() + dateTime.Month.ToString("00") + dateTime.Day.ToString("00");
            }
            string projectcode = string.Empty;
            // Type 0 gives the contract name and type 1 gives COM_CHR1. Type 2 gives the contract
            // name, the separator and the drawing name, and type 3 gives COM_CHR1, the separator
            // and the drawing name. The stock row's own contract or drawing is tried first, then
            // the first piece. Any other type leaves the code empty.
            switch (options.TypProjectCode)
            {
                case 0:
                case 1:
                    if (neststkRow.COM_ID != DBNull.Value)
                    {
                        DataRow row4 = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(neststkRow.COM_ID);
                        if (row4 != null)
                        {
                            if (options.TypProjectCode == 0)
                                projectcode = row4["COM_NAM"].ToString().Trim();
                            else
                                projectcode = row4["COM_CHR1"].ToString().Trim();
                        }
                    }
                    // Falls back to the first piece's contract when the stock row has none or it
                    // is missing from the fabjob's distinct contracts. The breaks only leave the
                    // switch.
                    if (projectcode == string.Empty && newrow.Count > 0 && GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(nestDetTable.FindPrimaryKey(newrow[0]["PCE_ID"]).COM_ID) != null)
                    {
                        if (options.TypProjectCode == 0)
                        {
                            projectcode = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(nestDetTable.FindPrimaryKey(newrow[0]["PCE_ID"]).COM_ID)["COM_NAM"].ToString().Trim();
                            break;
                        }
                        projectcode = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(nestDetTable.FindPrimaryKey(newrow[0]["PCE_ID"]).COM_ID)["COM_CHR1"].ToString().Trim();
                        break;
                    }
                    break;

                case 2:
                case 3:
                    if (neststkRow.DWG_ID != DBNull.Value)
                    {
                        // Takes the first detail row whose FAB_IDM equals the stock row's drawing
                        // id. Type 2 uses that row's COM_NAM directly, while type 3 needs its
                        // contract in the fabjob list.
                        DataRow[] rows = nestDetTable.SelectDataRows("FAB_IDM=" + (neststkRow.DWG_ID == null ? null : neststkRow.DWG_ID.ToString()));
                        if (rows.Length != 0)
                        {
                            if (options.TypProjectCode == 2)
                                projectcode = rows[0]["COM_NAM"].ToString().Trim() + options.SepProjectCode + rows[0]["DWG_NAM"].ToString().Trim();
                            else if (GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(rows[0]["COM_ID"]) != null)
                                projectcode = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(rows[0]["COM_ID"])["COM_CHR1"].ToString().Trim() + options.SepProjectCode + rows[0]["DWG_NAM"].ToString().Trim();
                        }
                    }
                    // Fallback to the first piece, with the same split as above. Type 3 leaves the
                    // code empty if the piece's contract is not in the list.
                    if (projectcode == string.Empty && newrow.Count > 0)
                    {
                        Nestdet_Row nestdetRow = nestDetTable.FindPrimaryKey(newrow[0]["PCE_ID"]);
                        if (options.TypProjectCode == 2)
                            projectcode = (nestdetRow.COM_NAM).ToString().Trim() + options.SepProjectCode + (nestdetRow.DWG_NAM).ToString().Trim();
                        else if (GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(nestdetRow.COM_ID) != null)
                            projectcode = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(nestdetRow.COM_ID)["COM_CHR1"].ToString().Trim() + options.SepProjectCode + (nestdetRow.DWG_NAM).ToString().Trim();
                    }
                    break;
            }
            // The computed project code is passed in here. Fields set after this call override
            // whatever it fills.
            stockBarRow.SetDataFromNestDorrevikRow(neststkRow, nestingRow.NES_BON.ToInt32(), lookupTable, projectcode, otherLookupTable);
            // A cut bar ("C") that has remnant sources in nestDorrevikRabTable is retyped "R". That
            // type triggers the extra records near the end of the method.
            if (stockBarRow.TYPE_BAR.ToString() == "C")
            {
                if (_nestDorrevikRabTable != null && _nestDorrevikRabTable.Count > 0 && _nestDorrevikRabTable.SelectDataRows("NST_ID=" + (neststkRow.NST_ID == null ? null : neststkRow.NST_ID.ToString())).Length != 0)
                    stockBarRow.TYPE_BAR = "R";
            }
            // The depot name comes from StoragesTable, and the location is looked up only when a
            // storage id is also present.
            if (neststkRow.STR_ID != DBNull.Value)
            {
                if (StoragesTable != null)
                    stockBarRow.CLEDEPOT = StoragesTable.FindPrimaryKey(neststkRow.STR_ID).STR_NAM.ToString().Trim();
                if (neststkRow.LOC_ID != DBNull.Value)
                    stockBarRow.STOCKAGE = LocationsTable.FindPrimaryKey(neststkRow.LOC_ID).LOC_NAM.ToString().Trim();
            }
            // With reservation for other projects, the stock row's contract name is kept as the
            // origin when it differs from the computed project code.
            if (options.ReservotherProject == 1 && (neststkRow.COM_NAM).ToString().Trim() != projectcode)
                stockBarRow.AFFAIRE_ORIG = LiaisonStock_Factory.ConvertToASCII((neststkRow.COM_NAM).ToString().Trim());
            // LONGUEUR_CHUTE starts from BAR_CHU. A single offcut row below replaces it with the
            // offcut length.
            stockBarRow.QUANTITE = nestBarRow.BAR_QTY.ToInt32();
            stockBarRow.LONGUEUR_CHUTE = nestBarRow.BAR_CHU;
            stockBarRow.STATUS = 0;
            stockBarRow.DATE_IMB = imbSourceCode;
            // When the stock treatment differs from the first piece's, the product key is built
            // from keylot. A chosen class adds "_" plus the class, with an extra "_" first unless
            // _alllight is set. For example, class 3 gives key+"__3", or key+"_3" with _alllight.
            // The loop does not stop, so the last matching correspondence wins.
            if (Param.MebTreatmentBeforeCut && newrow.Count > 0)
            {
                Nestdet_Row nestdetRow = nestDetTable.FindPrimaryKey(newrow[0]["PCE_ID"]);
                if (neststkRow.TRT_ID.ToInt32() != nestdetRow.TRT_ID.ToInt32())
                {
                    string typtrait = keylot(neststkRow.PRF_ID, neststkRow.MAT_ID, nestdetRow.TRT_ID);
                    if (newtruss >= 0)
                    {
                        if (!_alllight)
                            typtrait += "_";
                        typtrait = typtrait + "_" + newtruss;
                    }
                    foreach (Correspo_Row correspoRow in getCorrespoTable())
                    {
                        if (correspoRow.CLEPRODSP.ToString() == typtrait)
                            stockBarRow.CLEPRODUITS_CHUTE = correspoRow.CLEPRODUITS;
                    }
                }
            }
            // Status 30 marks the nesting type "C" and skips the origin order number. Otherwise a
            // non-empty number is copied.
            if (nestingRow.NES_STA.ToInt32() == 30)
                stockBarRow.TYPE_NES = "C";
            else if (neststkRow.NumBonOri != DBNull.Value && neststkRow.NumBonOri.ToString() != string.Empty)
                stockBarRow.NUM_BON_ORI = neststkRow.NumBonOri;

            // Original stock weight, total offcut weight and total piece weight. They are combined
            // into the skeleton weight at the end.
            double weightLqOri = 0.0;
            double weightLqFat = 0.0;
            double weightLqRest = 0.0;
            // Offcuts are handled only for nesting type 2, for stock types other than 0, 1 and 4,
            // at bar stage 3. Other type-2 bars get their offcut reference cleared, and other
            // nesting types leave it untouched.
            if (nestingRow.NES_TYP.ToInt32() == 2)
            {
                if ((neststkRow.NST_TYP).ToInt32() != 0 && (neststkRow.NST_TYP).ToInt32() != 1 && (neststkRow.NST_TYP).ToInt32() != 4 && (nestBarRow.BAR_STAGE).ToInt32() == 3)
                {
                    // Loaded on first need and stored in parameters, so later bars of the same run
                    // reuse it.
                    if (parameters.PlateOffCutTable == null)
                        parameters.PlateOffCutTable = PlateOffcut_Factory.GetForNestingAndAvailableOffcuts(CurrentCompany.ID, nestingRow.NES_ID.ToInt32(), true, "");
                    // The original weight is the used plate offcut's weight. Without one, it is
                    // computed from the profile, the stock length and width, and the material
                    // density.
                    if (neststkRow.PLO_ID != DBNull.Value)
                    {
                        PlateOffcut_Row plateOffcutRow = parameters.PlateOffCutTable.FindPrimaryKey(neststkRow.PLO_ID);
                        if (plateOffcutRow != null)
                            weightLqOri = plateOffcutRow.PLO_PDS.ToDouble(0.0);
                    }
                    else
                    {
                        Profile_Row profileRow = parameters.OptimizeCuttingViewTable.ProfileTable.FindPrimaryKey(neststkRow.PRF_ID);
                        Material_Row materialRow = parameters.OptimizeCuttingViewTable.MaterialTable.FindPrimaryKey(neststkRow.MAT_ID);
                        weightLqOri = profileRow.GetWeight(neststkRow.NST_LEN.ToDouble(0.0), neststkRow.NST_WDT.ToDouble(0.0), materialRow.MAT_DENS.ToDouble(0.0));
                    }
                    DataRow[] rows1 = parameters.PlateOffCutTable.SelectDataRows("BAR_ID=" + (nestBarRow.BAR_ID).ToString());
                    // When useOffcutTable is false, this branch runs even if there are several
                    // offcut rows, and it reads rows1[0]. In that case the bar keeps only the first
                    // offcut, and the weight after cutting subtracts only that offcut; a bar with no
                    // offcut row gets no offcut data.
                    if (rows1.Length == 1 || !useOffcutTable && rows1.Length > 0)
                    {
                        stockBarRow.REFCHUTE = rows1[0]["PLO_IDM"].ToString().Trim() + "_R";
                        stockBarRow.LONGUEUR_CHUTE = rows1[0]["PLO_LEN"];
                        stockBarRow.LARGEUR_CHUTE = rows1[0]["PLO_WDT"];
                        stockBarRow.POIDS_CHUTE = rows1[0]["PLO_PDS"];
                        weightLqFat = stockBarRow.POIDS_CHUTE.ToDouble(0.0);
                    }
                    else if (useOffcutTable && getBarreChuteTable(nestingRow.NES_BON.ToInt32()) != null)
                    {
                        // stringList keeps each PLO_IDM once. A record for this bar and number
                        // index+1 is updated if found and created otherwise, and offcut weights
                        // add up. For example, offcuts of 10 and 15 give 25.
                        List<string> stringList = new List<string>();
                        for (int index = 0; index < rows1.Length; ++index)
                        {
                            if (stringList.IndexOf(rows1[index]["PLO_IDM"].ToString().Trim()) < 0)
                            {
                                stringList.Add(rows1[index]["PLO_IDM"].ToString().Trim());
                                Barre_Chute_Row barreChuteRow = null;
                                DataRow[] dataRowArray = _barreChuteTable.SelectDataRows("IDTBARRE=" + (nestBarRow.BAR_ID == null ? null : nestBarRow.BAR_ID.ToString()) + " and NO_CHUTE=" + (index + 1));
                                if (dataRowArray.Length == 0)
                                {
                                    barreChuteRow = new Barre_Chute_Row(_barreChuteTable.GetTable())
                                    {
                                        IDTBARRE = nestBarRow.BAR_ID,
                                        NO_CHUTE = index + 1
                                    };
                                    _barreChuteTable.NewRow(barreChuteRow);
                                }
                                else
                                    barreChuteRow = dataRowArray[0].ToSpRow<Barre_Chute_Row>();
                                barreChuteRow.REFCHUTE = rows1[index]["PLO_IDM"].ToString().Trim() + "_R";
                                barreChuteRow.LONGUEUR_CHUTE = rows1[index]["PLO_LEN"];
                                barreChuteRow.LARGEUR_CHUTE = rows1[index]["PLO_WDT"];
                                barreChuteRow.POIDS_CHUTE = rows1[index]["PLO_PDS"];
                                weightLqFat += barreChuteRow.POIDS_CHUTE.ToDouble(0.0);
                            }
                        }
                        // Removes records of this bar numbered above the count of distinct
                        // offcuts. For example, a bar that had 3 and now has 2 loses record 3.
                        foreach (DataRow row5 in _barreChuteTable.SelectDataRows("IDTBARRE=" + (nestBarRow.BAR_ID == null ? null : nestBarRow.BAR_ID.ToString()) + " and NO_CHUTE>" + stringList.Count))
                            _barreChuteTable.Remove(row5.ToSpRow<Barre_Chute_Row>());
                    }
                }
                else
                    stockBarRow.REFCHUTE = DBNull.Value;
            }
            // One piece record per collected item, linked to the bar by ID_KEY. The order number
            // is |TUL_POS|*100+|PCE_POS|, so -2 and 7 give 207.
            foreach (DataRow row1 in newrow)
            {
                Nestdet_Row nestdetRow = nestDetTable.FindPrimaryKey(row1["PCE_ID"]);
                Imb_Stock_Pcs_Row imbStockPcsRow = new Imb_Stock_Pcs_Row(stockPcsTable.GetTable())
                {
                    ID_KEY = stockBarRow.ID_KEY,
                    NUMORDRE = Math.Abs(row1["TUL_POS"].ToInt32()) * 100 + Math.Abs(row1["PCE_POS"].ToInt32())
                };
                switch (options.TypProjectCode)
                {
                    case 0:
                    case 1:
                        imbStockPcsRow.CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(nestdetRow.COM_NAM.ToString().Trim());
                        break;
                    case 2:
                        imbStockPcsRow.CODE_AFFAIRE = LiaisonStock_Factory.ConvertToASCII(nestdetRow.COM_NAM.ToString().Trim()) + options.SepProjectCode + LiaisonStock_Factory.ConvertToASCII(nestdetRow.DWG_NAM.ToString().Trim());
                        break;
                    // Under type 3, projectcode itself is reassigned. A piece whose contract is
                    // not found keeps the previous value, and the remnant records below receive
                    // the last value set.
                    case 3:
                        DataRow commandeRow = GetDistinctPrjContractForFabjob(nestingRow.MEF_ID.ToInt32()).Rows.Find(nestdetRow.COM_ID);
                        if (commandeRow != null)
                            projectcode = LiaisonStock_Factory.ConvertToASCII(commandeRow["COM_CHR1"].ToString().Trim()) + options.SepProjectCode + LiaisonStock_Factory.ConvertToASCII(nestdetRow.DWG_NAM.ToString().Trim());
                        imbStockPcsRow.CODE_AFFAIRE = projectcode;
                        break;
                }
                imbStockPcsRow.MARQUE = LiaisonStock_Factory.ConvertToASCII(nestdetRow.PCE_NAM.ToString().Trim());
                imbStockPcsRow.LONGUEUR = nestdetRow.PCE_LEN;
                imbStockPcsRow.LARGEUR = nestdetRow.PCE_WDT;
                imbStockPcsRow.QUANTITE = row1["PCE_QTY"].ToInt32();
                imbStockPcsRow.POIDS = nestdetRow.PCE_PDS;
                // Adds quantity times unit weight. For example, 2 pieces of 40 add 80.
                weightLqRest += imbStockPcsRow.QUANTITE.ToDouble(0.0) * imbStockPcsRow.POIDS.ToDouble(0.0);
                stockPcsTable.NewRow(imbStockPcsRow);
            }
            // Each remnant source row of a retyped bar gets its own bar record with quantity 1.
            // That record shares the main bar's id and PLM id and takes its depot, storage and
            // status from the source row.
            if (stockBarRow.TYPE_BAR.ToString() == "R")
            {
                foreach (DataRow dataRow in _nestDorrevikRabTable.SelectDataRows("NST_ID=" + (neststkRow.NST_ID == null ? null : neststkRow.NST_ID.ToString())))
                {
                    Neststk_Row nestDorrevikRow = nestDorrevikTable.FindPrimaryKey(dataRow["NSTORI_ID"].ToInt32());
                    if (nestDorrevikRow != null)
                    {
                        Imb_Stock_Bar_Row imbStockBarRow = existeData(nestDorrevikRow, stockBarTable, createFlag, newtruss);
                        imbStockBarRow.ID = stockBarRow.ID;
                        imbStockBarRow.BAR_IDT_PLM = stockBarRow.BAR_IDT_PLM;
                        imbStockBarRow.SetDataFromNestDorrevikRow(nestDorrevikRow, nestingRow.NES_BON.ToInt32(), lookupTable, projectcode, otherLookupTable);
                        imbStockBarRow.QUANTITE = 1;
                        if (options.ReservotherProject == 1 && (nestDorrevikRow.COM_NAM).ToString().Trim() != projectcode)
                            imbStockBarRow.AFFAIRE_ORIG = LiaisonStock_Factory.ConvertToASCII((neststkRow.COM_NAM).ToString().Trim());
                        if (nestDorrevikRow.STR_ID != DBNull.Value)
                        {
                            if (StoragesTable != null)
                                imbStockBarRow.CLEDEPOT = StoragesTable.FindPrimaryKey(nestDorrevikRow.STR_ID).STR_NAM.ToString().Trim();
                            if (nestDorrevikRow.LOC_ID != DBNull.Value)
                                imbStockBarRow.STOCKAGE = LocationsTable.FindPrimaryKey(nestDorrevikRow.LOC_ID).LOC_NAM.ToString().Trim();
                        }
                        imbStockBarRow.STATUS = 0;
                        imbStockBarRow.DATE_IMB = imbSourceCode;
                        if (nestingRow.NES_STA.ToInt32() == 30)
                            imbStockBarRow.TYPE_NES = "C";
                        else if (nestDorrevikRow.NumBonOri != DBNull.Value && nestDorrevikRow.NumBonOri.ToString() != string.Empty)
                            imbStockBarRow.NUM_BON_ORI = nestDorrevikRow.NumBonOri;
                    }
                }
            }
            // Written only when an original weight was found. For example, 120 - 80 - 25 = 15.
            if (weightLqOri > 0.01)
                stockBarRow.POIDS_SQUELETTE = weightLqOri - weightLqRest - weightLqFat;
            // The default warehouse fills only the main bar record when no depot was set. Remnant
            // records do not get it.
            if (stockBarRow.CLEDEPOT.ToString() == string.Empty && options.Warehouse != string.Empty)
                stockBarRow.CLEDEPOT = options.Warehouse;
        }
    }
}
