/*
 * Drives the "sequence" drop-down menus of the parts grid (spdgvParts) and the bars grid
 * (spdgvBars), whose code paths mirror each other. When a popup opens, its handler deselects rows
 * with no AvailableQuantity and groups the remaining rows by group number. It then rebuilds the
 * per-resource sub-items, each carrying its resource id in Tag. The click handlers walk the same
 * SelectedRow collection and pass each row to AfterSaveOrDelete with ProcessingType.Part or
 * ProcessingType.Bar, adding a resource id when a sub-item was clicked. The "All" handlers repeat
 * that call until the row's AvailableQuantity is no longer positive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm.Sequencing
{
    public partial class FormWorkloadSequencingManager: FormStandardManager<FormWorkloadSequencing>
    {
        /// <summary>
        /// Before the sequence popup opens: deselects selected part rows whose AvailableQuantity value is zero or
        /// less, and collects the distinct group numbers of the rows that remain. With no group the
        /// popup is cancelled. With exactly one group that has more than one resource, one sub-item
        /// per resource is rebuilt, each tagged with its resource id.
        /// </summary>
        private void OnPartSequencePopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The texts and name formats are fetched once through aps.aicm; only the two captions
            // pass through Traduction.TradWord, while separator and the format strings are used as
            // returned.
            var sequenceText = global::aps.aicm(108288);
            var separator = global::aps.aicm(108305);
            var sequenceAllText = global::aps.aicm(108319);
            var groupColumn = global::aps.aicm(108322);
            var itemNameFormat = global::aps.aicm(108343);
            var allItemNameFormat = global::aps.aicm(108307);
            ButtonItem buttonItemSpecificResource = null;
            var i = 0;
            
            // Holds each group number once, in the order the kept rows first show it.
            List<int> GpNumbers = new List<int>();
            // i only advances on kept rows, so after a deselect the same index is read again and
            // the loop moves on only because that row no longer appears in SelectedRow.
            while (i < Form.spdgvParts.SelectedRow.Count) {
                var dr = GetRow(Form.spdgvParts.SelectedRow[i]);
                // The true case means AvailableQuantity(dr) > 0. Rows with nothing left to sequence are dropped
                // from the selection, so the later click handlers, which walk SelectedRow again,
                // never see them.
                switch (!(AvailableQuantity(dr) <= 0)) {
                    case false:
                        Form.spdgvParts.SelectedRow[i].Selected = false;
                        continue;
                    default:
                        // Dedupe example: kept rows in groups 3, 3 and 5 leave GpNumbers as [3,
                        // 5].
                        if (!GpNumbers.Contains(dr[groupColumn].ToInt32())) {
                            GpNumbers.Add(dr[groupColumn].ToInt32());
                        }
                        i++;
                        continue;
                };
            }
            // A count of zero means nothing was selected or every selected row was just
            // deselected.
            switch (GpNumbers.Count>0) {
                case true:
                    Form.biPartSequence.Enabled = true;
                    // The "all" entry shows only if some workstation has WsSumTimes above
                    // WsSumUnitTimes, e.g. 40 against 10; with 10 against 10 for every workstation
                    // it is hidden and disabled.
                    Form.biPartSequenceAll.Visible = partSelection.WorkstationTimes.Any(wt=>wt.WsSumTimes> wt.WsSumUnitTimes);
                    Form.biPartSequenceAll.Enabled = Form.biPartSequenceAll.Visible;
                    // Sub-items from the previous opening are discarded on every opening, and
                    // their Click handlers are detached first so the dropped items no longer
                    // reference this manager's handlers.
                    switch (Form.biPartSequence.SubItems != null&& Form.biPartSequence.SubItems.Count>0) {
                        case true:
                            foreach (ButtonItem biAny in Form.biPartSequence.SubItems)
                                biAny.Click-= OnPartSequenceResourceClick;
                            foreach (ButtonItem biAll in Form.biPartSequenceAll.SubItems)
                                biAll.Click -= OnPartSequenceAllResourceClick;
                            Form.biPartSequence.SubItems.Clear();
                            Form.biPartSequenceAll.SubItems.Clear();
                            break;
                        default: break;
                    }
                    // With more than one group, e.g. [3, 5], the sub-item lists stay empty after
                    // the clear above, and only the top-level button, handled by
                    // OnPartSequenceClick, is offered.
                    switch(GpNumbers.Count==1) {
                        case true:
                            var res = GetInterestRessourceIds(GpNumbers[0]);
                            // A group with a single resource also gets no sub-items, so sequencing
                            // then goes through the plain click without a resource id.
                            switch (res.Count>1) {
                                case true:
                                    foreach (var resourceId in res) {

                                        var rscId = resourceId;
                                        var reasons = _CpyResourceTable.Where(dr => (int)dr.RSC_ID == rscId);
                                        // This is null when _CpyResourceTable holds no row for the id, and the
                                        // caption then ends at the separator.
                                        var rsc = reasons.Select(r=>r.RSC_NAM.ToString()).FirstOrDefault();
                                        // The item name is itemNameFormat filled with the id. The
                                        // id is also stored in Tag, where
                                        // OnPartSequenceResourceClick reads it back.
                                        buttonItemSpecificResource = new ButtonItem(string.Format(itemNameFormat, rscId),
                                                Traduction.TradWord(sequenceText) + separator + rsc);
                                        buttonItemSpecificResource.Tag = rscId;

                                        Form.biPartSequence.SubItems.Add(buttonItemSpecificResource);
                                        buttonItemSpecificResource.Click += OnPartSequenceResourceClick;

                                        // The matching "all" sub-item is added only while
                                        // biPartSequenceAll is enabled, which was set from its
                                        // Visible value above.
                                        switch(Form.biPartSequenceAll.Enabled) {
                                            case true:
                                                var buttonItemAllResource = new ButtonItem(string.Format(allItemNameFormat, rscId),
                                                        Traduction.TradWord(sequenceAllText) + separator + reasons.Select(r => r.RSC_NAM.ToString()).FirstOrDefault());
                                                buttonItemAllResource.Tag = rscId;

                                                Form.biPartSequenceAll.SubItems.Add(buttonItemAllResource);
                                                buttonItemAllResource.Click += OnPartSequenceAllResourceClick;
                                                break;
                                            default: break;
                                        }
                                        
                                    }
                                    break;
                                default: break;
                            }
                            break;
                        default: break;
                    }
                    break;
                default: 
                    // Cancelling keeps the empty menu from opening when no selected row has
                    // quantity left.
                    e.Cancel = true;
                    break;
            };
        }
        /// <summary>
        /// Sends each selected row to AfterSaveOrDelete once, with no resource id.
        /// </summary>
        private void OnPartSequenceClick(object sender, EventArgs e)
        {

            foreach (DataGridViewRow gRR in Form.spdgvParts.SelectedRow) {
                DataRow dr = GetRow(gRR);
                AfterSaveOrDelete(ProcessingType.Part, dr);
            }
        }
        private void OnPartSequenceResourceClick(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem) {
                // The sub-items that get this handler are built in OnPartSequencePopupOpen with an
                // int rscId in Tag, which this cast unboxes; every selected row is then sequenced
                // on that one resource.
                int rscId = (int)buttonItem.Tag;
                foreach (DataGridViewRow gRR in Form.spdgvParts.SelectedRow) {
                    DataRow dr = GetRow(gRR);
                    AfterSaveOrDelete(ProcessingType.Part, dr, rscId);
                }
            }
        }
        /// <summary>
        /// Calls AfterSaveOrDelete repeatedly until AvailableQuantity reports nothing left for the row. This only terminates if
        /// each AfterSaveOrDelete call lowers AvailableQuantity(dr).
        /// </summary>
        private void OnPartSequenceAllClick(object sender, EventArgs e)
        {
            // Unlike OnPartSequenceClick, each row is processed until it has no quantity left. For
            // example, a row with AvailableQuantity 3 where each call consumes 1 runs
            // AfterSaveOrDelete three times.
            foreach (DataGridViewRow gRR in Form.spdgvParts.SelectedRow) {
                DataRow dr = GetRow(gRR);
                while (AvailableQuantity(dr) > 0) {
                    AfterSaveOrDelete(ProcessingType.Part, dr);
                }
            }
        }
        private void OnPartSequenceAllResourceClick(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem) {
                // Tag holds the resource id set on the "all" sub-item in OnPartSequencePopupOpen,
                // so every call for every selected row targets that resource.
                int rscId = (int)buttonItem.Tag;
                foreach (DataGridViewRow gRR in Form.spdgvParts.SelectedRow) {
                    DataRow dr = GetRow(gRR);
                    while (AvailableQuantity(dr) > 0) {
                        AfterSaveOrDelete(ProcessingType.Part, dr, rscId);
                    }
                }
            }
        }
        /// <summary>
        /// This is the bars counterpart of OnPartSequencePopupOpen, working on spdgvBars and barSelection.
        /// Here the 'all' sub-items depend on Visible rather than Enabled, which hold the same
        /// value.
        /// </summary>
        private void OnBarsSequencePopupOpen(object sender, PopupOpenEventArgs e)
        {
            // These use their own aps.aicm keys, separate from those of the parts popup.
            var sequenceText = global::aps.aicm(108099);
            var separator = global::aps.aicm(108214);
            var itemNameFormat = global::aps.aicm(108154);
            var allItemNameFormat = global::aps.aicm(108265);
            var sequenceAllText = global::aps.aicm(108248);
            ButtonItem buttonItemSpecificResource = null;
            var i = 0;
            
            List<int> GpNumbers = new List<int>();
            while (i < Form.spdgvBars.SelectedRow.Count) {
                var dr = GetRow(Form.spdgvBars.SelectedRow[i]);
                // The filter is the same as for parts: rows whose AvailableQuantity is zero or
                // less are deselected, and the index is not advanced.
                switch (!(AvailableQuantity(dr) <= 0)) {
                    case false:
                        Form.spdgvBars.SelectedRow[i].Selected = false;
                        continue;
                    default:
                        // Here the group column key is fetched inline on each use instead of once
                        // into a local.
                        if (!GpNumbers.Contains(dr[global::aps.aicm(108148)].ToInt32())) {
                            GpNumbers.Add(dr[global::aps.aicm(108148)].ToInt32());
                        }
                        i++;
                        continue;
                };
            }
            switch (GpNumbers.Count>0) {
                case true:
                    Form.biBarsSequence.Enabled = true;
                    // Visibility follows barSelection's workstation times, not partSelection's.
                    Form.biBarsSequenceAll.Visible = barSelection.WorkstationTimes.Any(wt=>wt.WsSumTimes> wt.WsSumUnitTimes);
                    Form.biBarsSequenceAll.Enabled = Form.biBarsSequenceAll.Visible;
                    // Handlers are detached from the stale bar sub-items before both lists are
                    // cleared, as in the parts popup.
                    switch (Form.biBarsSequence.SubItems != null&& Form.biBarsSequence.SubItems.Count>0) {
                        case true:
                            foreach (ButtonItem bi in Form.biBarsSequence.SubItems)
                                bi.Click-= OnBarsSequenceResourceClick;
                            foreach (ButtonItem bs in Form.biBarsSequenceAll.SubItems)
                                bs.Click -= OnBarsSequenceAllResourceClick;
                            Form.biBarsSequence.SubItems.Clear();
                            Form.biBarsSequenceAll.SubItems.Clear();
                            break;
                        default: break;
                    }
                    // Per-resource sub-items are built only when every kept bar belongs to one
                    // group with more than one resource.
                    switch(GpNumbers.Count==1) {
                        case true:
                            var res = GetInterestRessourceIds(GpNumbers[0]);
                            switch (res.Count>1) {
                                case true:
                                    foreach (var resourceId in res) {
                                        var rscId = resourceId;
                                        var reasons = _CpyResourceTable.Where(dr => (int)dr.RSC_ID == rscId);
                                        var rsc = reasons.Select(r => r.RSC_NAM.ToString()).FirstOrDefault();
                                        // Tag carries rscId for OnBarsSequenceResourceClick and
                                        // OnBarsSequenceAllResourceClick.
                                        buttonItemSpecificResource = new ButtonItem(string.Format(itemNameFormat, rscId),
                                            Traduction.TradWord(sequenceText) + separator + rsc);
                                        buttonItemSpecificResource.Tag = rscId;

                                        Form.biBarsSequence.SubItems.Add(buttonItemSpecificResource);
                                        buttonItemSpecificResource.Click += OnBarsSequenceResourceClick;

                                        switch(Form.biBarsSequenceAll.Visible) {
                                            case true:
                                                var buttonItemAllResource = new ButtonItem(string.Format(allItemNameFormat, rscId),
                                                        Traduction.TradWord(sequenceAllText) + separator + rsc);
                                                buttonItemAllResource.Tag = rscId;

                                                Form.biBarsSequenceAll.SubItems.Add(buttonItemAllResource);
                                                buttonItemAllResource.Click += OnBarsSequenceAllResourceClick;
                                                break;
                                            default: break;
                                        }
                                        
                                    }
                                    break;
                                default: break;
                            }
                            break;
                        default: break;
                    }
                    break;
                default: 
                    // No bar with quantity left is selected, so the popup does not open.
                    e.Cancel = true;
                    break;
            };
        }
        /// <summary>
        /// Sequences each selected bar once through AfterSaveOrDelete with ProcessingType.Bar and
        /// no resource id.
        /// </summary>
        private void OnBarsSequenceClick(object sender, EventArgs e)
        {

            foreach (DataGridViewRow gRR in Form.spdgvBars.SelectedRow) {
                DataRow dr = GetRow(gRR);
                AfterSaveOrDelete(ProcessingType.Bar, dr);
            }
        }
        private void OnBarsSequenceResourceClick(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem) {
                // The int id stored in Tag when the sub-item was built selects the resource for
                // every selected bar.
                int rscId = (int)buttonItem.Tag;
                foreach (DataGridViewRow gRR in Form.spdgvBars.SelectedRow) {
                    DataRow dr = GetRow(gRR);
                    AfterSaveOrDelete(ProcessingType.Bar, dr, rscId);
                }
            }
        }
        /// <summary>
        /// Loops per bar until AvailableQuantity reaches zero. Each AfterSaveOrDelete call must consume some quantity, or this
        /// never returns.
        /// </summary>
        private void OnBarsSequenceAllClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gRR in Form.spdgvBars.SelectedRow) {
                DataRow dr = GetRow(gRR);
                while (AvailableQuantity(dr) > 0) {
                    AfterSaveOrDelete(ProcessingType.Bar, dr);
                }
            }
        }
        private void OnBarsSequenceAllResourceClick(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem) {
                // The id comes from the "all" sub-item's Tag, and each bar is then sequenced on
                // that resource until its AvailableQuantity is no longer positive.
                int rscId = (int)buttonItem.Tag;
                foreach (DataGridViewRow gRR in Form.spdgvBars.SelectedRow) {
                    DataRow dr = GetRow(gRR);
                    while (AvailableQuantity(dr) > 0) {
                        AfterSaveOrDelete(ProcessingType.Bar, dr, rscId);
                    }
                }
            }
        }

    }
}
