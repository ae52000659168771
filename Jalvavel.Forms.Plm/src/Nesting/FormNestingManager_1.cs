/*
 * Loads, decides on and imports stock for a nesting, and keeps the nesting's stock views in step
 * with the stock tables. ImportStock asks ShouldImportFromFabricationStock or ShouldImportFromLink
 * whether stock needs importing. It then updates PLM stock levels or runs a link import, and may
 * reset the nesting's stock-change state and save it. InitializeStock reloads the stock, offcut
 * and bar data, registers them in SpDatabase with their foreign-key dependencies, and rebinds the
 * views. Background worker handlers refresh the progress panels and mark stock icons for the
 * selected optimize-cutting rows, and a list handler pushes workstation edits on nested parts.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Link;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.StockView;
using Jalvavel.Forms.Data.Link;
using ZalneBex.Enums.Nesting;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LinkHelper = Jalvavel.Forms.Data.Link.LinkHelper;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : Jalvavel.Forms.Data.FormStandardManager<T> where T : FormNesting
    {
        #region Methods

        /// <summary>
        /// Stock refresh ended
        /// </summary>
        private void StockRefreshWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The nesting progress panel is always refreshed; the stock progress panel is
            // refreshed only when its tree view exists.
            nestingProgressStateDockPanel_VisibleChanged();
            if (tvNestingProgressStock != null)
            {
                NestingProgressStockStateDockPanel_VisibleChanged();
            }
        }

        /// <summary>
        /// Updates the workstation of a nested part when its workstation property changes
        /// </summary>
        private void NestdetTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Edits made while flag4 is set, or while this handler is already changing a
            // workstation, are ignored so the update does not re-enter itself.
            if (!flag4 && e.ListChangedType == ListChangedType.ItemChanged)
            {
                // An ItemChanged event without a property descriptor names no property, so it
                // cannot be matched to the workstation column and is ignored.
                if (e.PropertyDescriptor != null)
                {
                    if (e.PropertyDescriptor.Name == "WORKSTATION_PROPERTY")
                    {
                        if (!changingNestdetWorkstation)
                        {
                            // e.NewIndex is the position of the edited row. Its own WS_ID and
                            // WS_NAM are passed as the new workstation, in a one-row list.
                            Nestdet_Row row = nestdetTable[e.NewIndex];
                            ChangeNestdetWorkstation(new List<Nestdet_Row>() { row }, row.WS_ID.ToInt32(), row.WS_NAM.ToStringValue());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If nest is from ERP, the adaptor is called with the nestingtable. Else, the optimizeCuttingViewTable is calling.
        /// </summary>
        private void ImportStock()
        {
            // PLM stock is checked only for fabrication stock (flag6). PLM stock without flag6
            // keeps shouldImport false, and non-PLM stock is checked against the export link.
            bool shouldImport = false;

            if (isPlmStock)
            {
                if (flag6)//from stock fabrication plm
                {
                    shouldImport = ShouldImportFromFabricationStock();
                }
            }
            else
            {
                shouldImport = ShouldImportFromLink();
            }
            // A non-fabrication import is skipped only when no forced import is pending (flag5) and
            // either nothing needs importing or HaveUpdated() is false, and the production start date on
            // the first fabjob row is unchanged; a changed date always forces the import.
            bool skipImport = false;
            if (!flag6)//not stock fab
            {
                if (!flag5)
                {
                    if (!shouldImport || !HaveUpdated())
                    {
                        if (!fabjobTable.GetFirst().IsFieldUpdate(nameof(Fabjob_Row.FAJ_DTPROVDEB)))
                        {
                            skipImport = true;
                        }
                    }
                }
            }
            // skipImport can only be set when flag6 is clear. For example, isPlmStock and flag6
            // both true with shouldImport false still runs UpdateStockLevelPlmNesting.
            if (!skipImport)
            {
                // The one helper bound to the stock tree view calls the sync handler before the
                // import and the refresh and sync-click handlers after it.
                MultiThreading ml = new MultiThreading(this.treeViewStock);

                ml.InvokeMethod(new MethodInvoker(this.handle_SyncDorrevikDocBtnInvoker));

                try
                {

                    if (isPlmStock)
                    {
                        if (flag6)
                        {
                            // Only fabrication stock passes SpDatabase's transaction scope token;
                            // other PLM stock passes null.
                            this.UpdateStockLevelPlmNesting(true, SpDatabase.TransactionScopeToken);
                        }
                        else
                        {
                            this.UpdateStockLevelPlmNesting(true, null);
                        }
                    }
                    else
                    {
                        NestDorrevikExportImportParameters par;
                        if (flag6)
                        {
                            // Fabrication stock parameters carry only the nesting table. The link
                            // path also supplies the cutting view, export link id, profile,
                            // material and treatment tables, plus the cache, offcuts and date flag
                            // set below.
                            par = new NestDorrevikExportImportParameters(
                                new MultiThreading(this.Form),
                                this.nestingTable
                            );
                        }
                        else
                        {
                            par = new NestDorrevikExportImportParameters(
                                new MultiThreading(this.Form),
                                this.optimizeCuttingViewTable,
                                this.lnkIdExport,
                                this.profileTable,
                                this.materialTable,
                                this.treatmentTable);

                            par.ExeClassPartTable = dtCache;
                            par.PlateOffCutTable = this.plateOffcutTable;
                            // UpdateDateProd uses the same production-start-date check that can
                            // force the import above.
                            par.UpdateDateProd = fabjobTable.GetFirst().IsFieldUpdate(nameof(Fabjob_Row.FAJ_DTPROVDEB));
                        }
                        // In both branches the link row is looked up by lnkIdExport and its import
                        // manager runs with the form import initializer.
                        Link_Row row = Link_Factory.GetById(this.lnkIdExport).GetFirst();

                        new LinkImportManager(row).RunImport(par, null, LinkHelper.GetFormImportInitializer(), null);
                        // dtCache is taken from the first import that returns an
                        // ExeClassPartTable, and later link imports hand it back in through
                        // par.ExeClassPartTable.
                        if (dtCache == null)
                        {
                            if (par.ExeClassPartTable != null)
                            {
                                dtCache = par.ExeClassPartTable;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Import errors are shown and not rethrown, so the refresh below and the
                    // stock-change reset still run.
                    ElnoRa.Data.MessageBox.Show(ex);
                }

                // The detail refresh and the sync click run only for non-fabrication stock and
                // only when flag7 is clear.
                if (!flag6)//not stock fab
                {
                    if (!flag7)//from eestk
                    {
                        ml.InvokeMethod(new MethodInvoker(this.handle_FreshStockDetail));

                        ml.InvokeMethod(new MethodInvoker(this.handle_SyncDorrevikDocBtn_Click));
                    }
                }

                ml = null;
            }

            //If the status of nest is 2 nest can be modify 
            if (nestingRow.NES_DORREVIK.ToEnumType<NestingStockChangeType>() == NestingStockChangeType.StockChange)
            {
                //If there is nest locked
                if (!(nestDorrevikTable != null && nestDorrevikTable.Any(nst => nst.NST_LCK.ToEnumType<NestingStockLock>() == NestingStockLock.Locked || nst.NST_LCK.ToEnumType<NestingStockLock>() == NestingStockLock.Palettized)))
                {
                    // With a null stock table the condition also holds, so the state is reset to
                    // 0. Only the nesting table is saved, through its own SP_Database.
                    nestingRow.NES_DORREVIK = 0;
                    using (SP_Database database = new SP_Database())
                    {
                        database.Add(this.nestingTable);
                        database.Save();
                    }
                }
            }
            // flag5 is cleared after each run, so a forced import applies to a single call.
            flag5 = false;
        }
        /// <summary>
        /// Should import from nestStktable
        /// </summary>
        private bool ShouldImportFromFabricationStock()
        {
            bool result = false;
            // When DrawingStatus is on and NES_STA is 10 the result stays false. Otherwise stock
            // rows with EES_ID above 0 and NST_LCK below 9, or any stock change, make it true.
            if (!Param.DrawingStatus || nestingRow.NES_STA.ToInt32() != 10)
            {
                // The interpolated numbers give the literal filter "EES_ID>0 AND NST_LCK<9".
                result = this.nestDorrevikTable.SelectDataRows($"{nameof(Neststk_Row.EES_ID)}>{0} AND {nameof(Neststk_Row.NST_LCK)}<{9}").Length != 0 || HasStockChanged();
            }

            return result;
        }
        /// <summary>
        /// If stock was change
        /// </summary>
        private bool HasStockChanged()
        {
            // A null change table or null row collection counts as zero changes, and the answer
            // then falls back to HaveUpdated().
            var tbl = this.nestDorrevikTable.GetChanges(false);
            if ((tbl?.Rows?.Count ?? 0) > 0) return true;
            return HaveUpdated();
        }

        /// <summary>
        /// Initiliaze stock 
        /// </summary>
        private void InitializeStock()
        {
            // The old stock and offcut tables are removed from SpDatabase before being replaced,
            // so the database holds only the reloaded tables.
            try
            {
                if (this.nestDorrevikRabTable != null)
                {
                    if (SpDatabase.Contains(this.nestDorrevikRabTable))
                    {
                        SpDatabase.Remove(this.nestDorrevikRabTable);
                    }
                }
                if (this.nestDorrevikTable != null)
                {
                    if (SpDatabase.Contains(this.nestDorrevikTable))
                    {
                        SpDatabase.Remove(this.nestDorrevikTable);
                    }
                }

                // Storage handling is requested only when storageTable has rows; the same test
                // sets GestStorage further down.
                this.nestDorrevikTable = Neststk_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(), this.storageTable.Count > 0);

                var bartbl = NestBar_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(), false, true);

                // Already loaded bars are matched to the fresh bars by NST_REP and take the fresh
                // NST_ID. Unmatched bars keep their id, and with several matches the first one
                // wins.
                foreach (var x in this.nestBarTable)
                {
                    var barLoaded = x;
                    var bar = bartbl.FirstOrDefault(n => n.NST_REP == barLoaded.NST_REP);
                    if (bar != null)
                    {
                        if (barLoaded.NST_ID.ToInt32() != bar.NST_ID.ToInt32())
                        {
                            barLoaded.NST_ID = bar.NST_ID;
                        }
                    }
                }


                this.nestDorrevikRabTable = NestDorrevikRab_Factory.GetByNesId(nestingRow.NES_ID.ToInt32());

                // Both tables are added before the dependencies that reference them are declared.
                SpDatabase.Add(this.nestDorrevikTable);
                SpDatabase.Add(this.nestDorrevikRabTable);
                // Two foreign keys tie the offcut table to stock: one through the workstation
                // reference WS_IdChp and one through the stock reference, both matched on
                // NDorrevik_Ref.
                SpDatabase.AddDependency(this.nestDorrevikRabTable, new[] { "WS_IdChp" }, this.nestDorrevikTable, new[] { "NDorrevik_Ref" }, "FK_NESTSTKRAB_WS_NESTSTK");
                SpDatabase.AddDependency(this.nestDorrevikRabTable, new[] { "NDorrevik_Ref" }, this.nestDorrevikTable, new[] { "NDorrevik_Ref" }, "FK_NESTSTKRAB_NESTSTK");
                //can do a AddDependency on each table create but useless and very long
                SpDatabase.AddDependency(this.nestBarTable, new[] { "NDorrevik_Ref" }, this.nestDorrevikTable, new[] { "NDorrevik_Ref" }, "FK_NESTBAR_NESTSTK");
                // Stock rows are tied to the nesting through NES_ID, so the nesting table is the
                // parent of the stock table.
                SpDatabase.AddDependency(this.nestDorrevikTable, new[] { "NES_ID" }, this.nestingTable, new[] { "NES_ID" }, "FK_NESTSTK_NESTING");
                // Both views are pointed at the new stock table and bsStock is rebound to it.
                // ResetBindings(false) then refreshes the cutting grid's values without a schema
                // change.
                this.optimizeCuttingViewTable.UpdateNeststkTable(this.nestDorrevikTable);
                this.stockViewTable.UpdateNeststkTable(this.nestDorrevikTable);
                this.stockViewTable.GestStorage = this.storageTable.Count > 0;
                this.treeViewStock.NestDorrevikViewTable = this.stockViewTable;
                this.bsStock.DataSource = this.nestDorrevikTable;
                bsOptimizeCutting.ResetBindings(false);
                return;
            }
            catch (Exception ex)
            {
                // A load error is shown and not rethrown; the caller simply continues.
                ElnoRa.MessageBox.Show(ex);
                return;
            }
            finally
            {
                // flag13 is cleared in finally so it resets after success and after a shown error
                // alike.
                flag13 = false;
            }
        }
        /// <summary>
        /// Should import from neststk table
        /// </summary>
        private bool ShouldImportFromLink()
        {
            bool result = false;
            if (lnkIdExport > 0)
            {
                if (!Param.DrawingStatus || nestingRow.NES_STA.ToInt32() != 10)
                {
                    result = this.nestDorrevikTable.SelectDataRows($"{nameof(Neststk_Row.LNK_ID)}={this.lnkIdExport} AND {nameof(Neststk_Row.NST_LCK)}<{9}").Length != 0 || HasStockChanged();
                }
            }

            return result;
        }
        /// <summary>
        /// Indicates if stock rows exist for the export link
        /// </summary>
        private bool HasLinkStock()
        {
            // The filter matches ShouldImportFromLink's, but without the DrawingStatus, status and
            // change checks.
            return this.nestDorrevikTable.SelectDataRows($"{nameof(Neststk_Row.LNK_ID)}={this.lnkIdExport} AND {nameof(Neststk_Row.NST_LCK)}<{9}").Length > 0;
        }
        #endregion

        private void OptimizeCuttingWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            int progress = 0;

            // The selected rows are copied first, so the worker walks a fixed snapshot even if the
            // selection changes.
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            foreach (DataGridViewRow item in this.dgvOptimizeCutting.SelectedRow)
            {
                list.Add(item);
            }

            Int32 j = 0;
            foreach (DataGridViewRow row in list)
            {
                // Cancellation is checked per row. Once it is pending, the remaining rows are
                // passed over without work or progress reports.
                if (!((BackGroundWorkerForm)sender).CancellationPending)
                {
                    var opt = row.DataBoundItem as OptimizeCutting;
                    j++;
                    if (opt != null)
                    {
                        // Only rows that are not cut-to-length and have NBM_FIN_ICON 0 get their
                        // stock rows with a FAJ_REF set to icon 2.
                        if (!opt.IsCutToLength)
                        {
                            if (opt.NBM_FIN_ICON.ToInt32() == 0)
                            {
                                // The icon change runs through multiThreading's invoke so the bound stock
                                // rows are modified on the UI thread, not on the worker.
                                this.multiThreading.InvokeMethod(new MethodInvoker(() =>
                                {
                                    foreach (var item in opt.GetExtendedRows(r => !r.IsNull(nameof(Neststk_Row.FAJ_REF))).Select(r => (StockViewRow)r.GetExtendedRow(typeof(StockViewTable))))
                                    {
                                        item.NestDorrevikRow.NKO_ICON = 2;
                                    }

                                }));
                            }
                        }
                    }
                    // Progress is reported only when the rounded percentage changes. With 3 rows
                    // it reports 33, 67 and 100. With 300 rows the first row gives 0, which equals
                    // the initial value, so nothing is reported for it.
                    int progressPercentage = (int)Math.Round(((double)j / list.Count) * 100);
                    if (progressPercentage != progress)
                    {
                        progress = progressPercentage;
                        ((BackGroundWorkerForm)sender).ReportProgress(progress);
                    }
                }
            }
        }
    }
}
