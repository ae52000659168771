/*
 * Loads everything a nesting form edits. If iMef is positive it builds a new nesting for that fab
 * job, otherwise it reopens the nesting whose id is in Key. Shared reference tables are read
 * first. The chosen branch then fills the form's nesting, detail, stock, bar, item, tool and
 * monitor fields, and the code after the branches wires the detail table to work-station and
 * substitution data. Last, a lock request over the distinct part ids of the details decides
 * Verrou. Along the way, rights can be swapped for a new Function, with the previous one kept in
 * lFunctionSave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.NestBar_Tool;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestwspart;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : Data.FormStandardManager<T>
        where T : FormNesting
    {
        #region Methods

        protected override void Open(string Key)
        {
            Log.WriteLog(LogEventType.Information, "FormNestingManager-> Open=");

            ReportLoadingProgress(-1, "Loading...");
            var profileTableLoaded = Profile_Factory.GetAll();
            var materialTableLoaded = Material_Factory.GetAll();
            var treatmentTableLoaded = Treatment_Factory.GetAll();
            Painting_Table paintingTableLoaded = null;
            // The painting table is read only when the painting id column exists on the part grid;
            // otherwise the local stays null.
            if (dgvPartPntIdColumn != null)
            {
                paintingTableLoaded = Painting_Factory.GetAll();
            }
            var wsTableLoaded = Ws_Factory.GetForFormNesting((int)CurrentCompany.ID, this.nestingType);
            Material_Cod_Table materialCodTableLoaded = null;
            materialCodTableLoaded = Material_Cod_Factory.GetByCpyId(CurrentCompany.ID);

            profileEqualityTable = ProfileEquality_Factory.GetAll();
            materialEqualityTable = MaterialEquality_Factory.GetAll();
            // The equality list is built only when rows exist, so bradavanMaterialEquality keeps its
            // previous value when the table is empty.
            if (materialEqualityTable.Count > 0)
                bradavanMaterialEquality = new MaterialEqualityList(materialEqualityTable);

            // Only FormNestingPap forms get a preference list, and it is rebuilt empty on every
            // open before being filled from the parameter.
            InvokeMethod(() =>
            {
                if (this is FormNestingPap)
                {
                    //Read prefer mattab from parameters
                    (this as FormNestingPap).preferMatma = new List<int>();

                    // The parameter is a semicolon-separated list of integers, and blank entries
                    // are skipped, so "12;;7" yields 12 and 7. An entry that is not a number makes
                    // Convert.ToInt32 throw.
                    string preferSueX = Param.DefaultPreferMatmaSuex;

                    if (preferSueX.Trim().CompareTo("") != 0)
                    {
                        string[] preferSueTable = preferSueX.Split(';');

                        foreach (string matSue in preferSueTable)
                        {
                            if (matSue.Trim().CompareTo("") != 0)
                            {
                                (this as FormNestingPap).preferMatma.Add(Convert.ToInt32(matSue));
                            }
                        }
                    }
                }
            });

            // A positive iMef means a new nesting for that fab job. Otherwise Key must hold an
            // existing NES_ID.
            if (iMef > 0)
            {
                Log.WriteLog(LogEventType.Information, "NEW NESTING mef=" + iMef);

                fabjobTable = Fabjob_Factory.GetById(iMef);
                // Here and in the GetByNesId(-1) calls below, -1 is passed where the update branch
                // passes the real NES_ID, because the new nesting has no id yet.
                nestingTable = Nesting_Factory.GetById(-1);
                // The handler is attached before the row is added, so it is in place for the
                // insert that happens when this nesting is saved.
                nestingTable.OnAfterInsertRowInDatabase += OnNestingInsertInDatabase;
                nestingRow = new Nesting_Row(nestingTable.GetTable());
                nestingRow.MEF_ID = iMef;
                nestingRow.NES_TYP = nestingType;
                // A new nesting starts with the fab job id, this form's nesting type and the
                // AllStatus drawing status.
                nestingRow.NES_STA = DrawingStatus.AllStatus;

                nestingTable.NewRow(nestingRow);

                fabdetTable = Fabdet_Factory.GetByMefIdAddPhase(iMef);
                productionEntityTable = Production_Entity_Factory.GetByMefId(iMef);
                // Production entities on the fab job turn on the quantity adjustment below and the
                // loading of processing rows.
                nestingAfterProduction = productionEntityTable.Count > 0;

                // A detail table handed in through tableEnter is used as the provisional detail
                // instead of reading it for the fab job.
                if (tableEnter == null)
                {
                    nestdetTableProvisoire = Nestdet_Factory.GetNestDetTableForNesting(iMef, NestingType.None, nestingType);
                }
                else
                {
                    nestdetTableProvisoire = tableEnter;
                }
                nestdetTableProvisoire.WsParamTable = wsParamTable;

                nestwspartTable = Nestwspart_Factory.GetByNesId(-1);
                nestDorrevikTable = Neststk_Factory.GetByNesId(-1, storageTable.Count > 0);
                nestDorrevikRabTable =
                    NestDorrevikRab_Factory.GetByNesId(-1);

                nestBarTable = NestBar_Factory.GetByNesId(-1, storageTable.Count > 0, true);

                nestItemTable = NestItem_Factory.GetByNesId(-1);
                nestItemTable.AddIndex("NET_VALUE_ID");
                nestbarToolTable = NestBar_Tool_Factory.GetByNesId(-1);
                nestBarPbSuiviTable = NestBar_Pb_Suivi_Factory.GetByNesId(-1);
                nestBarPbGrugeageTable =
                   NestBar_Pb_Grugeage_Factory.GetByNesId(-1);
                nestBarMonitorTable = Processing_Monitor_Factory.GetByNesId(-1);

                if (nestingAfterProduction)
                {
                    AjustOperationQty(nestdetTableProvisoire, productionEntityTable);
                    processingTable = Processing_Factory.GetProcessingForBarNesting(-1);
                }

                // Both dictionaries are passed to GetByNestDestProvisoire. nedIdDic then goes to
                // the file factory with the provisional files, which is why both provisional
                // tables must still exist until the deletes below.
                matIdDic = new Dictionary<Guid, int>();
                Dictionary<int, int> nedIdDic = new Dictionary<int, int>();
                nestdetTable = Nestdet_Factory.GetByNestDestProvisoire(nestdetTableProvisoire, nestingRow, nestingType, wsParamTable, matIdDic, nedIdDic);
                // A detail whose NED_ID does not convert contributes 0 to the set.
                HashSet<int> bradavanNedId = nestdetTableProvisoire.Select(ned => ned.NED_ID.ToInt32(0)).ToHashSet();
                nestdetProvisoireFileTable = NestdetFile_Factory.GetByNedIdList(bradavanNedId);
                nestdetFileTable = NestdetFile_Factory.GetByNestDestProvisoire(nedIdDic, nestdetProvisoireFileTable);
                SynchronizeToolType();
                // The starting nest id comes from the first provisional detail, and only when
                // there is one.
                if (nestdetTableProvisoire.Count > 0)
                { iBeginningNestID = System.Convert.ToInt32(nestdetTableProvisoire.GetFirst().NES_ID); }
                nwtTable = Nestdet_Ws_Tool_Factory.GetByNesId(-1, true);

                // The provisional file and detail rows are deleted only after their content has
                // been copied into the new tables. The lock can no longer be ignored once they are
                // gone.
                nestdetProvisoireFileTable.Delete();
                nestdetTableProvisoire.Delete();
                // Apres la supp des tables provisoires
                LockStandard.CanIgnore = false;
                // Only a new nesting sets this flag.
                this.FermetureSurAutreSaisie = true;
            }
            else
            {
                Log.WriteLog(LogEventType.Information, "UPDATE NESTING nes_id=" + Key);
                // A non-numeric Key makes Convert.ToInt32 throw, and an id with no row cancels the
                // open through CancelOpenException.
                nestingTable = Nesting_Factory.GetById(System.Convert.ToInt32(Key));
                nestingRow = nestingTable.GetFirst();

                if (nestingRow == null)
                    throw new CancelOpenException("");

                // The status check runs only when drawing status is enabled and the nesting status
                // is not driven by drawing status.
                if (Param.DrawingStatus)
                {
                    if (Param.UpdateNestingStatusByDrawingStatus == false)
                    {
                        // This is the highest drawing status found for the fab job's details, per
                        // the factory's name.
                        DrawingStatus drawingStatus = Fabdet_Factory.GetMaxNesStaOtherMef(nestingRow.MEF_ID.ToInt32(0));

                        int nesSta = nestingRow.NES_STA.ToInt32(0);
                        // Rights are replaced when the nesting's numeric status is below that
                        // maximum, the nesting status is not AllStatus and the maximum is not Pli.
                        if (nesSta < (int)drawingStatus && nestingRow.NES_STA.ToEnumType<DrawingStatus>() != DrawingStatus.AllStatus && drawingStatus != DrawingStatus.Pli)
                        {
                            // The current Function is saved in lFunctionSave before SetDroits
                            // receives a new Function. The same swap happens below when the fab
                            // job is locked.
                            lFunctionSave = base.Function;
                            base.SetDroits(new Function());
                        }
                    }
                }

                fabjobTable = Fabjob_Factory.GetById(nestingRow.MEF_ID.ToInt32(0));
                var fabjobRow = fabjobTable.GetFirst();
                if (fabjobRow.IsLock())
                {
                    lFunctionSave = base.Function;
                    base.SetDroits(new Function());
                }

                // When the factory reports modified fab details, the user is warned. Choosing OK
                // sends a PlakaNestingDetailError carrying the fab job id, and the prompt is
                // disposed after either answer.
                if (Fabdet_Factory.FabdetMofify(nestingRow.MEF_ID.ToInt32(0)))
                {
                    InvokeMethod(() =>
                    {
                        PromptTypedRow prompt = new PromptTypedRow(Param.MsgNestingDetailError, "", MessageBoxIcon.Warning, true, MessageBoxButtons.OKCancel, fabjobTable.DescribeTable(), true);

                        if (prompt.ShowDialog() == DialogResult.OK)
                        {
                            var plakaNestingDetailError = new Jalvavel.Edition.DBU.Manager.ProcessingManager.PlakaNestingDetailError();
                            plakaNestingDetailError.MefId = fabjobRow.MEF_ID.ToInt32(0);
                            Jalvavel.Edition.DBU.Functions.Plaka.Plaka.SendMessange(Jalvavel.Edition.DBU.Functions.Plaka.Plaka.Serialize(plakaNestingDetailError), null);
                        }
                        prompt.Dispose();
                    });
                }

                productionEntityTable = Production_Entity_Factory.GetByMefId(nestingRow.MEF_ID.ToInt32(0));
                nestingAfterProduction = productionEntityTable.Count > 0;

                nestdetTable = Nestdet_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID), false, !nestingAfterProduction);

                nestdetFileTable = NestdetFile_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));

                Log.WriteLog(LogEventType.Debug, "nestdetTable NED_ID=" + String.Join(",", nestdetTable.Select(n => n.NED_ID.ToString())));
                // The tool-type cache is cleared so SynchronizeToolType works from the tables just
                // loaded.
                toolTypeCache = null;
                SynchronizeToolType();
                // The provisional detail is read for the same fab job and this nesting id, and its
                // first row sets the starting nest id.
                nestdetTableProvisoire = Nestdet_Factory.GetNestDetTableForNesting(System.Convert.ToInt32(nestingRow.MEF_ID), NestingType.None, nestingType, nestingRow.NES_ID.ToInt32(0), false, true);
                if (nestdetTableProvisoire.Count > 0) iBeginningNestID = nestdetTableProvisoire[0].NES_ID.ToInt32(0);
                fabdetTable = Fabdet_Factory.GetByMefIdAddPhase(nestingRow.MEF_ID.ToInt32(0));
                nestDorrevikTable = Neststk_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID), storageTable.Count > 0);
                nestDorrevikRabTable = NestDorrevikRab_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));

                // When storage exists but no stock row of this nesting uses storage, storageTable
                // is replaced by the company -1 result. The later Count > 0 tests then reflect
                // that replacement.
                if (storageTable.Count > 0)
                {
                    if (nestDorrevikTable.WithStorageTable() == false)
                    {
                        //Aucun Stockage saisi
                        storageTable = Storage_Factory.GetForCompany(-1);
                    }
                }

                nestBarTable = NestBar_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID), storageTable.Count > 0, true);

                nestItemTable = NestItem_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));
                nestItemTable.AddIndex("NET_VALUE_ID");

                nestbarToolTable = NestBar_Tool_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));

                nestBarPbSuiviTable =
                    NestBar_Pb_Suivi_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));

                nestBarPbGrugeageTable =
                    NestBar_Pb_Grugeage_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));

                nestBarMonitorTable = Processing_Monitor_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(0));

                // For each stock row with a destocking position other than '-', the code sums
                // BAM_QTY_GENERATED over the monitor rows of each of its bars. If any bar has
                // generated less than BAR_QTY, the row is left alone. Otherwise NST_LCK becomes 0.
                // For example, a bar with quantity 5 and monitor rows of 2 and 3 counts as fully
                // generated. A stock row with no bars also ends with NST_LCK 0.
                if (isPlmStock && nestDorrevikTable.SelectDataRows("NST_POSITION_DESTOCKAGE<>'-'").Length != 0)
                {
                    bool trouve = false;
                    foreach (Neststk_Row nestDorrevikRow in nestDorrevikTable.Select("NST_POSITION_DESTOCKAGE<>'-'"))
                    {
                        // The flag is reset for each stock row, so one row's result does not carry
                        // over to the next.
                        trouve = false;
                        foreach (NestBar_Row nestBarRow in nestBarTable.Select("NST_ID=" + nestDorrevikRow.NST_ID))
                        {
                            int repasGenerer = 0;
                            foreach (Processing_Monitor_Row nestbarmoniRow in nestBarMonitorTable.Select("BAR_ID=" + nestBarRow.BAR_ID))
                            {
                                repasGenerer = repasGenerer + nestbarmoniRow["BAM_QTY_GENERATED"].ToInt32(0);
                            }

                            if (repasGenerer < nestBarRow.BAR_QTY.ToInt32(0))
                            {
                                trouve = true;
                                break;
                            }
                        }
                        if (trouve == false)
                        {
                            nestDorrevikRow.NST_LCK = 0;
                        }
                    }

                    // For stock rows the anomaly query returns, the same fully-generated test
                    // applies. When it passes, NST_CLEIMP is emptied and the lock is set to 3
                    // instead of 0. Stock IDs not present in nestDorrevikTable are skipped.
                    foreach (DataRow stockAnomalyRow in NormeLin.Plm.Neststk.Neststk_Factory.GetAnomalyStock(nestingRow.NES_ID.ToInt32(0)).Rows)
                    {
                        Neststk_Row nestStockRow = nestDorrevikTable.FindPrimaryKey(stockAnomalyRow["NST_ID"].ToInt32(0));
    
                        if (nestStockRow != null)
                        {
                            trouve = false;
                            foreach (NestBar_Row nestBarRow in nestBarTable.Select("NST_ID=" + nestStockRow.NST_ID))
                            {
                                int repasGenerer = 0;
                                foreach (Processing_Monitor_Row nestbarmoniRow in nestBarMonitorTable.Select("BAR_ID=" + nestBarRow.BAR_ID))
                                {
                                    repasGenerer = repasGenerer + nestbarmoniRow["BAM_QTY_GENERATED"].ToInt32(0);
                                }
                                if (repasGenerer < nestBarRow.BAR_QTY.ToInt32(0))
                                {
                                    trouve = true;
                                    break;
                                }
                            }
                            if (trouve == false)
                            {
                                nestStockRow.NST_CLEIMP = DBNull.Value;
                                nestStockRow.NST_LCK = 3;
                            }
                        }
                    }
                }

                // An existing nesting adjusts both the real and the provisional details, because
                // both were read from the database.
                if (nestingAfterProduction)
                {
                    AjustOperationQty(nestdetTable, productionEntityTable);
                    AjustOperationQty(nestdetTableProvisoire, productionEntityTable);
                    processingTable = Processing_Factory.GetProcessingForBarNesting(nestingRow.NES_ID.ToInt32(0));
                }

                nestwspartTable = Nestwspart_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID));
                nwtTable = Nestdet_Ws_Tool_Factory.GetByNesId(System.Convert.ToInt32(nestingRow.NES_ID), false);
            }

            // From here on both branches share the same steps, so every table used below must have
            // been set by whichever branch ran.
            nestdetTable.WsParamTable = wsParamTable;
            nestdetTable.WsTable = workStationTable;
            nestdetTable.NestwsPartTable = nestwspartTable;
            nestdetTable.UpdateNestDetTableSubstitutions(materialTable);
            nestdetTableProvisoire.WsParamTable = wsParamTable;

            // An empty item table is kept under its own table name, separate from nestItemTable.
            nestItemTableVide = NestItem_Factory.GetByNesId(-1);
            nestItemTableVide.GetTable().TableName = "NEST_ITEM_TABLE_VIDE";

            // The lock key is built from the fab job id of the nesting row.
            LockStandard.Key = LockKey.Key(nestingRow.MEF_ID.ToString());

            //Puis ajouter à la table des verrous les pces modifiées de suite
            List<int> bradavanPceId = new List<int>();
            string listeNedIDCopie = string.Empty;
            string strVirgule = string.Empty;
            string strringVerrou = string.Empty;
            // Each part id is added once, in first-seen order. Details with parts 4, 4 and 9 give
            // the list 4,9.
            foreach (NormeLin.Plm.Nestdet.Nestdet_Row nestRow in nestdetTable)
            {
                if (bradavanPceId.IndexOf(nestRow.PCE_ID.ToInt32(0)) == -1)
                {
                    bradavanPceId.Add(nestRow.PCE_ID.ToInt32(0));
                    //  Verrou
                    listeNedIDCopie = listeNedIDCopie + strVirgule + nestRow.PCE_ID.ToString();
                    strVirgule = ",";
                }
            }

            // With no detail rows no lock request is made, and Verrou keeps its previous value.
            if (bradavanPceId.Count > 0)
            {
                // With several parts, the lock text is an IN condition on all ids. With one part, it
                // is an equality on that id.
                if (bradavanPceId.Count > 1)
                {
                    strringVerrou = " PLA_ID_CODING IN (" + listeNedIDCopie + ")";
                }
                else
                {
                    strringVerrou = " PLA_ID_CODING=" + listeNedIDCopie;
                }

                // For parts 4 and 9 the condition text is " PLA_ID_CODING IN (4,9)". For part 4
                // alone it is " PLA_ID_CODING=4".
                lockPceIdCopie =
                    new LockRequete("PCE_ID", strringVerrou, this.Name);

                // If the lock is granted the form is editable. Otherwise it is blocked for writing
                // and the method returns.
                if (lockPceIdCopie.Add(true))
                {
                    Verrou = Verrou.Modifiable;
                }
                else
                {
                    Verrou = Verrou.BloqueEnEcriture;
                    return;
                }
            }
        }

        #endregion
    }
}
