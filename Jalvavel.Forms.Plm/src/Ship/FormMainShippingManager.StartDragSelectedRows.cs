/*
 * Handles the shipping manager form's UI events: dragging grid rows, cell clicks, production
 * column toggles, shipment and detail row changes and deletions, filter source changes, and ship
 * explorer tree selections. A tree selection goes from OnShipExplorerNodeSelected to a background
 * worker, whose DoWork runs ApplyTreeSelection on the UI thread through form.Invoke, may wait up
 * to ten seconds on the handles it returns, and then hands the same arguments to
 * OnTreeSelectionCompleted. The customer, project, fab job and subcontractor handlers share
 * filterElement and reload the carriage, shipment and detail tables only when it changes.
 * pendingShipmentId and pendingCarriageId hold ids across tab switches.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Ship;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship;

public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
{
	/// <summary>
	/// Starts a drag only when the sender is an SP_DataGridViewX, at least one row is selected and
	/// CanMoveSelectionToCarriage allows it; the drag data is the grid's SelectedRows collection.
	/// </summary>
	private void StartDragSelectedRows(object sender, EventArgs e)
	{
		if (!(sender is SP_DataGridViewX))
		{
			return;
		}
		SP_DataGridViewX grid = sender as SP_DataGridViewX;
		if (grid != null && grid.SelectedRows.Count > 0 && CanMoveSelectionToCarriage(grid))
		{
			grid.DoDragDrop(grid.SelectedRows, DragDropEffects.All);
		}
	}

	private void OnGridDragOver(object sender, DragEventArgs e)
	{
		// Sets the effect to None on every drag over, so a grid using this handler accepts no
		// drop.
		e.Effect = DragDropEffects.None;
	}

	private void OnGridCellEventSuspended(object sender, DataGridViewCellEventArgs e)
	{
		// The finally block clears SuspendBindingNormeLinBase even if OnDetailGridCellClick
		// throws, so the flag is set only while that call runs.
		try
		{
			base.SuspendBindingNormeLinBase = true;
			OnDetailGridCellClick(sender, e);
		}
		finally
		{
			base.SuspendBindingNormeLinBase = false;
		}
	}

	private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
	{
		// Clicks are forwarded only while the save button is disabled.
		if (!form.tsBtnSave.Enabled)
		{
			SP_DataGridView grid = (SP_DataGridView)sender;
			int columnIndex = e.ColumnIndex;
			// Index of a column found by name; it is null when the grid has no such column.
			int? excludedColumnIndex = grid.Columns[aps.aicm(272431)]?.Index;
			// Example: if the named column has index 3, a click in column 3 is ignored and any
			// other column is forwarded; if the column is missing, every click is forwarded,
			// because the null check overrides the default of 0.
			if (columnIndex != excludedColumnIndex.GetValueOrDefault() || excludedColumnIndex == null)
			{
				OnDetailGridCellClick(sender, e);
			}
		}
	}

	private void OnGridEvent(object sender, EventArgs e)
	{
		// Passes null event args, so OnDetailGridCellClick is reached here with no cell
		// information.
		OnDetailGridCellClick(sender, null);
	}

	private void OnProductionToggledComposition(object sender, EventArgs e)
	{
		// Each production toggle shows one named column of its grid while btnProduction is checked
		// and hides it otherwise; Contains skips grids that lack the column.
		if (form.dgvComposition.Columns.Contains(aps.aicm(272414)))
		{
			form.dgvComposition.Columns[aps.aicm(272414)].Visible = form.btnProduction.Checked;
		}
	}

	private void OnProductionToggledAssemblies(object sender, EventArgs e)
	{
		if (form.dgvAssemblies.Columns.Contains(aps.aicm(272535)))
		{
			form.dgvAssemblies.Columns[aps.aicm(272535)].Visible = form.btnProduction.Checked;
		}
	}

	private void OnProductionToggledParts(object sender, EventArgs e)
	{
		if (form.dgvParts.Columns.Contains(aps.aicm(272615)))
		{
			form.dgvParts.Columns[aps.aicm(272615)].Visible = form.btnProduction.Checked;
		}
	}

	/// <summary>
	/// Checks the panels in the order parts, assemblies, packages, bars, so the first visible one
	/// wins; returns null when none is visible.
	/// </summary>
	private SP_DataGridView GetVisibleDetailGrid()
	{
		if (form.pnlParts.Visible)
		{
			return form.dgvParts;
		}
		if (form.pnlAssemblies.Visible)
		{
			return form.dgvAssemblies;
		}
		if (form.pnlPackages.Visible)
		{
			return form.dgvPackages;
		}
		if (form.pnlBars.Visible)
		{
			return form.dgvBars;
		}
		return null;
	}

	private void OnShipmentColumnChanged(object sender, DataColumnChangeEventArgs e)
	{
		// The column name is upper-cased before the compare, so the match ignores its case;
		// changes to any other column do nothing.
		if (e.Column.ColumnName.ToUpperInvariant() == aps.aicm(272627))
		{
			SetControlButtonsState();
		}
	}

	private void OnShipmentRowDeleting(object sender, SPDeleteRowEventArgs e)
	{
		// With the detail grid allowed, the deleted shipment goes to OnMovedLiveToCarriage only if
		// LockingShipping succeeds; otherwise, when the status allows, its detail lines are passed
		// to GetShipmentDet.
		if (e.Row is NormeLin.Plm.Ship.Shipment.Shipment_Row)
		{
			NormeLin.Plm.Ship.Shipment.Shipment_Row shipment_Row = e.Row as NormeLin.Plm.Ship.Shipment.Shipment_Row;
			if (IsDetailGridAllowed())
			{
				if (LockingShipping())
				{
					OnMovedLiveToCarriage(shipment_Row);
				}
			}
			else if (IsStatusAllowed())
			{
				// Falls back to 0 when SHP_ID does not convert.
				int value = shipment_Row.SHP_ID.ToInt32(0);
				// The cached shipmentDetTable is rebuilt when it has no lines for this shipment, so lines added
				// since it was built are not missed.
				if (shipmentDetTable == null || shipmentDetTable.GetByShpId(value).Length == 0)
				{
					shipmentDetTable = GetShipmentDetails();
				}
				GetShipmentDet(shipment_Row, shipmentDetTable.GetByShpId(value));
			}
		}
	}

	private void OnShipmentDetColumnChanged(object sender, DataColumnChangeEventArgs e)
	{
		// Same case-insensitive match as for shipments, but this column also refreshes the
		// composition table state.
		if (e.Column.ColumnName.ToUpperInvariant() == aps.aicm(272597))
		{
			SetControlButtonsState();
			SetCompositionTableState();
		}
	}

	private void OnShipmentDetRowDeleting(object sender, SPDeleteRowEventArgs e)
	{
		if (IsStatusAllowed() && e.Row is NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row row)
		{
			// If SetLockShip fails, nothing is done and the deletion is not cancelled.
			if (SetLockShip())
			{
				try
				{
					// The single deleted line is passed as a one-element array together with
					// currentShipment.
					GetShipmentDet(currentShipment, new NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row[] { row });
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					// Any failure prints its message to the console and cancels the deletion, so
					// the row stays.
					e.Cancel = true;
				}
			}
		}
	}

	private void OnCustomerChanged(object sender, EventArgs e)
	{
		// Snapshot of the filter before the change, compared below to decide whether to reload.
		Element element = filterElement.Clone();
		int value = -1;
		// value stays -1 when Current is not a customer row or CLI_ID does not convert, and the
		// filter is then set to an empty name with id -1.
		if (form.bsCustomer.Current is NormeLin.Base.Customer.Customer_Row customer_Row && (value = customer_Row.CLI_ID.ToInt32(-1)) != -1)
		{
			string text = customer_Row.CLI_NAM.ToString();
			filterElement.Set(text, value);
			form.btnLevelFilter.SelectedElement = text;
		}
		else
		{
			filterElement.Set("", value);
			form.btnLevelFilter.SelectedElement = "";
		}
		// Reloads only when the filter differs from the snapshot; customer and project changes
		// also clear the shipment and composition tab selections, while fab job and subcontractor
		// changes do not.
		if (element != filterElement)
		{
			BgwStateString_work();
			form.btnLevelShipment.SelectedElement = "";
			form.btnLevelComposition.SelectedElement = "";
			GetCarriageTable();
			GetShipmentTable();
			GetShipmentDetTable();
		}
	}

	private void OnProjectChanged(object sender, EventArgs e)
	{
		// While dataLoading is set, project changes are ignored, so the filter is left as it was.
		if (!dataLoading)
		{
			Element element = filterElement.Clone();
			int value = -1;
			if (form.bsProject.Current is NormeLin.Base.Project.Project_Row project_Row && (value = project_Row.COM_ID.ToInt32(-1)) != -1)
			{
				string text = project_Row.COM_NAM.ToString();
				filterElement.Set(text, value);
				form.btnLevelFilter.SelectedElement = text;
			}
			else
			{
				filterElement.Set("", value);
				form.btnLevelFilter.SelectedElement = "";
			}
			if (element != filterElement)
			{
				BgwStateString_work();
				form.btnLevelShipment.SelectedElement = "";
				form.btnLevelComposition.SelectedElement = "";
				GetCarriageTable();
				GetShipmentTable();
				GetShipmentDetTable();
			}
		}
	}

	private void OnFabJobChanged(object sender, EventArgs e)
	{
		if (!dataLoading)
		{
			// Same steps as the project handler, without clearing the shipment and composition tab
			// selections.
			Element element = filterElement.Clone();
			int value = -1;
			if (form.bsFabJobTable.Current is NormeLin.Plm.Fabjob.Fabjob_Row fabjob_Row && (value = fabjob_Row.MEF_ID.ToInt32(-1)) != -1)
			{
				string text = fabjob_Row.MEF_NAM.ToString();
				filterElement.Set(text, value);
				form.btnLevelFilter.SelectedElement = text;
			}
			else
			{
				filterElement.Set("", value);
				form.btnLevelFilter.SelectedElement = "";
			}
			if (element != filterElement)
			{
				BgwStateString_work();
				GetCarriageTable();
				GetShipmentTable();
				GetShipmentDetTable();
			}
		}
	}

	private void OnSubcontractorChanged(object sender, EventArgs e)
	{
		if (!dataLoading)
		{
			Element element = filterElement.Clone();
			int value = -1;
			if (form.bsSubcontractorTable.Current is NormeLin.Base.Supplier.Supplier_Row supplier_Row && (value = supplier_Row.SUP_ID.ToInt32(-1)) != -1)
			{
				string text = supplier_Row.SUP_NAM.ToString();
				filterElement.Set(text, value);
				form.btnLevelFilter.SelectedElement = text;
			}
			else
			{
				filterElement.Set("", value);
				form.btnLevelFilter.SelectedElement = "";
			}
			if (element != filterElement)
			{
				BgwStateString_work();
				GetCarriageTable();
				GetShipmentTable();
				GetShipmentDetTable();
			}
		}
	}

	private void OnCarriageChanged(object sender, EventArgs e)
	{
		// Selection changes raised while the grid is processing are ignored.
		if (!form.dgvCarriages.IsProcessing)
		{
			HandleCarriageSelectionChanged(form.bsCarriageTable.Current as NormeLin.Plm.Ship.Carriage.Carriage_Row);
		}
	}

	private void OnShipmentChanged(object sender, EventArgs e)
	{
		if (!form.dgvShipments.IsProcessing)
		{
			HandleShipmentSelectionChanged(form.bsShipmentTable.Current as NormeLin.Plm.Ship.Shipment.Shipment_Row);
		}
	}

	private void OnShipmentDetChanged(object sender, EventArgs e)
	{
		if (!form.dgvComposition.IsProcessing)
		{
			HandleShipmentDetailSelectionChanged(form.bsShipmentDetTable.Current as NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row);
		}
		// The title is updated even when the grid is processing.
		UpdateDetailsFormTitle();
	}

	private void OnTreeSelectionDoWork(object sender, DoWorkEventArgs e)
	{
		NodeShipExplorerEventArgs nodeShipExplorerEventArgs = e.Argument as NodeShipExplorerEventArgs;
		// Invoke blocks the worker until ApplyTreeSelection has finished on the UI thread.
		object obj = form.Invoke(new Func<NodeShipExplorerEventArgs, WaitHandle[]>(ApplyTreeSelection), nodeShipExplorerEventArgs);
		if (obj != null && obj is WaitHandle[])
		{
			// Waits at most 10000 ms; the wait's outcome is not checked, so after a timeout the
			// worker carries on.
			WaitHandle.WaitAll(obj as WaitHandle[], 10000);
		}
		e.Result = nodeShipExplorerEventArgs;
	}

	private void OnTreeSelectionCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		NodeShipExplorerEventArgs nodeShipExplorerEventArgs = e.Result as NodeShipExplorerEventArgs;
		// A shipment node either loads that shipment on the shipment tab right away or stores its
		// id in pendingShipmentId and switches tabs, leaving the load to the tab change.
		if (nodeShipExplorerEventArgs.TypeData == TvShipDataType.Shipment)
		{
			if (form.spTabStrip1.SelectedTab == form.btnLevelShipment)
			{
				SelectShipment(nodeShipExplorerEventArgs.ShpId);
			}
			else
			{
				pendingShipmentId = nodeShipExplorerEventArgs.ShpId;
				form.spTabStrip1.SelectedTab = form.btnLevelShipment;
			}
		}
		// A double click on a carriage node reloads the shipment table; if the composition tab is
		// not selected it is selected and the method returns without calling OnLoadData.
		if (nodeShipExplorerEventArgs.DoubleClick)
		{
			if (nodeShipExplorerEventArgs.TypeData == TvShipDataType.Carriage)
			{
				GetShipmentTable();
			}
			if (form.spTabStrip1.SelectedTab != form.btnLevelComposition)
			{
				form.spTabStrip1.SelectedTab = form.btnLevelComposition;
				return;
			}
			OnLoadData();
		}
	}

	/// <summary>
	/// Runs on the UI thread. Returns handles only when a shipment node needs its carriage loaded
	/// first (pendingCarriageId &gt; 0); every other path returns null, so the worker does not wait.
	/// </summary>
	private WaitHandle[] ApplyTreeSelection(NodeShipExplorerEventArgs args)
	{
		// filterChanged records whether the node's filter id differed from the current filter and
		// was applied.
		bool filterChanged = false;
		bool hasFilter = selectedFilter != MainShippingFilter.AnyFilter;
		// spb and spc are reset on every call and set only for site or subcontractor nodes, so an
		// earlier id does not carry over.
		spb = 0;
		spc = 0;
		if (hasFilter && filterElement.ID != args.FilterId)
		{
			SelectShipmentInView(args.FilterId);
			filterChanged = true;
		}
		if (args.TypeData == TvShipDataType.Carriage)
		{
			if (currentCarriage == null || currentCarriage.CAR_ID.ToInt32(0) != args.CarId)
			{
				// If SelectCarriage returns false while another tab is shown, the carriage is
				// fetched by id and handed straight to the selection handler.
				if (!SelectCarriage(args.CarId) && form.spTabStrip1.SelectedTab != form.btnLevelCarriage)
				{
					HandleCarriageSelectionChanged(NormeLin.Plm.Ship.Carriage.Carriage_Factory.GetById(args.CarId).GetFirst());
				}
				if (form.spTabStrip1.SelectedTab != form.btnLevelCarriage)
				{
					OnLoadData();
				}
			}
		}
		else if (args.TypeData == TvShipDataType.Site)
		{
			spb = args.SiteId;
			OnLoadData();
		}
		else if (args.TypeData == TvShipDataType.Subcontractor)
		{
			spc = args.SupId;
			OnLoadData();
		}
		else if (args.TypeData == TvShipDataType.Shipment)
		{
			if (currentShipment == null || currentShipment.SHP_ID.ToInt32(-1) != args.ShpId)
			{
				// When the shipment's carriage is not the current one, switching to the carriage
				// tab loads it; pendingCarriageId records the carriage id for that pending load.
				if (form.spTabStrip1.SelectedTab != form.btnLevelCarriage && (currentCarriage == null || currentCarriage.CAR_ID.ToInt32(0) != args.CarId))
				{
					pendingCarriageId = args.CarId;
					form.spTabStrip1.SelectedTab = form.btnLevelCarriage;
				}
				else if (!SelectCarriage(args.CarId))
				{
					pendingCarriageId = args.CarId;
					OnLoadData();
				}
				// pendingCarriageId may also hold a value left from an earlier call; any positive
				// value makes the worker wait.
				if (pendingCarriageId > 0)
				{
					if (snt == null)
					{
						// The event is created once, unsignalled, and reused, so the worker blocks
						// until it is set or the timeout passes.
						snt = new ManualResetEvent(initialState: false);
					}
					return new WaitHandle[1] { snt };
				}
				return null;
			}
			// The shipment is already current, so only the shipment tab is selected.
			if (form.spTabStrip1.SelectedTab != form.btnLevelShipment)
			{
				form.spTabStrip1.SelectedTab = form.btnLevelShipment;
			}
		}
		else
		{
			// Other node types: a MefWsNode always reloads, while a filter node reloads on the
			// composition tab only if the filter changed, and always reloads on the shipment tab.
			if (form.shipExplorer.SelectedNode is MefWsNode)
			{
				OnLoadData();
				return null;
			}
			if (form.shipExplorer.SelectedNode is IFilterNode)
			{
				if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
				{
					if (filterChanged)
					{
						OnLoadData();
					}
					ShowCurrentFilter();
				}
				else if (IsShipmentTabSelected())
				{
					OnLoadData();
				}
			}
		}
		return null;
	}

	private void OnShipExplorerNodeSelected(object sender, NodeShipExplorerEventArgs e)
	{
		// A new selection is dropped, not queued, while the worker is busy, while the mainLoaderThread thread
		// is alive, or while ventilationRowArgs is set, so two selections are never applied at once.
		if (!form.bgwTreeSelection.IsBusy && (mainLoaderThread == null || !mainLoaderThread.IsAlive) && !IsAnyFlagSet() && ventilationRowArgs == null)
		{
			// A selection is also dropped while IsAnyFlagSet returns true.
			form.bgwTreeSelection.RunWorkerAsync(e);
		}
	}

	private void OnOptionChecked(object sender, EventArgs e)
	{
		// Both option handlers record the new state before refreshing the shipping button.
		optionChecked = true;
		RefreshShippingToolStripButton();
	}

	private void OnOptionUnchecked(object sender, EventArgs e)
	{
		optionChecked = false;
		RefreshShippingToolStripButton();
	}

	private void OnExplorerPanelVisibleChanged(object sender, EventArgs e)
	{
		// Showing the panel loads live shipments unless a load is already running; hiding it
		// cancels a running load.
		if (treeDockPanel.Visible)
		{
			if (!form.shipExplorer.IsLoading)
			{
				LoadDataLiveShipments();
			}
		}
		else if (form.shipExplorer.IsLoading)
		{
			form.shipExplorer.CancelLoading();
		}
	}
}
