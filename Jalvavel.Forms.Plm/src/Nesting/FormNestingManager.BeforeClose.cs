/*
 * Runs the nesting manager's close sequence in a fixed order. First it reconciles the quantities
 * of Irump-type nested parts: it copies used quantities into the nesting rows and drops rows left
 * at zero. It then lowers or deletes the matching fabdet quantities and saves nestdet, nwt and
 * fabdet in one database session. Next it either gives stock rows back for the export id and saves
 * them, or, for PLM stock, deletes unused stock and reruns the stock import. Only after that
 * database work does it detach event handlers, dispose views and managers, call the base close and
 * tear down the dock bars.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using DlhSoft.Windows.Data;
using ElnoRa;
using ElnoRa.Cad;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using ValvoNia.UI;
using ValvoNia.UI.Cad;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestdet_Ws_Tool;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.NestDorrevikRab;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Hmi;
using ZalneBex.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.Stock;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Graphics;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Plm.Ship;
using ElnoRa.Data;
using ValvoNia.Cn.Extensions;
using Jalvavel.Forms.Base;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
       where T : FormNesting
    {
        /// <summary>
        /// Any exception thrown before the unsubscribe section leaves the handlers attached and
        /// skips base.BeforeClose, so the close stops partway.
        /// </summary>
        protected override void BeforeClose()
        {
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "FormNestingManager.BeforeClose()");

            // Set before any table below is modified.
            isClosing = true;

            // Stays false unless at least one Irump row exists, and it gates both the fabdet
            // update and the first database save.
            bool deleteNesting = false;
            List<Nestdet_Row> removeFromDb = new List<Nestdet_Row>();
            Dictionary<int, int> qtyUsedByLmfId = new Dictionary<int, int>();
            // Each Irump row with a nonzero QTY_USE has that value copied into NED_QTY; a row at
            // zero is queued for removal. The used quantities are summed per LMF_ID. Example: two
            // rows for the same part with QTY_USE 3 and 0 give an entry of 3, and the second row
            // is queued.
            foreach (Nestdet_Row row in nestdetTable.Where(r => r.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Irump).OrderBy(r => r.PCE_ID.ToInt32()).ThenBy(r => r.QTY_USE.ToInt32()))
            {
                deleteNesting = true;
                Fabdet_Row fabdet = fabdetTable.FirstOrDefault(r => r.LMF_GUID == row.NED_LNK_GUID_PTE);
                if (fabdet is null)
                {
                    // Rows changed in earlier iterations keep their in-memory NED_QTY, but nothing
                    // has been written to the database yet.
                    throw new Exception("Fabdet_Row doesn't exist");
                }

                int lmfId = fabdet.LMF_ID.ToInt32();

                int qtyToContainer = 0;
                if (row.QTY_USE.ToInt32() != 0)
                {
                    row.NED_QTY = row.QTY_USE;
                    qtyToContainer = row.NED_QTY.ToInt32();
                }
                else
                {
                    removeFromDb.Add(row);
                }

                // A part whose rows are all zero still gets an entry of 0, so the next block can
                // mark its fabdet row for deletion.
                if (qtyUsedByLmfId.ContainsKey(lmfId))
                {
                    qtyUsedByLmfId[lmfId] += qtyToContainer;
                }
                else
                {
                    qtyUsedByLmfId.Add(lmfId, qtyToContainer);
                }
               
            }

            // update qty materiau
            if (deleteNesting)
            {
                foreach (var item in qtyUsedByLmfId)
                {
                    // The dictionary key is LMF_ID, which is used as the fabdet primary key here.
                    var fbd = fabdetTable.FindPrimaryKey(item.Key);
                    EnsureNestdetTableOtherLoaded();
                    // Counts only rows in other nestings with a positive NED_QTY that link to the
                    // same fabdet GUID and whose part type is Irump.
                    Nestdet_Row[] fbdOther = nestdetTableOther.Select(a => a.NED_QTY.ToInt32() > 0 && a.NED_LNK_GUID_PTE == fbd.LMF_GUID && getPart(a.NED_LNK_GUID_PTE).TYP_ID_1.ToEnumType<PartTyp1Std>() == PartTyp1Std.Irump);

                    // Example: other nestings hold 2 and 1 and this one holds 3, giving 6. If
                    // LMF_QTY is 10 it drops to 6. At 0 the row is marked Delete. At or above
                    // LMF_QTY nothing changes, so this step never raises LMF_QTY.
                    int qtyTotal = fbdOther.Sum(a => a.NED_QTY.ToInt32()) + item.Value;
                    if (qtyTotal == 0)
                    {
                        fbd.LMF_MOD = FabdetMod.Delete.ToInt32();
                    }
                    else if (qtyTotal < fbd.LMF_QTY.ToInt32())
                    {
                        fbd.LMF_QTY = qtyTotal;
                    }
                }
            }


            if (deleteNesting)
            {
                foreach (Nestdet_Row row in removeFromDb)
                {
                    // Linked nwt rows are matched by comparing NED_GUID with the id taken from the
                    // nesting row; when that id is empty, only the nesting row itself is removed.
                    string partGuid = NormeLin.Plm.PlateNesting.NestingExtensions.GetId(row);
                    if (!string.IsNullOrEmpty(partGuid))
                    {
                        // The ids are collected into a list first so that nwtTable is not modified
                        // while its own query is still being enumerated.
                        var idsToRemove = nwtTable.Where(r => r.NED_GUID.ToStringValue() == partGuid).Select(item => item.NWT_ID.ToInt32()).ToList();
                        foreach (var id in idsToRemove)
                        {
                            nwtTable.Remove(nwtTable.FindPrimaryKey(id));
                        }
                    }

                    nestdetTable.Remove(row);
                }

                // The three tables are saved in a single session after the in-memory removals and
                // quantity changes are complete.
                using (var db = new SP_Database())
                {
                    db.Add(nestdetTable);
                    db.Add(nwtTable);
                    db.Add(fabdetTable);
                    db.Save();
                }

            }


            // This branch needs a positive export link id and no stock-cleanup skip. When the skip
            // flag is set, neither this branch nor the import branch below runs.
            if (!skipStockCleanup && lnkIdExport > 0)
            {
                if (mustnotyfiWebview)
                {
                    // Action_Cancel is called only while the save button is enabled, and always
                    // before the browser notification.
                    if (Form.tsBtnSave.Enabled)
                    {
                        Action_Cancel();
                    }

                    NotifyChangedDataInBrowser();
                }

                // Computed once so that the same answer decides both the relation cleanup and the
                // save mode further down.
                bool hasStockRab = nestDorrevikRabTable != null && nestDorrevikRabTable.Count > 0;
                DataRow[] parentRows;
                if (hasStockRab)
                {
                    // remove all relation between stockrab and material
                    parentRows = nestDorrevikTable.SelectDataRows("COM_STD = " + (int)ProjectTypeStd.Material);
                    // Walks backwards so rows removed from nestDorrevikTable inside the loop do not
                    // shift the indexes still to be visited; the same applies to the inner loop
                    // over nestDorrevikRabMat.
                    for (int i = parentRows.Length - 1; i >= 0; i--)
                    {
                        // Finds the NestDorrevikRab rows whose NST_ID matches the material parent
                        // being visited.
                        DataRow[] nestDorrevikRabMat = nestDorrevikRabTable.SelectDataRows("NST_ID = " + parentRows[i]["NST_ID"]);
                        if (nestDorrevikRabMat.Length != 0)
                        {
                            for (int j = nestDorrevikRabMat.Length - 1; j >= 0; j--) // each nstrb
                            {
                                NestDorrevikRab_Row nsrb = nestDorrevikRabMat[j].ToSpRow<NestDorrevikRab_Row>();

                                // update qty nstrow
                                Neststk_Row nstCurrent = nestDorrevikTable.FindPrimaryKey(nsrb.NST_ID);
                                if (nstCurrent != null)
                                {
                                    // Each NestDorrevikRab row given back adds exactly one unit to its
                                    // parent stock quantity, so a parent with three linked rows
                                    // gains three.
                                    nstCurrent.NST_QTY = nstCurrent.NST_QTY.ToInt32() + 1;
                                }

                                nestDorrevikRabTable.Remove(nsrb);
                            }

                            Neststk_Row nsostockrb = parentRows[i].ToSpRow<Neststk_Row>();
                            // The material parent row is removed only once all its NestDorrevikRab
                            // children have been removed, and only when it had at least one.
                            nestDorrevikTable.Remove(nsostockrb);
                        }
                    }
                }

                // remove from db all stockrab equal to zero
                parentRows = nestDorrevikTable.SelectDataRows("NST_QTY = 0 and NES_ID = " + lnkIdExport.ToString() + " and NST_IS_PLATE_REST = '0'");
                // Each zero-quantity row that has a nonzero NST_USED_QTY gets its NST_QTY reset to
                // that used value. With a used value of 0, the row is removed unless a
                // NestDorrevikRab row still points to it; in that case NST_QTY is set to the used
                // value, which is 0.
                if (parentRows.Length > 0)
                {
                    foreach (DataRow row in parentRows)
                    {
                        var dorrevik = row.ToSpRow<Neststk_Row>();
                        if (dorrevik.NST_USED_QTY.ToInt32() == 0)
                        {
                            if (nestDorrevikRabTable != null && nestDorrevikRabTable.Count > 0)
                            {
                                // A row still referenced by a NestDorrevikRab row is kept, so the
                                // dependency below does not cascade into it.
                                if (nestDorrevikRabTable.SelectDataRows("NST_ID = " + dorrevik.NST_ID).Length == 0) // aucun nstrab
                                {
                                    nestDorrevikTable.Remove(dorrevik);
                                }
                                else
                                {
                                    dorrevik.NST_QTY = dorrevik.NST_USED_QTY;
                                }
                            }
                            else
                            {
                                nestDorrevikTable.Remove(dorrevik);
                            }
                        }
                        else
                        {
                            dorrevik.NST_QTY = dorrevik.NST_USED_QTY;
                        }
                    }

                    // This save sits inside the zero-quantity branch, so the changes made by the
                    // material-relation loop reach the database only when this query also found
                    // rows.
                    using (var dbStock = new SP_Database())
                    {
                        if (hasStockRab)
                        {
                            // When NestDorrevikRab rows exist, both tables are first taken out of
                            // SpDatabase and the session switches to DataSetMode before they are
                            // added here.
                            SpDatabase.Remove(nestDorrevikTable);
                            SpDatabase.Remove(nestDorrevikRabTable);
                            dbStock.DataSetMode = true;
                        }

                        dbStock.Add(nestDorrevikTable);
                        if (hasStockRab)
                        {
                            dbStock.Add(nestDorrevikRabTable);
                            // Two dependencies are registered on the same NST_ID pair, the first
                            // with _NoActionFk and the second with _CascadeFk.
                            dbStock.AddDependency(nestDorrevikRabTable, new string[] { nameof(NestDorrevikRab_Row.NST_ID) }, nestDorrevikTable, new string[] { Neststk_Table.Description.Fields.NST_ID }, Jalvavel.Utils.Database.cnl._NoActionFk);
                            dbStock.AddDependency(nestDorrevikRabTable, new string[] { Neststk_Table.Description.Fields.NST_ID }, nestDorrevikTable, new string[] { Neststk_Table.Description.Fields.NST_ID }, Jalvavel.Utils.Database.cnl._CascadeFk);
                        }

                        dbStock.Save();
                    }
                }
            }
            else
            {
                // This point is reached only when the export link id is not positive, since the
                // outer condition already handled the skip-flag-clear case with a positive id.
                if (!skipStockCleanup)
                {

                    if (isPlmStock)
                    {
                        if (!stockImportDone)
                        {
                            NotifyChangedDataInBrowser();

                            // The API delete call is made only when at least one row with
                            // NST_IS_PLATE_REST equal to 8 is present. The stock import then runs
                            // in either case.
                            DataRow[] dorrevikToremove = nestDorrevikTable.SelectDataRows("NST_IS_PLATE_REST = " + 8.ToString());
                            try
                            {
                                if (dorrevikToremove.Length > 0)
                                {
                                    NestingContext.NestingApiCaller.DeleteUnusedNestingStock(nestingRow.NES_ID.ToInt32());
                                }

                                StockImportRunArgs stockImportRunArgs = new StockImportRunArgs(false, true);
                                RunStockImport(stockImportRunArgs);
                            }
                            catch (Exception ex)
                            {
                                // The exception is shown in a message box only when both
                                // conditions hold; any other exception is rethrown and ends the
                                // close before the handlers are detached.
                                if (Variables.ProtectUserNameIsSelbeRel()
                                    && ex.HResult == (-2146233088))
                                {
                                    ElnoRa.MessageBox.Show(ex);
                                }
                                else
                                {
                                    throw ex;
                                }
                            }
                        }
                    }
                }
            }

            // enleve les abo
            if (iMef > 0)
            {
                // The nesting insert handler is removed only under the same iMef condition checked
                // here.
                this.nestingTable.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnNestingInsertInDatabase);
            }
            if (nestDorrevikTable != null)
            {
                nestDorrevikTable.AddingNew -= OnNestDorrevikAddingNew;
            }
            
            if (treeViewStock != null)
            {
                treeViewStock.BsStockCurrentChanged -= treeViewStock_StockSelectionChanged;
                treeViewStock.BsStockListChanged -= BsStockListChanged;
            }
            if (nestdetTable != null)
            {
                // The 3D nestdet manager is disposed and cleared only when nestdetTable exists.
                if (cam3DNestdetmanager != null)
                {
                    cam3DNestdetmanager.Dispose();
                    cam3DNestdetmanager = null;
                }

                // Each handler is removed through a new delegate instance. This works because C#
                // delegate equality compares the target and the method, not the instance.
                nestdetTable.OnBeforeDeleteRow -= new BeforeDeleteRow(OnNestdetDeleteRow);
                nestdetTable.NestedPartCountChanged -= dgvPart_RowCountChanged;
                nestdetTable.RowDataColumnChange -= new DataColumnChangeEventHandler(OnNestdetColumnChanged);
                // dgvPart_RowCountChanged is attached to two events, so it is removed from both.
                nestdetTable.PartCountChanged -= dgvPart_RowCountChanged;
                nestdetTable.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnNestdetInsertInDatabase);
                nestdetTable.ListChanged -= new ListChangedEventHandler(NestdetTable_ListChanged);
            }
            if (nestdetTableProvisoire != null)
            {
                nestdetTableProvisoire.OnBeforeDeleteRow -= new BeforeDeleteRow(NestdetTable_DeleteRow);
                nestdetTableProvisoire.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(OnNestdetInsertInDatabase);
            }

            if (stockViewTable != null)
            {
                stockViewTable.RowDeleted -= OnStockViewRowDeleted;
            }
            // The manager's reference is cleared before the view table is disposed and set to
            // null.
            optimizeCuttingManager.OptimizeCuttingViewTable = null;
            optimizeCuttingViewTable.Dispose();
            optimizeCuttingViewTable = null;
            UntrackAllControlDesigner();
            // Runs after all table and tree handlers are detached and before the configuration
            // file is saved.
            base.BeforeClose();
            SaveConfigFile();
            if (this.form.barManager != null)
            {
                this.form.barManager.ActiveDockContainerChanged -= new EventHandler<ActiveDockContainerChangedEventArgs>(derivedManager_DockTabChange);
            }
            // Layout is suspended here and on the bar manager while dock windows close; both are
            // resumed at the end, followed by a refresh.
            this.Form.SuspendLayout();
            this.Form.barManager.SuspendLayout = true;
            if (formValidnest != null)
            {
                formValidnest.Close();
                formValidnest = null;
            }

            tvNestingProgress.DisposeManager();
            // The stock progress tree is disposed only when its dock panel exists.
            if (nestingProgressStockStateDockPanel != null)
                tvNestingProgressStock.DisposeManager();
            // After the bars close, the not-totally-nested handler is removed before Checked is
            // set to false, so clearing the check does not call OnShowNotTotallyNested.
            base.CloseBarInBarManager();
            ((FormNesting)Form).btnNotTotallyNested.CheckedChanged -= new EventHandler(OnShowNotTotallyNested);
            ((FormNesting)Form).btnNotTotallyNested.Checked = false;
            this.Form.barManager.SuspendLayout = false;
            this.Form.ResumeLayout();
            this.Form.Refresh();
        }

    }
}
