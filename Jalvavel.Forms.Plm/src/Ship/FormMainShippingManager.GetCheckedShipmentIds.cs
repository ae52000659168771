/*
 * Builds the status-bar style text and helper data for the shipping manager form, plus a few
 * docking and grid-column adjustments. GetWeightSummary reads selectedFilter, the selected tab,
 * filterElement, currentCarriage and currentShipment. It then calls one of the three Compute
 * methods, which fill a total, a loaded and a shipped weight through ref parameters. The total
 * comes from PackageEltMgr and the other two are summed from shipment or shipment-detail rows,
 * with loaded counting only rows that carry a CAR_ID. The production progress helpers show or hide
 * progress columns from btnProduction.Checked and push the bound data to progressMonitorManager
 * when it exists.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
	{
		private List<int> GetCheckedShipmentIds()
		{
			List<int> ids = new List<int>();
			if (shipmentTable != null)
			{
				foreach (Shipment_Row shipment in shipmentTable)
				{
					// Shipments with status 4 or 2 are skipped, and so are those whose SHP_CHK is
					// not 16. A null shipmentTable yields an empty list.
					if (shipment.SHP_STA_Int == 4 || shipment.SHP_CHK.ToInt32(0) != 16 || shipment.SHP_STA_Int == 2)
					{
						continue;
					}
					// 0 is passed as the fallback to ToInt32, so a row whose SHP_ID does not
					// convert adds 0 to the list.
					ids.Add(shipment.SHP_ID.ToInt32(0));
				}
			}
			return ids;
		}

		/// <summary>
		/// The three weights start at zero because the Compute methods add to loaded and shipped
		/// weight rather than reset them. skipSummary bypasses the general weight text, and
		/// countText is prefixed to the result. If an exception is thrown, the empty catch ends the
		/// work and the method still returns whatever text was built before it.
		/// </summary>
		private string GetWeightSummary()
		{
			string summaryText = string.Empty;
			string countText = string.Empty;
			double totalWeight = 0.0;
			double loadedWeight = 0.0;
			double shippedWeight = 0.0;
			bool showDetail = true;
			double remainingWeight = 0.0;
			bool skipSummary = false;
			try
			{
				switch (selectedFilter)
				{
					case MainShippingFilter.AnyFilter:
						// On the carriage tab, or when the detail grid is allowed, only the
						// current carriage's name and net weight are shown. If there is no
						// unchanged current carriage, the summary stays empty.
						if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelCarriage || IsDetailGridAllowed())
						{
							showDetail = false;
							skipSummary = true;
							string carriageName = string.Empty;
							double carriageWeight = 0.0;
							// Requiring RowState Unchanged means an added or edited carriage
							// produces no text until its row is back in the unchanged state.
							if (currentCarriage != null && currentCarriage.DataRow.RowState == DataRowState.Unchanged)
							{
								carriageName = currentCarriage.CAR_NAM.ToString();
								carriageWeight = currentCarriage.CAR_NET_WGT.ToDouble(0.0);
								summaryText = string.Format("{0} : {1} ({2:0.#kg})", this.unitConverter.sLibUnit(), Traduction.TradWord("Camion") + string.Format(" {0}", carriageName), this.unitConverter.SetVal(carriageWeight));
							}
						}
						else if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition && currentShipment != null)
						{
							// The composition tab reuses the project computation, keyed by the
							// current shipment's COM_ID.
							ComputeProjectWeights(currentShipment.COM_ID.ToInt32(0), ref totalWeight, ref loadedWeight, ref shippedWeight);
						}
						else
						{
							skipSummary = true;
						}
						break;
					case MainShippingFilter.ProjectFilter:
						if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter)
						{
							// The count text is only built on the filter tab. At the end it is
							// joined to the summary with no separator between them.
							countText = string.Format("{0} sur {1}", this.form.bsProject.Count, Traduction.TradWord("affaires"));
						}
						ComputeProjectWeights(this.filterElement.ID, ref totalWeight, ref loadedWeight, ref shippedWeight);
						break;
					case MainShippingFilter.CustomerFilter:
						if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter)
						{
							countText = string.Format("{0} sur {1}", this.form.bsCustomer.Count, Traduction.TradWord("affaires"));
						}
						ComputeCustomerWeights(this.filterElement.ID, ref totalWeight, ref loadedWeight, ref shippedWeight);
						break;
					case MainShippingFilter.MefFilter:
						if (this.form.spTabStrip1.SelectedTab == this.form.btnLevelFilter)
						{
							countText = string.Format("{0} sur {1}", this.form.bsFabJobTable.Count, Traduction.TradWord("affaires"));
						}
						ComputeMefWeights(this.filterElement.ID, ref totalWeight, ref loadedWeight, ref shippedWeight);
						break;
				}
				if (!skipSummary)
				{
					remainingWeight = totalWeight - shippedWeight;
					// Shipped weight can exceed the package total, so the remainder is clamped.
					// For example, a total of 1200 and shipped 1500 gives -300, which is shown as
					// 0.
					if (remainingWeight < 0.0)
					{
						remainingWeight = 0.0;
					}
					if (showDetail)
					{
						// After the unit label come four labels, then four values in the order
						// total, loaded, shipped and remaining, each passed through
						// unitConverter.SetVal.
						summaryText = string.Format("{0} : {1} / {2} / {3} / {4} ({5} / {6} / {7} / {8})", new object[]
						{
							this.unitConverter.sLibUnit(),
							Traduction.TradWord("Volume"),
							Traduction.TradWord("Camion"),
							Traduction.TradWord("Poids net"),
							Traduction.TradWord("Volume misé"),
							this.unitConverter.SetVal(totalWeight),
							this.unitConverter.SetVal(loadedWeight),
							this.unitConverter.SetVal(shippedWeight),
							this.unitConverter.SetVal(remainingWeight)
						});
					}
					else
					{
						summaryText = string.Format("{0} : {1} / {2} ({3} / {4}) : {5} ({6})", new object[]
						{
							this.unitConverter.sLibUnit(),
							Traduction.TradWord("Volume"),
							Traduction.TradWord("Poids net"),
							Traduction.TradWord("Volume misé"),
							this.unitConverter.SetVal(totalWeight),
							this.unitConverter.SetVal(shippedWeight),
							this.unitConverter.SetVal(remainingWeight)
						});
					}
				}
			}
			catch
			{
			}
			// Trim removes the outer whitespace of the joined text, so the result is empty when
			// neither part was built.
			return string.Format("{0}{1}", countText, summaryText).Trim();
		}

		/// <summary>
		/// totalWeight is overwritten, but loaded and shipped weight are only added to, so callers
		/// must pass them in at zero. Shipments returned for a different COM_ID are skipped, and a
		/// shipment counts as loaded when its CAR_ID is neither null nor DBNull.
		/// </summary>
		private void ComputeProjectWeights(int projectId, ref double totalWeight, ref double loadedWeight, ref double shippedWeight)
		{
			totalWeight = PackageEltMgr.GetProjectWeight(projectId);
			foreach (Shipment_Row shipment in Shipment_Factory.GetByComIdWithCarId(projectId))
			{
				if (shipment.COM_ID.ToInt32(0) != projectId)
				{
					continue;
				}
				double weight = shipment.SHP_NET_WGT.ToDouble(0.0);
				shippedWeight += weight;
				if (!shipment.CAR_ID.IsNullOrDbNull())
				{
					loadedWeight += weight;
				}
			}
		}

		/// <summary>
		/// The details are fetched for the current company. Rows for another customer, and rows
		/// whose WS_ID is set, are skipped. Each detail weighs PDS_NET times SHP_DET_QTY; for
		/// example, 12.5 × 4 adds 50 to the shipped weight, and also to the loaded weight when
		/// CAR_ID is present.
		/// </summary>
		private void ComputeCustomerWeights(int customerId, ref double totalWeight, ref double loadedWeight, ref double shippedWeight)
		{
			totalWeight = PackageEltMgr.GetCustomerWeight(customerId);
			foreach (ShipmentDet_Row detail in ShipmentDet_Factory.GetByCliId(CurrentCompany.ID, customerId))
			{
				if (detail.CLI_ID.ToInt32(0) != customerId || !detail.WS_ID.IsNullOrDbNull())
				{
					continue;
				}
				double weight = detail.PDS_NET.ToDouble(0.0) * detail.SHP_DET_QTY.ToInt32(0);
				shippedWeight += weight;
				if (!detail.CAR_ID.IsNullOrDbNull())
				{
					loadedWeight += weight;
				}
			}
		}

		/// <summary>
		/// This follows the same rules as the customer computation, but keyed by MEF_ID and using
		/// the MEF lookup for both the total and the details.
		/// </summary>
		private void ComputeMefWeights(int mefId, ref double totalWeight, ref double loadedWeight, ref double shippedWeight)
		{
			totalWeight = PackageEltMgr.GetMefWeight(mefId);
			foreach (ShipmentDet_Row detail in ShipmentDet_Factory.GetByMefId(CurrentCompany.ID, mefId))
			{
				if (detail.MEF_ID.ToInt32(0) != mefId || !detail.WS_ID.IsNullOrDbNull())
				{
					continue;
				}
				double weight = detail.PDS_NET.ToDouble(0.0) * detail.SHP_DET_QTY.ToInt32(0);
				shippedWeight += weight;
				if (!detail.CAR_ID.IsNullOrDbNull())
				{
					loadedWeight += weight;
				}
			}
		}

		/// <summary>
		/// Only Bar controls in the fill dock site are changed, and nothing happens when the bar
		/// manager has no fill dock site.
		/// </summary>
		private void HideDockTabs()
		{
			if (GetBarManager().FillDockSite != null)
			{
				foreach (Control control in GetBarManager().FillDockSite.Controls)
				{
					if (control is Bar bar)
					{
						bar.AlwaysDisplayDockTab = false;
					}
				}
			}
		}

		/// <summary>
		/// The dock panel hosting pnlTree is looked up through the docking extender. If no dock
		/// properties are found, treeDockPanel stays null and no visibility handler is attached.
		/// </summary>
		private void AttachTreeDockPanel()
		{
			treeDockPanel = null;
			SpDockingExtenderProperties dockProperties = form.spDockingExtender.GetSpDockProperties(form.pnlTree);
			if (dockProperties != null && treeDockPanel == null)
			{
				treeDockPanel = dockProperties.DockPanel;
				treeDockPanel.VisibilityChanged += OnExplorerPanelVisibleChanged;
			}
		}

		private bool IsAnyFlagSet()
		{
			// True when any of packagesLoading, shipmentComponentsLoading, smd or dataLoading is set.
			if (!packagesLoading && !shipmentComponentsLoading && !smd)
			{
				return dataLoading;
			}
			return true;
		}

		/// <summary>
		/// Selected rows not bound to a PackageView_Row are ignored. The method returns true at the
		/// first package whose PKG_CHK is 16, and false for an empty selection or when no package
		/// matches.
		/// </summary>
		private bool ContainsCheckedPackage(DataGridViewSelectedRowCollection rows)
		{
			List<int> list = new List<int>();
			foreach (DataGridViewRow row in rows)
			{
				if (!(row.DataBoundItem is PackageView_Row))
				{
					continue;
				}
				if (((Package_Row)(PackageView_Row)row.DataBoundItem).PKG_CHK.ToInt32(0) == 16)
				{
					return true;
				}
				list.Add(((Package_Row)(PackageView_Row)row.DataBoundItem).PKG_ID.ToInt32(0));
			}
			return false;
		}

		private void RefreshCompositionProgress()
		{
			// The composition progress column follows the Production button. Progress is only
			// pushed when that button is checked and progressMonitorManager exists.
			form.dgvComposition.Columns["SHP_PRD_GRP_CUR_STR"].Visible = form.btnProduction.Checked;
			if (form.btnProduction.Checked && progressMonitorManager != null)
			{
				progressMonitorManager.SetProgress(shipmentDetTable);
			}
			// The parts and assemblies grids are then toggled from the same Production button.
			RefreshProgressColumns();
		}

		/// <summary>
		/// The parts column is only handled when the components view is not NoComp and the column
		/// exists. Its progress uses the current binding source cast to IList. The assemblies
		/// column is left untouched under the MEF filter or the StandAndAssemblyWithComponent view.
		/// </summary>
		private void RefreshProgressColumns()
		{
			if (Param.PackageComponentsView != PackageComponentsView.NoComp && form.dgvParts.Columns.Contains("SHP_PRT_PRD_GRP_CUR_STR"))
			{
				form.dgvParts.Columns["SHP_PRT_PRD_GRP_CUR_STR"].Visible = form.btnProduction.Checked;
				if (form.btnProduction.Checked && progressMonitorManager != null)
				{
					IList list = (IList)GetBindingSource();
					progressMonitorManager.SetProgress(list);
				}
			}
			if (selectedFilter != MainShippingFilter.MefFilter && Param.PackageComponentsView != PackageComponentsView.StandAndAssemblyWithComponent && form.dgvAssemblies.Columns.Contains("SHP_ELE_PRD_GRP_CUR_STR"))
			{
				form.dgvAssemblies.Columns["SHP_ELE_PRD_GRP_CUR_STR"].Visible = form.btnProduction.Checked;
				if (form.btnProduction.Checked && progressMonitorManager != null)
				{
					progressMonitorManager.SetProgress(shipmentAssemblyViewTable);
				}
			}
		}
	}
}
