/*
 * Prepares the nesting being edited for saving. It cancels the save when the nesting has no parts
 * left or when a cutting plan still has a fatal error. Otherwise it assigns a sheet number if one
 * is needed and queues follow-up commands in SpDatabase.dbcExecAfterLastTable, which must be
 * filled before the transaction runs. Along the way it flags the production entities whose bars,
 * stock or parts changed, so that one update command can ask for a production check of the nesting
 * or the fabjob. It also queues parts whose material changed, reloads stock data when stock
 * changed, runs the bundle creator and drops bundles that no bar references any more.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO.Ports;
using System.Linq;
using System.Timers;
using System.Transactions;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;
using DevComponents.Schedule.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cn;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using ZalneBex;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Stock;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {
        protected override void BeforeSave(CancelEventArgs e)
        {
            // NES_ID is read through the Nesting_Base_Row cast, the same way the later NES_ID
            // reads do it.
            Log.WriteLog(LogEventType.Information, "Sauve la barre " + ((Nesting_Base_Row)nestingRow).NES_ID.ToInt32());

            // The filter state is kept in filterApplied before the filter button is switched off,
            // so later code can still tell whether the filter was on.
            filterApplied = form.btnApplyFilter.Checked;
            form.btnApplyFilter.Checked = false;
            // An empty Select() means the nesting has no part rows left, so the save is cancelled
            // and the nesting goes to deletion instead.
            if (nestdetTable.Select().Length == 0)
            {
                // empytNestDet is true for the whole Action_Delete call. If BeforeSave runs again
                // during that call, it skips this branch instead of calling Action_Delete a second
                // time.
                if (!empytNestDet)
                {
                    empytNestDet = true;
                    e.Cancel = true;
                    base.Action_Delete(Traduction.TradWord("Il n'y a plus de pièce dans la barre du nesting en cours"));
                    empytNestDet = false;
                }
            }

            // Only the first plan with a fatal error is reported, because the loop breaks after
            // cancelling.
            if (!e.Cancel)
            {
                optimizeCuttingViewTable.ClearAndCheckEmptyOptimizeCutting();
                foreach (DataGridViewRow dgvOptimizeCuttingRow in dgvOptimizeCutting.Rows)
                {
                    OptimizeCutting optimizeCutting = dgvOptimizeCuttingRow.DataBoundItem as OptimizeCutting;
                    // Rows whose bound item is not an OptimizeCutting are ignored by the null
                    // check.
                    if (optimizeCutting != null && optimizeCutting.FatalError)
                    {
                        // Pour afficher les erreurs il faut d'abord afficher le panel
                        activeDock = config_TreeViewImbricationControlDockPanel;
                        ((BaseItem)ShowDockContainerItem(activeDock)).Focus();
                        SetError(dgvOptimizeCutting, "vous ne pouvez pas sauvegarder cet imbrication avant sa résolution", true);
                        // The first cell of the failing row is selected so the user lands on the
                        // plan that blocks the save.
                        dgvOptimizeCutting.CurrentCell = dgvOptimizeCutting.Rows[dgvOptimizeCutting.Rows.IndexOf(dgvOptimizeCuttingRow)].Cells[0];
                        e.Cancel = true;
                        break;
                    }
                }
            }

            if (!e.Cancel)
            {
                bool needProdCheckNesting = false;
                bool needProdCheckFabjob = false;

                // The base checks run only once the nesting-specific checks above have passed.
                base.BeforeSave(e);
                dgvPart.EndEdit();

                // A sheet is generated when iMef is positive or when the nesting has no NES_BON
                // yet. The company counter for PLM/NESTING is consumed only in the second case.
                if (iMef > 0 || nestingRow.NES_BON == DBNull.Value)
                {
                    if (nestingRow.NES_BON == DBNull.Value)
                        nestingRow.NES_BON = Param_Factory.UpdateCompteurParam(CurrentCompany.ID, "PLM/NESTING");

                    SetLblInfos(Traduction.TradWord("Génération de la Feuille") + " " + nestingRow.NES_BON, true /*writeLog*/);
                    // deletedData records the sheet generation and its number for this save.
                    deletedData = new DeletedData(Traduction.TradWord("Génération de la Feuille"), nestingRow.NES_BON.ToString(), null, null);
                    Log.WriteLog(LogEventType.Information, "Génère la Feuille " + nestingRow.NES_BON.ToInt32());
                }

                // Utilisé dans UpdateMefChkProd, il faut que ca soit dans la transaction
                SpDatabase.dbcExecAfterLastTable.Clear();

                // The order-modification command is queued only when the table has pending
                // changes. Otherwise the field is reset to null, so a command from an earlier save
                // is not kept.
                if (nestDorrevikRabTable.GetTableChanges().Rows.Count > 0)
                {
                    cmdForAcceptOrderModification = NestDorrevikRab_Factory.GetCommandForAcceptOrderModification(Convert.ToInt32(((Nesting_Base_Row)nestingRow).NES_ID));
                    SpDatabase.dbcExecAfterLastTable.Add(cmdForAcceptOrderModification);
                    Log.WriteLog(LogEventType.Information, "Modif Sauv1 : Reliqualité utilisé");
                }
                else
                    cmdForAcceptOrderModification = null;
                // Quand on change une barre d'un nesting cela change le poids et il faut que ca soit mis a jour en sauvegarde
                if (nestItemTable.GetTableChanges().Rows.Count > 0)
                {
                    // The command gets a one-element list holding the current NES_ID, with null as
                    // the second argument.
                    cmdForAcceptOrderModificationForNesting = NestItem_Factory.GetCommandForAcceptOrderModificationForNesting(new List<int> { Convert.ToInt32(((Nesting_Base_Row)nestingRow).NES_ID) }, null);
                    SpDatabase.dbcExecAfterLastTable.Add(cmdForAcceptOrderModificationForNesting);
                    Log.WriteLog(LogEventType.Information, "Modif Sauv1 : temps poix prix");
                }
                else
                    cmdForAcceptOrderModificationForNesting = null;

                // Production entities are flagged only while nestingAfterProduction is false. The
                // fabjob check further down runs in both cases.
                if (!nestingAfterProduction)
                {
                    Production_Entity_Row productionEntityRow = null;
                    if (gestBundle)
                    {
                        // Only modified bar rows are scanned, so added or deleted bars never reach
                        // this UST logic.
                        foreach (DataRow nestBarDataRow in nestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent))
                        {
                            NestBar_Row nestBarRow = nestBarDataRow.ToSpRow<NestBar_Row>();
                            if (nestBarRow != null)
                            {
                                if (nestBarRow.IsFieldUpdate("UST_ID"))
                                {
                                    // Both the original and the current UST are flagged, so the
                                    // old and new assignment are both rechecked. For example, a
                                    // bar moved from UST 12 to UST 15 flags the Ust entities 12
                                    // and 15, and a DBNull side is skipped.
                                    object ustId = nestBarRow.DataRow["UST_ID", DataRowVersion.Original];
                                    if (ustId != DBNull.Value)
                                    {
                                        needProdCheckNesting = true;
                                        productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Ust, (int)ustId);
                                        if (productionEntityRow != null)
                                            productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                    }
                                    ustId = nestBarRow.DataRow["UST_ID", DataRowVersion.Current];
                                    if (ustId != DBNull.Value)
                                    {
                                        needProdCheckNesting = true;
                                        productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Ust, (int)ustId);
                                        if (productionEntityRow != null)
                                            productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                    }
                                }
                            }
                        }
                    }

                    // Deleted rows are included here, and their values can only be read through
                    // DataRowVersion.Original, which is why version is chosen per row.
                    DataRow[] nestItemRows = nestItemTable.SelectDataRows(string.Empty, "<445822>", DataViewRowState.Added | DataViewRowState.Deleted | DataViewRowState.ModifiedCurrent);
                    if (nestItemRows.Length != 0)
                    {
                        DataRowVersion version = DataRowVersion.Current;
                        if (nestItemRows[0].RowState == DataRowState.Deleted)
                            version = DataRowVersion.Original;
                        int barId = nestItemRows[0]["<445822>", version].ToInt32();
                        // lastBarId starts one below barId, so the first comparison always differs
                        // and the first tracked bar gets flagged.
                        int lastBarId = barId - 1;
                        bool needCheck = false;
                        foreach (DataRow nestItemDataRow in nestItemRows)
                        {
                            version = DataRowVersion.Current;
                            if (nestItemDataRow.RowState == DataRowState.Deleted)
                                version = DataRowVersion.Original;
                            needCheck = false;
                            // Rows whose Nestdet column is DBNull are never checked. A modified
                            // row counts only when IsFieldUpdate reports a change on the tested
                            // field, while every added or deleted row counts.
                            if (nestItemDataRow["<445765>", version] != DBNull.Value)
                            {
                                if (nestItemDataRow.RowState == DataRowState.Added || nestItemDataRow.RowState == DataRowState.Deleted)
                                    needCheck = true;
                                else
                                {
                                    NestItem_Row nestItemRow = nestItemDataRow.ToSpRow<NestItem_Row>();
                                    if (nestItemRow != null && nestItemRow.IsFieldUpdate("<445375>"))
                                        needCheck = true;
                                }

                                if (needCheck)
                                {
                                    needProdCheckNesting = true;
                                    // A bar is flagged when the tracked barId differs from the
                                    // last flagged one, and barId then moves to the current row's
                                    // bar. For bars 5, 5, 7 with all rows needing a check: row 1
                                    // flags 5, row 2 changes nothing and row 3 sets barId to 7,
                                    // which the check after the loop flags.
                                    if (barId != lastBarId)
                                    {
                                        productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barId);
                                        if (productionEntityRow != null)
                                            productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                        lastBarId = barId;
                                    }
                                    barId = nestItemDataRow["<445822>", version].ToInt32();
                                    // Each item needing a check also flags its own Nestdet entity,
                                    // read with the same row version.
                                    productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Nestdet, nestItemDataRow["<445765>", version].ToInt32());
                                    if (productionEntityRow != null)
                                        productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                }
                            }
                        }
                        // The bar still held in barId after the loop is flagged here if it was not
                        // flagged inside the loop.
                        if (barId != lastBarId)
                        {
                            productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, barId);
                            if (productionEntityRow != null)
                                productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                        }
                    }

                    // Adding or removing a bar asks for a nesting check without flagging any
                    // single entity.
                    if (nestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted).Length != 0
                        || nestBarTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added).Length != 0)
                        needProdCheckNesting = true;

                    foreach (OptimizeCutting optimizeCutting in optimizeCuttingViewTable.OptimizeCuttingList)
                    {
                        // Only plans whose bar row is in the Modified state are inspected. The two
                        // stock fields also flag the Stock entity of NST_ID, while the first bar
                        // field only sets needProdCheckNesting.
                        if (optimizeCutting.NestBarRow.DataRow.RowState == DataRowState.Modified)
                        {
                            if (optimizeCutting.NestBarRow.IsFieldUpdate("<445334>")
                                || optimizeCutting.NestDorrevikRow.IsFieldUpdate("<445341>")
                                || optimizeCutting.NestDorrevikRow.IsFieldUpdate("<445412>"))
                            {
                                needProdCheckNesting = true;
                                if (optimizeCutting.NestDorrevikRow.IsFieldUpdate("<445341>") || optimizeCutting.NestDorrevikRow.IsFieldUpdate("<445412>"))
                                {
                                    productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Stock, optimizeCutting.NestDorrevikRow.NST_ID.ToInt32());
                                    if (productionEntityRow != null)
                                        productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                }
                            }
                            // Each of these two bar fields flags the Bar entity of BAR_ID on its
                            // own, so both changing simply set the same flag twice.
                            if (optimizeCutting.NestBarRow.IsFieldUpdate("<445419>"))
                            {
                                needProdCheckNesting = true;
                                productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, optimizeCutting.NestBarRow.BAR_ID.ToInt32());
                                if (productionEntityRow != null)
                                    productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                            }
                            if (optimizeCutting.NestBarRow.IsFieldUpdate("<445427>"))
                            {
                                needProdCheckNesting = true;
                                productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Bar, optimizeCutting.NestBarRow.BAR_ID.ToInt32());
                                if (productionEntityRow != null)
                                    productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                            }
                        }
                    }

                    foreach (Nestdet_Row nestdetRow in nestdetTable.Select("<445380>"))
                    {
                        // Only rows with quantity still unused count. For example, NED_QTY 5 with
                        // QTY_USE 3 leaves 2 and qualifies, while 4 and 4 leaves 0 and is skipped.
                        if (nestdetRow.NED_QTY.ToInt32() - nestdetRow.QTY_USE.ToInt32() > 0)
                        {
                            // A modified row qualifies through its changed field, and an added row
                            // qualifies only when NED_CTL_DISABLE is 1.
                            if ((nestdetRow.State == DataRowState.Modified && nestdetRow.IsFieldUpdate("<445392>"))
                                || (nestdetRow.State == DataRowState.Added && nestdetRow.NED_CTL_DISABLE.ToInt32() == 1))
                            {
                                productionEntityRow = productionEntityTable.GetProductionEntityRow(ProductionEntityType.Nestdet, nestdetRow.NED_ID.ToInt32());
                                if (productionEntityRow != null)
                                    productionEntityRow.PDE_BOO_NEED_CHECK = 1;
                                needProdCheckNesting = true;
                            }
                        }
                    }
                }

                // A fabjob check is needed as soon as one matching row is new or has the tested
                // field changed from an original value of 0. The loop stops at the first such row.
                foreach (DataRow nestdetDataRow in nestdetTable.SelectDataRows("<444960>" + 2))
                {
                    if (nestdetDataRow.RowState == DataRowState.Added
                        || (nestdetTable.IsFieldUpdate(nestdetDataRow, "<444983>") && nestdetDataRow["<444983>", DataRowVersion.Original].ToInt32() == 0))
                    {
                        needProdCheckFabjob = true;
                        break;
                    }
                }

                if (needProdCheckNesting || needProdCheckFabjob)
                {
                    // A single command carries both flags for the MEF_ID of the nesting. It is
                    // added after the order-modification commands queued above.
                    SpDatabase.dbcExecAfterLastTable.Add(Fabjob_Factory.GetCommandUpdateMefChkProd(nestingRow.MEF_ID.ToInt32(), needProdCheckNesting, needProdCheckFabjob));
                    Log.WriteLog(LogEventType.Information, "<444991>");
                }

                if (bradavanNewMatId != null && bradavanNewMatId.Count > 0)
                {
                    // The HashSet keeps each part id once even when several nestdet rows share a
                    // part.
                    HashSet<int> partIds = new HashSet<int>();
                    foreach (Nestdet_Row newMatRow in bradavanNewMatId)
                        partIds.Add(newMatRow.PCE_ID.ToInt32());

                    nestpartTable = Part_Factory.GetByIdList(partIds.ToList());
                    if (nestpartTable != null && nestpartTable.Count > 0)
                    {
                        nestpartTable.NoUpdateFabdet = true;
                        foreach (Part_Row partRow in nestpartTable)
                        {
                            // Find returns the first nestdet row for the part, so that row's
                            // MAT_ID wins when several rows share a part.
                            Nestdet_Row newMatRow = bradavanNewMatId.Find(nestdetRow => nestdetRow.PCE_ID.ToInt32() == partRow.PCE_ID.ToInt32());
                            if (newMatRow != null)
                            {
                                partRow.MAT_ID = newMatRow.MAT_ID.ToInt32();
                                // Weights are recomputed after MAT_ID is set, so they follow the
                                // new material.
                                partRow.UpdateNetAndGrossWeight(null, null, null, false);
                            }
                        }
                        // The table is renamed and NoUpdateFabdet is set before the table is
                        // handed to SpDatabase for this save.
                        nestpartTable.GetTable().TableName = "<445037>";
                        SpDatabase.Add(nestpartTable);
                    }
                }

                stockChanged = isPlmStock && IsStockModified();
                if (stockChanged)
                {
                    // The stock bindings are detached while the import runs and are reattached at
                    // the end of this branch.
                    bsStock.DataSource = null;
                    treeViewStock.NestDorrevikViewTable = null;
                    StockImportRunArgs stockImportRunArgs = new StockImportRunArgs(true, false);
                    RunStockImport(stockImportRunArgs);

                    DataRow[] deletedStockRows = nestDorrevikTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Deleted);
                    deletedStocks = new Tuple<int, StockType, int>[deletedStockRows.Length];
                    int deletedStockIndex = 0;
                    foreach (DataRow deletedStockRow in deletedStockRows)
                    {
                        // Each deleted row gets a slot in deletedStocks, but only rows whose
                        // original type is set and not Virtual fill it. deletedStockIndex advances
                        // for every row, so skipped rows leave null slots.
                        if (deletedStockRow["<445047>", DataRowVersion.Original] != DBNull.Value
                            && deletedStockRow["<445047>", DataRowVersion.Original].ToEnumType<StockType>() != StockType.Virtual)
                        {
                            deletedStocks[deletedStockIndex] = new Tuple<int, StockType, int>(
                                deletedStockRow["<445334>", DataRowVersion.Original].ToInt32(),
                                deletedStockRow["<445047>", DataRowVersion.Original].ToEnumType<StockType>(),
                                deletedStockRow["<445001>", DataRowVersion.Original].ToInt32());
                        }
                        deletedStockIndex++;
                    }

                    int deletedStockCount = 0;
                    // The loop stops at the first filled slot, so deletedStockCount is only 0 or 1
                    // and acts as an "any real stock deleted" test.
                    for (int index = 0; index < deletedStockIndex; index++)
                    {
                        if (deletedStocks[index] != null)
                        {
                            deletedStockCount++;
                            break;
                        }
                    }

                    // The save uses a transaction scope when rows match the filter built here or
                    // when real stock was deleted.
                    SpDatabase.SaveInTransactionScope = nestDorrevikTable.SelectDataRows("<445157>" + 8).Length != 0 || deletedStockCount > 0;
                    treeViewStock.NestDorrevikViewTable = stockViewTable;
                    bsStock.DataSource = nestDorrevikTable;
                }
                else if (IsStockLoaded() && IsStockViewModified() && CanRebuildStockView())
                {
                    bsStock.DataSource = null;
                    treeViewStock.NestDorrevikViewTable = null;
                    LoadStock(true);
                    stockViewTable.BuildTable(false);
                    stockViewTable.GestStorage = storageTable.Count > 0;
                    treeViewStock.NestDorrevikViewTable = stockViewTable;
                    bsStock.DataSource = nestDorrevikTable;
                }
            }

            if (dtWsShotBlastingBefore == null)
            {
                // The shot-blasting data is loaded once and cached, and gestBundle is true only
                // when that lookup returns rows.
                dtWsShotBlastingBefore = Ws_Factory.GetShotBlastingBeforeCutting(null);
                gestBundle = dtWsShotBlastingBefore.Rows.Count > 0;
            }

            if (gestBundle)
            {
                // The painting lot units are loaded once and reused on later saves.
                if (bradavanPaintingLotUnit == null)
                    bradavanPaintingLotUnit = GetPaintingLotUnits();

                // Processing, bindings and NestBarRowChanged are suspended, and the grid source is
                // set to the table type, so the bundle creator can change the tables without the
                // UI reacting to each row.
                nestdetTable.BeginProcess();
                optimizeCuttingViewTable.BeginProcess();
                stockViewTable.BeginProcess();
                bsOptimizeCutting.SuspendBinding();
                bsPart.SuspendBinding();
                bsStock.SuspendBinding();
                currentNestingPreviewPanel.NestingBarRow = null;
                bsOptimizeCutting.DataSource = typeof(OptimizeCuttingViewTable);
                optimizeCuttingViewTable.SuspendNestBarRowChanged(true);

                using (BackGroundWorkerForm backGroundWorkerForm = new BackGroundWorkerForm(false, false, false))
                {
                    backGroundWorkerForm.Text = "<448122>";
                    using (BundleCreator bundleCreator = new BundleCreator(optimizeCuttingViewTable, dtWsShotBlastingBefore, dtStockageWsCut, bradavanPaintingLotUnit, bundleTable, storageTable.Count > 0, false, true))
                    {
                        // Progress from the bundle creator is routed to the background form, and
                        // the creator's work runs in that form's DoWork handler.
                        bundleCreator.ProgressChanged += (sender, args) => ReportBundleProgress(backGroundWorkerForm, args);
                        backGroundWorkerForm.DoWork += (sender, args) => RunBundleCreator(bundleCreator, args);
                        backGroundWorkerForm.RunWorkerAsync();
                    }
                }

                // Bindings and processing are resumed after the bundle run, and the real table is
                // set back as the grid source before UpdateCurrentOptimizeCutting refreshes the
                // current plan.
                bsOptimizeCutting.ResumeBinding();
                bsPart.ResumeBinding();
                bsStock.ResumeBinding();
                nestdetTable.EndProcess();
                stockViewTable.EndProcess();
                bsOptimizeCutting.DataSource = optimizeCuttingViewTable;
                optimizeCuttingViewTable.SuspendNestBarRowChanged(false);
                optimizeCuttingViewTable.EndProcess();
                UpdateCurrentOptimizeCutting();
            }

            if (bundleTable != null && bundleTable.Count > 0)
            {
                // The loop walks backwards so that removing a bundle does not shift the indexes
                // still to be visited. A bundle is removed when no nest bar matches its BDL_ID.
                for (int index = bundleTable.Count - 1; index >= 0; index--)
                {
                    Bundle_Row bundleRow = bundleTable[index];
                    if (nestBarTable.SelectDataRows("<448071>" + bundleRow.BDL_ID).Length == 0)
                        bundleTable.Remove(bundleRow);
                }
            }
        }
    }
}
