/*
 * Attaches and detaches the control's event handlers, and implements three of them: header clicks,
 * header painting and data-source changes. SubscribeEvents attaches handlers to the toolbar items,
 * the inner dataGridView, the control's own Load event and the Excel save dialog, and
 * UnsubscribeEvents detaches the same set. The two must be paired, because += adds another
 * delegate each time, so a second SubscribeEvents without an UnsubscribeEvents in between makes
 * every handler run twice per event. In the header handlers, a right-click hands the column to
 * SetColumnRecherche, painting draws a search icon in the header at searchColumnIndex, and a
 * data-source change copies the header text at IndexColumnRecherche into the tbSearch caption.
 */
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
        /// Must run before the control first loads, since SP_DataGridView_Load is attached here and
        /// WinForms raises Load before the control is first shown.
        /// </summary>
        private void SubscribeEvents()
        {
            butNew.Click += butNew_Click;
            barButtonItemEdit.Click += barButtonItemEdit_Click;
            butRemove.Click += butRemove_Click;
            butFind.Click += butFind_Click;
            butNavigateNextCellResult.Click += butNavigateNextCellResult_Click;
            butNavigateBackCellResult.Click += butNavigateBackCellResult_Click;
            buttonItemSource.Click += buttonItemSource_Click;
            searchResultCountItem.Click += RestoreSelectedCells;
            itemExpandAll.Click += ItemExpandAll_Click;
            itemCollapseAll.Click += ItemCollapseAll_Click;
            // The filter button has separate handlers for its popup closing and for a direct
            // click, and the sort button below is wired the same way.
            btnApplyFilter.PopupClose += ItemApplyFilter_FilterChanged;
            btnApplyFilter.Click += ItemApplyFilter_Click;
            btnApplySort.Click += ItemApplySort_CheckedChanged;
            btnApplySort.PopupClose += ItemApplySort_PreViewCheckedStatus;
            aqf.Click += ButtonItem_AllColumn_Click;
            apy.Click += ButtonItem_NoColumn_Click;

            dataGridView.BeforeDispose += dataGridView_BeforeDispose;
            dataGridView.DragStart += dataGridView_DragStart;
            dataGridView.DataSourceChanged += DataGridViewX_DataSourceChanged;
            dataGridView.CellBeginEdit += dataGridView_CellBeginEdit;
            dataGridView.CellDoubleClick += Grid_CellMouseDoubleClick;
            dataGridView.CellEndEdit += dataGridView_DataError;
            dataGridView.CellEnter += dataGridView_CellEnter;
            dataGridView.CellFormatting += dataGridView_CellFormatting;
            dataGridView.CellMouseEnter += AdvancedDataGridView_CellMouseEnter;
            dataGridView.CellMouseLeave += AdvancedDataGridView_CellMouseLeave;
            dataGridView.CellMouseDown += dataGridView_CellMouseDown;
            dataGridView.CellPainting += DataGridViewX_CellPainting;
            dataGridView.CellParsing += dataGridView_CellParsing;
            dataGridView.CellValidated += Grid_CellValidated;
            dataGridView.CellValidating += dataGridView_CellValidating;
            dataGridView.CellValueChanged += Grid_SearchColumnHeaderCell;
            dataGridView.CellContentClick += dataGridView_CellHandler;
            dataGridView.ColumnAdded += dataGridViewX_ColumnAdded;
            dataGridView.ColumnHeaderMouseClick += DataGridViewX_ColumnHeaderMouseClick;
            dataGridView.ColumnHeaderCellChanged += dataGridViewX_ColumnHeaderTextChanged;
            dataGridView.ColumnRemoved += dataGridViewX_ColumnRemoved;
            dataGridView.ColumnStateChanged += dataGridViewX_ColumnStateChanged;
            dataGridView.CurrentCellChanged += Grid_CurrentCellChanged;
            dataGridView.CurrentCellDirtyStateChanged += dataGridView_CurrentCellDirtyStateChanged;
            dataGridView.EditingControlShowing += advancedDataGridView_DataGridViewEditingControlShowing;
            dataGridView.NewRowNeeded += dataGridView_NewRowNeeded;
            dataGridView.RowEnter += dataGridView_RowEnter;
            dataGridView.RowHeaderMouseDoubleClick += Grid_RowHeaderMouseDoubleClick;
            dataGridView.RowLeave += dataGridView_RowLeave;
            dataGridView.RowsAdded += dataGridView_RowsAdded;
            dataGridView.RowsRemoved += dataGridView_RowsRemoved;
            dataGridView.SelectionChanged += dataGridView_SelectionChanged;
            dataGridView.Sorted += dataGridView_Sorted;
            dataGridView.UserDeletingRow += dataGridView_UserDeletingRow;
            dataGridView.DragDrop += dataGridView_DragDrop;
            dataGridView.DragEnter += dataGridView_DragEnter;
            dataGridView.DragOver += dataGridView_DragOver;
            dataGridView.KeyDown += dataGridView_KeyDown;
            dataGridView.KeyPress += dataGridView_KeyPress;
            dataGridView.MouseClick += dataGridViewX_CellMouseClick;
            dataGridView.MouseDown += dataGridView_MouseDown;
            dataGridView.MouseLeave += dataGridView_MouseLeave;
            dataGridView.MouseMove += dataGridView_MouseMove;
            dataGridView.MouseUp += dataGridView_MouseUp;
            dataGridView.BeforeSuperTooltipShow += dataGridView_BeforeSuperTooltipShow;
            dataGridView.DataError += dataGridViewX_DataError;

            Load += SP_DataGridView_Load;
            fileDialogSaveExcel.FileOk += FileDialogSaveExcel_FileOk;
        }

        /// <summary>
        /// Detaches each handler attached in SubscribeEvents. Using -= with a handler that is not
        /// attached does nothing, so a repeated call only fails if a member it dereferences is
        /// null.
        /// </summary>
        private void UnsubscribeEvents()
        {
            butNew.Click -= butNew_Click;
            barButtonItemEdit.Click -= barButtonItemEdit_Click;
            butRemove.Click -= butRemove_Click;
            butFind.Click -= butFind_Click;
            butNavigateNextCellResult.Click -= butNavigateNextCellResult_Click;
            butNavigateBackCellResult.Click -= butNavigateBackCellResult_Click;
            buttonItemSource.Click -= buttonItemSource_Click;
            searchResultCountItem.Click -= RestoreSelectedCells;
            itemExpandAll.Click -= ItemExpandAll_Click;
            itemCollapseAll.Click -= ItemCollapseAll_Click;

            // Only the filter and sort buttons are null-checked, so every other member here is
            // dereferenced directly and must still exist when this runs.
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

            dataGridView.BeforeDispose -= dataGridView_BeforeDispose;
            dataGridView.DragStart -= dataGridView_DragStart;
            dataGridView.DataSourceChanged -= DataGridViewX_DataSourceChanged;
            dataGridView.CellBeginEdit -= dataGridView_CellBeginEdit;
            dataGridView.CellDoubleClick -= Grid_CellMouseDoubleClick;
            dataGridView.CellEndEdit -= dataGridView_DataError;
            dataGridView.CellEnter -= dataGridView_CellEnter;
            dataGridView.CellMouseEnter -= AdvancedDataGridView_CellMouseEnter;
            dataGridView.CellMouseLeave -= AdvancedDataGridView_CellMouseLeave;
            dataGridView.CellFormatting -= dataGridView_CellFormatting;
            dataGridView.CellMouseDown -= dataGridView_CellMouseDown;
            dataGridView.CellPainting -= DataGridViewX_CellPainting;
            dataGridView.CellParsing -= dataGridView_CellParsing;
            dataGridView.CellValidated -= Grid_CellValidated;
            dataGridView.CellValidating -= dataGridView_CellValidating;
            dataGridView.CellValueChanged -= Grid_SearchColumnHeaderCell;
            dataGridView.CellContentClick -= dataGridView_CellHandler;
            dataGridView.ColumnAdded -= dataGridViewX_ColumnAdded;
            dataGridView.ColumnHeaderMouseClick -= DataGridViewX_ColumnHeaderMouseClick;
            dataGridView.ColumnHeaderCellChanged -= dataGridViewX_ColumnHeaderTextChanged;
            dataGridView.ColumnRemoved -= dataGridViewX_ColumnRemoved;
            dataGridView.ColumnStateChanged -= dataGridViewX_ColumnStateChanged;
            dataGridView.CurrentCellChanged -= Grid_CurrentCellChanged;
            dataGridView.CurrentCellDirtyStateChanged -= dataGridView_CurrentCellDirtyStateChanged;
            dataGridView.EditingControlShowing -= advancedDataGridView_DataGridViewEditingControlShowing;
            dataGridView.NewRowNeeded -= dataGridView_NewRowNeeded;
            dataGridView.RowEnter -= dataGridView_RowEnter;
            dataGridView.RowHeaderMouseDoubleClick -= Grid_RowHeaderMouseDoubleClick;
            dataGridView.RowLeave -= dataGridView_RowLeave;
            dataGridView.RowsAdded -= dataGridView_RowsAdded;
            dataGridView.RowsRemoved -= dataGridView_RowsRemoved;
            dataGridView.SelectionChanged -= dataGridView_SelectionChanged;
            dataGridView.Sorted -= dataGridView_Sorted;
            dataGridView.UserDeletingRow -= dataGridView_UserDeletingRow;
            dataGridView.DragDrop -= dataGridView_DragDrop;
            dataGridView.DragEnter -= dataGridView_DragEnter;
            dataGridView.DragOver -= dataGridView_DragOver;
            dataGridView.KeyDown -= dataGridView_KeyDown;
            dataGridView.KeyPress -= dataGridView_KeyPress;
            dataGridView.MouseClick -= dataGridViewX_CellMouseClick;
            dataGridView.MouseDown -= dataGridView_MouseDown;
            dataGridView.MouseLeave -= dataGridView_MouseLeave;
            dataGridView.MouseMove -= dataGridView_MouseMove;
            dataGridView.MouseUp -= dataGridView_MouseUp;
            dataGridView.BeforeSuperTooltipShow -= dataGridView_BeforeSuperTooltipShow;
            dataGridView.DataError -= dataGridViewX_DataError;

            // Detaching Load here means a later reload of the control would not run
            // SP_DataGridView_Load unless SubscribeEvents is called again.
            Load -= SP_DataGridView_Load;
            fileDialogSaveExcel.FileOk -= FileDialogSaveExcel_FileOk;
        }

        /// <summary>
        /// A right-click selects the search column and drops any stale results. Other buttons only
        /// have an effect in the debugger-only branch.
        /// </summary>
        private void DataGridViewX_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //Positionnée au dessus du header
                SetColumnRecherche(dataGridView.Columns[e.ColumnIndex]);
                // Anything held in searchResults is cleared and released after the search column changes.
                if (searchResults != null)
                {
                    searchResults.Clear();
                    searchResults = null;
                }
            }
            else
            {
                // Developer aid: with a debugger attached and both left Ctrl and left Shift held,
                // shows the clicked column's DataPropertyName. Key state is read through
                // System.Windows.Input when the handler runs, not taken from the event args.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl))
                    {
                        if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift))
                        {
                            try
                            {
                                // Column 0 shows nothing. Any exception from the column lookup or
                                // the message box is swallowed by the empty catch.
                                if (e.ColumnIndex > 0)
                                    MessageBox.Show(dataGridView.Columns[e.ColumnIndex].DataPropertyName, Message.Copy, SP_Message_Image.Info);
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
            // Subscribers to cellPainting receive this control as the sender, not the inner grid,
            // and get the same event args that the icon code uses afterwards.
            if (cellPainting != null)
                cellPainting.Invoke(this, e);

            // In DataGridView, a row index of -1 is the column header row, so only header cells
            // can get the icon.
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == searchColumnIndex)
                {
                    DpiManager dpiManager = DpiManager.GetFrom(e.Graphics);

                    // The icon is 14x14 with an 18-unit right margin, and both values go through
                    // the DpiManager for this Graphics. Example with both returned unchanged and a
                    // header with Right 200, Top 0, Height 24: x = 200 - (14 + 18) = 168 and y = 0
                    // + 12 - 7 = 5, so the icon is vertically centred.
                    Size size = dpiManager.Get(new Size(14, 14));
                    Image img = ResourceDataGridView.Search;
                    Point point = new Point(e.CellBounds.Right - (size.Width + dpiManager.GetX(18)), e.CellBounds.Top + (e.CellBounds.Height / 2) - (size.Height / 2));

                    Rectangle rectangle = new Rectangle(point, size);
                    // The cast requires the header's formatted value to be a string or null, and
                    // any other type throws here.
                    Size sizeCell = TextRenderer.MeasureText((string)e.FormattedValue, e.CellStyle.Font);


                    int widthText = sizeCell.Width;

                    // Draws only when the width left beside the caption exceeds the icon width
                    // plus margin. Example with unscaled 14 and 18: a cell width of 100 with text
                    // width 60 leaves 40, which is greater than 32, so the icon is drawn. With
                    // text width 70 it leaves 30, so nothing is drawn.
                    if (e.CellBounds.Width - widthText > size.Width + dpiManager.GetX(18))
                        e.Graphics.DrawImage(img, rectangle);
                }
            }
        }

        /// <summary>
        /// Keeps the search box caption in step with the grid's columns after the data source
        /// changes, and then notifies listeners.
        /// </summary>
        private void DataGridViewX_DataSourceChanged(object sender, EventArgs e)
        {
            // Both bounds are checked before indexing. With 5 columns, index 2 updates the
            // caption, while index 5 or -1 leaves it unchanged.
            if (dataGridView.Columns.Count > IndexColumnRecherche)
            {
                if (IndexColumnRecherche >= 0)
                {
                    tbSearch.Caption = dataGridView.Columns[IndexColumnRecherche].HeaderText;
                    // Invalidating the toolbar makes it repaint, so the new caption appears.
                    toolBar.Invalidate();
                }
            }
            // Runs whether or not the caption changed. Passing null follows the
            // INotifyPropertyChanged convention that every property may have changed, if
            // OnPropertyChanged forwards it as the property name.
            OnPropertyChanged(null);
        }
    }
}
