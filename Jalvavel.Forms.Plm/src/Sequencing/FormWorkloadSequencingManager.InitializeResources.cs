/*
 * Builds the resource tree of the workload sequencing manager from the copied resource table,
 * hands its nodes to the workload plan grid, and filters the parts, bars and bundles lists by the
 * selected resource. InitializeResources must run before InitializeWorkloadPlanGridResource,
 * because the latter reads the nodes of the tree. Filter first restores the tabs and hideable
 * columns, then narrows the three binding sources. GridTab_ResetAndCalcFilterColumnButton then
 * shows only the tabs whose source has rows and refreshes the state text of the active tab's
 * selection. InitializeGrids sets up the parts grid, whose first column Filter hides while a
 * resource is selected.
 */
namespace Jalvavel.Forms.Plm.Sequencing
{
    #region using

    using DevComponents.Editors;
    using DevComponents.Schedule;
    using DlhSoft.Windows.Controls;
    using ElnoRa;
    using ElnoRa.Data.Alridex.Plan;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cn;
    using ValvoNia.UI;
    using NormeLin.Base;
    using NormeLin.Plm.WorkResource;
    using NormeLin.Plm.WorkResource.Resource;
    using NormeLin.Plm.WorkResource.ResourceCategory;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Traduction = ValvoNia.Base.Traduction;

    #endregion

    /// <summary>
    /// Description résumée de FormWorkloadSequencingManager.
    /// </summary>
    public partial class FormWorkloadSequencingManager : Jalvavel.Forms.Data.FormStandardManager<FormWorkloadSequencing>
    {
        #region Methods

        #region Private

        #region Réfernece

        #region Resources

        /// <summary>
        /// Initialise les ressources.
        /// </summary>
        private void InitializeResources()
        {
            System.Data.DataRow[] currentCalendars;
            ResourceNode resourceNode;
            ResourceNode resourceGrandParentNode;
            // The node list is rebuilt on every call and doubles as the lookup table for parents,
            // so it holds every node created so far, roots and children alike.
            this._ResourceNodes = new List<ResourceNode>();
            // Each root node takes the next color index, and children take the index of their
            // parent, so a whole subtree shares one color. Example: roots A and B get 0 and 1, a
            // child of B gets 1, and a later resource whose parent is not found becomes a root
            // with 2.
            int resourceColorIndex = 0;
            foreach (Resource_Row resourceRow in this._CpyResourceTable)
            {
                // Keeps only the schedule rows of this resource whose row state is Unchanged, so
                // rows added, modified or deleted since the last AcceptChanges are left out.
                currentCalendars = this._SchedulesForCurrentCompany.Select(string.Format("RSC_RSC_ID = {0}", resourceRow.RSC_ID.ToInt32(0)), string.Empty, System.Data.DataViewRowState.Unchanged);
                // A resource without a parent id becomes a top-level node of the resources tree.
                if (resourceRow.RSC_PID == DBNull.Value)
                {
                    resourceNode = new ResourceNode(
                        resourceRow,
                        currentCalendars,
                        this._AllResourceCategory,
                        null,
                        null);
                    {
                        resourceNode.CheckBoxVisible = true;
                        resourceNode.CheckBoxThreeState = true;
                        resourceNode.CheckState = System.Windows.Forms.CheckState.Checked;
                        resourceNode.ColorIndex = resourceColorIndex++;
                        this.Form.sptvResources.Nodes.Add(resourceNode);
                    }
                    this._ResourceNodes.Add(resourceNode);
                }
                // Grand parent
                else
                {
                    resourceGrandParentNode = null;
                    // The parent is searched only among nodes already built, so a child is nested
                    // only when its parent row comes earlier in _CpyResourceTable. Because
                    // children are also in the list, deeper levels nest the same way.
                    foreach (var currentResourceNode in this._ResourceNodes)
                    {
                        if (currentResourceNode != null && currentResourceNode.ResourceId == resourceRow.RSC_PID.ToInt32(0))
                        {
                            resourceGrandParentNode = currentResourceNode;
                            break;
                        }
                    }

                    // A parent that is found receives the node as a child and passes on its color
                    // index, so no new root index is used.
                    if (resourceGrandParentNode != null)
                    {
                        resourceNode = new ResourceNode(
                            resourceRow,
                            currentCalendars,
                            this._AllResourceCategory,
                            null,
                            resourceGrandParentNode);
                        {
                            resourceNode.CheckBoxVisible = true;
                            resourceNode.CheckBoxThreeState = true;
                            resourceNode.CheckState = System.Windows.Forms.CheckState.Checked;
                            resourceNode.ColorIndex = resourceGrandParentNode.ColorIndex;
                            resourceGrandParentNode.Nodes.Add(resourceNode);
                        }
                        this._ResourceNodes.Add(resourceNode);
                    }
                    // Normal resource
                    else
                    {
                        // Disable filtering for resources
                        resourceRow.RSC_PID = DBNull.Value;
                        // When the parent is missing, the resource is shown as a top-level node
                        // instead of being dropped. Its parent id has been cleared on the row
                        // itself, so the change stays on that row of _CpyResourceTable.
                        resourceNode = new ResourceNode(
                            resourceRow,
                            currentCalendars,
                            this._AllResourceCategory,
                            null,
                            null);
                        {
                            resourceNode.CheckBoxVisible = true;
                            resourceNode.CheckBoxThreeState = true;
                            resourceNode.CheckState = System.Windows.Forms.CheckState.Checked;
                            resourceNode.ColorIndex = resourceColorIndex++;
                            this.Form.sptvResources.Nodes.Add(resourceNode);
                        }
                        this._ResourceNodes.Add(resourceNode);
                    }
                }
            }

            // Runs after every node is in place, so the whole hierarchy is shown expanded at once.
            this.Form.sptvResources.ExpandAll();
        }

