/*
 * Runs a dialog that lets the user pick which workstations, profiles, materials and treatments a
 * nesting filter keeps. On load it scans every row of the nest detail and nest bar tables of the
 * given view table, collects each distinct id, looks up its row, and fills four checkable list
 * views sorted by name, checking the ids already in NestingFilter. Apply rebuilds NestingFilter
 * from the checked items and closes with OK. Quit closes with Abort and leaves the filter
 * unchanged. The All, None, Invert and reset buttons only change check marks, so nothing reaches
 * NestingFilter until Apply is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// This class manages FormConfigureNestingFilterManager form.
    /// </summary>
    public class FormConfigureNestingFilterManager : FormManager<FormConfigureNestingFilter>
    {
        /// <summary>
        /// Read by the caller after the dialog closes with OK. The ids it holds when the form loads
        /// decide which items start checked, so a caller can set it beforehand to reopen an earlier
        /// selection.
        /// </summary>
        public NestingFilter NestingFilter { get; set; } = new NestingFilter();
        /// <summary>
        /// Supplies both the detail and bar rows scanned on load and the lookup tables that turn
        /// those ids into named rows.
        /// </summary>
        private readonly OptimizeCuttingViewTable optimizeCuttingViewTable;
        

        /// <summary>
        /// FormConfigureNestingFilterManager constructor.
        /// </summary>
        public FormConfigureNestingFilterManager(OptimizeCuttingViewTable optimizeCuttingViewTable)
        {
            this.optimizeCuttingViewTable = optimizeCuttingViewTable;
        }

        /// <summary>
        /// This method wires form's events to its event handlers.
        /// </summary>
        protected override void HandleEvents()
        {
            // Every handler subscribed here is removed in UnhandleEvents, so the two lists must
            // stay in step. A button added to one method and not the other would either keep its
            // handler attached after unwiring or never get one.
            Form.Load += FormLoad;
            Form.btnApply.Click += BtnApplyClick;
            Form.btnQuit.Click += BtnQuitClick;
            Form.btnInversWs.Click += BtnInversWsClick;
            Form.btnAllWs.Click += BtnAllWsClick;
            Form.btnNoneWs.Click += BtnNoneWsClick;
            Form.btnInversProfile.Click += BtnInvertProfileClick;
            Form.btnAllProfile.Click += BtnAllProfileClick;
            Form.btnNoneProfile.Click += BtnNoneProfileClick;
            Form.btnInverMaterial.Click += BtnInverMaterialClick;
            Form.btnAllMaterial.Click += BtnAllMaterialClick;
            Form.btnNoneMaterial.Click += BtnNoneMaterialClick;
            Form.btnNoneTreatment.Click += BtnNoneTreatmentClick;
            Form.btnInversTreatment.Click += BtnInversTreatmentClick;
            Form.btnAllTreatment.Click += BtnAllTreatmentClick;
            Form.btnRAZ.Click += BtnRAZClick;
        }

        /// <summary>
        /// This method unwires form's events from its event handlers.
        /// </summary>
        protected override void UnhandleEvents()
        {
            Form.Load -= FormLoad;
            Form.btnApply.Click -= BtnApplyClick;
            Form.btnQuit.Click -= BtnQuitClick;
            Form.btnInversWs.Click -= BtnInversWsClick;
            Form.btnAllWs.Click -= BtnAllWsClick;
            Form.btnNoneWs.Click -= BtnNoneWsClick;
            Form.btnInversProfile.Click -= BtnInvertProfileClick;
            Form.btnAllProfile.Click -= BtnAllProfileClick;
            Form.btnNoneProfile.Click -= BtnNoneProfileClick;
            Form.btnInverMaterial.Click -= BtnInverMaterialClick;
            Form.btnAllMaterial.Click -= BtnAllMaterialClick;
            Form.btnNoneMaterial.Click -= BtnNoneMaterialClick;
            Form.btnNoneTreatment.Click -= BtnNoneTreatmentClick;
            Form.btnInversTreatment.Click -= BtnInversTreatmentClick;
            Form.btnAllTreatment.Click -= BtnAllTreatmentClick;
            Form.btnRAZ.Click -= BtnRAZClick;
        }

        private void BtnQuitClick(object sender, EventArgs e)
        {
            // Abort lets the caller tell a quit from an apply. NestingFilter is not touched, so it
            // keeps the ids it held before the dialog opened.
            Form.DialogResult = DialogResult.Abort;
        }

        private void BtnApplyClick(object sender, EventArgs e)
        {
            // Reset comes first so the four id lists end up holding only what is checked now,
            // rather than earlier selections plus the new ones.
            NestingFilter.Reset();

            foreach (ListViewItem item in form.lstvWorkstation.CheckedItems)
            {
                // Column 1 holds the id text written in FormLoad, while column 0 holds the name.
                // The subitem order used there and here must match.
                NestingFilter.WorkstationList.Add(item.SubItems[1].Text.ToInt32());
            }
            foreach (ListViewItem item in form.lstvProfile.CheckedItems)
            {
                NestingFilter.ProfileList.Add(item.SubItems[1].Text.ToInt32());
            }
            foreach (ListViewItem item in form.lstvMaterial.CheckedItems)
            {
                NestingFilter.MaterialList.Add(item.SubItems[1].Text.ToInt32());
            }
            foreach (ListViewItem item in form.lstvTreatment.CheckedItems)
            {
                NestingFilter.TreatmentList.Add(item.SubItems[1].Text.ToInt32());
            }
            // OK is set only after all four lists are filled, so a caller that sees OK reads a
            // complete filter.
            Form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Unchecks all four lists. Like the other check buttons, it changes only the view, and
        /// NestingFilter follows only if Apply is pressed next.
        /// </summary>
        private void BtnRAZClick(object sender, EventArgs e)
        {
            BtnNoneMaterialClick(sender, e);
            BtnNoneProfileClick(sender, e);
            BtnNoneTreatmentClick(sender, e);
            BtnNoneWsClick(sender, e);
        }

        /// <summary>
        /// Runs on every load, so the lists always reflect the current rows of the view table. Ids
        /// held in NestingFilter that no longer appear in those rows produce no item, and they are
        /// dropped on the next Apply.
        /// </summary>
        private void FormLoad(object sender, EventArgs e)
        {
            Form.Text = Form.Text.TradWord();
            
            // The filters of both tables are saved here, emptied for the scan and put back in the
            // finally block. The tables therefore leave this method with the filters they had,
            // even if a lookup throws.
            var oldWsTableFilter = optimizeCuttingViewTable.
                NestDetTable.Filter;
            var oldNestBarTableFilter = optimizeCuttingViewTable.
                NestBarTable.Filter;

            // Each category keeps a list of found rows and a separate list of ids already seen. An
            // id is recorded even when its lookup returns null, so an id with no matching row is
            // looked up only once and never shown.
            var allWorkstation = new List<Ws_Row>();
            var allWorkstationId = new List<int>();
            var allProfile = new List<Profile_Row>();
            var allProfileId = new List<int>();
            var allMaterial = new List<Material_Row>();
            var allMaterialId = new List<int>();
            var allTreatment = new List<Treatment_Row>();
            var allTreatmentId = new List<int>();
            try
            {
                optimizeCuttingViewTable.NestDetTable.Filter = string.Empty;
                optimizeCuttingViewTable.NestBarTable.Filter = string.Empty;
                foreach (var nestdet in optimizeCuttingViewTable.NestDetTable)
                {
                    // Example: detail rows with WS_ID 3, 3, 5 trigger lookups for 3 and 5 only,
                    // leaving allWorkstationId as [3, 5]. IndexOf is a linear search, so the cost
                    // grows with the number of distinct ids times the number of rows.
                    if (allWorkstationId.IndexOf(nestdet.
                            WS_ID.ToInt32()) < 0)
                    {
                        var ws = optimizeCuttingViewTable.
                            WsTable.FindPrimaryKey(nestdet.
                                WS_ID);
                        if (ws != null)
                        {
                            allWorkstation.Add(ws);
                        }
                        allWorkstationId.Add(nestdet.WS_ID.ToInt32());
                    }
                    if (allProfileId.IndexOf(nestdet.
                            PRF_ID.ToInt32()) < 0)
                    {
                        var profile = optimizeCuttingViewTable.
                            ProfileTable.FindPrimaryKey(nestdet.PRF_ID);
                        if (profile != null)
                        {
                            allProfile.Add(profile);
                        }
                        allProfileId.Add(nestdet.PRF_ID.ToInt32());
                    }
                    if (allMaterialId.IndexOf(nestdet.
                            MAT_ID.ToInt32()) < 0)
                    {
                        var material = optimizeCuttingViewTable.
                            MaterialTable.FindPrimaryKey(nestdet.MAT_ID);
                        if (material != null)
                        {
                            allMaterial.Add(material);
                        }
                        allMaterialId.Add(nestdet.MAT_ID.ToInt32());
                    }
                    // Rows with no treatment carry DBNull and are skipped rather than converted to
                    // an id.
                    if (nestdet.TRT_ID != DBNull.Value && allTreatmentId.
                            IndexOf(nestdet.TRT_ID.ToInt32()) < 0)
                    {
                        var treatment = optimizeCuttingViewTable.TreatmentTable
                            .FindPrimaryKey(nestdet.TRT_ID);
                        if (treatment != null)
                        {
                            allTreatment.Add(treatment);
                        }
                        allTreatmentId.Add(nestdet.TRT_ID.
                            ToInt32());
                    }
                }
                // The bar rows go through the same checks against the same seen-id lists. An id
                // that already came from a detail row is not looked up or listed again.
                foreach (var nestBar in optimizeCuttingViewTable.NestBarTable)
                {
                    if (allWorkstationId.IndexOf(nestBar.
                            WS_ID.ToInt32()) < 0)
                    {
                        var ws = optimizeCuttingViewTable.WsTable.
                            FindPrimaryKey(nestBar.WS_ID);
                        if (ws != null)
                        {
                            allWorkstation.Add(ws);
                        }
                        allWorkstationId.Add(nestBar.WS_ID.ToInt32());
                    }
                    if (allProfileId.IndexOf(nestBar.PRF_ID.ToInt32()) < 0)
                    {
                        var profile = optimizeCuttingViewTable.ProfileTable.
                            FindPrimaryKey(nestBar.PRF_ID);
                        if (profile != null)
                        {
                            allProfile.Add(profile);
                        }
                        allProfileId.Add(nestBar.PRF_ID.ToInt32());
                    }
                    // Unlike the detail loop, this one guards material as well as treatment
                    // against DBNull before converting the id.
                    if (nestBar.MAT_ID != DBNull.Value && allMaterialId.
                            IndexOf(nestBar.MAT_ID.ToInt32()) < 0)
                    {
                        var material = optimizeCuttingViewTable.MaterialTable.
                            FindPrimaryKey(nestBar.MAT_ID);
                        if (material != null)
                        {
                            allMaterial.Add(material);
                        }
                        allMaterialId.Add(nestBar.MAT_ID.ToInt32());
                    }
                    if (nestBar.TRT_ID != DBNull.Value && allTreatmentId.
                            IndexOf(nestBar.TRT_ID.ToInt32()) < 0)
                    {
                        var treatment = optimizeCuttingViewTable.TreatmentTable.
                            FindPrimaryKey(nestBar.TRT_ID);
                        if (treatment != null)
                        {
                            allTreatment.Add(treatment);
                        }
                        allTreatmentId.Add(nestBar.TRT_ID.ToInt32());
                    }
                }
            }
            finally
            {
                optimizeCuttingViewTable.NestDetTable.Filter = oldWsTableFilter;
                optimizeCuttingViewTable.NestBarTable.Filter =
                    oldNestBarTableFilter;
            }

            // Sorting by name happens after both scans. Each list view then shows its entries
            // alphabetically, not in the order the ids were first met.
            var sortedAllWorkstation = allWorkstation.OrderBy(x => x.WS_NAM).
                ToList();
            var sortedAllProfile = allProfile.OrderBy(x => x.PRF_NAM).ToList();
            var sortedAllMaterial = allMaterial.OrderBy(x => x.MAT_NAM).ToList();
            var sortedAllTreatment = allTreatment.OrderBy(x => x.TRT_NOM).
                ToList();

            // Workstations and profiles are always listed in full. Only those whose id is in the
            // current filter start checked.
            form.lstvWorkstation.Items.Clear();
            foreach (var ws in sortedAllWorkstation)
            {
                // Column 0 shows the name and column 1 holds the id as text, which BtnApplyClick
                // parses back into an integer.
                form.lstvWorkstation.Items.Add(new ListViewItem(new[]
                {
                    ws.WS_NAM.ToString(),
                    ws.WS_ID.ToString()
                }));
                if (NestingFilter.WorkstationList.IndexOf(ws.WS_ID.
                        ToInt32()) >= 0)
                {
                    // Items.Count - 1 is the item just added, so its check mark reflects whether
                    // its id is already in the filter.
                    form.lstvWorkstation.Items[form.lstvWorkstation.Items.
                        Count - 1].Checked = true;
                }
            }

            // Clearing first means each load rebuilds the list rather than appending duplicates to
            // items left from an earlier load.
            form.lstvProfile.Items.Clear();
            foreach (var profile in sortedAllProfile)
            {
                form.lstvProfile.Items.Add(new ListViewItem(new[]
                {
                    profile.PRF_NAM.ToString(),
                    profile.PRF_ID.ToString()
                }));
                if (NestingFilter.ProfileList.IndexOf(profile.PRF_ID.
                        ToInt32()) >= 0)
                {
                    form.lstvProfile.Items[form.lstvProfile.Items.
                        Count - 1].Checked = true;
                }
            }

            form.lstvMaterial.Items.Clear();
            foreach (var material in sortedAllMaterial)
            {
                form.lstvMaterial.Items.Add(new ListViewItem(new[]
                {
                    material.MAT_NAM.ToString(),
                    material.MAT_ID.ToString()
                }));
                if (NestingFilter.MaterialList.IndexOf(material.MAT_ID.
                        ToInt32()) >= 0)
                {
                    form.lstvMaterial.Items[form.lstvMaterial.Items.
                        Count - 1].Checked = true;
                }
            }

            form.lstvTreatment.Items.Clear();
            // Treatment rows are labelled and sorted by TRT_NOM, where the other three categories
            // use their *_NAM column.
            foreach (var treatment in sortedAllTreatment)
            {
                form.lstvTreatment.Items.Add(new ListViewItem(new[]
                {
                    treatment.TRT_NOM.ToString(),
                    treatment.TRT_ID.ToString()
                }));
                if (NestingFilter.TreatmentList.IndexOf(treatment.TRT_ID.
                        ToInt32()) >= 0)
                {
                    form.lstvTreatment.Items[form.lstvTreatment.Items.
                        Count - 1].Checked = true;
                }
            }
        }

        private void BtnNoneWsClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvWorkstation, false);
        }

        private void BtnAllWsClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvWorkstation, true);
        }

        private void BtnInversWsClick(object sender, EventArgs e)
        {
            InverseCheckState(form.lstvWorkstation);
        }

        private void BtnInvertProfileClick(object sender, EventArgs e)
        {
            InverseCheckState(form.lstvProfile);
        }

        private void BtnAllProfileClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvProfile, true);
        }

        private void BtnNoneProfileClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvProfile, false);
        }

        private void BtnInverMaterialClick(object sender, EventArgs e)
        {
            InverseCheckState(form.lstvMaterial);
        }

        private void BtnAllMaterialClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvMaterial, true);
        }

        private void BtnNoneMaterialClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvMaterial, false);
        }

        private void BtnNoneTreatmentClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvTreatment, false);
        }

        private void BtnInversTreatmentClick(object sender, EventArgs e)
        {
            InverseCheckState(form.lstvTreatment);
        }

        private void BtnAllTreatmentClick(object sender, EventArgs e)
        {
            SetCheckState(form.lstvTreatment, true);
        }

        /// <summary>
        /// Sets every item in the given list to the same check state. The All and None buttons of
        /// all four categories use it.
        /// </summary>
        private void SetCheckState(ListView listView, bool state)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = state;
            }

        }

        /// <summary>
        /// Flips each item's check mark on its own, so checked items become unchecked and unchecked
        /// items become checked.
        /// </summary>
        private void InverseCheckState(ListView listView)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Checked = !item.Checked;
            }
        }
    }
}
