/*
 * Handles events on the shipping manager's grids: it gates carriage deletion, takes drag and drop
 * of detail rows, edits free products, and locks cells while shipment and composition cells are
 * edited. Carriage selection and carriage deletion check the same two status values. Cell edits
 * share son, soh and som between BeginEdit and EndEdit. BeginEdit records the cell text and takes
 * a lock. EndEdit releases that lock only when the text is unchanged and the lock was newly taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
	public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
	{
		/// <summary>
		/// The first selected carriage with status 4 or 2 raises a warning with OK and Cancel, and
		/// any answer other than OK cancels the whole deletion.
		/// </summary>
		private void DgvCarriages_UserDeletingRows(object sender, System.ComponentModel.CancelEventArgs e)
		{
			foreach (System.Windows.Forms.DataGridViewRow row in form.dgvCarriages.SelectedRow)
			{
				if (row.DataBoundItem != null && row.DataBoundItem is NormeLin.Plm.Ship.Carriage.Carriage_Row carriage)
				{
					if (carriage.CAR_STA_Int == 4 || carriage.CAR_STA_Int == 2)
					{
						e.Cancel = ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(global::aps.aicm(270928)), ValvoNia.Base.Traduction.TradWord(global::aps.aicm(270730)), ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK;
						// Returning here shows the prompt at most once per deletion, however many
						// selected carriages match.
						return;
					}
				}
			}
		}

		private void DgvCarriages_SelectionChanged(object sender, System.EventArgs e)
		{
			// Deletion starts as allowed when any row is selected, and the first carriage with
			// status 4 or 2 turns it off; for example, selecting three rows where the second has
			// status 2 leaves AllowUserToDeleteRows false.
			hasSelectedCarriages = form.dgvCarriages.SelectedRow.Count > 0;
			foreach (System.Windows.Forms.DataGridViewRow row in form.dgvCarriages.SelectedRow)
			{
				if (row.DataBoundItem != null && row.DataBoundItem is NormeLin.Plm.Ship.Carriage.Carriage_Row carriage)
				{
					if (carriage.CAR_STA_Int == 4 || carriage.CAR_STA_Int == 2)
					{
						hasSelectedCarriages = false;
						break;
					}
				}
			}
			form.dgvCarriages.AllowUserToDeleteRows = hasSelectedCarriages;
		}

		private void DetRows_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drops are refused until currentShipment is set, because FreeProduct_Click and the drop handling
			// read from it.
			if (currentShipment != null && e.Data.GetDataPresent(typeof(System.Windows.Forms.DataGridViewSelectedRowCollection)) && e.Data.GetData(typeof(System.Windows.Forms.DataGridViewSelectedRowCollection)) is System.Windows.Forms.DataGridViewSelectedRowCollection rows && rows.Count > 0)
			{
				// KeyState 9 is the left mouse button (1) plus Ctrl (8), so only a single row
				// dragged with Ctrl held is moved; every other drop of one or more rows is a copy.
				if (rows.Count == 1 && e.KeyState == 9)
				{
					e.Effect = DragDropEffects.Move;
				}
				else
				{
					e.Effect = DragDropEffects.Copy;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		private void DetRows_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The drop is processed only when SetLockShip returns false, while the form title is
			// refreshed either way.
			if (!SetLockShip(ValvoNia.Base.Enums.LockType.None))
			{
				ElnoRa.SP_DataGridView grid = GetVisibleDetailGrid();
				System.Windows.Forms.DataGridViewSelectedRowCollection dataGridViewSelectedRowCollection = e.Data.GetData(typeof(System.Windows.Forms.DataGridViewSelectedRowCollection)) as System.Windows.Forms.DataGridViewSelectedRowCollection;
				List<NormeLin.Plm.Ship.Commons.IDetRow> detRows = new List<NormeLin.Plm.Ship.Commons.IDetRow>();
				foreach (System.Windows.Forms.DataGridViewRow item in dataGridViewSelectedRowCollection)
				{
					// A row whose bound item is not an IDetRow is added as null, so the list keeps
					// one entry per dragged row.
					NormeLin.Plm.Ship.Commons.IDetRow detRow = item.DataBoundItem as NormeLin.Plm.Ship.Commons.IDetRow;
					detRows.Add(detRow);
				}
				// The Move or Copy effect chosen in DetRows_DragOver is passed on to AddItems.
				AddItems(detRows, e.Effect, -1);
				// The visible grid is re-filtered and re-sorted afterwards, but only when its
				// BindingSource wraps a SOLVEVAN_Table.
				NormeLin.SOLVEVAN_Table table = ((System.Windows.Forms.BindingSource)grid.DataSource).DataSource as NormeLin.SOLVEVAN_Table;
				if (table != null)
				{
					table.DoFilterAndSort();
				}
			}
			UpdateDetailsFormTitle();
		}

		private void dgvShipments_ClickBtnNew(object sender, System.EventArgs e)
		{
			// An empty shipment row is removed before a new shipment is started.
			RemoveShipmentRowIfEmpty();
			MenuItemShipClick();
		}

		private void FreeProduct_Click(object sender, System.EventArgs e)
		{
			vn scope = default(vn);
			bool mustSave = false;
			try
			{
				// Binding stays suspended while the free-product form runs, and the outer finally
				// resumes it even if loading or the dialog throws.
				base.SuspendBindingNormeLinBase = true;
				scope = new vn();
				scope.frmPartMgr = new FormShippingFreeProductManager(currentShipment.SHP_ID.ToInt32(0), false);
				try
				{
					// Clearing currentShipmentDet first leaves it null unless a matching detail
					// row is found after the dialog closes.
					currentShipmentDet = null;
					scope.frmPartMgr.SetDroits(new ValvoNia.Base.Function() { bCreation = true, bModification = true, bDelete = true });
					scope.frmPartMgr.DisableBtnNextDbInput = true;
					scope.frmPartMgr.Load();
					base.OpenModalManagedForm(scope.frmPartMgr, false);
					if (scope.frmPartMgr.ShippingFreeProductRow != null)
					{
						// A positive weight difference marks the shipment for saving, which
						// happens only after binding has been resumed.
						if (scope.frmPartMgr.WeightDiff > 0.0)
						{
							mustSave = true;
						}
						// The first lookup only tests whether a match exists, and the second picks
						// the row that is updated from the free product.
						if (System.Linq.Enumerable.FirstOrDefault(shipmentDetTable, scope.tfa) != null)
						{
							currentShipmentDet = System.Linq.Enumerable.FirstOrDefault(shipmentDetTable, scope.tfb);
							base.SuspendBindingNormeLinBase = true;
							currentShipmentDet.UpdateFromFreeProduct(scope.frmPartMgr.ShippingFreeProductRow);
						}
					}
				}
				finally
				{
					if (scope.frmPartMgr != null)
					{
						((System.IDisposable)scope.frmPartMgr).Dispose();
					}
				}
			}
			finally
			{
				base.SuspendBindingNormeLinBase = false;
			}
			if (mustSave)
			{
				UpdateShipmentWeights();
				Action_Save();
			}
		}

		private void DgvShipments_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			som = false;
			// Unbound rows and the new-row placeholder are edited without taking a lock.
			if (form.dgvShipments.Rows[e.RowIndex].DataBoundItem != null && !form.dgvShipments.Rows[e.RowIndex].IsNewRow && form.dgvShipments.Rows[e.RowIndex].DataBoundItem is NormeLin.Plm.Ship.Shipment.Shipment_Row shipment)
			{
				// The original text is kept in son, with null and DBNull both stored as an empty
				// string, so CellEndEdit can tell whether the value changed.
				son = ((form.dgvShipments.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || form.dgvShipments.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == System.DBNull.Value) ? string.Empty : form.dgvShipments.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
				NormeLin.Base.Lock.LockKey lockKey = NormeLin.Base.Lock.LockKey.Key(shipment.SHP_ID.ToString());
				soh = new NormeLin.Base.Lock.LockManager(base.Name, global::aps.aicm(274202));
				soh.CanIgnore = false;
				// If the lock for this shipment's key cannot be added, the edit is cancelled.
				if (!soh.Add(lockKey))
				{
					e.Cancel = true;
				}
				else
				{
					// editLockIds holds every lock ID taken by this manager; som marks that the lock was
					// already held from an earlier edit, so CellEndEdit must not release it.
					if (!editLockIds.Contains(soh.CurrentLock.ID))
					{
						editLockIds.Add(soh.CurrentLock.ID);
					}
					else
					{
						som = true;
					}
				}
			}
		}

		private void DgvShipments_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// The lock is released only when the text equals the one saved at BeginEdit and the
			// lock was newly taken, so a changed value keeps the lock held.
			if (form.dgvShipments.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && !som && son == form.dgvShipments.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() && soh != null)
			{
				soh.CancelCurrentLock();
			}
		}

		private void DgvComposition_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
		{
			som = false;
			if (form.dgvComposition.Rows[e.RowIndex].DataBoundItem != null && form.dgvComposition.Rows[e.RowIndex].DataBoundItem is NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row shipmentDet)
			{
				son = ((form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == System.DBNull.Value) ? string.Empty : form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
				// Composition edits lock on the detail row's SHP_DET_ID, following the same steps
				// as DgvShipments_CellBeginEdit.
				NormeLin.Base.Lock.LockKey lockKey = NormeLin.Base.Lock.LockKey.Key(shipmentDet.SHP_DET_ID.ToString());
				soh = new NormeLin.Base.Lock.LockManager(base.Name, global::aps.aicm(273864));
				soh.CanIgnore = false;
				if (!soh.Add(lockKey))
				{
					e.Cancel = true;
				}
				else if (!editLockIds.Contains(soh.CurrentLock.ID))
				{
					editLockIds.Add(soh.CurrentLock.ID);
				}
				else
				{
					som = true;
				}
			}
		}

		private void DgvComposition_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
			{
				int newQty = 0;
				int maxQty = 0;
				string newValue = "";
				newValue = form.dgvComposition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
				if (son == newValue && soh != null)
				{
					// Locks already held from an earlier edit are kept.
					if (!som)
					{
						soh.CancelCurrentLock();
					}
					return;
				}
				HandleShipmentDetailSelectionChanged(form.dgvComposition.Rows[e.RowIndex].DataBoundItem as NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Row);
				newQty = ObjectExtensions.ToInt32(newValue, 0);
				// The quantity is capped at the old value plus GetQuantity(null); for example,
				// with an old value of 5 and GetQuantity returning 3, typing 12 stores 8, and 0 is
				// the fallback for text ToInt32 cannot convert.
				maxQty = ObjectExtensions.ToInt32(son, 0) + GetQuantity(null);
				if (newQty > maxQty)
				{
					newQty = maxQty;
				}
				// The quantity is reset to the pre-edit text before SetCurrentDetailQuantity
				// applies the capped value, and then the assembly and part filters are reapplied.
				currentShipmentDet.SHP_DET_QTY = son;
				SetCurrentDetailQuantity(newQty);
				ApplyAssemblyFilter(null);
				ApplyPartFilter();
			}
		}
	}
}
