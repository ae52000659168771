/*
 * Rebuilds the stock bar and piece rows of a nesting sheet, saves them together with offcut rows,
 * and then updates the nesting stock rows. It also sends reusable plate offcuts to stock and
 * builds lookup keys. barrePartialProduced clears the shared lists, deletes the unprocessed stock
 * rows of the nesting, and rebuilds them through AddNestBar. It then runs more passes over the
 * same bars, guided by the lists and by prompts on the UI thread. getBarreChuteTable creates the
 * offcut table lazily and keeps its guid in kl, which barrePartialProduced uses after the save to
 * delete the rows tagged with that guid.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Param;
using NormeLin.MySQL;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Plate_Offcut;
using Jalvavel.Forms.Plm.Import.Objects;
using Jalvavel.Interfaces.Stock.BranoLia;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using ElnoRa;
using System;
using System.Data;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public partial class Import : NestDorrevikImport, INestDorrevikImport
    {
        private void barrePartialProduced(object sender, NestDorrevikExportImportParameters _parameters, Nesting_Row nst_bon)
        {
            DataTable tChutePartialProduced = null;
            // The partially produced bars are loaded only when the nestlot parameter converts to
            // 1. Otherwise tChutePartialProduced stays null, and null is what every AddNestBar
            // call below receives.
            if (ObjectExtensions.ToInt32(Param_Factory.ValeurParam(CST.nestlot, 0), 0) == 1)
            {
                tChutePartialProduced = LiaisonStock_Factory.GetBarPartialProduced(ObjectExtensions.ToInt32(nst_bon.NES_BON, -1));
            }
            // These lists collect state from the AddNestBar calls made below, so they must be cleared
            // before each run.
            _listDescpartToImport.Clear();
            _listNeststkRow.Clear();
            _listMultiProduit.Clear();
            _listUpdateNestDorrevikRow.Clear();
            // Only rows of this nesting that are marked deleted but not yet accepted are selected.
            // Their count sets noDeletedBars for the lots and contours queries, and the rows
            // themselves are handled last by FillStockFromNestingSheet.
            DataRow[] deletedNestBars = nestBarTable.SelectDataRows(@"NES_ID=" + nst_bon.NES_ID, string.Empty, DataViewRowState.Deleted);
            // Bar and piece rows are fetched by NES_BON and the warehouse option. A NES_BON that
            // cannot be converted becomes 0 here, but -1 in the partially produced query above.
            Imb_Stock_Bar_Table items = Imb_Stock_Bar_Factory.GetForNestingNotProcessByService(ObjectExtensions.ToInt32(nst_bon.NES_BON, 0), options.Warehouse);
            Imb_Stock_Pcs_Table pcsTable = Imb_Stock_Pcs_Factory.GetForNestingNotProcessByService(ObjectExtensions.ToInt32(nst_bon.NES_BON, 0), options.Warehouse);
            // Only the first fabjob row found for MEF_ID is used, for every AddNestBar call.
            Fabjob_Row fabjob = Fabjob_Factory.GetById(ObjectExtensions.ToInt32(nst_bon.MEF_ID, 0)).GetFirst();
            // _barreChuteTable is filled lazily by getBarreChuteTable; resetting it here makes each run build
            // its own table and its own guid.
            _barreChuteTable = null;
            bool barreChuteAvailable = LiaisonStock_Factory.BarreChuteTableAvailable();
            bool noDeletedBars = deletedNestBars.Length == 0;
            DataTable lots = LiaisonStock_Factory.GetLots(ObjectExtensions.ToInt32(nst_bon.NES_ID, 0), noDeletedBars);
            DataTable contours = null;
            // Contours are loaded only for nestings whose NES_TYP converts to 2. For any other
            // type, null is passed down to FillStockFromNestingSheet and AddNestBar.
            if (ObjectExtensions.ToInt32(nst_bon.NES_TYP, 0) == 2)
            {
                contours = LiaisonStock_Factory.GetContours(ObjectExtensions.ToInt32(nst_bon.NES_ID, 0), noDeletedBars);
            }
            // The SP_Database batch is built without a transaction manager. Every table added to
            // it is written by the single Save call further down.
            using (SP_Database sPDatabase = new SP_Database((IDbTransactionManager)null))
            {
                sPDatabase.Add(items);
                sPDatabase.Add(pcsTable);
                // pcsTable is declared as depending on items through their BAR columns, so pieces
                // and bars are handled as linked tables in the batch.
                sPDatabase.AddDependency(pcsTable, new string[1] { "BAR" }, items, new string[1] { "BAR" }, string.Empty);
                if (_parameters != null)
                {
                    // The execution class table is loaded once per parameters object, and only
                    // when it is still null, ExecutionClass is 1 and BradavanExecutionClass is not
                    // empty.
                    if (_parameters.ExeClassPartTable == null && options.ExecutionClass == 1 && options.BradavanExecutionClass != string.Empty)
                    {
                        _parameters.ExeClassPartTable = Nestdet_Factory.GetExeClassForNesting(ObjectExtensions.ToInt32(nst_bon.NES_ID, 0));
                    }
                    DataTable barAlreadyProduced = LiaisonStock_Factory.GetBarAlreadyProduced(ObjectExtensions.ToInt32(nst_bon.NES_BON, 0));
                    // The pieces are deleted before their bars, so that the rows that AddNestBar
                    // and FillStockFromNestingSheet rebuild replace the old ones within the same
                    // batch save.
                    pcsTable.Delete(false);
                    items.Delete(false);
                    foreach (NestBar_Row nestBar in nestBarTable)
                    {
                        // nestBarTable can hold bars of other nestings, so both NES_ID values are
                        // compared as integers. A value that cannot be converted becomes 0 on
                        // either side.
                        if (ObjectExtensions.ToInt32(nestBar.NES_ID, 0) == ObjectExtensions.ToInt32(nst_bon.NES_ID, 0))
                        {
                            // A bar whose PRF_ID changed is first processed again through FillStockFromNestingSheet with
                            // every row sharing its BAR_ID, before AddNestBar runs on it.
                            if (nestBar.State == DataRowState.Modified && nestBar.IsFieldUpdate("PRF_ID"))
                            {
                                DataRow[] nestBars = nestBarTable.SelectDataRows(@"BAR_ID=" + nestBar.BAR_ID);
                                FillStockFromNestingSheet(nestBars, items, pcsTable, _parameters.OptimizeCuttingViewTable.NestingRow, _parameters.OptimizeCuttingViewTable, lots, contours);
                            }
                            // The true flag is passed only on this first pass. Every later
                            // AddNestBar call in this method passes false.
                            AddNestBar(nestBar, nst_bon, fabjob, null, items, pcsTable, _parameters, true, lots, barAlreadyProduced, contours, barreChuteAvailable, tChutePartialProduced);
                        }
                    }
                    // _listDescpartToImport holds product keys that have no stock product code yet. They are added to
                    // the correspondence table, mapped on the UI thread, saved, and then the
                    // affected bars are processed again.
                    if (_listDescpartToImport.Count > 0)
                    {
                        foreach (string text in _listDescpartToImport)
                        {
                            // Each new correspondence row gets only its CLEPRODSP key here. The
                            // rest of the mapping is left to the correspondence manager opened
                            // below.
                            Correspo_Row row = new Correspo_Row(_correspoTable.GetTable());
                            row.CLEPRODSP = text;
                            _correspoTable.NewRow(row);
                            row.PRF_ID = row.PRF_ID;
                            row.MAT_ID = row.MAT_ID;
                        }
                        // OpenCorrespondenceManager touches forms, so it is run through MainWindowsInvoker on the UI
                        // thread.
                        MainWindowsInvoker.InvokeMethod(new MethodInvoker(OpenCorrespondenceManager));
                        // The correspondence table is saved before the second pass, so the new
                        // mappings are stored before the bars are processed again.
                        Correspo_Factory.Save(_correspoTable);
                        foreach (NestBar_Row nestBar2 in nestBarTable)
                        {
                            // Bars without an NST_ID have no nesting stock row to look up, so they
                            // are left out of the second pass.
                            if (nestBar2.NST_ID != DBNull.Value)
                            {
                                Neststk_Row nestDorrevikRow = nestDorrevikTable.FindPrimaryKey(nestBar2.NST_ID);
                                // Only bars whose stock row appears in _listNeststkRow are processed a second
                                // time, with the first-pass flag set to false.
                                if (_listNeststkRow.IndexOf(nestDorrevikRow) >= 0)
                                {
                                    AddNestBar(nestBar2, nst_bon, fabjob, null, items, pcsTable, _parameters, false, lots, barAlreadyProduced, contours, barreChuteAvailable, tChutePartialProduced);
                                }
                            }
                        }
                    }
                    if (_listMultiProduit.Count > 0)
                    {
                        // _listMultiProduit holds the cases where several product codes are possible. The UI
                        // closure sets cleProduits, and the matching bars are then processed
                        // again with a row carrying the picked code (none when nothing was picked).
                        foreach (MultiProduit multiProduit in _listMultiProduit)
                        {
                            // A new closure is created for each entry, with cleProduits reset to
                            // empty, so a choice made for one entry never carries over to the
                            // next.
                            y closure = new y();
                            closure.ly = this;
                            closure.multiProduit = multiProduit;
                            closure.cleProduits = string.Empty;
                            MainWindowsInvoker.InvokeMethod(new MethodInvoker(closure.lz));
                            foreach (NestBar_Row nestBar3 in nestBarTable)
                            {
                                if (nestBar3.NST_ID != DBNull.Value)
                                {
                                    Neststk_Row nestDorrevikRow2 = nestDorrevikTable.FindPrimaryKey(nestBar3.NST_ID);
                                    if (closure.multiProduit.BradavanNestDorrevikRow.IndexOf(nestDorrevikRow2) >= 0)
                                    {
                                        // This row exists only to carry the chosen CLEPRODUITS
                                        // into AddNestBar. For example, if cleProduits is still
                                        // empty, AddNestBar gets null instead.
                                        Imb_Stock_Bar_Row stockBarRow = new Imb_Stock_Bar_Row(items.GetTable())
                                        {
                                            CLEPRODUITS = closure.cleProduits
                                        };
                                        AddNestBar(nestBar3, nst_bon, fabjob, closure.cleProduits != string.Empty ? stockBarRow : null, items, pcsTable, _parameters, false, lots, barAlreadyProduced, contours, barreChuteAvailable, tChutePartialProduced);
                                    }
                                }
                            }
                        }
                    }
                    // The bars already deleted from nestBarTable are processed after all the
                    // AddNestBar passes. The result is stored in kj.
                    kj = FillStockFromNestingSheet(deletedNestBars, items, pcsTable, nst_bon, _parameters.OptimizeCuttingViewTable, lots, contours);
                    Log.WriteLog(LogEventType.Information, " Begin Save BARNEW.txt tables...", string.Empty, string.Empty);
                    // _barreChuteTable exists only when the offcut table was requested during processing; it is
                    // then saved inside the same batch.
                    if (_barreChuteTable != null)
                    {
                        // The offcut table joins the batch only when getBarreChuteTable was called
                        // during this run, so its rows are written in the same Save as the bars
                        // and pieces.
                        sPDatabase.Add(_barreChuteTable);
                    }
                    sPDatabase.Save((IDataBaseInvoker)null);
                    Log.WriteLog(LogEventType.Information, " End Save BARNEW.txt tables...", string.Empty, string.Empty);
                }
                if (_listUpdateNestDorrevikRow.Count > 0)
                {
                    // The pending row states of the nesting stock table are accepted before the
                    // edits below. Its later save then starts from only these LNK_ID and
                    // NST_CLEIMP changes.
                    _parameters.OptimizeCuttingViewTable.NestDorrevikTable.AcceptChanges();
                    foreach (UpdateNestDorrevikRow updateRow in _listUpdateNestDorrevikRow)
                    {
                        z closure = new z();
                        closure.updatenest = updateRow;
                        // Each update is matched by NesId against the table's primary key. Updates
                        // that find no row are skipped.
                        closure.nestDorrevikRow = _parameters.OptimizeCuttingViewTable.NestDorrevikTable.FindPrimaryKey(closure.updatenest.NesId);
                        if (closure.nestDorrevikRow != null)
                        {
                            // Rows of the Deporte nesting type are handed to a closure run on the
                            // UI thread. Every other type gets LNK_ID and NST_CLEIMP assigned
                            // directly.
                            if (closure.updatenest.NestingType == (int)Nesting_TypeEnum.Deporte)
                            {
                                MainWindowsInvoker.InvokeMethod(new MethodInvoker(closure.mb));
                            }
                            else
                            {
                                closure.nestDorrevikRow.LNK_ID = _parameters.LnkId;
                                closure.nestDorrevikRow.NST_CLEIMP = closure.updatenest.CleProduit;
                            }
                        }
                    }
                    Neststk_Factory.Save(_parameters.OptimizeCuttingViewTable.NestDorrevikTable);
                }
                // After the batch, every row still in items gets STATUS 1 and is saved again
                // through Imb_Stock_Bar_Factory.
                foreach (Imb_Stock_Bar_Row stockBarRow in items)
                {
                    stockBarRow.STATUS = 1;
                }
                Log.WriteLog(LogEventType.Information, " Save ItemsPLM", string.Empty, string.Empty);
                Imb_Stock_Bar_Factory.Save(items);
                Log.WriteLog(LogEventType.Information, " End Save ItemsPLM", string.Empty, string.Empty);
            }
            // _barreChuteTable was reset at the start of this method, so it is non-null only if it
            // was created during this run. In that case kl holds the guid made at that moment, and
            // the rows tagged with that guid are deleted after the using block closes.
            if (_barreChuteTable != null)
            {
                Barre_Chute_Factory.DeleteGuid(kl);
            }
        }

        /// <summary>
        /// Creates the offcut table on the first call, tagged with a new guid, and returns the same
        /// instance until _barreChuteTable is reset.
        /// </summary>
        private Barre_Chute_Table getBarreChuteTable(int nestID)
        {
            // The nestID of the first call decides the rows that are loaded. Later calls with
            // another nestID still get the same table, until barrePartialProduced resets it.
            if (_barreChuteTable == null)
            {
                kl = LiaisonStock_Factory.GetGuid();
                _barreChuteTable = Barre_Chute_Factory.GetForNesting(nestID, kl);
            }
            return _barreChuteTable;
        }

        private void stockvalue(PlateOffcut_Table ptable)
        {
            Imb_Stock_Bar_Table items = null;
            // The MySQL connection settings are built from the options before any factory call in
            // this method.
            MySQLConnexionManager.MySQLConfig = new MySQLConfig(options.Server, options.Database, options.User, options.PasswordNonCrypte, options.Port);
            // An empty offcut table and an inventory that is already waiting both lead to the same
            // warning, and nothing is saved.
            if (ptable.Count <= 0)
            {
                MessageBox.Show(Traduction.TradWord(X0.Y107), Traduction.TradWord(X0.Y108), SP_Message_Image.Warning);
            }
            else if (LiaisonStock_Factory.AlreadyInvWaiting())
            {
                MessageBox.Show(Traduction.TradWord(X0.Y107), Traduction.TradWord(X0.Y108), SP_Message_Image.Warning);
            }
            else
            {
                DataTable lots = null;
                Correspo_Table correspoTable = Correspo_Factory.GetAll();
                items = Imb_Stock_Bar_Factory.GetEmpty();
                // The date is written as the year, then the month and the day as two digits each.
                // For example, day 3 of month 7 gives "07" followed by "03" after the year.
                string dateImb = DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00");
                foreach (PlateOffcut_Row item in ptable)
                {
                    // Only offcuts whose PLO_REUSABLE converts to 2 are considered.
                    if (ObjectExtensions.ToInt32(item.PLO_REUSABLE, 0) == 2)
                    {
                        // The key is the trimmed PRF_ID, then "_", then the trimmed MAT_ID. For
                        // example, PRF_ID 12 and MAT_ID 7 give "12_7", while an empty MAT_ID
                        // leaves "12_".
                        string text = item.PRF_ID.ToString().Trim() + "_";
                        if (item.MAT_ID.ToString().Trim() != string.Empty)
                        {
                            text += item.MAT_ID.ToString().Trim();
                        }
                        string cleProduits = string.Empty;
                        // Single quotes are doubled so that the key stays valid inside the filter
                        // expression. Only one exact match supplies a product code. Zero or
                        // several matches leave cleProduits empty, and the offcut is skipped.
                        DataRow[] correspoRows = correspoTable.SelectDataRows(@"CLEPRODSP = '" + text.Replace("'", "''") + "'");
                        if (correspoRows.Length == 1)
                        {
                            cleProduits = correspoRows[0][CST.cleProduits].ToString();
                        }
                        if (cleProduits != string.Empty)
                        {
                            Imb_Stock_Bar_Row row = new Imb_Stock_Bar_Row(items.GetTable())
                            {
                                ID = -1,
                                NUMBON = -1,
                                TYPE_BAR = "PLOCC",
                                REFCHUTE = item.PLO_NAM + "-PLO",
                                LONGUEUR = item.PLO_LEN,
                                LARGEUR = item.PLO_WDT,
                                CLEPRODUITS = cleProduits,
                                QUANTITE = 1
                            };
                            if (item.PLO_CST.ToString().Trim() != string.Empty)
                            {
                                // The lots are fetched at most once per call, and only when some
                                // offcut has a lot value.
                                if (lots == null)
                                {
                                    lots = LiaisonStock_Factory.GetLots(-1, false);
                                }
                                row.CLELOTS = item.PLO_CST.ToString().Trim();
                                if (row.CLELOTS.ToString() != string.Empty && lots != null)
                                {
                                    // The trimmed lot key is passed through SpaceLeft with a width
                                    // of 10 and looked up as the key of lots. When a row is found,
                                    // its nstCode replaces the raw lot value. Otherwise the raw
                                    // value is kept.
                                    DataRow lotRow = lots.Rows.Find(StringFunctions.SpaceLeft(row.CLELOTS.ToString().Trim(), 10));
                                    if (lotRow != null)
                                    {
                                        row.CLELOTS = lotRow[CST.nstCode];
                                    }
                                }
                            }
                            row.CLEDEPOT = item.NST_STR;
                            row.STOCKAGE = item.NST_LOC;
                            row.POIDS_CHUTE = item.PLO_PDS;
                            row.STATUS = 1;
                            row.DATE_IMB = dateImb;
                            row.CODE_AFFAIRE = string.Empty;
                            items.NewRow(row);
                        }
                    }
                }
                // Nothing is saved, and no message is shown, when no offcut produced a row.
                if (items.Count > 0)
                {
                    Log.WriteLog(LogEventType.Information, "Begin Save ItemsDorrevik.txt...", string.Empty, string.Empty);
                    items.FactorySave(true);
                    Log.WriteLog(LogEventType.Information, "End Save ItemsDorrevik.txt...", string.Empty, string.Empty);
                    MessageBox.Show(Traduction.TradWord(X0.Y109), Traduction.TradWord(X0.Y108), SP_Message_Image.Warning);
                }
            }
        }

        /// <summary>
        /// Returns true only when LNK_ID equals value, NST_CLEIMP is not empty, and NST_IMP
        /// converts to 1 or 3. For example, LNK_ID 5, value 5 and NST_IMP 2 give false. A missing
        /// LNK_ID converts to -1, so it can match only when value is -1.
        /// </summary>
        private bool ConditionupdateSynchroStock(Neststk_Row nststk_NstId, int value)
        {
            if (ObjectExtensions.ToInt32(nststk_NstId.LNK_ID, -1) == value && nststk_NstId.NST_CLEIMP.ToString() != string.Empty)
            {
                return ObjectExtensions.ToInt32(nststk_NstId.NST_IMP, 0) == 1 || ObjectExtensions.ToInt32(nststk_NstId.NST_IMP, 0) == 3;
            }
            return false;
        }

        /// <summary>
        /// Starts from the trimmed plId. The trimmed mtID is appended after "_" when jy is true,
        /// and profPa likewise when jz is true and profPa is not DBNull. For example, " 12 " and
        /// "7", with jy true and jz false, give "12_7".
        /// </summary>
        private string keylot(object plId, object mtID, object profPa)
        {
            string text = plId.ToString().Trim();
            if (jy)
            {
                text = text + "_" + mtID.ToString().Trim();
            }
            if (jz && profPa != DBNull.Value)
            {
                text = text + "_" + profPa.ToString().Trim();
            }
            return text;
        }

        private Correspo_Table getCorrespoTable()
        {
            // The table is loaded once, and the profile and material tables are attached only at
            // that moment. Later calls return the same instance, without attaching them again.
            if (_correspoTable == null)
            {
                _correspoTable = Correspo_Factory.GetAll();
                _correspoTable.ProfileTable = profileTable;
                _correspoTable.MaterialTable = materialTable;
            }
            return _correspoTable;
        }
    }
}
