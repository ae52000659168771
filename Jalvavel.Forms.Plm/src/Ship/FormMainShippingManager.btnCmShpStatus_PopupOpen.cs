/*
 * Event handlers for the shipping manager window. The status popup enables each status command
 * from the selected shipment rows, the shipment's lock and its detail count. Tab changes and right
 * clicks on the filter, carriage and shipment grids reload data or refresh panels, and set which
 * control button shows. Closing a linked window triggers a reload suited to that window. The
 * project and customer auto-loading handlers set dataLoading around each load, supply the filtered
 * data source and, once projects finish, restore the selection and start progress and late
 * loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using NormeLin;
using NormeLin.Base.Customer;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
	{
		/// <summary>
		/// flag passes three gates in order: at least one selected row and a current shipment, then
		/// no lock held by another user on that shipment's key, then at least one shipment detail.
		/// Each status item also needs every selected row to qualify; for example, Prepared is
		/// enabled only when every row has SHP_STA_Int 0. The subcontracting copy item ignores
		/// flag. It is enabled from Param.SubContracting and shown only when every selected row has
		/// a SUP_ID, which also holds for an empty selection.
		/// </summary>
		private void btnCmShpStatus_PopupOpen(object sender, PopupOpenEventArgs e)
		{
			bool isLocked = false;
			List<Shipment_Row> AllRows = ((IEnumerable)Form.dgvShipments.SelectedRow).Cast<DataGridViewRow>().Select((DataGridViewRow row) => row.DataBoundItem as Shipment_Row).ToList();
			bool flag = AllRows.Count > 0 && currentShipment != null;
			if (flag)
			{
				// The lock is queried only after the first gate passes, using SHP_ID as text for
				// the "shipment" key.
				isLocked = Lock_Factory.IsTableLockedForKeyByOther("shipment", $"{currentShipment.SHP_ID}");
				flag = !isLocked;
			}
			if (flag)
			{
				((BaseItem)form.btnCmShpStatusChecked).Tooltip = string.Empty;
				form.btnCmShpStatus.Image = null;
				// The tooltip and image are cleared before the detail count runs, so a shipment
				// with no details is disabled without the lock icon.
				flag = ShipmentDet_Factory.GetCountByShpId(currentShipment.SHP_ID.ToInt32(0)) > 0;
			}
			else
			{
				// With no selection or no current shipment, isLocked stays false, so the tooltip
				// and image keep whatever they showed before.
				if (isLocked)
				{
					((BaseItem)form.btnCmShpStatusChecked).Tooltip = Traduction.TradWord("Cet envoi est verrouillé.");
					form.btnCmShpStatus.Image = ShippingGeneralRes.Locked.ToBitmap();
				}
			}
			((BaseItem)form.btnCmShpStatus).Enabled = flag;
			((BaseItem)form.btnCmShpStatusPending).Enabled = flag && AllRows.All((Shipment_Row shpRow) => shpRow.IsPreparedOrChecked());
			((BaseItem)form.btnCmShpStatusPrepared).Enabled = flag && AllRows.All((Shipment_Row shpRow) => shpRow.SHP_STA_Int == 0);
			((BaseItem)form.btnCmShpStatusChecked).Enabled = flag && AllRows.All((Shipment_Row shpRow) => shpRow.IsPendingOrPrepared());
			((BaseItem)form.btnShipmentSubcontractingCopy).Enabled = Param.SubContracting;
			((BaseItem)form.btnShipmentSubcontractingCopy).Visible = AllRows.All((Shipment_Row shpRow) => !shpRow.SUP_ID.IsNullOrDbNull());
		}

		private void Selection_Changed(object sender, EventArgs e)
		{
			BindViewState();
		}

		/// <summary>
		/// The first branch keeps the loaded data. It applies under the customer or Mef filter,
		/// with an element selected on a tab other than the filter tab and a current carriage whose
		/// CAR_STA_Int is 0, and it only refreshes panels and view state. In every other case the
		/// fallback below runs.
		/// </summary>
		private void spTabStrip1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs b)
		{
			bool carriageReleased = false;
			if (selectedFilter == MainShippingFilter.CustomerFilter || selectedFilter == MainShippingFilter.MefFilter)
			{
				bool flag14 = !string.IsNullOrWhiteSpace(form.spTabStrip1.SelectedTab.SelectedElement) && form.spTabStrip1.SelectedTab != form.btnLevelFilter;
				if (flag14)
				{
					bool flag16 = currentCarriage != null && currentCarriage.CAR_STA_Int == 0;
					if (flag16)
					{
						RefreshPanelsVisibility();
						bool flag47 = lateLoadingManager != null && form.spTabStrip1.SelectedTab != form.btnLevelCarriage;
						if (flag47)
						{
							bool flag56 = IsShipmentTabSelected();
							if (flag56)
							{
								SetShipmentsTableState();
							}
						}
						BindViewState();
						// A held lock in soi is cancelled once no shipment is current, so leaving
						// the shipment level does not keep a shipment locked.
						bool flag58 = currentCarriage != null && currentCarriage.CAR_STA_Int == 0 && currentShipment == null && soi.CurrentLock != null;
						if (flag58)
						{
							soi.CancelCurrentLock();
						}
						carriageReleased = true;
					}
				}
			}
			if (!carriageReleased)
			{
				// The reload is skipped only on the composition tab with no current carriage or
				// shipment and the any filter active.
				bool flag19 = form.spTabStrip1.SelectedTab != form.btnLevelComposition || currentCarriage != null || currentShipment != null || selectedFilter != MainShippingFilter.AnyFilter;
				if (flag19)
				{
					OnLoadData(false);
				}
				RefreshPanelsVisibility();
			}
			// The control button is shown for shipments only while filterCarriageId is zero or negative.
			if (b.NewTab == form.btnLevelShipment && filterCarriageId <= 0)
			{
				form.btnControl.Icon = ShippingGeneralRes.ControlShipment;
				((BaseItem)form.btnControl).Visible = true;
			}
			else
			{
				if (b.NewTab == form.btnLevelCarriage)
				{
					form.btnControl.Icon = ShippingGeneralRes.ControlCarriage;
					((BaseItem)form.btnControl).Visible = true;
				}
				else
				{
					((BaseItem)form.btnControl).Visible = false;
				}
			}
			((BaseItem)base.Form.btnShowIncomingCarriage).Visible = b.NewTab == form.btnLevelCarriage;
			// The title is updated last, after data, panels and buttons reflect the new tab.
			UpdateDetailsFormTitle();
		}

		private void spTabStrip1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs b)
		{
			// While the save button is enabled the tab change is cancelled, which keeps unsaved
			// edits on the current tab.
			b.Cancel = ((BaseItem)form.tsBtnSave).Enabled;
		}

		private void FilterGrid_MouseDown(object sender, MouseEventArgs b)
		{
			if (selectedFilterButton != form.btnAnyFilter && b.Button == MouseButtons.Right && form.spTabStrip1.SelectedTab != form.btnLevelFilter)
			{
				// A right click resets to the "any" filter only when neither filterMefId nor filterProjectId holds a
				// positive id.
				if (filterMefId < 0 && filterProjectId < 0)
				{
					OnFilterButton_Click(form.btnAnyFilter, new EventArgs());
				}
			}
		}

		/// <summary>
		/// A right click outside the carriage tab rebuilds the carriage table and reloads, but only
		/// when a carriage element is selected and a filter other than any is active.
		/// </summary>
		private void CarriageGrid_MouseDown(object sender, MouseEventArgs b)
		{
			if (selectedFilterButton != form.btnAnyFilter)
			{
				if (b.Button == MouseButtons.Right && form.spTabStrip1.SelectedTab != form.btnLevelCarriage)
				{
					if (!string.IsNullOrWhiteSpace(form.btnLevelCarriage.SelectedElement))
					{
						GetCarriageTable();
						RefreshPanelsVisibility();
						OnLoadData(false);
					}
				}
			}
		}

		/// <summary>
		/// This works like the carriage handler but does not depend on the active filter.
		/// </summary>
		private void ShipmentGrid_MouseDown(object sender, MouseEventArgs b)
		{
			if (b.Button == MouseButtons.Right)
			{
				if (form.spTabStrip1.SelectedTab != form.btnLevelShipment)
				{
					if (!string.IsNullOrWhiteSpace(form.btnLevelShipment.SelectedElement))
					{
						GetShipmentTable();
						RefreshPanelsVisibility();
						OnLoadData(false);
					}
				}
			}
		}

		private void Form_Closed(object sender, EventArgs e)
		{
			// The refresh depends on which linked window closed. Unsubscribing and clearing functionForm
			// afterwards keeps a disposed window from raising this handler again.
			bool flag = functionForm?.GetType().FullName == "Jalvavel.Forms.Plm.Ship.FormMainPackagingManager";
			// The packaging manager is matched by full type name. Its close resets tables,
			// refilters projects under the any filter when DrawingStatus is on, and reloads with
			// false, while the two planning windows reload with true.
			if (flag)
			{
				ResetTables();
				if (Param.DrawingStatus)
				{
					bool flag2 = selectedFilter == MainShippingFilter.AnyFilter;
					if (flag2)
					{
						FilterProjectsBySelectedState();
					}
				}
				OnLoadData(false);
			}
			else
			{
				bool flag3 = functionForm is FormPlanShippingManager;
				if (flag3)
				{
					OnLoadData(true);
				}
				else
				{
					bool flag4 = functionForm is FormShpPlanningManager;
					if (flag4)
					{
						OnLoadData(true);
					}
				}
			}
			functionForm.SpDisposing -= new EventHandler(Form_Closed);
			functionForm = null;
		}

		/// <summary>
		/// snu is reset before loading starts and set again when the load completes. dataLoading is
		/// raised first so BindViewState sees the load in progress.
		/// </summary>
		private void Manager_BeginLoadingProjects(object sender, BeginLoadDataAutoEventArgs e)
		{
			bool flag5 = snu != null;
			if (flag5)
			{
				snu.Reset();
			}
			dataLoading = true;
			BindViewState();
		}

		private void Manager_LoadingProjects(object sender, LoadingDataAutoEventArgs e)
		{
			Project_Table projectTable = null;
			// A positive filterProjectId restricts the list to that single project. Otherwise syq supplies the
			// full list.
			if (filterProjectId > 0)
			{
				projectTable = Project_Factory.GetById(filterProjectId, (ConnectionFlavorBase)null, false, false);
			}
			else
			{
				projectTable = GetShippingProjects();
			}
			((SortableBindingList<Project_Row>)projectTable).Filter = e.Filter.Value;
			e.DataSource = projectTable;
		}

		/// <summary>
		/// The table and dataLoading are set before the selection is restored and the view is
		/// rebound, so BindViewState sees finished data.
		/// </summary>
		private void ModelTray_ProjectsLoadingAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			shippingProjectTable = e.DataSource as Project_Table;
			dataLoading = false;
			form.bsProject.ResetCurrentItem();
			if (spl != null)
			{
				SelectShipmentInView(spl.Item2);
			}
			BindViewState();
			RefreshProgress(progressMonitorManager.IsInProgress());
			base.Form.dgvProjectFilter.AllowUserToDeleteRows = false;
			if (snu != null)
			{
				snu.Set();
			}
			// Only grid rows bound to a Project_Row are collected, so rows bound to anything else
			// never reach the progress monitor.
			List<Project_Row> list = new List<Project_Row>();
			foreach (DataGridViewRow current in form.dgvProjectFilter.Rows)
			{
				if (current.DataBoundItem is Project_Row)
				{
					list.Add((Project_Row)current.DataBoundItem);
				}
			}
			if (progressMonitorManager != null && list.Count > 0)
			{
				progressMonitorManager.SetProgress((IList)list);
			}
			if (lateLoadingManager != null)
			{
				// Late loading receives the whole loaded table, not only the rows collected from
				// the grid.
				lateLoadingManager.StartLoading((IList)shippingProjectTable);
			}
		}

		private void Manager_BeginLoadingCustomersFilter(object sender, BeginLoadDataAutoEventArgs e)
		{
			// Unlike project loading, this does not touch snu.
			dataLoading = true;
			BindViewState();
		}

		private void Manager_LoadingCustomersFilter(object sender, LoadingDataAutoEventArgs e)
		{
			// Customers are limited to the current company, then filtered like projects.
			Customer_Table dataSource = Customer_Factory.GetByCpyId(CurrentCompany.ID);
			((SortableBindingList<Customer_Row>)dataSource).Filter = e.Filter.Value;
			e.DataSource = dataSource;
		}
	}
}
