/*
 * Runs the begin, loading and completed stages of the automatic data loads for the shipment,
 * package and shipment-component grids, plus the begin stage of the monitor load. Begin handlers
 * raise dataLoading (and a per-grid flag) and call BindViewState. Loading handlers pick a factory
 * query from selectedFilter, filterElement and currentShipment and hand the result back through
 * e.DataSource. Completed handlers store the table in its field, register it with SpDatabase, set
 * its row filter, clear the flags and refresh the view state and title. The begin handlers take
 * the previous table out of SpDatabase, except for the component grid, whose completed handler
 * does that.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
	{
		private void OnBeginLoadingDataShipment(object sender, BeginLoadDataAutoEventArgs e)
		{
			// dataLoading marks a load in progress; taq refreshes the screen state from it, so the flag is
			// set before taq runs.
			dataLoading = true;
			// The previous shipment table leaves SpDatabase here; OnLoadDataShipmentCompleted adds
			// the new one.
			if (sms != null)
			{
				SpDatabase.Remove(sms);
			}
			BindViewState();
		}

		/// <summary>
		/// Each filter maps to one factory query keyed by the company or by filterElement.ID; an
		/// unknown filter yields a null data source.
		/// </summary>
		private void OnLoadingDataShipment(object sender, LoadingDataAutoEventArgs e)
		{
			MainShippingFilter filter = selectedFilter;
			switch (filter)
			{
			case MainShippingFilter.AnyFilter:
				e.DataSource = Shipment_Factory.GetByCpyIdWithCarId(ValvoNia.Base.CurrentCompany.ID);
				return;
			case MainShippingFilter.ProjectFilter:
				e.DataSource = Shipment_Factory.GetByComIdWithCarId(filterElement.ID);
				return;
			case MainShippingFilter.CustomerFilter:
				e.DataSource = Shipment_Factory.GetByCliIdWithCarId(filterElement.ID);
				return;
			case MainShippingFilter.MefFilter:
				e.DataSource = Shipment_Factory.GetByMefIdWithCarId(filterElement.ID);
				return;
			case MainShippingFilter.Subcontractor:
				e.DataSource = Shipment_Factory.GetBySupIdWithCarId(filterElement.ID);
				return;
			default:
				e.DataSource = null;
				return;
			}
		}

		private void OnLoadDataShipmentCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// The cast gives null if the load produced no Shipment_Table, and the rest of the
			// handler still runs.
			sms = (e.DataSource as Shipment_Table);
			if (sms != null)
			{
				SpDatabase.Add(sms);
				// The filter text comes from aps.aicm and goes through ComposeTexts before it
				// becomes the row filter.
				string filter = aps.aicm(272305);
				ComposeTexts(ref filter);
				sms.Filter = filter;
			}
			if (lateLoadingManager != null)
			{
				// StartLoading is called even when sms is null.
				lateLoadingManager.StartLoading(sms);
			}
			dataLoading = false;
			BindViewState();
			UpdateCarriagesFormTitle();
		}

		private void OnBeginLoadingDataPackage(object sender, BeginLoadDataAutoEventArgs e)
		{
			dataLoading = true;
			packagesLoading = true;
			// -1 marks the count as not yet taken for this load; OnLoadDataPackageCompleted fills
			// it in.
			unfilteredPackageCount = -1;
			if (packageViewTable != null)
			{
				SpDatabase.Remove(packageViewTable);
			}
			BindViewState();
		}

		/// <summary>
		/// Each case sets exactly one id, and the checks below try the project, client, order and
		/// supplier ids in that order. For example, CustomerFilter with filterElement.ID 12 leaves
		/// only cliId at 12, so GetByCliId(12) runs. If no id is positive, DataSource is null.
		/// </summary>
		private void OnLoadingDataPackage(object sender, LoadingDataAutoEventArgs e)
		{
			int cpyId = -1;
			int cliId = -1;
			int mefId = -1;
			int supId = -1;
			PackageView_Table dataSource = null;
			MainShippingFilter mainShippingFilter = selectedFilter;
			switch (mainShippingFilter)
			{
			case MainShippingFilter.ProjectFilter:
				cpyId = filterElement.ID;
				break;
			case MainShippingFilter.CustomerFilter:
				cliId = filterElement.ID;
				break;
			case MainShippingFilter.MefFilter:
				mefId = filterElement.ID;
				break;
			case MainShippingFilter.Subcontractor:
				supId = filterElement.ID;
				break;
			// Any other filter falls back to filterElement.ID as a project id, but a selected shipment in
			// currentShipment overrides it with that shipment's project.
			default:
				cpyId = filterElement.ID;
				if (currentShipment != null)
				{
					cpyId = currentShipment.COM_ID.ToInt32(0);
				}
				break;
			}
			if (cpyId > 0)
			{
				dataSource = PackageView_Factory.GetByComId(cpyId);
			}
			else if (cliId > 0)
			{
				dataSource = PackageView_Factory.GetByCliId(cliId);
			}
			else if (mefId > 0)
			{
				dataSource = PackageView_Factory.GetByMefId(mefId);
			}
			else if (supId > 0)
			{
				dataSource = PackageView_Factory.GetBySupId(supId);
			}
			e.DataSource = dataSource;
		}

		private void OnLoadDataPackageCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			packageViewTable = (e.DataSource as PackageView_Table);
			if (packageViewTable != null)
			{
				SpDatabase.Add(packageViewTable);
				string filter = GetShipmentFilter();
				packageViewTable.Filter = filter;
				// unfilteredPackageCount is set only when it still holds -1, which the begin-loading handler restores
				// before each package load.
				if (unfilteredPackageCount == -1)
				{
					// The count is taken after the shipment filter is applied but before
					// e.Filter.Value is added, so it excludes only the user's text filter.
					unfilteredPackageCount = packageViewTable.Count;
				}
				if (!string.IsNullOrEmpty(e.Filter.Value))
				{
					// The user's filter text is joined to the shipment filter with a separator
					// from aps.aicm.
					filter = filter + aps.aicm(272105) + e.Filter.Value;
				}
				packageViewTable.Filter = filter;
			}
			dataLoading = false;
			packagesLoading = false;
			BindViewState();
			LoadDataComposition();
			UpdatePackagesFormTitle();
		}

		private void OnBeginLoadingDataSCV(object sender, BeginLoadDataAutoEventArgs e)
		{
			dataLoading = true;
			shipmentComponentsLoading = true;
			// The component grid's begin stage leaves the old table in SpDatabase;
			// OnLoadDataSCVCompleted removes it.
			unfilteredAssemblyCount = -1;
			BindViewState();
		}

		private void OnLoadingDataSCV(object sender, LoadingDataAutoEventArgs e)
		{
			int cpyId = -1;
			int cliId = -1;
			int mefId;
			ShipmentComponentView_Table dataSource = null;
			if (currentShipment != null)
			{
				// The factory's static weight type is set before any query. It comes from the
				// current shipment's SHP_TYP_WGT, with Net as the fallback.
				NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Factory.shpTypWgt = currentShipment.SHP_TYP_WGT.ToEnumType(WeightType.Net);
			}
			else
			{
				NormeLin.Plm.Ship.ShipmentComponentView.ShipmentComponentView_Factory.shpTypWgt = WeightType.Net;
			}
			if (selectedFilter == MainShippingFilter.MefFilter)
			{
				mefId = filterElement.ID;
				// A positive filterMefId that differs from the filter id takes precedence as the order to
				// load.
				if ((filterMefId > 0) && (mefId != filterMefId))
				{
					mefId = filterMefId;
				}
				// IsFactoryExitAllowed chooses between the query with site data and the plain
				// parts query.
				if (IsFactoryExitAllowed())
				{
					dataSource = ShipmentComponentView_Factory.GetPartsByMefIdWithSite(mefId);
				}
				else
				{
					dataSource = ShipmentComponentView_Factory.GetPartsByMefId(mefId, true, null, null, -1, false, false);
				}
			}
			else
			{
				Nullable<int> shipId = null;
				if (currentShipment != null)
				{
					cpyId = currentShipment.COM_ID.ToInt32(0);
					shipId = new Nullable<int>(currentShipment.WS_ID.ToInt32(0));
				}
				else
				{
					// With no current shipment, only AnyFilter and CustomerFilter set an id.
					// ProjectFilter and Subcontractor leave both ids at -1, so DataSource stays
					// null.
					MainShippingFilter mainFilter = selectedFilter;
					if (mainFilter == MainShippingFilter.AnyFilter)
					{
						cpyId = filterElement.ID;
						// A positive filterProjectId that differs from the filter id takes precedence as the
						// project to load.
						if ((filterProjectId > 0) && (cpyId != filterProjectId))
						{
							cpyId = filterProjectId;
						}
					}
					else if (mainFilter == MainShippingFilter.CustomerFilter)
					{
						cliId = filterElement.ID;
					}
				}
				if (cpyId > 0)
				{
					dataSource = ShipmentComponentView_Factory.GetAssembliesByComId(cpyId, shipId);
				}
				else if (cliId > 0)
				{
					dataSource = ShipmentComponentView_Factory.GetAssembliesByCliId(cliId, shipId);
				}
			}
			e.DataSource = dataSource;
		}

		private void OnLoadDataSCVCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			if (shipmentAssemblyViewTable != null)
			{
				SpDatabase.Remove(shipmentAssemblyViewTable);
			}
			// The result is tried first as an assembly view table. If it is one, smv is left as it
			// was. Otherwise shipmentAssemblyViewTable becomes null and the result is tried as a
			// component table in smv.
			shipmentAssemblyViewTable = (e.DataSource as ShipmentAssemblyView_Table);
			if (shipmentAssemblyViewTable != null)
			{
				SpDatabase.Add(shipmentAssemblyViewTable);
				ApplyAssemblyFilter(e.Filter.Value);
				// Progress is pushed only while btnProduction is checked and a progress monitor
				// manager exists.
				if (form.btnProduction.Checked)
				{
					if (progressMonitorManager != null)
					{
						progressMonitorManager.SetProgress(shipmentAssemblyViewTable);
					}
				}
			}
			else
			{
				if (smv != null)
				{
					SpDatabase.Remove(smv);
				}
				smv = (e.DataSource as ShipmentComponentView_Table);
				if (smv != null)
				{
					SpDatabase.Add(smv);
					ApplyAssemblyFilter(e.Filter.Value);
				}
			}
			dataLoading = false;
			shipmentComponentsLoading = false;
			BindViewState();
			LoadDataComposition();
			UpdateComponentFormTitle();
		}

		private void OnBeginLoadingDataMonitor(object sender, BeginLoadDataAutoEventArgs e)
		{
			if (snx != null)
			{
				snx.Reset();
			}
			// The monitor table comes from GetBindingSource, and it leaves SpDatabase before the
			// new load. Here the grid-specific flag is smd.
			SOLVEVAN_Table monitorTable = GetBindingSource();
			unfilteredPartCount = -1;
			if (monitorTable != null)
			{
				SpDatabase.Remove(monitorTable);
			}
			dataLoading = true;
			smd = true;
			BindViewState();
		}
	}
}
