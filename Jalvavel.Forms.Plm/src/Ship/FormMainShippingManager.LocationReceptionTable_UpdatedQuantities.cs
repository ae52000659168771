/*
 * Keeps the shipping manager's quantities, filter state and panel titles in line with the form's
 * controls. Reception quantities are added into the loaded shipment-detail rows. Which filter
 * applies is worked out from the selected filter, the current shipment and the package-components
 * view setting. Filter buttons are restored from and saved to user configuration, and the two
 * calls mirror each other attribute for attribute. Dock-panel titles show item counts, and toolbar
 * and explorer enablement follow the loading flags and the Save button.
 */
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Ship.ShipmentComponentView;
using Jalvavel.Forms.Data;
using System;
using System.Data;
using System.Linq;
using NestingResources = Jalvavel.Forms.Plm.Nesting.Resources;
using PackageComponentsView = ValvoNia.Base.Enums.PackageComponentsView;
using PackageStatus = ValvoNia.Base.Enums.PackageStatus;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
	{
		#region private méthods

		/// <summary>
		/// Adds subQte to every row matching all four ids, and does nothing when the table is null.
		/// IsAssembly decides which of the two quantity columns changes. A null column counts as 0,
		/// and a negative subQte subtracts, so 5 with subQte −2 gives 3.
		/// </summary>
		void LocationReceptionTable_UpdatedQuantities(ShipmentComponentView_Table tableShipmentDetails, int shp_id, int pds_id, int spe_id, int sli_id, int subQte)
		{
			if (tableShipmentDetails != null)
			{
				foreach (DataRow row in tableShipmentDetails.SelectDataRows(string.Format("SHP_ID={0} AND PDS_ID_1={1} AND SPE_ID={2} AND SLI_ID={3}", shp_id, pds_id, spe_id, sli_id)))
				{
					var rowShipmentDetails = (ShipmentComponentView_Row)row.ToSpRow();
					if (rowShipmentDetails.IsAssembly())
						rowShipmentDetails.SHP_DET_PCE_QTY = rowShipmentDetails.SHP_DET_PCE_QTY.ToInt32(0) + subQte.ToInt32(0);
					else
						rowShipmentDetails.SHP_DET_ASS_QTY = rowShipmentDetails.SHP_DET_ASS_QTY.ToInt32(0) + subQte.ToInt32(0);
				}
			}
		}
		/// <summary>
		/// Returns true when the package-components view is not Hide, or when the Missing Elements
		/// filter is selected. The first branch only short-cuts a case that needs the Missing
		/// Elements filter.
		/// </summary>
		bool UseFilter()
        {
			if (IsAssemblyMenuSelected())
				return true;

			return Param.PackageComponentsView != PackageComponentsView.Hide || selectedFilter == MainShippingFilter.MefFilter;
		}
		/// <summary>
		/// Returns true only when three conditions hold together: the Missing Elements filter is
		/// selected, a shipment is loaded and components are hidden. Even then, it returns what the
		/// shipment's locations report for IsToCustomer.
		/// </summary>
		bool IsAssemblyMenuSelected()
		{
			if (selectedFilter == MainShippingFilter.MefFilter)
				if (currentShipment != null)
					if (Param.PackageComponentsView == PackageComponentsView.Hide)
					{
						return currentShipment.Locations.IsToCustomer();
					}

			return false;
		}

		/// <summary>
		/// Returns true only when a filter is in use and the current shipment has a SUP_ID above 0.
		/// A null SUP_ID converts to 0 and so gives false.
		/// </summary>
		bool IsParent()
        {
			if (UseFilter())
				if (currentShipment != null)
					return currentShipment.SUP_ID.ToInt32(0) > 0;

			return false;
		}
		#region State Binding
		/// <summary>
		/// Refreshes the toolbar and ribbon enablement first, then the explorer's enabled state.
		/// </summary>
		void BindViewState()
		{
			RefreshShippingToolStripButton();
			ProcessToolStripMenuItemState();
		}

		void UpdateDetailsFormTitle()
		{
			// The weight label is filled only on the composition tab; any other tab clears it. A
			// null or empty detail table leaves the total at 0.
			if (Form.spTabStrip1.SelectedTab == Form.btnLevelComposition)
			{
				// Weight is the sum of net weight times quantity, e.g. 12.5 × 4 + 3.0 × 2 = 56.0,
				// shown in the unit from unitConverter.
				double totalWeight = 0;
				if (shipmentDetTable != null)
					if (shipmentDetTable.Count > 0)
						totalWeight = shipmentDetTable.Sum(d => d.PDS_NET.ToDouble(0.0) * d.SHP_DET_QTY.ToInt32(0));

				Form.lbActualWeight.Text = unitConverter.SetVal((double)totalWeight) + " " + unitConverter.sLibUnit();
				return;
			}
			Form.lbActualWeight.Text = string.Empty;
		}


		void UpdateComponentFormTitle()
		{
			// Nothing is written while the dock panel is missing or hidden, so a title can be
			// stale until the next call after it is shown.
			if (assembliesDockProperties != null)
				if (assembliesDockProperties.DockPanel.Visible)
				{
					// Without the filter the title shows only the count; with it the title shows
					// "count / unfilteredAssemblyCount".
					if (!Form.dgvAssemblies.btnApplyFilter.Checked)
						assembliesDockProperties.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Elements"), Form.bsAssemblies.Count);
					else
						if (Form.dgvAssemblies.btnApplyFilter.Checked)
							assembliesDockProperties.DockPanel.Text = string.Format("{0} ({1} / {2})", Traduction.TradWord("Elements"), Form.bsAssemblies.Count, unfilteredAssemblyCount);
				}
		}

		/// <summary>
		/// Follows the same count or "count / total" title rule as the assemblies panel, using
		/// unfilteredPartCount as the total.
		/// </summary>
		void UpdateUIPartsFormTitle()
		{
			if (partsDockProperties != null)
				if (partsDockProperties.DockPanel.Visible)
				{
					if (!Form.dgvParts.btnApplyFilter.Checked)
						partsDockProperties.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Components"), Form.bsParts.Count);
					else
						if (Form.dgvParts.btnApplyFilter.Checked)
							partsDockProperties.DockPanel.Text = string.Format("{0} ({1} / {2})", Traduction.TradWord("Components"), Form.bsParts.Count, unfilteredPartCount);
				}
		}

		void UpdateAvailablePackagesPanel()
		{
			if (barsDockProperties != null)
				if (barsDockProperties.DockPanel.Visible)
				{
					barsDockProperties.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Jobs"), Form.bsBars.Count);
				}
		}

		/// <summary>
		/// Follows the same filter-dependent title rule, using unfilteredPackageCount as the total.
		/// </summary>
		void UpdatePackagesFormTitle()
		{
			if (packagesDockProperties != null)
				if (packagesDockProperties.DockPanel.Visible)
				{
					if (!Form.dgvPackages.btnApplyFilter.Checked)
						packagesDockProperties.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Packages"), Form.bsPackageViewTable.Count);
					else
						if (Form.dgvPackages.btnApplyFilter.Checked)
							packagesDockProperties.DockPanel.Text = string.Format("{0} ({1} / {2})", Traduction.TradWord("Packages"), Form.bsPackageViewTable.Count, unfilteredPackageCount);
				}
		}

		void UpdateCarriagesFormTitle()
		{
			if (availableShipmentsDockProperties != null)
				if (availableShipmentsDockProperties.DockPanel.Visible)
					availableShipmentsDockProperties.DockPanel.Text = string.Format("{0} ({1})", Traduction.TradWord("Pending packages"), Form.bsAvailableShipments.Count);
		}

		void InitDisplayFilter()
        {
			//Get last selection
			if (ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectAny, true), -1) != -1)
			{
				Form.btnAnyFilter.Checked = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectAny, true), 0) == 1;
				Form.btnProjectFilter.Checked = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectProject, true), 0) == 1;
				Form.btnCustomerFilter.Checked = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectCustomer, true), 0) == 1;
				Form.btnMefFilter.Checked = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectMef, true), 0) == 1;
				Form.btnSubcontractorFilter.Checked = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectSubcontractor, true), 0) == 1;
				Form.btnShowIncomingCarriage.Checked = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(SpConfiguration.GetAttribute(AttributeFilterPreselectShowIncomingCarriage, true), 0) == 1;

				// Picks the button in the order Any, Missing Elements, Project, Customer,
				// Subcontractor. It falls back to Missing Elements when none is checked.
				selectedFilterButton = (Form.btnAnyFilter.Checked ? Form.btnAnyFilter :
					 Form.btnMefFilter.Checked ? Form.btnMefFilter :
							Form.btnProjectFilter.Checked ? Form.btnProjectFilter :
								Form.btnCustomerFilter.Checked ? Form.btnCustomerFilter :
									Form.btnSubcontractorFilter.Checked ? Form.btnSubcontractorFilter :
								Form.btnMefFilter); //Default
			}

			// snp stays true while the buttons, tabs and selectors below change, and is reset to
			// false only at the end.
			snp = true;

			// With Any checked, the level tab, tab selection and selectedFilter are left as they were.
			if (!Form.btnAnyFilter.Checked)
			{
				Form.btnLevelFilter.Visible = true;
				Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;

				// This chain tests Project before Missing Elements, unlike the button choice
				// above. If both are checked, Project wins here.
				if (Form.btnProjectFilter.Checked)
				{
					Form.btnLevelFilter.Icon = NestingResources.LISTS_TABS_Project;
					Form.btnLevelFilter.LevelText = "Project filter";
					selectedFilter = MainShippingFilter.ProjectFilter;
					Form.tsFilter.SelectedTab = Form.tiProjectFilter;
				}
				else
					if (Form.btnCustomerFilter.Checked)
				{
					Form.btnLevelFilter.Icon = NestingResources.customer;
					Form.btnLevelFilter.LevelText = "Customer filter";
					selectedFilter = MainShippingFilter.CustomerFilter;
					Form.tsFilter.SelectedTab = Form.tiCustomerFilter;
				}
				else
					if (Form.btnMefFilter.Checked)
				{
					Form.btnLevelFilter.Icon = NestingResources.Status;
					Form.btnLevelFilter.LevelText = "Missing Elements filter";
					selectedFilter = MainShippingFilter.MefFilter;
					Form.tsFilter.SelectedTab = Form.tiMefFilter;
				}
				else
					if (Form.btnSubcontractorFilter.Checked)
				{
					Form.btnLevelFilter.Icon = Form.btnSubcontractorFilter.Icon;
					Form.btnLevelFilter.LevelText = "Subcontractor filter";
					selectedFilter = MainShippingFilter.Subcontractor;
					Form.tsFilter.SelectedTab = Form.tiSubcontractorFilter;
				}
			}

			// The carriage-state selector is restored from the user's last saved selection even
			// when no button states were saved.
			Form.carriageStateFilterSelector.SetSelectedValues(Form.carriageStateFilterSelector.GetLastSelectionUser(AttributeFilterPreselectCarriageState));

			snp = false;
		}
		/// <summary>
		/// Writes the same attributes that InitDisplayFilter reads, plus the carriage-state
		/// selection. A saved Any value is what lets the next InitDisplayFilter restore the
		/// buttons.
		/// </summary>
		void PersistCheckedFilters()
		{
			Form.carriageStateFilterSelector.SaveLastSelectionUser(AttributeFilterPreselectCarriageState);

			SpConfiguration.SetAttribute(AttributeFilterPreselectAny, Form.btnAnyFilter.Checked ? Module.AttributOn : Module.AttributOff, true);
			SpConfiguration.SetAttribute(AttributeFilterPreselectProject, Form.btnProjectFilter.Checked ? Module.AttributOn : Module.AttributOff, true);
			SpConfiguration.SetAttribute(AttributeFilterPreselectCustomer, Form.btnCustomerFilter.Checked ? Module.AttributOn : Module.AttributOff, true);
			SpConfiguration.SetAttribute(AttributeFilterPreselectMef, Form.btnMefFilter.Checked ? Module.AttributOn : Module.AttributOff, true);
			SpConfiguration.SetAttribute(AttributeFilterPreselectSubcontractor, Form.btnSubcontractorFilter.Checked ? Module.AttributOn : Module.AttributOff, true);
			SpConfiguration.SetAttribute(AttributeFilterPreselectShowIncomingCarriage, Form.btnShowIncomingCarriage.Checked ? Module.AttributOn : Module.AttributOff, true);
		}

		/// <summary>
		/// Maps three statuses to labels and passes each through Traduction.TradWord. Any other
		/// status value throws instead of returning a blank label.
		/// </summary>
		private string GetPackageStatus(PackageStatus status)
		{
			string success = "";
			switch (status)
			{
				case PackageStatus.Pending:
					success = "In progress";
					break;

				case PackageStatus.ProcessingDone:
					success = "Done";
					break;

				case PackageStatus.OnHold:
					success = "On hold";
					break;

				default:
					throw new Exception(string.Format("Status '{0}' cannot be retrieved.", status));
			}

			return Traduction.TradWord(success);
		}
		#endregion



		private void RefreshShippingToolStripButton()
		{
			// Controls are enabled only when no load is running, smd, sme and optionChecked are
			// false, and Save is disabled.
			bool enabled = !packagesLoading && !shipmentComponentsLoading && !smd && !sme && !dataLoading && !Form.tsBtnSave.Enabled && !optionChecked;

			// The project-manager state selector is usable only when the level-filter tab and the
			// project filter tab are both selected. Otherwise it is disabled even if everything
			// else is enabled.
			bool canEditFilter = enabled &&
				Form.spTabStrip1.SelectedTab == Form.btnLevelFilter &&
				Form.tsFilter.SelectedTab == Form.tiProjectFilter;

			Form.projectMgrStateFilterSelector.Enabled = canEditFilter;

			Form.spTabStrip1.Enabled = enabled;

			RibbonToolPanel.TabEnabled = enabled;

			Form.btnProduction.Enabled = enabled;

			Form.pnlTree.Enabled = enabled;
		}

		private void BgwStateString_work()
		{
			// BackgroundWorker.RunWorkerAsync throws if the worker is already running, so a
			// request made while busy is simply dropped.
			if (!Form.bgwStateString.IsBusy)
				Form.bgwStateString.RunWorkerAsync();
		}

		private void ProcessToolStripMenuItemState()
		{
			//Check if need enable button or disable button			
			if (Form.shipExplorer != null)
				if (_tsClosingManager())
					Form.shipExplorer.Enabled = !Form.tsBtnSave.Enabled;
		}
		#endregion
	}
}
