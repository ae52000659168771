using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Messages;
using ElnoRa.NormeLinGridView;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;


namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
    {
        /// <summary>
        /// Attaches every toolbar, filter, sort and grid handler. Each line has a matching removal
        /// in UnsubscribeEvents, so a handler added here must also be removed there or it stays
        /// attached.
        /// </summary>
        private void SubscribeEvents()
        {
            aqh.Click += butNew_Click;
            aqg.Click += barButtonItemEdit_Click;
            aqi.Click += butRemove_Click;
            aqj.Click += butFind_Click;
            aqd.Click += butNavigateNextCellResult_Click;
            aqe.Click += butNavigateBackCellResult_Click;
            aqt.Click += buttonItemSource_Click;
            aqk.Click += RestoreSelectedCells;
            aqp.Click += ItemExpandAll_Click;
            aqq.Click += ItemCollapseAll_Click;
            btnApplyFilter.PopupClose += ItemApplyFilter_FilterChanged;
            btnApplyFilter.Click += ItemApplyFilter_Click;
            btnApplySort.Click += ItemApplySort_CheckedChanged;
            btnApplySort.PopupClose += ItemApplySort_PreViewCheckedStatus;
            aqf.Click += ButtonItem_AllColumn_Click;
            apy.Click += ButtonItem_NoColumn_Click;

            apx.BeforeDispose += dataGridView_BeforeDispose;
            apx.DragStart += dataGridView_DragStart;
            apx.DataSourceChanged += DataGridViewX_DataSourceChanged;
            apx.CellBeginEdit += dataGridView_CellBeginEdit;
            apx.CellDoubleClick += Grid_CellMouseDoubleClick;
            apx.CellEndEdit += dataGridView_DataError;
            apx.CellEnter += dataGridView_CellEnter;
            apx.CellFormatting += dataGridView_CellFormatting;
            apx.CellMouseEnter += AdvancedDataGridView_CellMouseEnter;
            apx.CellMouseLeave += AdvancedDataGridView_CellMouseLeave;
            apx.CellMouseDown += dataGridView_CellMouseDown;
            apx.CellPainting += DataGridViewX_CellPainting;
            apx.CellParsing += dataGridView_CellParsing;
            apx.CellValidated += Grid_CellValidated;
            apx.CellValidating += dataGridView_CellValidating;
            apx.CellValueChanged += Grid_SearchColumnHeaderCell;
            apx.CellContentClick += dataGridView_CellHandler;
            apx.ColumnAdded += dataGridViewX_ColumnAdded;
            apx.ColumnHeaderMouseClick += DataGridViewX_ColumnHeaderMouseClick;
            apx.ColumnHeaderCellChanged += dataGridViewX_ColumnHeaderTextChanged;
            apx.ColumnRemoved += dataGridViewX_ColumnRemoved;
            apx.ColumnStateChanged += dataGridViewX_ColumnStateChanged;
            apx.CurrentCellChanged += Grid_CurrentCellChanged;
            apx.CurrentCellDirtyStateChanged += dataGridView_CurrentCellDirtyStateChanged;
            apx.EditingControlShowing += advancedDataGridView_DataGridViewEditingControlShowing;
            apx.NewRowNeeded += dataGridView_NewRowNeeded;
            apx.RowEnter += dataGridView_RowEnter;
            apx.RowHeaderMouseDoubleClick += Grid_RowHeaderMouseDoubleClick;
            apx.RowLeave += dataGridView_RowLeave;
            apx.RowsAdded += dataGridView_RowsAdded;
            apx.RowsRemoved += dataGridView_RowsRemoved;
            apx.SelectionChanged += dataGridView_SelectionChanged;
            apx.Sorted += dataGridView_Sorted;
            apx.UserDeletingRow += dataGridView_UserDeletingRow;
            apx.DragDrop += dataGridView_DragDrop;
            apx.DragEnter += dataGridView_DragEnter;
            apx.DragOver += dataGridView_DragOver;
            apx.KeyDown += dataGridView_KeyDown;
            apx.KeyPress += dataGridView_KeyPress;
            apx.MouseClick += dataGridViewX_CellMouseClick;
            apx.MouseDown += dataGridView_MouseDown;
            apx.MouseLeave += dataGridView_MouseLeave;
            apx.MouseMove += dataGridView_MouseMove;
            apx.MouseUp += dataGridView_MouseUp;
            apx.BeforeSuperTooltipShow += dataGridView_BeforeSuperTooltipShow;
            apx.DataError += dataGridViewX_DataError;

            Load += SP_DataGridView_Load;
            aqu.FileOk += FileDialogSaveExcel_FileOk;
        }

        /// <summary>
        /// Mirrors SubscribeEvents line for line. The filter and sort buttons are null-checked
        /// here, unlike the other controls.
        /// </summary>
        private void UnsubscribeEvents()
        {
            aqh.Click -= butNew_Click;
            aqg.Click -= barButtonItemEdit_Click;
            aqi.Click -= butRemove_Click;
            aqj.Click -= butFind_Click;
            aqd.Click -= butNavigateNextCellResult_Click;
            aqe.Click -= butNavigateBackCellResult_Click;
            aqt.Click -= buttonItemSource_Click;
            aqk.Click -= RestoreSelectedCells;
            aqp.Click -= ItemExpandAll_Click;
            aqq.Click -= ItemCollapseAll_Click;

            if (btnApplyFilter != null)
            {
                btnApplyFilter.PopupClose -= ItemApplyFilter_FilterChanged;
                btnApplyFilter.Click -= ItemApplyFilter_Click;
            }

            if (btnApplySort != null)
            {
                btnApplySort.Click -= ItemApplySort_CheckedChanged;
                btnApplySort.PopupClose -= ItemApplySort_PreViewCheckedStatus;
            }

            aqf.Click -= ButtonItem_AllColumn_Click;
            apy.Click -= ButtonItem_NoColumn_Click;

            apx.BeforeDispose -= dataGridView_BeforeDispose;
            apx.DragStart -= dataGridView_DragStart;
            apx.DataSourceChanged -= DataGridViewX_DataSourceChanged;
            apx.CellBeginEdit -= dataGridView_CellBeginEdit;
            apx.CellDoubleClick -= Grid_CellMouseDoubleClick;
            apx.CellEndEdit -= dataGridView_DataError;
            apx.CellEnter -= dataGridView_CellEnter;
            apx.CellMouseEnter -= AdvancedDataGridView_CellMouseEnter;
            apx.CellMouseLeave -= AdvancedDataGridView_CellMouseLeave;
            apx.CellFormatting -= dataGridView_CellFormatting;
            apx.CellMouseDown -= dataGridView_CellMouseDown;
            apx.CellPainting -= DataGridViewX_CellPainting;
            apx.CellParsing -= dataGridView_CellParsing;
            apx.CellValidated -= Grid_CellValidated;
            apx.CellValidating -= dataGridView_CellValidating;
            apx.CellValueChanged -= Grid_SearchColumnHeaderCell;
            apx.CellContentClick -= dataGridView_CellHandler;
            apx.ColumnAdded -= dataGridViewX_ColumnAdded;
            apx.ColumnHeaderMouseClick -= DataGridViewX_ColumnHeaderMouseClick;
            apx.ColumnHeaderCellChanged -= dataGridViewX_ColumnHeaderTextChanged;
            apx.ColumnRemoved -= dataGridViewX_ColumnRemoved;
            apx.ColumnStateChanged -= dataGridViewX_ColumnStateChanged;
            apx.CurrentCellChanged -= Grid_CurrentCellChanged;
            apx.CurrentCellDirtyStateChanged -= dataGridView_CurrentCellDirtyStateChanged;
            apx.EditingControlShowing -= advancedDataGridView_DataGridViewEditingControlShowing;
            apx.NewRowNeeded -= dataGridView_NewRowNeeded;
            apx.RowEnter -= dataGridView_RowEnter;
            apx.RowHeaderMouseDoubleClick -= Grid_RowHeaderMouseDoubleClick;
            apx.RowLeave -= dataGridView_RowLeave;
            apx.RowsAdded -= dataGridView_RowsAdded;
            apx.RowsRemoved -= dataGridView_RowsRemoved;
            apx.SelectionChanged -= dataGridView_SelectionChanged;
            apx.Sorted -= dataGridView_Sorted;
            apx.UserDeletingRow -= dataGridView_UserDeletingRow;
            apx.DragDrop -= dataGridView_DragDrop;
            apx.DragEnter -= dataGridView_DragEnter;
            apx.DragOver -= dataGridView_DragOver;
            apx.KeyDown -= dataGridView_KeyDown;
            apx.KeyPress -= dataGridView_KeyPress;
            apx.MouseClick -= dataGridViewX_CellMouseClick;
            apx.MouseDown -= dataGridView_MouseDown;
            apx.MouseLeave -= dataGridView_MouseLeave;
            apx.MouseMove -= dataGridView_MouseMove;
            apx.MouseUp -= dataGridView_MouseUp;
            apx.BeforeSuperTooltipShow -= dataGridView_BeforeSuperTooltipShow;
            apx.DataError -= dataGridViewX_DataError;

            Load -= SP_DataGridView_Load;
            aqu.FileOk -= FileDialogSaveExcel_FileOk;
        }

        private void DataGridViewX_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right-click on a header makes that column the search column.
            if (e.Button == MouseButtons.Right)
            {
                //Positionnée au dessus du header
                SetColumnRecherche(apx.Columns[e.ColumnIndex]);
                // Anything held in searchResults is cleared and released after the search column changes.
                if (searchResults != null)
                {
                    searchResults.Clear();
                    searchResults = null;
                }
            }
            else
            {
                // The data property name is shown only with a debugger attached and left Ctrl plus
                // left Shift held, read through WPF keyboard state. A column index of 0 shows
                // nothing, and any exception from this is swallowed.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
                    {
                        if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift))
                        {
                            try
                            {
                                if (e.ColumnIndex > 0)
                                    MessageBox.Show(apx.Columns[e.ColumnIndex].DataPropertyName, Message.Copy, SP_Message_Image.Info);
                            }
                            catch { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any handler in cellPainting runs first, for every cell and header. The search icon is then drawn
        /// on top of the default header painting.
        /// </summary>
        private void DataGridViewX_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (cellPainting != null)
                cellPainting.Invoke(this, e);

            // A row index of -1 means a column header cell, and only the search column's header
            // gets the icon.
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == searchColumnIndex)
                {
                    DpiManager dpiManager = DpiManager.GetFrom(e.Graphics);

                    // The 14x14 icon and the 18-unit right margin are scaled for the DPI of the
                    // target Graphics.
                    Size size = dpiManager.Get(new Size(14, 14));
                    Image img = ResourceDataGridView.Search;
                    // The icon is centered vertically and placed so its right edge sits 18 scaled
                    // units inside the cell's right edge. For a cell 30 high at 1x scale, top =
                    // Top + 15 - 7 = Top + 8.
                    Point point = new Point(e.CellBounds.Right - (size.Width + dpiManager.GetX(18)), e.CellBounds.Top + (e.CellBounds.Height / 2) - (size.Height / 2));

                    Rectangle rectangle = new Rectangle(point, size);
                    Size sizeCell = TextRenderer.MeasureText((string)e.FormattedValue, e.CellStyle.Font);


                    int widthText = sizeCell.Width;

                    // The icon is drawn only when the width left after the header text is greater
                    // than the icon width plus margin. For a cell 120 wide with text 80 wide, 40 >
                    // 14 + 18, so it is drawn.
                    if (e.CellBounds.Width - widthText > size.Width + dpiManager.GetX(18))
                        e.Graphics.DrawImage(img, rectangle);
                }
            }
        }

        /// <summary>
        /// The search box caption is kept in line with the search column's header after the columns
        /// are rebuilt.
        /// </summary>
        private void DataGridViewX_DataSourceChanged(object sender, EventArgs e)
        {
            // Guards the column index. A negative IndexColumnRecherche, or one past the new column
            // count, leaves the caption unchanged.
            if (apx.Columns.Count > IndexColumnRecherche)
            {
                if (IndexColumnRecherche >= 0)
                {
                    aqm.Caption = apx.Columns[IndexColumnRecherche].HeaderText;
                    apz.Invalidate();
                }
            }
            // Property-changed listeners are notified even when the caption is not updated.
            OnPropertyChanged(null);
        }
    }
}