        /// <summary>
        /// Initialise toutes les ressources en multi plateforme.
        /// </summary>
        /// <param name="forceReload">Recharge de force les séquencement de charge.</param>
        private void InitializeWorkloadPlanGridResource(bool forceReload = false)
        {
            // A new data object is built on each call, so the grid always gets the tree's current
            // nodes.
            this._Data = new MixedResourcesData();

            // On enregistre et charge les ressources
            this._Data.BeginLoad();
            // Reads the nodes straight from the resources tree along with _Ws_Table and
            // _Employee_Table, so InitializeResources must have filled the tree first. The call
            // sits between BeginLoad and EndLoad as a single load.
            this._Data.AddResourceNodesToResourceData(this.Form.sptvResources.Nodes, this._Ws_Table, this._Employee_Table);
            this._Data.EndLoad();

            var param = new MixedResourceDataParam();
            // The method is handed over as a delegate rather than as its result, so the workloads
            // are not fetched here.
            param.WorkloadTableProvider = this.GetWorkloadsAndMonitorsForProcessingSelected;
            // forceReload is only carried in the parameter object; this method reloads nothing
            // itself.
            param.ForceReload = forceReload;
            this.Form.ffpgWorkloads.CalendarViewSelector = this.Form.calendarViewSelector;
            this.Form.ffpgWorkloads.ResourcesData = null;
            this.Form.ffpgWorkloads.ResourcesData = this._Data;
            this.Form.ffpgWorkloads.Param = param;
        }

        /// <summary>
        /// Désélectionne la ressource courante et met à jour les filtres.
        /// </summary>
        private void Ressource_ClearSelection()
        {
            // Filter unhooks the grid events before narrowing the lists, so HandleGridEvents must
            // follow it to hook them again.
            this.Form.sptvResources.SelectedNode = null;
            this.Filter();
            this.HandleGridEvents();
        }

        #endregion

        #region Filtering

