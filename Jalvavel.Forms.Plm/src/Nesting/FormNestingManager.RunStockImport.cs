/*
 * Runs a stock import against the nesting stock table and resets the manager's editing state once
 * a save has completed. AfterSave first calls the base handler, then clears per-edit tracking,
 * detaches the temporary part table, syncs the toggles, stock bindings and preview, and reapplies
 * any active filter. It finishes by comparing line ids from before and after the save for exported
 * 3D-cut lines, and passes the old-to-new id map to LaunchTubeCreator.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Forms.Data;
using ElnoRa.Data;
using DevComponents.DotNetBar.Schedule;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Nesting;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.Stock;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Base;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
    {

        private void RunStockImport(Jalvavel.Processes.Plm.Stock.StockImportRunArgs args)
        {
            // Each call builds a fresh StockImport bound to nestDorrevikTable, so no importer
            // state carries over between runs.
            new StockImport()
            {
                NeststkTable = nestDorrevikTable
            }.Run(args);
        }

        /// <summary> This method is called after the record has been saved in the DB through the DBase method </summary>
        protected override void AfterSave()
        {
            base.AfterSave();
            // Per-edit tracking is reset so the next edit starts from nothing.
            iMef = 0;
            bradavanBarGuidsRemoved.Clear();
            bradavanNewMatId = null;
            propPartMgrMatIdSelected = false;
            if (nestpartTable != null)
            {
                // The part table is removed from SpDatabase only if it is registered there, and
                // the reference is dropped either way.
                if (SpDatabase.Contains(nestpartTable))
                {
                    SpDatabase.Remove(nestpartTable);
                }
            }
            nestpartTable = null;
            // When no cutting view rows remain, the not-totally-nested toggle is cleared, and it
            // is only written if it is checked.
            if (optimizeCuttingViewTable.Count == 0)
            {
                if (((FormNesting)base.Form).btnNotTotallyNested.Checked)
                {
                    ((FormNesting)base.Form).btnNotTotallyNested.Checked = false;
                }
            }
            if (Param.DrawingStatus)
            {
                // A MEF_ID that cannot be converted is passed as 0.
                NormeLin.Plm.Fabjob.Fabjob_Factory.UpdateFabjobStatus(nestingRow.MEF_ID.ToInt32(0));
            }
            if (isPlmStock)
            {
                if (IsStockReloadNeeded())
                {
                    // InitializeStock runs only when IsStockReloadNeeded succeeds and flag13 is set.
                    if (flag13)
                        InitializeStock();
                }
            }
            // Stock bindings are refreshed whether or not stock was reloaded, and false refreshes
            // values only, not the schema.
            bsStock.ResetBindings(false);

            GC.Collect();
            GC.Collect();
            if (currentNestingPreviewPanel != null)
            {
                currentNestingPreviewPanel.UpdateIdentScrap();
            }

            if (filterApplied)
                this.form.btnApplyFilter.Checked = true;

            if (guidIndex != null)
            {
                // Keys are pre-save ids and values are post-save ids. For example, a line that was
                // 12 before the save and is 57 after it adds 12 → 57.
                Dictionary<int, int> nededitByGuid = new Dictionary<int, int>();
                foreach (var item in nestdetTable)
                {
                    // Only lines with both the 3D-cut flag and the export status equal to 1 are
                    // considered.
                    if (item.PCE_3D_CUT.ToInt32(0) != 1) continue;
                    if (item.PCE_3D_STATUS_EXPORT.ToInt32(0) != 1) continue;

                    if (!guidIndex.ContainsKey((Guid)item.NED_GUID))
                        continue;

                    // guidIndex maps a line guid to the id it had before the save; an unchanged id
                    // needs no remapping.
                    var nedEditId = guidIndex[(Guid)item.NED_GUID];
                    if (nedEditId == item.NED_ID.ToInt32(0))
                        continue;

                    // Add throws if two lines share the same pre-save id.
                    nededitByGuid.Add(nedEditId, item.NED_ID.ToInt32(0));
                    Log.WriteLog(LogEventType.Trace, "Line seams to have not changed, nededitId  equals nedid : " + nedEditId + " line " + item.NED_ID.ToInt32(0).ToString(), "", "");

                }
                // guidIndex is emptied after use so a later save does not remap the same lines
                // again.
                guidIndex.Clear();
                if (nededitByGuid.Count > 0)
                {
                    // The tube creator runs only when at least one id changed.
                    LaunchTubeCreator(nededitByGuid);
                }
            }
        }
    }
}
