/*
 * Handles the bundle-sequencing popup and buttons, the workload reschedule, delete and reload
 * buttons, and the reload of the part, bar and bundle processing lists for the workload sequencing
 * form. When the bundle popup opens, the selected bundle rows are narrowed to those with available
 * quantity, and per-resource sub-items are built when they all share one bar_id. The click
 * handlers then pass each selected row to AfterSaveOrDelete, either once or repeatedly until
 * AvailableQuantity reaches zero, with either -1 or the resource id stored in the clicked
 * sub-item's Tag. The workload buttons reschedule from the earliest workload of each resource and
 * finish with SaveChangeWorkload.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Production;
using NormeLin.Plm.Sequencing.Workload;
using NormeLin.Plm.WorkResource.Resource;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager : FormStandardManager<FormWorkloadSequencing>
    {
        private void Form_biBundleSequenceOpen(object sender, PopupOpenEventArgs e)
        {
            var selectedBundleRows = new List<int>();
            int i = 0;
            // Deselects rows with nothing left to sequence and collects the distinct bar_id values
            // of the rest. A null row counts as zero available, so it is deselected too.
            while (i < Form.spdgvBundles.SelectedRow.Count)
            {
                var drBundle = GetRow(Form.spdgvBundles.SelectedRow[i]);
                if (AvailableQuantity(drBundle) <= 0)
                {
                    Form.spdgvBundles.SelectedRow[i].Selected = false;
                    // i is not advanced here, so the loop relies on the deselected row leaving
                    // SelectedRow and the next row moving into index i.
                    continue;
                }
                // Several bundle rows can share one bar_id, so the count of distinct values below
                // tells whether the selection belongs to a single bar.
                if (!selectedBundleRows.Contains(drBundle["bar_id"].ToInt32()))
                {
                    selectedBundleRows.Add(drBundle["bar_id"].ToInt32());
                }
                i++;
            }

            if (selectedBundleRows.Count > 0)
            {
                Form.biBundleSequence.Enabled = true;
                // The "all" entry is offered only when at least one workstation time has
                // WsSumTimes greater than WsSumUnitTimes; its Enabled state follows its Visible
                // state.
                Form.biBundleSequenceAll.Visible = bundleSelection.WorkstationTimes.Any(wt => wt.WsSumTimes > wt.WsSumUnitTimes);
                Form.biBundleSequenceAll.Enabled = Form.biBundleSequenceAll.Visible;
                // The sub-items of both menus are rebuilt on every open, so handlers are detached
                // before clearing. Without this, the old items would keep their handlers attached.
                // Only the first menu's count is tested, but both menus are cleared.
                if (Form.biBundleSequence.SubItems != null && Form.biBundleSequence.SubItems.Count > 0)
                {
                    foreach (ButtonItem item in Form.biBundleSequence.SubItems)
                    {
                        item.Click -= Form_biBundleSequenceWks_Click;
                    }
                    foreach (ButtonItem item in Form.biBundleSequenceAll.SubItems)
                    {
                        item.Click -= Form_biBundleSequenceAllWks_Click;
                    }
                    Form.biBundleSequence.SubItems.Clear();
                    Form.biBundleSequenceAll.SubItems.Clear();
                }
                // Resource sub-items are built only for a single bar that has more than one
                // available resource. Otherwise the menus stay empty and the plain click handlers
                // run with -1.
                if (selectedBundleRows.Count == 1)
                {
                    var rscIds = GetAvailableRscListForBarOperation(selectedBundleRows[0]);
                    if (rscIds.Count > 1)
                    {
                        foreach (var rscId in rscIds)
                        {
                            // rscName is null when the id is missing from _CpyResourceTable; the
                            // concatenation then simply ends after the separator.
                            var rscName = _CpyResourceTable.Where(r => r.RSC_ID.ToInt32() == rscId).Select(r => r.RSC_NAM.ToString()).FirstOrDefault();
                            var btnBundleSequenceRsc = new ButtonItem(
                                                    string.Format(Messages.Message15W2031_rssP0_, rscId),
                                                    Traduction.TradWord(Messages.Message15W2041_TakeIntoAccountResource)
                                                    + Messages.Message15_RssP0_ColonSpaceP1_0_Dot1
                                                    + rscName);
                            // The click handlers read this Tag back with an (int) cast, so it must
                            // stay a boxed int.
                            btnBundleSequenceRsc.Tag = rscId;
                            btnBundleSequenceRsc.Click += Form_biBundleSequenceWks_Click;
                            Form.biBundleSequence.SubItems.Add(btnBundleSequenceRsc);
                            if (Form.biBundleSequenceAll.Visible)
                            {
                                var btnBundleSequenceRscAll = new ButtonItem(
                                                            string.Format(Messages.Message92_alvP0_, rscId), Traduction.TradWord(Messages.Message50_finishaftersequence)
                                                            + Messages.Message15_RssP0_ColonSpaceP1_0_Dot1
                                                            + rscName);
                                btnBundleSequenceRscAll.Tag = rscId;
                                btnBundleSequenceRscAll.Click += Form_biBundleSequenceAllWks_Click;
                                Form.biBundleSequenceAll.SubItems.Add(btnBundleSequenceRscAll);
                            }
                        }
                    }
                }
            }
            else
            {
                // Cancelling keeps the popup closed when no selected row has quantity left.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sequences each selected row once, passing -1 in place of a resource id. Rows are not
        /// rechecked here; the popup's open handler has already deselected rows with no available
        /// quantity.
        /// </summary>
        private void Form_biBundleSequence_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gridRow in Form.spdgvBundles.SelectedRow)
            {
                var drBundle = GetRow(gridRow);
                AfterSaveOrDelete(ProcessingType.Bundle, drBundle, -1);
            }
        }

        private void Form_biBundleSequenceWks_Click(object sender, EventArgs e)
        {
            // The sender must be one of the sub-items built in the popup handler, whose Tag
            // carries the resource id.
            if (sender is ButtonItem btn)
            {
                var rscId = (int)btn.Tag;
                foreach (DataGridViewRow gridRow in Form.spdgvBundles.SelectedRow)
                {
                    var drBundle = GetRow(gridRow);
                    AfterSaveOrDelete(ProcessingType.Bundle, drBundle, rscId);
                }
            }
        }

        private void Form_biBundleSequenceAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gridRow in Form.spdgvBundles.SelectedRow)
            {
                var drBundle = GetRow(gridRow);
                // Repeats sequencing until the row's available quantity reaches zero. This ends
                // only if each AfterSaveOrDelete call raises QTY_SEQUENCED in the same DataRow.
                while (AvailableQuantity(drBundle) > 0)
                {
                    AfterSaveOrDelete(ProcessingType.Bundle, drBundle, -1);
                }
            }
        }

        private void Form_biBundleSequenceAllWks_Click(object sender, EventArgs e)
        {
            if (sender is ButtonItem btn)
            {
                var rscId = (int)btn.Tag;
                foreach (DataGridViewRow gridRow in Form.spdgvBundles.SelectedRow)
                {
                    var drBundle = GetRow(gridRow);
                    // Same repeat-until-empty loop as the handler above, but every pass is given
                    // the chosen resource id.
                    while (AvailableQuantity(drBundle) > 0)
                    {
                        AfterSaveOrDelete(ProcessingType.Bundle, drBundle, rscId);
                    }
                }
            }
        }

        private void Form_biBarSequenceOpenBundleProcessing(object sender, PopupOpenEventArgs e)
        {
            // The popup stays open only when its Tag is an AppointmentView, HasPartProcessing
            // accepts it, and no processing-monitor row matches the current workload. In every
            // other case it is cancelled.
            if (sender is ButtonItem btn && btn.Tag is AppointmentView av)
            {
                if (!HasPartProcessing(av))
                {
                    e.Cancel = true;
                }
                else
                {
                    // _CurrentWorkloadRow is dereferenced without a null check, so this branch
                    // assumes a workload row is current.
                    var wkl_id = _CurrentWorkloadRow.WKL_ID.ToInt32();
                    if (_Processing_Monitor_Table.Any(prom => IsWorkloadProcessingMonitorBarOrBundle(prom, wkl_id)))
                    {
                        HasPartProcessing(null);
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                HasPartProcessing(null);
                e.Cancel = true;
            }
        }

        private void Form_biWorkloadSequenceBundlePosition_Click(object sender, EventArgs e)
        {
            // Both an appointment selection and a current workload row are required; otherwise the
            // click does nothing.
            if (_SelectedAppointmentView != null && _CurrentWorkloadRow != null)
            {
                WorkloadSequenceBundlePositioning(_CurrentWorkloadRow);
            }
        }

        private void Form_biWorkloadSequenceNow_Click(object sender, EventArgs e)
        {
            if (_SelectedAppointmentView != null && _CurrentWorkloadRow != null)
            {
                RescheduleWorkloads(_CurrentWorkloadRow, DateTime.Now, true);
                SaveChangeWorkload(false);
            }
        }

        private void Form_biWorkloadDelete_Click(object sender, EventArgs e)
        {
            WorkloadDelete();
        }

        private void Form_biWorkloadReload_Click(object sender, EventArgs e)
        {
            // The order is fixed: BeforeReload runs before the tables are refetched, and
            // AfterReload runs after the save.
            BeforeReload();
            LoadSequenceableProcessings();
            SaveChangeWorkload(true);
            AfterReload();
        }

        private void Form_biWorkloadDeleteAll_Click(object sender, EventArgs e)
        {
            // ToList takes a snapshot before deleting, so DeleteWorkloadRow does not change the
            // sequence while it is being enumerated. Only rows with WKL_STA equal to 2 are
            // removed.
            _Workload_Table.Where(wkl => wkl.WKL_STA.ToInt32() == 2).ToList().ForEach(DeleteWorkloadRow);
            SaveChangeWorkload(true);
        }

        private void Form_biWorkloadSequenceNextDay_Click(object sender, EventArgs e)
        {
            var now = DateTime.Now;
            // The distinct resource ids are materialised first, so rescheduling cannot alter the
            // set being iterated. Each resource is then restarted from its workload with the
            // earliest WKL_DATE_START.
            foreach (var rscId in _Workload_Table.Select(wkl => wkl.RSC_ID.ToInt32()).Distinct().ToList())
            {
                var firstWorkload = _Workload_Table.Where(wkl => wkl.RSC_ID.ToInt32() == rscId)
                    .OrderBy(wkl => wkl.WKL_DATE_START.ToDateTime(true))
                    .FirstOrDefault();
                if (firstWorkload != null)
                {
                    try
                    {
                        var nextDayStart = _Data.ResourceNextDayStart(rscId, now);
                        // DateTime.MaxValue is treated as "no next start", and that resource is
                        // left unchanged.
                        if (nextDayStart < DateTime.MaxValue)
                        {
                            RescheduleWorkloads(firstWorkload, nextDayStart, true);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            SaveChangeWorkload(false);
        }

        private void Form_biWorkloadSequenceAllNow_Click(object sender, EventArgs e)
        {
            var now = DateTime.Now;
            foreach (var rscId in _Workload_Table.Select(wkl => wkl.RSC_ID.ToInt32()).Distinct().ToList())
            {
                var firstWorkload = _Workload_Table.Where(wkl => wkl.RSC_ID.ToInt32() == rscId)
                    .OrderBy(wkl => wkl.WKL_DATE_START.ToDateTime(true))
                    .FirstOrDefault();
                if (firstWorkload != null)
                {
                    // Unlike the next-day variant, every resource restarts at the same captured
                    // moment and exceptions are not caught.
                    RescheduleWorkloads(firstWorkload, now, true);
                }
            }
            SaveChangeWorkload(false);
        }

        private void LoadSequenceableProcessings()
        {
            // Each binding source is detached before its new table is assigned. The fetched lists
            // stay in the partProcessings, barProcessings and bundleProcessings fields for later
            // use.
            Form.bsParts.DataSource = null;
            partProcessings = Processing_Factory.GetSequenceablePartProcessings(CurrentCompany.ID);
            Form.bsParts.DataSource = new PartTable(partProcessings);

            Form.bsBars.DataSource = null;
            barProcessings = Processing_Factory.GetSequenceableBarProcessings(CurrentCompany.ID);
            Form.bsBars.DataSource = new BarTable(barProcessings);

            Form.bsBundles.DataSource = null;
            bundleProcessings = Processing_Factory.GetSequenceableBundleProcessings(CurrentCompany.ID);
            Form.bsBundles.DataSource = new BundleTable(bundleProcessings);
        }

        /// <summary>
        /// Returns total plus extra minus sequenced minus done; for example 100 + 5 - 60 - 20 gives
        /// 25. The result can be negative when more is sequenced or done than ordered, which is why
        /// callers test &lt;= 0 or &gt; 0 rather than == 0.
        /// </summary>
        private int AvailableQuantity(DataRow dr)
        {
            if (dr == null)
                return 0;

            int qtyTotal = dr["QTY_TOTAL"].ToInt32();
            int qtySequenced = dr["QTY_SEQUENCED"].ToInt32();
            int qtyDone = dr["QTY_DONE"].ToInt32();
            int qtyExtra = dr["QTY_EXTRA"].ToInt32();
            return qtyTotal + qtyExtra - qtySequenced - qtyDone;
        }
    }
}