        /// <summary>
        /// Filtrage sur les listes.
        /// </summary>
        private void Filter()
        {
            // Grid events are still unhooked when this method returns, so the caller has to hook
            // them again, as Ressource_ClearSelection does.
            this.UnhandleGridEvents();
            // Tabs and hideable columns are restored first, so a column hidden for an earlier
            // selection comes back when no resource is selected.
            this.GridTab_ShowAll();

            // Each filter starts as the expression True, which keeps every row, so that clauses
            // can be appended with "and". With no selection the filters stay True.
            string filterParts = "True";
            string filterBars = "True";
            string filterBundles = "True";

            // Only a positive id counts as a selection; zero or a negative value keeps all rows.
            // Example: for id 12, each filter becomes "True and wso_rsc = rsc_12".
            if (this.selectedWsId > 0)
            {
                // The clause is joined with "and" to "True", so only the rows of the selected
                // resource are kept.
                filterParts += string.Format(" and wso_rsc = rsc_{0}", this.selectedWsId);
                filterBars += string.Format(" and wso_rsc = rsc_{0}", this.selectedWsId);
                filterBundles += string.Format(" and wso_rsc = rsc_{0}", this.selectedWsId);

                // These columns are hidden only while a resource is selected; _GridColumn1 is the
                // first column of the parts grid.
                this._GridColumn1.Visible = false;
                this._GridColumn7.Visible = false;
                this._GridColumn13.Visible = false;
            }

            // On applique les filtres obtenus aux bind sources statiques
            if (this.Form.bsParts.Filter != filterParts)
            {
                // The filter is assigned only when it differs, so an unchanged expression does not
                // filter the bound list again. The bars and bundles sources follow the same rule.
                this.Form.bsParts.Filter = filterParts;
            }

            if (this.Form.bsBars.Filter != filterBars)
            {
                this.Form.bsBars.Filter = filterBars;
            }

            if (this.Form.bsBundles.Filter != filterBundles)
            {
                this.Form.bsBundles.Filter = filterBundles;
            }
        }

        /// <summary>
        /// Affiche tous les onglets et les colonnes masquables.
        /// </summary>
        private void GridTab_ShowAll()
        {
            // Makes every tab and the three hideable columns visible. Filter hides the columns
            // again when needed, and GridTab_ResetAndCalcFilterColumnButton hides the empty tabs.
            this.Form.tiParts.Visible = true;
            this.Form.tiBars.Visible = true;
            this.Form.tiBundles.Visible = true;
            this._GridColumn1.Visible = true;
            this._GridColumn7.Visible = true;
            this._GridColumn13.Visible = true;
        }

        #endregion

        #region Tabs Grid

        /// <summary>
        /// Reset complet des onglets et calcul les filtres colonnes avec button.
        /// </summary>
        private void GridTab_ResetAndCalcFilterColumnButton()
        {
            // Keeps the tab that was selected before the reset, so it can be restored if it still
            // has rows.
            DevComponents.DotNetBar.TabItem lastSelectedTab = this.Form.tsGrids.SelectedTab;
            // The selection is cleared before visibility changes, and it stays null when all three
            // sources are empty.
            this.Form.tsGrids.SelectedTab = null;

            // Choix de l'onglet principal
            // On tient uniquement compte avec les objets différent de 0
            if (this.Form.bsParts.Count > 0)
            {
                // A tab is visible only when its binding source holds at least one row after
                // filtering. The bars and bundles tests below make the same check, written the
                // other way round.
                this.Form.tiParts.Visible = true;
            }
            else
            {
                this.Form.tiParts.Visible = false;
            }

            if (this.Form.bsBars.Count <= 0)
            {
                this.Form.tiBars.Visible = false;
            }
            else
            {
                this.Form.tiBars.Visible = true;
            }

            if (this.Form.bsBundles.Count <= 0)
            {
                this.Form.tiBundles.Visible = false;
            }
            else
            {
                this.Form.tiBundles.Visible = true;
            }

            // On reconstruit le dernier onglet sinon on selectionne le première onglet dont les résultats sont différents de 0
            if (lastSelectedTab != null && lastSelectedTab.Visible)
            {
                // Example: if the previous tab was Parts, Parts is now empty and Bars holds three
                // rows, then Parts is hidden and the fallback below picks Bars.
                this.Form.tsGrids.SelectedTab = lastSelectedTab;
            }
            else
            {
                // The fallback order is Parts, Bars, Bundles, and the first visible tab wins.
                if (this.Form.tiParts.Visible)
                {
                    this.Form.tsGrids.SelectedTab = this.Form.tiParts;
                }
                else if (this.Form.tiBars.Visible)
                {
                    this.Form.tsGrids.SelectedTab = this.Form.tiBars;
                }
                else if (this.Form.tiBundles.Visible)
                {
                    this.Form.tsGrids.SelectedTab = this.Form.tiBundles;
                }
            }

            // On calcul les filtres colonnes avec button 
            this.GridTab_CalcStatesText();
        }

