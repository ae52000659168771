/*
 * Handles the mouse, drag-and-drop, reload and row-change events of the shipping manager's
 * shipment grid and package-composition grid, and styles the composition grid's cells. A cell
 * click and a selection change both lead to ChooseMillingfaceByView. Dragged rows pass a DragEnter
 * check, then a drop goes to Drop under a Standard lock. The flags snk and snl hold a carriage
 * move until the next add or remove event, and each is cleared once its move has run. Cell
 * formatting applies at most one highlight per cell, in a fixed priority. The length checks come
 * last and use two fonts that are cached in fields across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar.Schedule;

using Jalvavel.Forms;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Data;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Enums;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.Carriage;
using Jalvavel.Processes.Plm;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using Log = ValvoNia.Base.Log;
namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Created lazily by SetCellLimit from the font of the first cell that needs it, then
        /// reused for every later cell, so painting does not allocate a Font each time.
        /// </summary>
        private Font limitBoldFont = null;
        private Font limitRegularFont = null;

        #region Evemts

        #region dgvShipment

        /// <summary>
        /// Clicking a cell and changing the selection both end in the same call, so it can run
        /// twice for a single click that also moves the selection.
        /// </summary>
        void DgvShipmentCellClick(object sender, DataGridViewCellEventArgs e)
        {
            ChooseMillingfaceByView();
        }

        void DgvShipmentSelectionChanged(object sender, EventArgs e)
        {
            ChooseMillingfaceByView();
        }

        void DgvShipmentDragEnter(object sender, DragEventArgs e)
        {
            // A drop is accepted only when currentCarriage is set and the payload carries at least one
            // selected grid row; every other case shows the no-drop cursor.
            if (currentCarriage != null)
            {
                // The type is checked before GetData, so a payload of another type falls through
                // to None.
                if (e.Data.GetDataPresent(typeof(DataGridViewSelectedRowCollection)))
                {
                    DataGridViewSelectedRowCollection rowCollection = e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) as DataGridViewSelectedRowCollection;
                    if (rowCollection != null && rowCollection.Count > 0)
                    {
                        e.Effect = DragDropEffects.All;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                    e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        void DgvShipmentDragDrop(object sender, DragEventArgs e)
        {
            // If TryLock fails, the drop is dropped silently and no rows are processed.
            if (TryLock(LockType.Standard))
            {
                DataGridViewSelectedRowCollection rowCollection = e.Data.GetData(typeof(DataGridViewSelectedRowCollection)) as DataGridViewSelectedRowCollection;

                Drop(rowCollection);
            }
        }

        void ShipmentReloaded(object sender, EventArgs e)
        {
            // Form.Invoke runs ReloadView through the form, so this handler can be raised off the
            // UI thread; the counters are reset only after that call returns.
            Form.Invoke(new Action(ReloadView));

            // -1 cannot be a real count, so all three unfiltered counts read as not yet known
            // after each reload.
            unfilteredPackageCount = -1;
            unfilteredPartCount = -1;
            unfilteredAssemblyCount = -1;
        }

        void DgvShipmentUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            Shipment_Row row = e.Row.DataBoundItem as Shipment_Row;
            if (row != null)
            {
                // Deletion goes ahead only if soj.Add accepts a Modification lock keyed by the
                // row's SHP_ID; if it refuses, Cancel is true and the row stays.
                LockKey key = LockKey.Key(row.SHP_ID.ToString());
                e.Cancel = !soj.Add(key, LockType.Modification);
                return;
            }

            // A row not bound to a Shipment_Row can never be deleted by the user.
            e.Cancel = true;
        }

        #endregion

        #region dgvPackageContent

        void DgvShipmentEndedAdded(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // A pending carriage move runs only when CanMoveToCarriage and snk are both true.
            // GetCarriage runs before MoveToCarriageDrop, and snk is cleared so a later add does
            // not repeat the move.
            if (CanMoveToCarriage())
            {
                if (snk)
                {
                    GetCarriage();
                    MoveToCarriageDrop();
                    snk = false;
                }
            }

            if (CanAddShipment())
            {
                if (shipmentTable != null)
                {
                    // A new shipment is created only when shipmentTable exists but is empty. A null shipmentTable
                    // creates nothing.
                    if (shipmentTable.Count == 0)
                        NewShipment();
                }
            }

            // Runs after every add, whether or not a move or a new shipment happened.
            GotoState();
        }

        /// <summary>
        /// Metodo sempre lanciato dopo aver rimosso le righe del dgv contenuto
        /// </summary>
        void DgvPackageEndedRemoved(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // snl is cleared only when CanMoveFromCarriage also holds; otherwise it stays set and
            // the move is tried again on the next removal.
            if (snl)
            {
                if (CanMoveFromCarriage())
                {
                    MoveFromCarriageDrop();
                    GetPackage();
                    snl = false;
                }
            }
            // The weight label is refreshed after every removal, moved or not.
            SetLabelWeight();
        }

        void DgvPackageCompositionCancelUserDeletingRow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // For each selected assembly row, its sibling SubAssembly rows (same ASS_ID, other
            // SHP_DET_ID) are removed from shipmentDetTable; e.Cancel is never set, so the user
            // deletion itself proceeds.
            foreach (DataGridViewRow item in Form.dgvComposition.SelectedRow)
            {
                if ((item.DataBoundItem is ShipmentDet_Row))
                {
                    ShipmentDet_Row detRow = item.DataBoundItem as ShipmentDet_Row;
                    if (detRow.IsAssembly())
                    {
                        // Example: SHP_DET_ID 12 and ASS_ID 5 give "SHP_DET_ID <> 12 AND ASS_ID =
                        // 5 AND DET_KND = " plus the SubAssembly value; values that fail to
                        // convert become 0, or -1 for the kind.
                        ShipmentDet_Row[] rows = shipmentDetTable.Select("SHP_DET_ID <> " + detRow.SHP_DET_ID.ToInt32(0) + " AND ASS_ID = " + detRow.ASS_ID.ToInt32(0) + " AND DET_KND = " + DetailKind.SubAssembly.ToInt32(-1));
                        for (int i = 0; i < rows.Length; ++i)
                        {
                            ShipmentDet_Row curRow = rows[i];
                            shipmentDetTable.Remove(curRow);
                        }
                    }
                }
            }
        }

        void DgvPackageCompositionDataGridViewCellFormatting(object sender, NormeLinGridViewCellFormattingEventArgs e)
        {
            try
            {
                SP_DataGridView dgv = (SP_DataGridView)sender;

                // While snl is set or the grid is processing, cells keep their default style.
                if (snl || dgv.IsProcessing)
                {
                    return;
                }

                if (dgv.Rows.Count > 0)
                {
                    // A null weight outranks every other rule: the cell turns coral and formatting
                    // stops, in every column.
                    if (dgv.Rows[e.RowIndex].DataBoundItem is IWeightCheckable)
                    {
                        IWeightCheckable Detail = dgv.Rows[e.RowIndex].DataBoundItem as IWeightCheckable;
                        if (null != Detail)
                        {
                            if (Detail.IsWeightNull())
                            {
                                e.CellStyle.BackColor = Color.LightCoral;
                                e.CellStyle.SelectionForeColor = Color.Red;
                                return;
                            }
                        }
                    }

                    // PROPRIETA' ASSEGNATE
                    // I componenti che non hanno proprietà assegnate vengono evidenziati di arancione.
                    // Gli altri componenti vengono riportati nel formato standard.
                    if (dgv.Rows[e.RowIndex].DataBoundItem is IAssPriCheckable)
                    {
                        var AssPriDetail = dgv.Rows[e.RowIndex].DataBoundItem as IAssPriCheckable;

                        if (AssPriDetail != null)
                        {
                            if (AssPriDetail.IsAssembly())
                            {
                                // The orange highlight is suppressed while MefFilter is the
                                // selected filter, so those assemblies fall through to the length
                                // checks.
                                if (!AssPriDetail.HasAssPri() && selectedFilter != MainShippingFilter.MefFilter)
                                {
                                    e.CellStyle.BackColor = Color.DarkOrange;
                                    e.CellStyle.SelectionForeColor = Color.OrangeRed;

                                    return;
                                }
                            }
                        }
                    }


                    // Only these columns get the limit styling, and every other cell keeps its
                    // default font and colour. A missing LENGTH or WIDTH converts to 0, so it is
                    // never over a positive limit.
                    if (dgv.Columns[e.ColumnIndex].Name == CTypeCol.package_content_view.LENGTH_Col)
                    {
                        if (dgv.Rows[e.RowIndex].DataBoundItem is ShipmentDet_Row)
                        {
                            ShipmentDet_Row det = dgv.Rows[e.RowIndex].DataBoundItem as ShipmentDet_Row;
                            SetCellLimit(e, det.LENGTH.ToDouble(0));
                        }
                    }
                    else if (dgv.Columns[e.ColumnIndex].Name == CTypeCol.package_content_view.WIDTH_Col)
                    {
                        if (dgv.Rows[e.RowIndex].DataBoundItem is ShipmentDet_Row)
                        {
                            ShipmentDet_Row det = dgv.Rows[e.RowIndex].DataBoundItem as ShipmentDet_Row;
                            SetCellLimit(e, det.WIDTH.ToDouble(0));
                        }
                    }
                    else if (dgv.Columns[e.ColumnIndex].Name == CTypeCol.package_content_view.PROFILE_LENGTH_Col)
                    {
                        if (dgv.Rows[e.RowIndex].DataBoundItem is ShipmentComponentView_Row)
                        {
                            ShipmentComponentView_Row view = dgv.Rows[e.RowIndex].DataBoundItem as ShipmentComponentView_Row;
                            SetCellLimit(e, view.LENGTH.ToDouble(0));
                        }
                    }
                    // This is a separate if rather than part of the chain above. For the work
                    // order column, the view row's WIDTH is what gets compared.
                    if (dgv.Columns[e.ColumnIndex].Name == CTypeCol.package_content_view.WORK_ORDER_Col)
                    {
                        if (dgv.Rows[e.RowIndex].DataBoundItem is ShipmentComponentView_Row)
                        {
                            ShipmentComponentView_Row row = dgv.Rows[e.RowIndex].DataBoundItem as ShipmentComponentView_Row;
                            SetCellLimit(e, row.WIDTH.ToDouble(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so painting goes on with whatever style
                // was already set on the cell.
                Log.WriteLog(LogEventType.Error, "Evento FormMainShipping - Grid dei componenti non caricato correttamente. " + ex.Message);
            }
        }

        /// <summary>
        /// The value is tested with a strict greater-than. With PackageMaxLength 12000, a value of
        /// 12500 shows bold red, while 12000 shows regular black. Callers pass lengths as well as
        /// widths.
        /// </summary>
        private void SetCellLimit(NormeLinGridViewCellFormattingEventArgs e, double width)
        {
            if (width > Param.PackageMaxLength)
            {
                // Derived from the current cell's font only on first use. A later cell with a
                // different base font still gets this cached font.
                if (limitBoldFont == null)
                    limitBoldFont = new Font(e.CellStyle.Font, FontStyle.Bold);
                e.CellStyle.Font = limitBoldFont;
                e.CellStyle.ForeColor = Color.Red;
                e.CellStyle.SelectionForeColor = Color.Red;
            }
            else
            {
                if (limitRegularFont == null)
                    limitRegularFont = new Font(e.CellStyle.Font, FontStyle.Regular);
                e.CellStyle.Font = limitRegularFont;
                e.CellStyle.ForeColor = Color.Black;
                e.CellStyle.SelectionForeColor = Color.Black;
            }
        }


        #endregion

        #endregion
    }
}
