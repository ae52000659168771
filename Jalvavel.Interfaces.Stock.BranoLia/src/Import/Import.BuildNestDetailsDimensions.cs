/*
 * Tracks the smallest scaled piece length for each profile process key while nest detail rows are
 * read, and carries those minimums over to a new key when one replaces an old one. It also pushes
 * nesting results to stock tables. In normal mode, ExportBarColumns sets shared fields (the nest
 * tables, jy and jz) and then calls barrePartialProduced, either for the view's single nesting or
 * for each typed nesting in turn. It can then rewrite production dates through UpdateHourSortie.
 * In delete mode it writes one bar row per nesting voucher and deletes that voucher's pending bar
 * and piece rows. The exportBar field, reset at the start of each run, decides whether the closing
 * warning appears.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Forms;
using ElnoRa.Data;
using ElnoRa;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Fabjob;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : Jalvavel.Forms.Plm.Import.Objects.NestDorrevikImport    
    {        
        /// <summary>
        /// Keeps one ProfilProcess per key in profilProcessList and lowers its MinLength as more
        /// rows arrive. Lookup uses IndexOf, so it depends on how ProfilProcess defines equality.
        /// For example, width 0 and length 1200 give coef 1 and a length of 1200; width 2 and
        /// length 1200 give 2400.
        /// </summary>
        private void BuildNestDetailsDimensions(string strKey, Nestdet_Row r, List<ProfilProcess> profilProcessList, List<string> profilProcessUpdateList, List<int> excludeNedIdList, 
            NestDorrevikImpImportParameters p)
        {
            int index = 0;
            double coef = 0, length = 0;

            // Serves as the search probe, and becomes the stored entry only when no equal entry
            // exists yet.
            var profilProcess = new ProfilProcess(strKey);

            // if profil process not added
            if ((index = profilProcessList.IndexOf(profilProcess)) < 0)
            {
                profilProcessList.Add(profilProcess);
                // Only first-time keys are recorded for update, using the entry's CleProdSp rather
                // than strKey.
                profilProcessUpdateList.Add(profilProcess.CleProdSp);

                // set min legnth             
                if (r.PCE_WDT.ToDouble(0) > 0.01)
                {
                    coef = r.PCE_WDT.ToDouble(0);
                }
                else
                {
                    coef = 1;
                }                

                // Rows whose NED_ID is in excludeNedIdList are rounded down, so 1234.6 becomes
                // 1234; other rows keep the fraction.
                if(excludeNedIdList.IndexOf(r.NED_ID.ToInt32(0))>-1)
                    profilProcess.MinLength = Math.Floor(r.PCE_LEN.ToDouble(0) * coef);
                else
                    profilProcess.MinLength = r.PCE_LEN.ToDouble(0) * coef;              

                // The commercial minimum is looked up only when coef is 1. That includes a width
                // of exactly 1, because 1 > 0.01 still yields coef 1. Any other width sets the
                // 100000 value.
                if (coef == 1)
                    profilProcess.MinBizLength = p.ProfileBizLengthTable.GetMinLongueurCommerciale(p.ProfileTable.FindPrimaryKey(r.PRF_ID));
                else
                    profilProcess.MinBizLength = 100000;                   
            }
            else
            {
                // For an existing entry only MinLength can change; MinBizLength stays as set by
                // the first row seen for that key.
                profilProcess = profilProcessList[index];

                // set min legnth
                if (r.PCE_WDT.ToDouble(0) > 0.01)
                {
                    coef = r.PCE_WDT.ToDouble(0);
                    length = r.PCE_LEN.ToDouble(0);
                }
                else
                {
                    coef = 1;
                    length = r.PCE_LEN.ToDouble(0);
                }

                if (excludeNedIdList.IndexOf(r.NED_ID.ToInt32(0)) > -1)
                    length = Math.Floor(length * coef);
                else
                    length = length * coef;

                // Keeps the smaller value, so an existing 3000 becomes 2400 but stays 3000 against
                // 3500.
                if(length < profilProcess.MinLength)
                    profilProcess.MinLength = length.ToDouble(0);
            }
        }
        
        /// <summary>
        /// Adds an entry for strKey only when strKey is absent and strCleProdOld is present,
        /// copying the old entry's MinLength and MinBizLength. In every other case both lists are
        /// left unchanged, and the old entry is kept. Unlike BuildNestDetailsDimensions, the update
        /// list receives strKey itself.
        /// </summary>
        private void BuildUpdateKeys(string strKey, string strCleProdOld, List<ProfilProcess> ProfilProcessList,  List<string>  ProfilProcessUpdateList)
        {
            int index = -1;
            ProfilProcess profilProcess = null, profilProccessNew = new ProfilProcess(strKey);

            // Recherche si clé existe dans stocks
            if ((index = ProfilProcessList.IndexOf(profilProccessNew)) < 0)
            {
                profilProcess = new ProfilProcess(strCleProdOld);

                if ((index = ProfilProcessList.IndexOf(profilProcess)) > -1)
                {
                    profilProcess = ProfilProcessList[index];
                    profilProccessNew.MinLength = profilProcess.MinLength;
                    profilProccessNew.MinBizLength = profilProcess.MinBizLength;

                    ProfilProcessList.Add(profilProccessNew);
                    ProfilProcessUpdateList.Add(strKey);
                }
            }
        }

        private void ExportBarColumns(object invoker, NestDorrevikExportImportParameters p)
        {            
            // Reset so that the warning at the end reflects only this run.
            this.exportBar = false;

            // The MySQL configuration is set from options before any factory call below runs.
            NormeLin.MySQL.MySQLConnexionManager.MySQLConfig = new NormeLin.MySQL.MySQLConfig(options.Server, options.Database, options.User, options.PasswordNonCrypte, options.Port);

            // Modification
            if (p.ModeDelete == false)
            {
                // Builds the source code as year, two-digit month and two-digit day from the
                // current date.
                imbSourceCode = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00");

                _listUpdateNestDorrevikRow.Clear();

                try
                {
                    // With no view table, only UpdateHourSortie can still run in this branch.
                    if (p.OptimizeCuttingViewTable != null)
                    {
                        // init table ref
                        nestBarTable = p.OptimizeCuttingViewTable.NestBarTable;
                        nestDorrevikTable = p.OptimizeCuttingViewTable.NestDorrevikTable;
                        nestItemTable = p.OptimizeCuttingViewTable.NestItemTable;
                        nestDetTable = p.OptimizeCuttingViewTable.NestDetTable;
                        _nestDorrevikRabTable = p.OptimizeCuttingViewTable.NestDorrevikRabTable;

                        if (p.OptimizeCuttingViewTable.NestingRow != null)
                        {
                            // jy is true when material distinction is enabled for this nesting's
                            // type (bars or sheets), and jz only for bars with treatment
                            // distinction. && binds tighter than ||, so each type is paired with
                            // its own setting.
                            jy = Param.MebDistinctMaterial && p.OptimizeCuttingViewTable.NestingRow.NES_TYP.ToInt32(0) == (int)NestingType.Barre || Param.MetDistinctMaterial && p.OptimizeCuttingViewTable.NestingRow.NES_TYP.ToInt32(0) == (int)NestingType.Tole;
                            jz = Param.MebDistinctTreatment && p.OptimizeCuttingViewTable.NestingRow.NES_TYP.ToInt32(0) == (int)NestingType.Barre;

                            // With PartialLoad the view does not hold the rows, so all five tables
                            // are reloaded for this NES_ID.
                            if (p.OptimizeCuttingViewTable.PartialLoad == true)
                            {
                                nestBarTable = NestBar_Factory.GetByNesId(p.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0), false, true);
                                nestDorrevikTable = Neststk_Factory.GetByNesId(p.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0), true);
                                nestItemTable = NestItem_Factory.GetByNesId(p.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0));
                                nestDetTable = Nestdet_Factory.GetByNesId(p.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0), true, true);
                                _nestDorrevikRabTable = NestDorrevikRab_Factory.GetByNesId(p.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0));
                            }
                            // barrePartialProduced reads the shared fields set just above, so they
                            // must be assigned first.
                            barrePartialProduced(invoker, p, p.OptimizeCuttingViewTable.NestingRow);
                        }
                        else
                        {
                            // Only nestings with NES_TYP above 0 are processed. Without
                            // PartialLoad, every nesting uses the same view tables, while jy and
                            // jz are recomputed each time.
                            foreach (Nesting_Row nestingRow in p.OptimizeCuttingViewTable.NestingTable)
                                if (nestingRow.NES_TYP.ToInt32(0) > 0)
                                {
                                    if (p.OptimizeCuttingViewTable.PartialLoad == true)
                                    {
                                        nestBarTable = NestBar_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0), false, true);
                                        nestDorrevikTable = Neststk_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0), true);
                                        nestItemTable = NestItem_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0));
                                        nestDetTable = Nestdet_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0), true, true);
                                        _nestDorrevikRabTable = NestDorrevikRab_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0));
                                    }

                                    jy = Param.MebDistinctMaterial && nestingRow.NES_TYP.ToInt32(0) == (int)NestingType.Barre || Param.MetDistinctMaterial && nestingRow.NES_TYP.ToInt32(0) == (int)NestingType.Tole;
                                    jz = Param.MebDistinctTreatment && nestingRow.NES_TYP.ToInt32(0) == (int)NestingType.Barre;

                                    barrePartialProduced(invoker, p, nestingRow);
                                }
                        }
                    }
                    
                    // Runs inside the try, so a failure here also shows the error box.
                    if (p.UpdateDateProd == true)
                        UpdateHourSortie(p);                    

                }//try
                catch (Exception arg)
                {
                    // The message is marshalled through MainWindowsInvoker. The exception is
                    // logged and not rethrown, so the method continues to the final warning check.
                    MainWindowsInvoker.InvokeMethod(delegate () { ElnoRa.MessageBox.Show("Erreur durant l'export vers la base des plans de coupe.", "Erreur"); });
                    Log.WriteLog(arg, nameof(ExportBarColumns), "", false);
                }
            }//if (p.ModeDelete == false)
            else
            {
                // Uses the current rows and falls back to deleted rows when there are none. Values
                // are read from the Original version because deleted rows only keep those.
                DataRow[] drs = p.NestingTable.SelectDataRows();

                if (drs.Length == 0)
                    drs = p.NestingTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);

                foreach (DataRow r in drs)
                {
                    // When DrawingStatus is on, nestings whose original status is Generation_Doc
                    // are skipped.
                    if (Param.DrawingStatus == false || r[nameof(Nesting_Row.NES_STA), DataRowVersion.Original].ToInt32(0) != (int)Fab_Nest_Status.Generation_Doc)
                    {
                        // Loads the voucher's unprocessed bar rows for the warehouse, marks them
                        // deleted and adds one new row with ID -1, TYPE_BAR "L" and STATUS 1.
                        var imb_Stock_Bar_Table = Imb_Stock_Bar_Factory.GetForNestingNotProcessByService(r[nameof(Nesting_Row.NES_BON), DataRowVersion.Original].ToInt32(0), options.Warehouse);
                        var imb_Stock_Bar_Row = new Imb_Stock_Bar_Row(imb_Stock_Bar_Table.GetTable());

                        imb_Stock_Bar_Row.ID = -1;
                        imb_Stock_Bar_Row.NUMBON = r[nameof(Nesting_Row.NES_BON), DataRowVersion.Original];
                        imb_Stock_Bar_Row.TYPE_BAR = "L";
                        imb_Stock_Bar_Row.CODE_AFFAIRE = string.Empty;
                        imb_Stock_Bar_Row.STATUS = 1;

                        imb_Stock_Bar_Table.Delete(false);
                        imb_Stock_Bar_Table.NewRow(imb_Stock_Bar_Row);

                        // Set here so that the warning below is shown after the delete branch.
                        exportBar = true;

                        Log.WriteLog(LogEventType.Information, "suppression dans les tables Imb_Stock_Bar et Imb_Stock_Pcs des barres", "", "");

                        var imb_Stock_Pcs_Table = Imb_Stock_Pcs_Factory.GetForNestingNotProcessByService(r[nameof(Nesting_Row.NES_BON), DataRowVersion.Original].ToInt32(0), options.Warehouse);
                        imb_Stock_Pcs_Table.Delete(false);

                        // The bar and piece tables are saved together through one SP_Database
                        // Save.
                        using (var db = new SP_Database())
                        {
                            db.Add(imb_Stock_Bar_Table);
                            db.Add(imb_Stock_Pcs_Table);
                            db.Save();
                        }

                        Log.WriteLog(LogEventType.Information, "fin suppression barres", "", "");
                    }
                }
            }

            // The warning is shown directly, not through MainWindowsInvoker as in the catch block.
            if (exportBar == true)
                ElnoRa.MessageBox.Show(Traduction.TradWord("Plan de coupe non exportée vers transfert dans les stocks pour cause de problèmes matériaux non définis.")
                    + Environment.NewLine + Traduction.TradWord("Traitement effectué sans les pièces et intercalaires associés mais processus terminé avec cette restriction."), Traduction.TradWord("Attention lancement du transfert"), SP_Message_Image.Warning, string.Empty, null);
        }
        
        /// <summary>
        /// Writes the job's production date, as year plus two-digit month and day, onto a new bar
        /// row for each nesting of the job, after deleting that job's waiting rows. Nothing happens
        /// when no positive job id is found or the job has no production date.
        /// </summary>
        private void UpdateHourSortie(NestDorrevikExportImportParameters nestDorrevikExportImportParameters)
        {
            int mefId = -1;
            string affaireCode = string.Empty;
            Imb_Stock_Bar_Table imb_Stock_Bar_Table = null;
            List<int> nesBonList = new List<int>();

            // The parameter's MefId wins; the view's nesting row supplies MEF_ID only when it is
            // negative.
            mefId = nestDorrevikExportImportParameters.MefId;

            if (mefId < 0)
                if (nestDorrevikExportImportParameters.OptimizeCuttingViewTable != null && nestDorrevikExportImportParameters.OptimizeCuttingViewTable.NestingRow != null)
                    mefId = nestDorrevikExportImportParameters.OptimizeCuttingViewTable.NestingRow.MEF_ID.ToInt32(0);

            if (mefId > 0)
            {
                Fabjob_Row mefRow = Fabjob_Factory.GetById(mefId).GetFirst();
                if (mefRow != null && mefRow.MEF_DAT_PROD != System.DBNull.Value)
                {
                    DateTime datProd = mefRow.MEF_DAT_PROD.ToDateTime(true);

                    string dateSortie = datProd.Year.ToString()
                        + datProd.Month.ToString("00")
                        + datProd.Day.ToString("00");

                    // The table is loaded with voucher -1 and then used only to hold the new rows
                    // built below.
                    imb_Stock_Bar_Table = Imb_Stock_Bar_Factory.GetForNestingNotProcessByService(-1, options.Warehouse);

                    SortableBindingList<Nesting_Row> nestingRowTable = Nesting_Factory.GetByMefIdSansProvisoire(mefId);

                    foreach (Nesting_Row nestingRow in nestingRowTable)
                    {
                        // Every voucher is collected before the skip below, so the current
                        // nesting's waiting rows are still deleted even though no new row is added
                        // for it.
                        nesBonList.Add(nestingRow.NES_BON.ToInt32(0));

                        if (nestDorrevikExportImportParameters.OptimizeCuttingViewTable != null)
                            if (nestDorrevikExportImportParameters.OptimizeCuttingViewTable.NestingRow != null)
                                if (nestingRow.NES_ID.ToInt32(0) == nestDorrevikExportImportParameters.OptimizeCuttingViewTable.NestingRow.NES_ID.ToInt32(0))
                                    continue;

                        Imb_Stock_Bar_Row imb_Stock_Bar_Row = new Imb_Stock_Bar_Row(imb_Stock_Bar_Table.GetTable());
                        imb_Stock_Bar_Row.NUMBON = nestingRow.NES_BON;
                        imb_Stock_Bar_Row.TYPE_BAR = "L";
                        // affaireCode is never reassigned, so CODE_AFFAIRE is always empty here.
                        imb_Stock_Bar_Row.CODE_AFFAIRE = affaireCode;
                        imb_Stock_Bar_Row.ID = -1;
                        imb_Stock_Bar_Row.STATUS = 1;
                        imb_Stock_Bar_Row.DAT_PROD = dateSortie;
                        // CLEDEPOT is left unset when no warehouse is configured.
                        if (options.Warehouse != string.Empty)
                            imb_Stock_Bar_Row.CLEDEPOT = options.Warehouse;

                        imb_Stock_Bar_Table.NewRow(imb_Stock_Bar_Row);
                    }

                    // The delete and save happen even if the only nesting was the skipped current
                    // one, in which case the table holds no new rows.
                    if(nesBonList.Count>0)
                    {
                        LiaisonStock_Factory.DeleteWaitingUpdateProd(nesBonList, options.Warehouse);                    
                        Imb_Stock_Bar_Factory.Save(imb_Stock_Bar_Table);
                    }
                }
            }
        }
    }
}