        /// <summary>
        /// Calcul des status label pour les onglets
        /// </summary>
        private void GridTab_CalcStatesText()
        {
            // On prend juste le status label du grid view courrant
            if (this.hcv)
            { 
                // This runs only when hcv is set; otherwise the state string is left as it was.
                GridSelectionDescription currentSelection = null;
                string stateText = string.Empty;
                // Tabs are matched by Name against these key strings. With no selected tab the
                // name is empty, which matches none of them.
                var currentActiveTab = this.Form.tsGrids.SelectedTab != null ? this.Form.tsGrids.SelectedTab.Name : string.Empty;
                if (currentActiveTab == "WorkloadSearch/TIES/Tables/Parts")
                {
                    currentSelection = this.partSelection;
                }
                else if (currentActiveTab == "WorkloadSearch/TIES/Tables/Bars")
                {
                    currentSelection = this.barSelection;
                }
                else if (currentActiveTab == "WorkloadSearch/TIES/Tables/Bundles")
                {
                    currentSelection = this.bundleSelection;
                }

                // On ajoute le nombre de filtrage sur le button cliqué
                if (currentSelection != null)
                {
                    // The summary comes from the selection object of the active tab: parts, bars
                    // or bundles.
                    stateText = currentSelection.SelectionSummary;
                }

                // An unknown or missing tab leaves currentSelection null, so the state string is
                // set to empty and any earlier summary is cleared.
                this.SetStateString(stateText);
            }
        }

        #endregion

        #region Misc

