/*
 * Handles the plate-nesting manager's work for deleting optimize-cutting rows, building the nester
 * material menu and setting each material's sync status. OnBeforeDeleteOptimizeCutting goes
 * through the selected grid rows. For each one it detaches the plate off-cut and the stock format
 * tied to the row's nest bar and records the bar GUID in bradavanBarGuidsRemoved. It also selects
 * unselected rows whose GUID has the same file name. UpdatePlateOffcutUsedQtyAndCheckExists
 * recomputes an off-cut's quantities and decides whether it leaves plateOffcutTable.
 * LoadMaterialListAgi runs VerifyOptimizeCuttingIsValid before building one button per visible
 * material, and it reads bradavanBarGuidsRemoved to decide whether to show the not-updated label.
 */
namespace Jalvavel.Forms.Plm.Nesting
{
    using DevComponents.DotNetBar;
    using Newtonsoft.Json;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad;
    using ValvoNia.UI.Cad;
    using ValvoNia.UI.Enums;
    using NormeLin.Plm;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.Plate_Offcut;
    using NormeLin.Plm.PlateNesting;
    using NormeLin.Plm.WsPlateGap;
    using Jalvavel.Edition;
    using Jalvavel.Forms.Plm;
    using Jalvavel.Forms.Plm.Plan;
    using ZalneBex.Enums;
    using Jalvavel.Processes.Plm.Met;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public partial class FormPlateNestingManager : FormNestingManager<FormPlateNesting>
    {
        /// <summary>
        /// Always returns true, so deletion is never vetoed here. All its effects are changes to
        /// plateOffcutTable, nestDorrevikTable, the grid selection and bradavanBarGuidsRemoved.
        /// </summary>
        protected override bool OnBeforeDeleteOptimizeCutting()
        {
            // Drives whether the stock quantity recalculation form is queued at the end.
            bool upddated = false;
            // With an empty grid or no selection, nothing is changed and no recalculation is
            // queued.
            if (this.dgvOptimizeCutting.Rows.Count > 0 && this.dgvOptimizeCutting.SelectedRow.Count > 0)
            {
                // Iterates over every row rather than over a selection snapshot, because the
                // sibling search below selects more rows during this loop. A sibling that comes
                // later in the grid is reached here, gets the same off-cut cleanup, and then hits
                // the GUID check below.
                foreach (DataGridViewRow row in dgvOptimizeCutting.Rows)
                {
                    if (row.Selected)
                    {
                        var optimizeCutting = row.DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
                        if (optimizeCutting != null)
                        {
                            if (optimizeCutting.NestBarRow != null)
                            {
                                // Finds the off-cut whose BAR_ID is this row's bar.
                                var plateOffcut = this.plateOffcutTable.FirstOrDefault(p => p.BAR_ID == optimizeCutting.NestBarRow.BAR_ID);
                                if (plateOffcut != null)
                                {
                                    upddated = true;
                                    // Cleared before calling
                                    // UpdatePlateOffcutUsedQtyAndCheckExists, so that method's
                                    // finished-bar check, which runs only while BAR_ID is set, is
                                    // bypassed on this path.
                                    plateOffcut.BAR_ID = DBNull.Value;

                                    // A true result removes the off-cut from plateOffcutTable. A
                                    // false result keeps it, with the quantities that the call may
                                    // have recomputed.
                                    if (this.UpdatePlateOffcutUsedQtyAndCheckExists(plateOffcut, optimizeCutting.NestBarRow.BAR_ID.ToInt32()))
                                    {
                                        Log.WriteLog(LogEventType.Trace, $"Off-cut {plateOffcut.PLO_ID} excluded because total used quantity equal to zero!");
                                        this.plateOffcutTable.Remove(plateOffcut);
                                    }
                                    else
                                    {
                                        Log.WriteLog(LogEventType.Trace, $"Off-cut {plateOffcut.PLO_ID} updated!");
                                    }
                                }

                                // Clears the format of the stock row keyed by the bar's NST_ID,
                                // whether or not an off-cut was found.
                                var stock = this.nestDorrevikTable.FindPrimaryKey(optimizeCutting.NestBarRow.NST_ID.ToInt32());
                                if (stock != null)
                                    stock.NST_FORMAT = DBNull.Value;
                            }

                            // A GUID that is already in bradavanBarGuidsRemoved means this row was
                            // added as a sibling earlier, so its own sibling search is skipped.
                            string barGuid = optimizeCutting.BAR_GUID.ToString();
                            if (!bradavanBarGuidsRemoved.Contains(barGuid))
                            {
                                bradavanBarGuidsRemoved.Add(barGuid);
                            }
                            else
                                continue;


                            // When every row is selected, no unselected sibling can exist, so the
                            // search is skipped.
                            if (dgvOptimizeCutting.Rows.Count != dgvOptimizeCutting.SelectedRow.Count)
                            {
                                foreach (DataGridViewRow row1 in dgvOptimizeCutting.Rows)
                                {
                                    // Only other rows that are still unselected are candidates.
                                    if (row1 == row)
                                        continue;
                                    else if (row1.Selected)
                                        continue;
                                    var optimizeCuttingSearch = row1.DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCutting;
                                    if (optimizeCuttingSearch != null)
                                    {
                                        string barGuid1 = optimizeCuttingSearch.BAR_GUID.ToString();

                                        // Rows are siblings when their GUID strings match after
                                        // Path.GetFileNameWithoutExtension drops the directory and
                                        // extension. For example, ".\plate1.nc" and "plate1.xml"
                                        // both give "plate1".
                                        if (Path.GetFileNameWithoutExtension(barGuid1) == Path.GetFileNameWithoutExtension(barGuid))
                                        {
                                            bradavanBarGuidsRemoved.Add(barGuid1);
                                            // Selecting the sibling pulls it into the deletion.
                                            // Its GUID is added to the removed list without the
                                            // duplicate check used above.
                                            row1.Selected = true;

                                            if (optimizeCuttingSearch.NestBarRow != null)
                                            {
                                                var plateOffcut = this.plateOffcutTable.FirstOrDefault(p => p.BAR_ID == optimizeCuttingSearch.NestBarRow.BAR_ID);
                                                if (plateOffcut != null)
                                                {
                                                    plateOffcut.BAR_ID = DBNull.Value;
                                                    if (this.UpdatePlateOffcutUsedQtyAndCheckExists(plateOffcut, optimizeCuttingSearch.NestBarRow.BAR_ID.ToInt32()))
                                                    {
                                                        upddated = true;
                                                        Log.WriteLog(LogEventType.Trace, $"Off-cut {plateOffcut.PLO_ID} excluded because total used quantity equal to zero!");
                                                        this.plateOffcutTable.Remove(plateOffcut);
                                                    }
                                                    else
                                                    {
                                                        Log.WriteLog(LogEventType.Trace, $"Off-cut {plateOffcut.PLO_ID} updated!");
                                                    }
                                                }

                                                var stock = this.nestDorrevikTable.FindPrimaryKey(optimizeCuttingSearch.NestBarRow.NST_ID.ToInt32());
                                                if (stock != null)
                                                    stock.NST_FORMAT = DBNull.Value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The recalculation form is wrapped in a Task and handed to TaskManager instead of
                // being shown inline.
                if (upddated)
                {
                    this.TaskManager(new Task(() =>
                    {
                        FormStockQtyRecalculate.ShowFormStockQtyRecalculate(this.Form);
                    }));
                }
            }
            return true;
        }
        /// <summary>
        /// Returns false when other bars of this nesting still use the off-cut, or when its bar is
        /// finished. Returns true when no stock row references the off-cut. Otherwise it returns
        /// true only when the stock row is in stockViewTable and the recomputed used quantity is
        /// nonzero.
        /// </summary>
        private bool UpdatePlateOffcutUsedQtyAndCheckExists(PlateOffcut_Row plateOffcut, int barID = 0)
        {
            bool result = false;
            // Frame 1 of the stack trace is the caller, so the trace log names the method that
            // asked for the update.
            Log.WriteLog(LogEventType.Trace, "Called by " + new StackTrace().GetFrame(1).GetMethod().Name);
            // Asks the factory which bars of this nesting's MEF_ID use the off-cut, passing barID.
            // A non-empty answer is a comma-separated list of bar IDs.
            string strBarIDs = PlateOffcut_Factory.GetNesBonUsingPlateOffcut(this.nestingRow.MEF_ID.ToInt32(), plateOffcut.PLO_ID.ToInt32(), true, barID);
            if (!string.IsNullOrEmpty(strBarIDs))
            {
                // Each token goes through ToInt32, so "12,15" gives {12, 15}. Those bars are
                // flagged with SetBarNeedRecalc(2, …) and the off-cut is kept untouched.
                int[] barIDs = Array.ConvertAll(strBarIDs.Split(new char[] { ',' }), i => i.ToInt32());
                NestBar_Factory.SetBarNeedRecalc(2, barIDs);
                return result;
            }

            // The stock row is matched on PLO_ID, comparing both sides as integers.
            var stock = this.nestDorrevikTable.FirstOrDefault(p => p.PLO_ID.ToInt32() == plateOffcut.PLO_ID.ToInt32());

            // The delete path clears BAR_ID before calling, so this check never runs there.
            if (plateOffcut.BAR_ID != DBNull.Value)
            {
                var optimizeCutting = this.optimizeCuttingViewTable.OptimizeCuttingList
                    .FirstOrDefault(p => p.NestBarRow != null && p.NestBarRow.BAR_ID.ToInt32() == plateOffcut.BAR_ID.ToInt32());
                // An NBM_FIN_ICON above zero on the off-cut's bar keeps the off-cut as it is and
                // returns false.
                if (optimizeCutting != null && optimizeCutting.NBM_FIN_ICON.ToInt32() > 0)
                {
                    return result;
                }
            }

            if (stock != null)
            {
                // Unlinks the stock row from the off-cut before its used quantity is given back.
                stock.PLO_ID = DBNull.Value;
                int UsedQty = plateOffcut.PLO_USED_QTY.ToInt32();
                if (stock.NST_USED_QTY.ToInt32() > 0)
                {
                    // Subtracts the stock's used quantity, floored at zero. With PLO_USED_QTY 5
                    // and NST_USED_QTY 3 the result is 2; with NST_USED_QTY 7 it is 0.
                    UsedQty = Math.Max(0, UsedQty - stock.NST_USED_QTY.ToInt32());
                }

                plateOffcut.PLO_USED_QTY = UsedQty;
                // Available quantity is recomputed from the new used quantity, for example PLO_QTY
                // 10 minus 2 gives 8.
                plateOffcut.AVAILABLE_QTY = plateOffcut.PLO_QTY.ToInt32() - plateOffcut.PLO_USED_QTY.ToInt32();

                // If the stock row is not shown in stockViewTable, the quantities are still
                // updated but the result stays false and no refill is queued.
                if (this.stockViewTable.GetStockViewRow(stock) != null)
                {
                    result = UsedQty != 0;
                    // Queues a refill of stockViewTable for the stock's QP_ID and STOCK_INREL.
                    this.TaskManager(new Task(() => { this.stockViewTable.FillByStockOffcutInrel(stock.QP_ID.ToInt32(), stock.STOCK_INREL); }));
                }
            }
            else
            {
                // No stock row references the off-cut, so it counts as removable.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Commits drafterPartCreator and then agiFiManager, skipping either one when it is null.
        /// </summary>
        public void Commit()
        {
            if (this.drafterPartCreator != null)
            {
                this.drafterPartCreator.Commit();
            }

            if (this.agiFiManager != null)
            {
                this.agiFiManager.Commit();
            }
        }
        /// <summary>
        /// checkOpen is written to the nester button's Enabled state when the conditions near the
        /// end of this method hold.
        /// </summary>
        private void LoadMaterialListAgi(bool checkOpen = true)
        {
            // Clears the old submenu so that a rebuild does not keep stale entries.
            this.Form.btnNester.SubItems.Clear();

            Dictionary<int, List<string>> QpairBar = null;
            List<MaterialData> lmd = null;

            // Bars of the nesting number NES_BON are fetched per key and passed, with WspgTable
            // and bradavanMaterialEquality, into GetMaterialData.
            QpairBar = NestBar_Factory.GetByNestingNumber(this.nestingRow.NES_BON.ToInt32());
            lmd = this.nestdetTable.GetMaterialData(this.nestingRow.NES_BON.ToInt32(), this.WspgTable, bradavanMaterialEquality, QpairBar);

            // A null or empty material list leaves the submenu empty and leaves the button state
            // and filter untouched.
            if (lmd != null && lmd.Count > 0)
            {
                this.AddColumnStatus(lmd);
                // Must run before the loop, because it sets the AgiSyncFileStatus values that the
                // loop reads. Its return value is not used here.
                this.VerifyOptimizeCuttingIsValid(lmd);

                lmd.Where(item => item.Visible).ToList().ForEach(item =>
                {
                    bool isNotUpdated = false;
                    // Error statuses are reset to Queued here. isNotUpdated remembers the reset so
                    // the not-updated label can be shown below.
                    if (item.AgiSyncFileStatus == AgiFileStatus.Error ||
                        item.AgiSyncFileStatus == AgiFileStatus.ERROR_QUEUE_TYPE)
                    {
                        isNotUpdated = true;
                        item.AgiSyncFileStatus = AgiFileStatus.Queued;
                    }


                    if (item != null)
                    {
                        var bi1 = new ButtonItem();
                        bi1.Tag = item;
                        bi1.Name = "nester_" + item.MatKey.Description;

                        Image image = null;

                        StringBuilder status_confirm_stock = new StringBuilder();
                        StringBuilder status_stock = new StringBuilder();

                        if (item.HasStock)
                        {
                            // Takes the PLO_ID of the first off-cut with STOCK_INREL above zero.
                            // If there is none, the null-conditional chain yields null and the
                            // line reads "Off-cut  is chosen".
                            string chosenOffcut = item.StockOffcutInRelList?.Where(p => p.STOCK_INREL > 0)?.Select(p => p.PLO_ID)?.FirstOrDefault();
                            status_stock.AppendLine($"Off-cut {chosenOffcut} is chosen");
                            image = Properties.Resources.iconfinder_icon_5_117495;
                        }

                        // Runs before GetStatus so the status is computed on refreshed stock
                        // quantities.
                        this.ValidRefreshStockMaterialQty(item);

                        var status_stock_op = this.optimizeCuttingViewTable.GetStatus(item);

                        // Status 2 adds the multiple-iterations warning to the tooltip text.
                        if (status_stock_op == 2)
                        {
                            status_confirm_stock.Append("Pieces and/or off-cuts are in multiple optimize iterations");
                            image = Properties.Resources.plm_warning;
                        }

                        bi1.BeginGroup = true;
                        // Shows the material as diameter x wall thickness x length, with the
                        // remaining export quantity on a second line.
                        bi1.Text = $"{item.MatKey.DIAMETER} x {item.MatKey.WALL_THICKNESS} x {item.MatKey.LENGTH}" +
                            $"\nQuantity: {item.TotalPieceQuantityRemainingExport}";

                        // The icon and tooltip are set only when there is a message. The tooltip
                        // holds the iteration warning first, then a line break, then the chosen
                        // off-cut line.
                        if (status_confirm_stock.Length > 0 || status_stock.Length > 0)
                        {
                            bi1.Image = Properties.Resources.iconfinder_icon_22_117478;
                            bi1.ImageFixedSize = new Size(30, 30);

                            StringBuilder sbMessage = new StringBuilder();

                            sbMessage.Append(status_confirm_stock);
                            sbMessage.AppendLine();
                            sbMessage.Append(status_stock);

                            bi1.Tooltip = sbMessage.ToString();
                        }

                        bi1.Click += new EventHandler(this.Bi_Click);

                        // The label is skipped for materials whose bar file was removed in this
                        // session. Entries in bradavanBarGuidsRemoved are compared in the ".\" relative
                        // path form.
                        if (isNotUpdated && !this.bradavanBarGuidsRemoved.Contains($@".\{item.OptimizeCuttingPath}"))
                        {
                            this.Form.labelNotUpdated.Image = this.Form.buttonSyncAgi.Image;
                            this.Form.labelNotUpdated.Visible = true;
                        }
                    }
                    else
                        Log.WriteLog(LogEventType.Trace, "Line not found for " + item.MatKey.Description +
                            ". File Generator was not executed for this material.");
                });

                // The nester button is only ever disabled here, never enabled: it must already be
                // enabled, isCreatePLateNestActivated must be false and the screen must not be read-only.
                if (this.Form.btnNester.Enabled)
                {
                    if (!this.isCreatePLateNestActivated)
                    {
                        if (!this.isReadOnly)
                        {
                            this.Form.btnNester.Enabled = checkOpen;
                        }
                    }
                }

                // Reapplies the active filter after the list is rebuilt.
                if (this.filterApplied)
                {
                    this.ApplyFilter();
                }
            }
        }

        /// <summary>
        /// For each material whose status is OK or OkWithExecutionError, clears BAR_NEED_RECALC on
        /// every optimize cutting with the same PRIMARY_KEY_STRING.
        /// </summary>
        private void ImportAgiFromDirectory()
        {
            var bradavanMaterials = this.GetMaterials();

            var bradavanMaterialToRestart = (from md in bradavanMaterials
                                        where md.AgiSyncFileStatus == AgiFileStatus.OK ||
                                        md.AgiSyncFileStatus == AgiFileStatus.OkWithExecutionError
                                        select md).ToList();

            foreach (var md in bradavanMaterialToRestart)
            {
                var optimizeCuttings = optimizeCuttingViewTable.OptimizeCuttingList.Where(p => p.PRIMARY_KEY_STRING == md.PRIMARY_KEY_STRING).ToList();

                foreach (var optimizeCutting in optimizeCuttings)
                {
                    optimizeCutting.BAR_NEED_RECALC = null;
                }
            }
        }

        /// <summary>
        /// Returns true for a null or empty list. For each visible material it marks Error when an
        /// optimize cutting has no nest bar, then applies CheckBarVersions: a negative result gives
        /// Error, a positive one gives Queued. Only a material that passes while isValid is still
        /// true becomes OK. Any failure returns false.
        /// </summary>
        private bool VerifyOptimizeCuttingIsValid(List<MaterialData> bradavanMaterials)
        {
            bool isValid = true;
            if (bradavanMaterials != null && bradavanMaterials.Count > 0)
            {
                foreach (var md in bradavanMaterials)
                {
                    if (md.Visible)
                    {
                        if (this.optimizeCuttingViewTable.OptimizeCuttingList
                            .Where(p => p.PRIMARY_KEY_STRING == md.PRIMARY_KEY_STRING && p.NestBarRow == null).Any())
                        {
                            // There is no continue here, so a positive bar version state later
                            // replaces this Error with Queued. A zero state leaves Error in place,
                            // because isValid is now false.
                            md.AgiSyncFileStatus = AgiFileStatus.Error;
                            isValid = false;
                        }

                        var bradavanBars = this.nestBarTable.Where(p => p.PRIMARY_KEY_STRING == md.PRIMARY_KEY_STRING).ToList();

                        int barVersionState = this.CheckBarVersions(md, bradavanBars);

                        if (barVersionState < 0)
                        {
                            md.AgiSyncFileStatus = AgiFileStatus.Error;
                            isValid = false;
                            continue;
                        }

                        if (barVersionState > 0)
                        {
                            md.AgiSyncFileStatus = AgiFileStatus.Queued;
                            isValid = false;
                            continue;
                        }

                        // isValid is shared across all materials. For example, if the first
                        // material fails and the second passes every check, the second keeps
                        // whatever status it already had instead of becoming OK.
                        if (isValid)
                            md.AgiSyncFileStatus = AgiFileStatus.OK;
                    }
                }
            }

            return isValid;
        }
    }
}
