/*
 * Relays the inner dataGridView's events to this control's own On… raisers, so callers subscribe
 * to the control instead of the grid. Most handlers only forward their arguments. A few add
 * behaviour first: current-cell changes raise a row-change notice only when the row has changed,
 * and cell formatting works out each cell's read-only, mandatory or search-hit state, colours it,
 * and passes that state to OnCellFormatting. A right mouse press picks which of the two context
 * menus is attached before the press is forwarded. The handlers share lastCurrentRow,
 * reassigningCurrentCell, searchResults and the new-row property lists.
 */
using Variables = ValvoNia.UI.Variables;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using ElnoRa.Messages;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
	{
		private void dataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			OnRowsAdded(e);
			dataGridView_DataSourceChanged(this, new EventArgs());
		}

		private void Grid_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			OnRowHeaderMouseDoubleClick(e);
		}

		/// <summary>
		/// While reassigningCurrentCell is set, neither event is raised. Otherwise
		/// OnCurrentRowChanged fires only when the grid's CurrentRow differs from lastCurrentRow,
		/// so moving between cells of one row raises just OnCurrentCellChanged.
		/// </summary>
		private void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (!reassigningCurrentCell)
			{
				if (lastCurrentRow != dataGridView.CurrentRow)
				{
					// lastCurrentRow is updated before the event is raised, so a handler that
					// moves the current cell again is compared against the new row.
					lastCurrentRow = dataGridView.CurrentRow;
					OnCurrentRowChanged();
				}
				OnCurrentCellChanged();
			}
		}

		private void AdvancedDataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Raw values appear as tooltips only for users that
				// ValvoNia.Single.Tools.IsUserSelbeRel accepts, and only on inch-unit measure
				// cells.
				if (ValvoNia.Single.Tools.IsUserSelbeRel(ValvoNia.Base.CurrentUser.Login))
				{
					// The exact type comparison leaves out columns derived from
					// SPTextBoxMesureColumn.
					if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Columns[e.ColumnIndex].GetType() == typeof(SPTextBoxMesureColumn))
					{
						SPTextBoxMesureCell sPTextBoxMesureCell = Rows[e.RowIndex].Cells[e.ColumnIndex] as SPTextBoxMesureCell;
						if (sPTextBoxMesureCell != null && sPTextBoxMesureCell.UnitCell == ValvoNia.Base.Enums.Unite.Imperial)
						{
							SPTextBoxMesureCell sPTextBoxMesureCell2 = sPTextBoxMesureCell;
							object value = sPTextBoxMesureCell.Value;
							// A null cell value gives a null tooltip.
							sPTextBoxMesureCell2.ToolTipText = ((value != null) ? value.ToString() : null);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Because the catch swallows any failure in the tooltip step, OnCellMouseEnter is
			// still raised.
			OnCellMouseEnter(e);
		}

		private void AdvancedDataGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			OnCellMouseLeave(e);
		}

		private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			OnCellBeginEdit(e);
		}

		private void dataGridView_DataError(object sender, DataGridViewCellEventArgs e)
		{
			OnCellEndEdit(e);
		}

		private void dataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			OnCellEnter(e);
		}

		private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			OnRowEnter(e);
		}

		private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			OnCellValidating(sender, e);
		}

		private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			OnDataGridViewCellMouseDown(e);
		}

		private void Grid_SearchColumnHeaderCell(object sender, DataGridViewCellEventArgs e)
		{
			// Only the header of column searchColumnIndex updates the caption of tbSearch.
			if (e.ColumnIndex == searchColumnIndex && e.RowIndex == -1)
			{
				// The toolbar is invalidated so it repaints with the new caption.
				tbSearch.Caption = dataGridView.Columns[e.ColumnIndex].HeaderText;
				toolBar.Invalidate();
			}
		}

		private void dataGridView_CellHandler(object sender, DataGridViewCellEventArgs e)
		{
			OnRowStateChanged(e);
		}

		private void Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			OnCellValidated(e);
		}

		private void Grid_CellMouseDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			OnCellDoubleClick(e);
		}

		private void dataGridView_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
			OnRowLeave(e);
		}

		private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			NormeLinGridViewCellDataState normeLinGridViewCellDataState = NormeLinGridViewCellDataState.DataView;
			// Header cells (negative column or row index) are left to the default formatting and
			// raise no CellFormatting event.
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			// Per-cell read-only flags are recomputed only when neither the control nor the column
			// is read-only. The result feeds the colouring test further down.
			if (!ReadOnly && !Columns[e.ColumnIndex].ReadOnly)
			{
				try
				{
					if (Rows[e.RowIndex].DataBoundItem != null)
					{
						// Cells in edit mode and columns with an empty DataPropertyName keep their
						// current flag.
						if (Rows[e.RowIndex].DataBoundItem is IReadOnlyPropertyObject readOnlyPropertyObject && !Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode && !string.IsNullOrEmpty(Columns[e.ColumnIndex].DataPropertyName))
						{
							Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = readOnlyPropertyObject.IsReadOnlyProperty(Columns[e.ColumnIndex].DataPropertyName);
						}
					}
					else if (Rows[e.RowIndex].IsNewRow)
					{
						// newRowReadOnlyList takes precedence: when it is set, the
						// newRowReadOnlyCellState event is not raised. Cells that match no entry
						// keep their flag.
						if (newRowReadOnlyList != null)
						{
							for (int i = 0; i < newRowReadOnlyList.Length; i++)
							{
								if (Columns[e.ColumnIndex].DataPropertyName == newRowReadOnlyList[i])
								{
									Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
									break;
								}
							}
						}
						else if (newRowReadOnlyCellState != null)
						{
							NewRowReadOnlyCellStateEventArgs newRowReadOnlyCellStateEventArgs = new NewRowReadOnlyCellStateEventArgs(Columns[e.ColumnIndex].DataPropertyName);
							OnNewRowReadOnlyCellState(newRowReadOnlyCellStateEventArgs);
							// The flag read back from the arguments is whatever the event handlers
							// left in ReadOnly.
							Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = newRowReadOnlyCellStateEventArgs.ReadOnly;
						}
					}
				}
				catch
				{
					// Any exception during the check leaves the cell read-only.
					Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
				}
			}
			// Image columns are always painted as read-only, even when they are editable.
			if (dataGridView.ReadOnly || dataGridView.Columns[e.ColumnIndex].ReadOnly || dataGridView.Columns[e.ColumnIndex] is SP_ImageColumn || dataGridView.Rows[e.RowIndex].ReadOnly || dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
			{
				// Lightens the renderer's normal row background by 20 luminosity units and keeps
				// the result in readOnlyCellColor.
				HSLColor hSLColor = new HSLColor(((Office2007Renderer)GlobalManager.Renderer).ColorTable.DataGridView.RowNormalBackground.Start);
				hSLColor.Luminosity += 20.0;
				readOnlyCellColor = hSLColor;
				Color rowBackgroundColor = readOnlyCellColor;
				if (AlternateRowColor)
				{
					HSLColor hSLColor2 = new HSLColor(readOnlyCellColor);
					// With alternation on, even-indexed rows (0, 2, 4…) drop back by 20 while odd
					// rows stay lighter.
					if (e.RowIndex % 2 == 0)
					{
						hSLColor2.Luminosity -= 20.0;
					}
					rowBackgroundColor = hSLColor2;
				}
				e.CellStyle.BackColor = rowBackgroundColor;
				normeLinGridViewCellDataState = NormeLinGridViewCellDataState.DataReadOnly;
			}
			else if (EditGrid)
			{
				normeLinGridViewCellDataState = NormeLinGridViewCellDataState.DataEditStandard;
				// Items implementing IMandatoryPropertyObject decide on their own.
				// newRowChampObligatoireList is used only for a new row whose item does not
				// implement that interface.
				if (Rows[e.RowIndex].DataBoundItem is IMandatoryPropertyObject mandatoryPropertyObject)
				{
					if (mandatoryPropertyObject.IsMandatoryField(Columns[e.ColumnIndex].DataPropertyName))
					{
						e.CellStyle.BackColor = Variables.ColorChampObligatoire;
						e.CellStyle.ForeColor = Variables.ColorFontChampObligatoire;
						normeLinGridViewCellDataState = NormeLinGridViewCellDataState.DataEditMandatory;
					}
				}
				else if (Rows[e.RowIndex].IsNewRow && newRowChampObligatoireList != null)
				{
					for (int j = 0; j < newRowChampObligatoireList.Length; j++)
					{
						if (Columns[e.ColumnIndex].DataPropertyName == newRowChampObligatoireList[j])
						{
							e.CellStyle.BackColor = Variables.ColorChampObligatoire;
							e.CellStyle.ForeColor = Variables.ColorFontChampObligatoire;
							normeLinGridViewCellDataState = NormeLinGridViewCellDataState.DataEditMandatory;
							break;
						}
					}
				}
			}
			// A search hit overrides any earlier background with yellow and sets the state to
			// DataFound, whether or not the cell is read-only or mandatory. A mandatory fore
			// colour is kept.
			if (searchResults != null && searchResults.Contains(dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex]))
			{
				e.CellStyle.BackColor = Color.Yellow;
				normeLinGridViewCellDataState = NormeLinGridViewCellDataState.DataFound;
			}
			NormeLinGridViewCellFormattingEventArgs normeLinGridViewCellFormattingEventArgs = new NormeLinGridViewCellFormattingEventArgs(e, normeLinGridViewCellDataState);
			OnCellFormatting(normeLinGridViewCellFormattingEventArgs);
			// On object references, != compares identity, so a different boxed instance holding an
			// equal value is still copied back.
			if (e.Value != normeLinGridViewCellFormattingEventArgs.Value)
			{
				e.Value = normeLinGridViewCellFormattingEventArgs.Value;
			}
		}

		private void dataGridView_DataSourceChanged(object sender, EventArgs e)
		{
		}

		private void advancedDataGridView_DataGridViewEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			OnDataGridViewEditingControlShowing(e);
		}

		private void dataGridView_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			OnDataGridViewCellParsing(e);
		}

		private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			OnCurrentCellDirtyStateChanged();
		}

		private void dataGridView_MouseDown(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hitTestInfo = dataGridView.HitTest(e.X, e.Y);
			// A right press on the top-left corner attaches menuColumns when showColumnContextMenu
			// is set, and detaches the general menu.
			if (e.Button == MouseButtons.Right && hitTestInfo.ColumnIndex == -1 && hitTestInfo.RowIndex == -1 && hitTestInfo.Type == DataGridViewHitTestType.TopLeftHeader)
			{
				if (showColumnContextMenu)
				{
					columnsContextMenuBar.SetContextMenuEx(dataGridView, menuColumns);
				}
				if (contextMenu != null)
				{
					contextMenu.SetContextMenuEx(dataGridView, null);
				}
			}
			else if (e.Button == MouseButtons.Right && (hitTestInfo.RowIndex >= 0 || (hitTestInfo.ColumnIndex == -1 && hitTestInfo.RowIndex == -1 && hitTestInfo.Type != DataGridViewHitTestType.TopLeftHeader)))
			{
				// Right-clicking a cell outside the selection makes it current. Clicking inside
				// the selection keeps it, so the menu acts on the whole selection.
				if (hitTestInfo.RowIndex >= 0 && hitTestInfo.ColumnIndex != -1)
				{
					DataGridViewCell cell = dataGridView.Rows[hitTestInfo.RowIndex].Cells[hitTestInfo.ColumnIndex];
					if (!dataGridView.SelectedCells.Contains(cell))
					{
						dataGridView.CurrentCell = cell;
					}
				}
				if (contextMenu != null)
				{
					// Attaches the item named contextMenuItemName as the grid's menu.
					contextMenu.SetContextMenuEx(dataGridView, contextMenu.Items[contextMenuItemName]);
				}
				if (showColumnContextMenu)
				{
					columnsContextMenuBar.SetContextMenuEx(dataGridView, null);
				}
			}
			else
			{
				// Left or middle presses and right presses on column headers detach both menus.
				if (contextMenu != null)
				{
					contextMenu.SetContextMenuEx(dataGridView, null);
				}
				if (showColumnContextMenu)
				{
					columnsContextMenuBar.SetContextMenuEx(dataGridView, null);
				}
			}
			// Forwarded after the menus are assigned, so handlers see the menu choice already
			// made.
			OnDataGridViewMouseDown(e);
		}
	}
}