        /// <summary>
        /// Initialise les grilles.
        /// </summary>
        private void InitializeGrids()
        {
            // Columns are defined by hand below; with AutoGenerateColumns on, the grid would add
            // one column per property of its data source.
            this.Form.spdgvParts.AutoGenerateColumns = false;

            // Makes the parts grid read-only: rows cannot be added, deleted or edited, and the new
            // and delete buttons of its bar are turned off.
            this.Form.spdgvParts.AllowUserToAddRows = false;
            this.Form.spdgvParts.AllowUserToDeleteRows = false;
            this.Form.spdgvParts.AllowUserToChangeEditGrid = false;
            this.Form.spdgvParts.CanEditGrid = false;
            this.Form.spdgvParts.EnableButtonNewInBar = false;
            this.Form.spdgvParts.EnableButtonSupprInBar = false;

            // Lets the user select several rows at once.
            this.Form.spdgvParts.MultiSelect = true;
            this.Form.spdgvParts.ClearColumns();

            // The text columns are kept in fields; _GridColumn1 is the one that Filter hides and
            // GridTab_ShowAll shows again. DisplayIndex runs from 0 to 9 in the order the columns
            // are added.
            this._GridColumn1 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("Filtering/NotSelected", "Filtering/ClearFiltering", true);
            this._GridColumn1.DisplayIndex = 0;
            this._GridColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(this._GridColumn1);

            this._GridColumn2 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("WorkloadSearch/IterRowsResume/WorkloadLabel", "WorkLoadsProductionEditor1/Grid/WS/wso_ui_workload_label", true);
            this._GridColumn2.DisplayIndex = 1;
            this._GridColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(this._GridColumn2);

            this._GridColumn3 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("WorkLoadsProductionEditor1/Grid/WS/wso_ui_part_label", "PlanningSequenceVariant1/Parts/SeqHeader/par_label", true);
            this._GridColumn3.DisplayIndex = 2;
            this._GridColumn3.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(this._GridColumn3);

            this._GridColumn4 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("WorkLoadsProductionEditor1/Grid/WS/wso_ui_material_label", "PlanningSequenceVariant1/Parts/SeqHeader/par_material", true);
            this._GridColumn4.DisplayIndex = 3;
            this._GridColumn4.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(this._GridColumn4);

            this._GridColumn5 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("WorkLoadsProductionEditor1/Grid/WS/wso_ui_bundle", "PlanningSequenceVariant1/Parts/SeqHeader/par_is_bundle", true);
            this._GridColumn5.DisplayIndex = 4;
            this._GridColumn5.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(this._GridColumn5);

            this._GridColumn6 = ElnoRa.SP_DataGridViewColumn.AddSPTextBoxColumn("WorkLoadsProductionEditor1/Grid/WorkScenario/wso_qty", "Global/Count", true);
            this._GridColumn6.DisplayIndex = 5;
            this._GridColumn6.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(this._GridColumn6);

            // Read-only duration column bound to wso_ui_time. It holds its value as total hours,
            // has EditSecond turned on, and gets its header through Traduction.TradWord.
            var outerTimeColumn = new LongTimeSpanEditColumn();
            {
                outerTimeColumn.CellValueType = ElnoRa.ValueType.TotalHours;
                outerTimeColumn.HeaderText = Traduction.TradWord("WorkLoadsProductionEditor1/Grid/Duration/wso_ui_time");
                outerTimeColumn.DataPropertyName = "wso_ui_time";
                outerTimeColumn.Name = "wso_ui_time";
                outerTimeColumn.DisplayIndex = 6;
                outerTimeColumn.EditSecond = true;
                outerTimeColumn.ReadOnly = true;
                outerTimeColumn.SortMode = DataGridViewColumnSortMode.Automatic;

                this.Form.spdgvParts.Columns.Add(outerTimeColumn);
            }

            // The three integer columns for wso_bar_dim_x, wso_bar_dim_y and wso_bar_pos_x are
            // read-only, and each takes its header from the string assigned after it is created.
            var integerColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("WorkLoadsProductionEditor1/Grid/Sheet/wso_bar_dim_x", "Global/Count", false);
            integerColumn.ReadOnly = true;
            integerColumn.DisplayIndex = 7;
            integerColumn.HeaderText = "WorkloadSearch/IterRowsResume/LongExt";
            integerColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(integerColumn);

            integerColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("WorkLoadsProductionEditor1/Grid/Sheet/wso_bar_dim_y", "Global/Count", false);
            integerColumn.ReadOnly = true;
            integerColumn.DisplayIndex = 8;
            integerColumn.HeaderText = "WorkloadSearch/IterRowsResume/WidthExt";
            integerColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(integerColumn);

            integerColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("WorkLoadsProductionEditor1/Grid/Sheet/wso_bar_pos_x", "Global/Count", false);
            integerColumn.ReadOnly = true;
            integerColumn.DisplayIndex = 9;
            integerColumn.HeaderText = "RulerParameter/XPosition";
            integerColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Form.spdgvParts.Columns.Add(integerColumn);
        }

        #endregion

        #endregion

        #endregion

        #endregion
    }
}
