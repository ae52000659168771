/*
 * Runs the load cycle of the shipping manager form. When the shipment list finishes loading, the
 * table is registered with SpDatabase, its delete and column-change handlers are attached, and a
 * pending or current row is selected. The detail (ShipmentDet) load detaches the previous detail
 * table at its start, supplies the new data source, then reattaches it and restores the selection
 * from ventilationRowArgs when it completes. snw is reset at the start of the detail load and set
 * at its end, which brackets that load. The two GetLastModify overloads each return the latest
 * status date they find, or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageStatus;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageStatus;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentStatus;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
	{
		/// <summary>
		/// Runs when the shipment list load completes; selection, late loading, sort indexes and
		/// the snv signal all follow the table registration.
		/// </summary>
		private void FormMainShippingManager_OnLoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
		{
			// The `as` cast yields null when the source is not a Shipment_Table; registration is
			// then skipped, but the remaining steps still run.
			this.shipmentTable = (e.DataSource as Shipment_Table);
			if (this.shipmentTable != null)
			{
				SpDatabase.Add(this.shipmentTable);
				((Table<Shipment_Row>)this.shipmentTable).OnBeforeDeleteRow += this.ShipmentTable_OnBeforeDeleteRow;
				((Table<Shipment_Row>)this.shipmentTable).RowDataColumnChange += this.ShipmentTable_RowDataColumnChange;
			}
			this.LoadViewStatus();
			// pendingShipmentId is a pending shipment to select after load. It is cleared to -1 so later reloads
			// do not jump back to it.
			if (this.pendingShipmentId > 0)
			{
				this.SelectShipmentRow(this.pendingShipmentId);
				this.pendingShipmentId = -1;
			}
			else
			{
				// With nothing pending, ResetCurrentItem makes controls bound to the binding
				// source re-read the current row.
				this.Form.bsShipmentTable.ResetCurrentItem();
			}
			if (this.lateLoadingManager != null)
			{
				this.lateLoadingManager.StartLoading((IList)this.shipmentTable);
			}
			// dataLoading is true only while a load is running. It is set at load start and cleared here
			// and at the end of the detail load.
			this.dataLoading = false;
			// Sort indexes are recomputed only after dataLoading has been cleared.
			this.SetSortIndexes();
			// snv is set only after selection, late loading and sort indexes are done, so whatever
			// waits on it sees the finished state.
			if (this.snv != null)
			{
				this.snv.Set();
			}
			if (this.spl != null)
			{
				// A non-null spl switches the tab strip to the composition level.
				this.Form.spTabStrip1.SelectedTab = this.Form.btnLevelComposition;
			}
		}

		/// <summary>
		/// Returns the latest status date among the carriage's package, shipment and carriage
		/// statuses, or null for a null row, no statuses at all, or a logged exception.
		/// </summary>
		private DateTime? GetLastModify(Carriage_Row currentCarRow)
		{
			DateTime? result = null;
			try
			{
				if (!(currentCarRow != null))
				{
					return result;
				}
				Shipment_Table byCarId = Shipment_Factory.GetByCarId(currentCarRow.CAR_ID.ToInt32(0), false, false, null);
				ShipmentStatus_Table byCarId2 = ShipmentStatus_Factory.GetByCarId(currentCarRow.CAR_ID.ToInt32(0));
				CarriageStatus_Table byCarId3 = CarriageStatus_Factory.GetByCarId(currentCarRow.CAR_ID.ToInt32(0), null);
				Package_Factory.GetByShpIds(((IEnumerable<Shipment_Row>)byCarId).Select((Shipment_Row selectedShpRow) => selectedShpRow.SHP_ID.ToInt32(0)).ToList<int>());
				PackageStatus_Table packageStatus_Table = PackageStatus_Factory.GetByCarId(currentCarRow.CAR_ID.ToInt32(0));
				if (((Collection<PackageStatus_Row>)packageStatus_Table).Count > 0)
				{
					// Sorting by date descending and taking the first row gives the maximum
					// package status date.
					result = new DateTime?(((PackageStatus_Table)((Collection<PackageStatus_Row>)packageStatus_Table)).OrderByDescending((PackageStatus_Row packageStatusRow) => packageStatusRow.PKS_DAT.ToDateTime(true)).First<PackageStatus_Row>().PKS_DAT.ToDateTime(true));
				}
				if (((Collection<ShipmentStatus_Row>)byCarId2).Count > 0)
				{
					DateTime? dateTime = new DateTime?(((ShipmentStatus_Table)((Collection<ShipmentStatus_Row>)byCarId2)).OrderByDescending((ShipmentStatus_Row shipmentStatusRow) => shipmentStatusRow.SHS_DAT.ToDateTime(true)).First<ShipmentStatus_Row>().SHS_DAT.ToDateTime(true));
					DateTime? dateTime2 = result;
					DateTime? dateTime3 = dateTime2;
					DateTime? dateTime4 = dateTime;
					// The shipment date replaces result when result is still null or earlier. For
					// example, with a package date of 10:00 and a shipment date of 11:00, result
					// becomes 11:00.
					if (!(dateTime3.HasValue & dateTime4.HasValue) || dateTime3.GetValueOrDefault() < dateTime4.GetValueOrDefault())
					{
						result = dateTime;
					}
				}
				if (((Collection<CarriageStatus_Row>)byCarId3).Count > 0)
				{
					DateTime? dateTime5 = new DateTime?(((CarriageStatus_Table)((Collection<CarriageStatus_Row>)byCarId3)).OrderByDescending((CarriageStatus_Row carriageStatusRow) => carriageStatusRow.CAS_DAT.ToDateTime(true)).First<CarriageStatus_Row>().CAS_DAT.ToDateTime(true));
					DateTime? dateTime2 = result;
					DateTime? dateTime3 = dateTime2;
					DateTime? dateTime6 = dateTime5;
					// Same rule for the carriage date: a carriage date of 09:00 would leave an
					// 11:00 result unchanged.
					if (!(dateTime3.HasValue & dateTime6.HasValue) || dateTime3.GetValueOrDefault() < dateTime6.GetValueOrDefault())
					{
						result = dateTime5;
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(LogEventType.Error, ApsLnks.CAUGHT_EXCEPTION + ex.Message, ApsLnks.FORMS, "");
			}
			return result;
		}

		/// <summary>
		/// Returns the later of the shipment status date and the newest package status date for the
		/// given shipments. A caller that already holds a status table can pass it in to avoid a
		/// second fetch.
		/// </summary>
		private DateTime? GetLastModify(List<Shipment_Row> selectedShpRows, ShipmentStatus_Table shipmentStatusTable = null)
		{
			DateTime? result = null;
			try
			{
				// An empty list returns null. A null list throws inside the try, so it is logged
				// and also yields null.
				if (selectedShpRows.Count == 0)
				{
					return result;
				}
				string handle = ApsLnks.WHERE_SHP_ID_IN;
				// One condition fragment is formatted per SHP_ID, and the fragments are joined
				// with the WHERE_SHP_ID_IN text as separator.
				string condition = string.Join(handle, from shpRow in selectedShpRows
				select string.Format(ApsLnks.SP_SHP_ID, shpRow.SHP_ID));
				string condition2 = ApsLnks.AND_SP_ROW_STATE_NOT_DELETED_SHP;
				List<int> bradavanShpId = (from selectedShpRow in selectedShpRows
				select selectedShpRow.SHP_ID.ToInt32(0)).ToList<int>();
				if (shipmentStatusTable == null)
				{
					shipmentStatusTable = ShipmentStatus_Factory.GetByShpIds(bradavanShpId, null);
				}
				// Rows are filtered by the shipment condition together with the not-deleted
				// row-state condition.
				DataRow[] array = ((Table<ShipmentStatus_Row>)shipmentStatusTable).SelectDataRows(condition, condition2);
				if (array.Length != 0)
				{
					// The date of the first matching row is taken as the shipment status date.
					DateTime dateTime = array[0].ToSpRow<ShipmentStatus_Row>().SHS_DAT.ToDateTime(true);
					result = new DateTime?(dateTime);
				}
				Package_Row[] array2 = ((Table<Package_Row>)Package_Factory.GetByShpIds((from selectedRow in selectedShpRows
				select selectedRow.SHP_ID.ToInt32(0)).ToList<int>())).SelectDataRows().ToSpRow<Package_Row>();
				if (array2.Length == 0)
				{
					// With no packages, only the shipment status date, possibly null, is returned.
					return result;
				}
				List<PackageStatus_Row> list = ((PackageStatus_Table)((Table<PackageStatus_Row>)PackageStatus_Factory.GetByPkgIds((from pkgRow in array2
				select pkgRow.PKG_ID.ToInt32(0)).ToList<int>()))).OrderByDescending((PackageStatus_Row packageStatusRow) => packageStatusRow.PKS_DAT.ToDateTime(true)).ToList<PackageStatus_Row>();
				if (list.Count > 0)
				{
					DateTime dateTime = list.First<PackageStatus_Row>().PKS_DAT.ToDateTime(true);
					// The package date wins when there is no shipment date yet or it is later.
					if (!result.HasValue || dateTime > result)
					{
						result = new DateTime?(dateTime);
					}
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(LogEventType.Error, ApsLnks.CAUGHT_EXCEPTION + ex.Message, ApsLnks.FORMS, "");
			}
			return result;
		}

		/// <summary>
		/// Starts the detail load: snw is reset, dataLoading is raised, and the old detail table's
		/// delete handler is detached and the table removed so the replaced table no longer
		/// triggers it.
		/// </summary>
		private void FormMainShippingManager_BeginLoadDataAsync(object sender, BeginLoadDataAutoEventArgs e)
		{
			if (this.snw != null)
			{
				this.snw.Reset();
			}
			this.dataLoading = true;
			if (this.shipmentDetTable != null)
			{
				((Table<ShipmentDet_Row>)this.shipmentDetTable).OnBeforeDeleteRow -= this.ShipmentDetTable_OnBeforeDeleteRow;
				SpDatabase.Remove(this.shipmentDetTable);
			}
			this.SetSortIndexes();
		}

		private void FormMainShippingManager_OnLoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
		{
			// Supplies the detail rows that the auto-load binds to the composition grid.
			e.DataSource = this.GetShipmentDetTable_ShipmentDetGrid();
		}

		private void FormMainShippingManager_OnLoadDataAutoCompletedShipmentDet(object sender, LoadDataAutoCompletedEventArgs e)
		{
			this.shipmentDetTable = (e.DataSource as ShipmentDet_Table);
			if (this.shipmentDetTable != null)
			{
				SpDatabase.Add(this.shipmentDetTable);
				((Table<ShipmentDet_Row>)this.shipmentDetTable).OnBeforeDeleteRow += this.ShipmentDetTable_OnBeforeDeleteRow;
				// Progress is updated only while the production button is checked.
				if (this.Form.btnProduction.Checked && this.progressMonitorManager != null)
				{
					this.progressMonitorManager.SetProgress((IList)this.shipmentDetTable);
				}
			}
			if (this.shipmentDetTable == null)
			{
				// Quantities are recomputed only when no detail table was loaded.
				this.SetShipmentQuantities();
			}
			if (this.Form.dgvComposition.Columns.Contains(ApsLnks.SPQ_MASS))
			{
				// The mass column is hidden whenever the mass field is read-only.
				this.Form.dgvComposition.Columns[ApsLnks.SPQ_MASS].Visible = !this.IsMassFieldReadOnly();
			}
			if (this.ventilationRowArgs != null)
			{
				ShipmentDet_Row shipmentDet_Row = null;
				// Precedence: a Level3 with a positive ID selects by detail ID; otherwise a
				// Contract element selects by ORD_ID, and a ContractTested element selects by
				// OTV_ID.
				if (this.ventilationRowArgs.Level3 != null && this.ventilationRowArgs.Level3.ID > 0)
				{
					shipmentDet_Row = ((Table<ShipmentDet_Row>)this.shipmentDetTable).SelectFirst(ApsLnks.EQUALS_SHP_DET_ID + this.ventilationRowArgs.Level3.ID.ToString());
				}
				else if (this.ventilationRowArgs.ContractElement.Level == Level.Contract)
				{
					shipmentDet_Row = ((Table<ShipmentDet_Row>)this.shipmentDetTable).SelectFirst(ApsLnks.EQUALS_ORD_ID + this.ventilationRowArgs.ContractElement.ID.ToString());
				}
				else if (this.ventilationRowArgs.ContractElement.Level == Level.ContractTested)
				{
					shipmentDet_Row = ((Table<ShipmentDet_Row>)this.shipmentDetTable).SelectFirst(ApsLnks.EQUALS_OTV_ID + this.ventilationRowArgs.ContractElement.ID.ToString());
				}
				if (shipmentDet_Row != null)
				{
					this.SelectShipCompRow(shipmentDet_Row.SHP_DET_ID.ToInt32(0));
				}
				if (this.ventilationRowArgs.Level1 != null)
				{
					// The carriage and shipment level pickers are set by element name after the
					// composition row is chosen.
					this.Form.btnLevelCarriage.SelectedElement = this.ventilationRowArgs.Level1.Name;
				}
				if (this.ventilationRowArgs.Level2 != null)
				{
					this.Form.btnLevelShipment.SelectedElement = this.ventilationRowArgs.Level2.Name;
				}
			}
			// Grid status is saved only after the selection has been restored, so it records the
			// final state.
			this.SaveGridStatus();
			this.dataLoading = false;
			this.SetSortIndexes();
			if (this.snw != null)
			{
				// snw is set last, after the flag is cleared and the sort indexes are rebuilt.
				this.snw.Set();
			}
		}
	}
}
