/*
 * Builds filter expressions and applies them to the tables behind the assemblies, parts and
 * selected-parts grids, and selects carriage rows, tables and binding sources according to the
 * current selectedFilter. Each filter is assembled in the same order: a base expression from
 * GetAssemblyBaseFilter or GetPartBaseFilter (both extended by ComposeTexts and ComposeTextsBis),
 * then an optional fragment when the assembly menu is selected, then the grid's search text after
 * a separator, but only while its filter button is checked. unfilteredAssemblyCount and
 * unfilteredPartCount use -1 as "not yet recorded" and are filled from the base filter before any
 * search text is added. Each apply method ends by refreshing a title or panel.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.ShipmentComponentView;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Ship;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// <see cref="FormMainShipping"/> manager.
    /// </summary>
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Apply the filter on the assemblies table.
        /// </summary>
        /// <param name="searchFilter"></param>
        private void ApplyAssemblyFilter(string searchFilter = null)
        {
            var filter = GetAssemblyBaseFilter();

            if (IsAssemblyMenuSelected())
            {
                filter += aps.aicm(316011);
            }

            // A non-null searchFilter argument overrides the button's SqlValue; the parts methods
            // read Filter.Value instead.
            var text = searchFilter ?? form.dgvAssemblies.btnApplyFilter.Filter.SqlValue;

            // Non-Mef filters use shipmentAssemblyViewTable and the Mef filter uses smv. If the
            // matching table is null, neither branch runs and only the title is updated.
            if (shipmentAssemblyViewTable != null && selectedFilter != MainShippingFilter.MefFilter)
            {
                // unfilteredAssemblyCount is -1 until a count is recorded; it is set only while the filter button is
                // checked, from the base filter alone, so it reflects the count before any search
                // text.
                if (unfilteredAssemblyCount == -1)
                {
                    // While the button is unchecked, no count is recorded, so the -1 marker
                    // survives until a checked pass.
                    if (form.dgvAssemblies.btnApplyFilter.Checked)
                    {
                        shipmentAssemblyViewTable.Filter = filter;
                        unfilteredAssemblyCount = shipmentAssemblyViewTable.Count;
                    }
                }

                if (string.IsNullOrEmpty(text) == false)
                {
                    if (form.dgvAssemblies.btnApplyFilter.Checked)
                    {
                        filter = filter + aps.aicm(315976) + text;
                    }
                }

                // Filter is assigned only when the expression changed; an unchanged expression
                // goes through DoFilterAndSort instead.
                if (shipmentAssemblyViewTable.Filter != filter)
                {
                    shipmentAssemblyViewTable.Filter = filter;
                }
                else
                {
                    shipmentAssemblyViewTable.DoFilterAndSort();
                }
            }
            else
            if (smv != null && selectedFilter == MainShippingFilter.MefFilter)
            {
                // Same count capture as the other branch, taken from smv with the base filter
                // alone.
                if (unfilteredAssemblyCount == -1)
                {
                    if (form.dgvAssemblies.btnApplyFilter.Checked)
                    {
                        smv.Filter = filter;
                        unfilteredAssemblyCount = smv.Count;
                    }
                }

                // As in the other branch, the text is appended with a separator only when it is not
                // empty and the button is checked.
                if (string.IsNullOrEmpty(text) == false && form.dgvAssemblies.btnApplyFilter.Checked)
                {
                    filter = filter + aps.aicm(315976) + text;
                }
                // Reassign only on change, otherwise call DoFilterAndSort, as for
                // shipmentAssemblyViewTable.
                if (smv.Filter != filter)
                {
                    smv.Filter = filter;
                }
                else
                {
                    smv.DoFilterAndSort();
                }
            }

            UpdateComponentFormTitle();
        }

        /// <summary>
        /// Apply the filter on the parts table.
        /// </summary>
        private void ApplyPartFilter()
        {
            // GetBindingSource picks the parts table from selectedFilter and currentShipment; if
            // it returns null, nothing is filtered and the title is not updated.
            SOLVEVAN_Table tableItem = GetBindingSource();
            if (tableItem != null)
            {
                var filter = GetPartBaseFilter();

                if (IsAssemblyMenuSelected())
                {
                    // Parts use a different menu fragment (316089) from assemblies (316011).
                    filter += aps.aicm(316089);
                }

                var searchFilter = form.dgvParts.btnApplyFilter.Filter.Value;
                // Only the first checked pass records the count: the base filter alone is applied
                // first, so unfilteredPartCount holds the count before the search text is added.
                if (unfilteredPartCount == -1 && form.dgvParts.btnApplyFilter.Checked)
                {
                    // The base filter is applied on its own first, so Count reflects it before
                    // search text. The count is only stored when the table is a
                    // ShipmentComponentView_Table; otherwise unfilteredPartCount stays -1 and this
                    // branch runs again next time.
                    tableItem.Filter = filter;
                    var right = tableItem as ShipmentComponentView_Table;
                    if (right != null)
                    {
                        unfilteredPartCount = right.Count;
                    }
                    if (string.IsNullOrEmpty(searchFilter) == false)
                    {
                        if (form.dgvParts.btnApplyFilter.Checked)
                        {
                            filter = filter + aps.aicm(316053) + searchFilter;
                        }
                    }
                    // After this assignment Filter already equals filter, so the comparison below
                    // is equal and DoFilterAndSort runs.
                    tableItem.Filter = filter;
                }
                else
                {
                    // Later passes only append the search text; the count is not refreshed.
                    if (string.IsNullOrEmpty(searchFilter) == false)
                    {
                        if (form.dgvParts.btnApplyFilter.Checked)
                        {
                            filter = filter + aps.aicm(316053) + searchFilter;
                        }
                    }
                }

                if (tableItem.Filter != filter)
                {
                    tableItem.Filter = filter;
                }
                else
                {
                    tableItem.DoFilterAndSort();
                }

                UpdateUIPartsFormTitle();

            }
        }

        /// <summary>
        /// Apply the filter on the selected parts table.
        /// </summary>
        private void ApplySelectedPartFilter()
        {
            SOLVEVAN_Table tableItem = GetSelectedBindingSource();
            if (tableItem != null)
            {
                // Clearing Filter first means the comparison below differs whenever the base
                // filter is non-empty. Example: a base of "" matches the cleared value, so
                // DoFilterAndSort runs instead of an assignment.
                tableItem.Filter = "";

                // Unlike ApplyPartFilter, no menu fragment is added and no count is recorded. The
                // search text is joined with a different separator (315688).
                var filter = GetPartBaseFilter();

                if (tableItem.Filter != filter)
                {
                    if (form.dgvParts.btnApplyFilter.Checked)
                    {
                        if (string.IsNullOrEmpty(form.dgvParts.btnApplyFilter.Filter.Value) == false)
                        {
                            filter = filter + aps.aicm(315688) + form.dgvParts.btnApplyFilter.Filter.Value;
                        }
                    }

                    tableItem.Filter = filter;
                }
                else
                {
                    tableItem.DoFilterAndSort();
                }

                // The selected-parts path refreshes the packages panel rather than a form title.
                UpdateAvailablePackagesPanel();

            }
        }


        #region Validate Filter Nodes

        /// <summary>
        /// Returns null when no carriage states are selected and the incoming-carriage button is
        /// checked.
        /// </summary>
        private string GetCarriageStateFilter()
        {
            string result = null;

            if (form.carriageStateFilterSelector.GetSelectedValues() != null)
            {
                string separator = aps.aicm(315678);
                // Selected values are cast to int and joined. Example: values 1 and 3 give "1",
                // the separator, then "3", which is substituted into the format from 319430.
                var selectedItems = form.carriageStateFilterSelector.GetSelectedValues().Select(val => (int)val);

                string filterBinded = String.Join(separator, selectedItems);
                // An empty join, or one equal to the 319427 fragment, leaves result null so no
                // state clause is produced.
                if (!(String.IsNullOrWhiteSpace(filterBinded) || filterBinded == aps.aicm(319427)))
                {
                    result = String.Format(aps.aicm(319430), filterBinded);
                }
            }

            // When incoming carriages are hidden, a fragment is appended to an existing state
            // clause, or a different fragment is used on its own.
            if (!form.btnShowIncomingCarriage.Checked)
            {
                if (!String.IsNullOrWhiteSpace(result))
                {
                    result += aps.aicm(319447);
                }
                else
                {
                    result = aps.aicm(319016);
                }
            }

            return result;
        }

        /// <summary>
        /// Shipment filters pass false to ComposeTextsBis, where the assembly and part base filters
        /// pass true.
        /// </summary>
        private string GetShipmentFilter()
        {
            string filter = aps.aicm(319028);

            ComposeTexts(ref filter);
            ComposeTextsBis(ref filter, false);

            if (currentShipment != null)
            {
                // The shipment clause is added only if the composed text does not already contain
                // the 318995 fragment, so it is not appended a second time.
                if (filter.Contains(aps.aicm(318995)) == false)
                {
                    // A DBNull WS_ID selects its own fragment; otherwise WS_ID is converted to
                    // int, with 0 on failure, and formatted in.
                    if (currentShipment.WS_ID is DBNull)
                    {
                        filter += aps.aicm(319001);
                    }
                    else
                    {
                        filter += String.Format(aps.aicm(319084), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(currentShipment.WS_ID, 0));
                    }
                }
            }

            return filter;
        }

        private string GetAssemblyBaseFilter()
        {
            string filter = aps.aicm(319099);

            ComposeTexts(ref filter);
            ComposeTextsBis(ref filter, true);

            return filter;
        }

        private string GetPartBaseFilter()
        {
            string filter = aps.aicm(319206);

            ComposeTexts(ref filter);
            ComposeTextsBis(ref filter, true);

            return filter;
        }
        #endregion

        /// <summary>
        /// Return the binding source and its member name based on selected filter.
        /// </summary>
        /// <param name="member"></param>
        /// <returns></returns>
        private BindingSource GetFilterBindingSource(ref string member)
        {
            // Sets member to the name used with the returned binding source; each case pairs a
            // form binding source with its own fragment.
            switch (selectedFilter)
            {
                case MainShippingFilter.AnyFilter:
                    // AnyFilter explicitly clears member, whereas the default case returns null
                    // but leaves member as the caller passed it.
                    member = null;
                    return null;
                case MainShippingFilter.ProjectFilter:
                    member = aps.aicm(318763);
                    return form.bsProject;
                case MainShippingFilter.CustomerFilter:
                    member = aps.aicm(318770);
                    return form.bsCustomer;
                case MainShippingFilter.MefFilter:
                    member = aps.aicm(318777);
                    return form.bsFabJobTable;
                case MainShippingFilter.Subcontractor:
                    member = aps.aicm(318720);
                    return form.bsSubcontractorTable;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Produce a selected Id List from grid.
        /// </summary>
        /// <returns></returns>
        private List<int> GetSelectedCarriageId()
        {
            List<int> result = new List<int>();

            // Returns an empty list when no rows are selected or bsCarriageTable has binding
            // suspended.
            if (this.form.dgvCarriages.SelectedRow.Count > 0)
            {
                if (this.form.bsCarriageTable.IsBindingSuspended == false)
                {
                    foreach (var item in form.dgvCarriages.SelectedRow)
                    {
                        var row = ((DataGridViewRow)item).DataBoundItem as Carriage_Row;

                        // A row is kept only when CAR_CHK converts to 16 and CAR_STA_Int is
                        // neither 2 nor 4. Each kept row contributes CAR_ID converted to int, with
                        // 0 on failure.
                        if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.CAR_CHK, 0) != 16)
                        {
                            continue;
                        }

                        if (row.CAR_STA_Int == 2)
                        {
                            continue;
                        }

                        if (row.CAR_STA_Int == 4)
                        {
                            continue;
                        }

                        result.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row.CAR_ID, 0));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Return the proper table based on selected filter.
        /// </summary>
        /// <returns></returns>
        private SOLVEVAN_Table GetBindingSource()
        {
            SOLVEVAN_Table result = null;

            // Every case assigns a table, so the result is whatever smw, smx or smy currently
            // holds.
            switch (this.selectedFilter)
            {
                case MainShippingFilter.MefFilter:
                    // With the Mef filter, IsFactoryExitAllowed chooses between smy and smx.
                    if (IsFactoryExitAllowed())
                    {
                        result = smy;
                    }
                    else
                    {
                        result = smx;
                    }
                    break;
                case MainShippingFilter.Subcontractor:
                    result = smx;
                    break;
                default:
                    // SUP_ID converts with a default of -1, so DBNull or an unconvertible value
                    // counts as not positive and falls through to smw.
                    if (currentShipment != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(currentShipment.SUP_ID, -1) > 0)
                    {
                        result = smx;
                    }
                    else
                    {
                        result = smw;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Return selected Parts Table
        /// </summary>
        /// <returns></returns>
        private SOLVEVAN_Table GetSelectedBindingSource()
        {
            SOLVEVAN_Table result = null;

            switch (this.selectedFilter)
            {
                // CustomerFilter and MefFilter share sna; every other filter uses smw.
                case MainShippingFilter.CustomerFilter:
                case MainShippingFilter.MefFilter:
                    result = sna;
                    break;
                default:
                    result = smw;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Return the filter id of the selected node, -1 when none.
        /// </summary>
        /// <returns></returns>
        private int GetSelectedMefFilterId()
        {
            int result = -1;
            // A null selection or any node that is not a MefWsNode yields -1.
            if (this.form.shipExplorer.SelectedNode is MefWsNode)
            {
                result = ((MefWsNode)this.form.shipExplorer.SelectedNode).FilterId;
            }
            return result;
        }


    }
}
