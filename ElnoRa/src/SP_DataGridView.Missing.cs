using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa
{
    /// <summary>
    /// The members of SP_DataGridView that the other pieces and the screens use and no piece holds.
    /// Properties are written on the fields and the setters (SetEditMode, SetCanEditGrid, ...) the
    /// pieces hold; routines whose body did not come with the commit throw NotSupportedException.
    /// </summary>
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
    {
        /// <summary>
        /// Lets OnCellFormatting colour the cells (the flag allowCellFormattingOnSort it reads); a CellFormatting handler may still turn it off
        /// for one cell (e.AllowCellFormattingOnSort). 011's handling screen turns it on.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowCellFormattingOnSort
        {
            get { return allowCellFormattingOnSort; }
            set { allowCellFormattingOnSort = value; }
        }

        // Stored values of the designer properties that no field of the pieces holds.
        private bool allowUserToAddRows = true;

        private bool enableButtonNewInBar = true;

        private bool stringAlphaNumeric;

        /// <summary>
        /// Set by 053's bundle-tracking designer (FormBundleTracking) on its grids; no piece shows what it acts on: held.
        /// </summary>
        [DefaultValue(false)]
        public bool ForcedFirstColumn { get; set; }

        /// <summary>
        /// True while the bound list is processing (between its ProcessStarting and ProcessEnded, which this grid follows
        /// in sourceProcessing).
        /// </summary>
        public bool IsProcessing => sourceProcessing;

        /// <summary>
        /// True while the grid's automatic load (BeginLoadDataAuto/LoadingDataAuto on its worker backgroundWorker) runs.
        /// </summary>
        public bool IsBusy => backgroundWorker.IsBusy;

        public SP_DataGridView()
        {
            InitializeComponent();
            dpi = DpiManager.GetDefault();
            rowTemplate = dataGridView.RowTemplate;
            rowTemplateHeight = DefaultRowTemplateHeight;
            rowHeadersWidth = DefaultRowHeaderWidth;
            columnHeadersHeight = DefaultColumnHeadersHeight;
            currentFilter = new FilterValue();
            currentVirtualFilter = new FilterValue();
            // No search column and no search result yet.
            searchColumnIndex = -1;
            searchResultIndex = -1;
            // The saved configuration loads itself on Load unless ManualConfigMode is set.
            loadConfigOnLoad = true;
            // The column menu (one checked item per column, see dataGridViewX_ColumnAdded) and the
            // header context menu that shows it.
            menuColumns = new ButtonItem("menuColumns");
            columnsContextMenuBar = new ContextMenuBar();
            columnsContextMenuBar.Items.Add(menuColumns);
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            SubscribeEvents();
        }

        #region Properties

        /// <summary>The table shown, kept in the field the pieces declare (the designers of 116's storage screen set it).</summary>
        [Browsable(false)]
        public System.Data.DataTable DataTable
        {
            get { return dataTable; }
            set { dataTable = value; }
        }

        [Browsable(false)]
        public int IndexColumnRecherche
        {
            get { return searchColumnIndex; }
            set { SetColumnRecherche(value); }
        }

        public bool EditGrid
        {
            get { return editMode; }
            set { SetEditMode(value); }
        }

        public bool CanEditGrid
        {
            get { return canEditGrid; }
            set { SetCanEditGrid(value); }
        }

        public bool CanShowToolBar
        {
            get { return canShowToolBar; }
            set { SetCanShowToolBar(value); }
        }

        public bool ReadOnly
        {
            get { return dataGridView.ReadOnly; }
            set { dataGridView.ReadOnly = value; }
        }

        [Browsable(false)]
        public DataGridViewRow CurrentRow
        {
            get { return dataGridView.CurrentRow; }
        }

        [Browsable(false)]
        public DataGridViewCell CurrentCell
        {
            get { return dataGridView.CurrentCell; }
            set { dataGridView.CurrentCell = value; }
        }

        [Browsable(false)]
        public Control EditingControl
        {
            get { return dataGridView.EditingControl; }
        }

        [Browsable(false)]
        public int FirstDisplayedScrollingRowIndex
        {
            get { return dataGridView.FirstDisplayedScrollingRowIndex; }
            set { dataGridView.FirstDisplayedScrollingRowIndex = value; }
        }

        [Browsable(false)]
        public DataGridViewSelectedRowCollection SelectedRows
        {
            get { return dataGridView.SelectedRows; }
        }

        [Browsable(false)]
        public DataGridViewSelectedRowCollection SelectedRow
        {
            get { return dataGridView.SelectedRows; }
        }

        // Another version's name that 112's material-equality screen reads: the inner grid's selected cells.
        [Browsable(false)]
        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return dataGridView.SelectedCells; }
        }

        [Browsable(false)]
        public Function Function
        {
            get { return function; }
            set { function = value; }
        }

        public bool EnableWaitAnim
        {
            get { return dataGridView.EnableWaitAnim; }
            set { dataGridView.EnableWaitAnim = value; }
        }

        /// <summary>
        /// Outside edit mode the grid takes this value; SetEditMode forces single selection while
        /// editing and gives it back on leaving.
        /// </summary>
        public bool MultiSelect
        {
            get { return multiSelect; }
            set
            {
                multiSelect = value;
                if (!editMode)
                    dataGridView.MultiSelect = value;
            }
        }

        public Color BackgroundColor
        {
            get { return dataGridView.BackgroundColor; }
            set { dataGridView.BackgroundColor = value; }
        }

        /// <summary>
        /// Whether the new row may be shown; SetEditMode shows it only in edit mode.
        /// </summary>
        public bool AllowUserToAddRows
        {
            get { return allowUserToAddRows; }
            set
            {
                allowUserToAddRows = value;
                dataGridView.AllowUserToAddRows = value && editMode;
            }
        }

        public bool AllowUserToDeleteRows
        {
            get { return dataGridView.AllowUserToDeleteRows; }
            set { dataGridView.AllowUserToDeleteRows = value; }
        }

        // The inner grid's header visual styles, which 053's plate nesting manager (.UpdateWsAgi) switches off while it edits the cuttings
        public bool EnableHeadersVisualStyles
        {
            get { return dataGridView.EnableHeadersVisualStyles; }
            set { dataGridView.EnableHeadersVisualStyles = value; }
        }

        public bool ShowColumnContextMenu
        {
            get { return showColumnContextMenu; }
            set { showColumnContextMenu = value; }
        }

        public bool AllowExpandButtons
        {
            get { return allowExpandButtons; }
            set
            {
                allowExpandButtons = value;
                UpdateNodeContainerVisibility();
            }
        }

        public bool AllowUserToChangeEditGrid
        {
            get { return allowUserToChangeEditGrid; }
            set { allowUserToChangeEditGrid = value; }
        }

        public bool EnableButtonSupprInBar
        {
            get { return enableButtonSupprInBar; }
            set { enableButtonSupprInBar = value; }
        }

        public bool EnableButtonNewInBar
        {
            get { return enableButtonNewInBar; }
            set { enableButtonNewInBar = value; }
        }

        /// <summary>
        /// Strings of the bound sortable list compare in alphanumeric order ("A2" before "A10").
        /// </summary>
        public bool StringAlphaNumeric
        {
            get { return stringAlphaNumeric; }
            set
            {
                stringAlphaNumeric = value;
                if (sourceSortableList != null)
                    sourceSortableList.StringAlphaNumeric = value;
            }
        }

        /// <summary>
        /// The container the saved configuration is named after, in place of the grid's own parent.
        /// </summary>
        [Browsable(false)]
        public Control OverridedParent
        {
            get { return overridedParent; }
            set { overridedParent = value; }
        }

        /// <summary>
        /// When set, the saved configuration is not loaded on Load; the screen calls ManualConfig.
        /// </summary>
        public bool ManualConfigMode
        {
            get { return !loadConfigOnLoad; }
            set { loadConfigOnLoad = !value; }
        }

        public ContextMenuBar SP_ContextMenuBar
        {
            get { return contextMenu; }
            set { SetContextMenuBar(value); }
        }

        public string SP_ContextMenuName
        {
            get { return contextMenuItemName; }
            set { SetContextMenuItemName(value); }
        }

        #endregion

        /// <summary>
        /// Takes the sortable list of the new source and gives it the alphanumeric option.
        /// </summary>
        private void SetSortableBindingList(ISortableBindingList sortableBindingList)
        {
            sourceSortableList = sortableBindingList;
            if (sourceSortableList != null)
                sourceSortableList.StringAlphaNumeric = stringAlphaNumeric;
        }

        /// <summary>
        /// Called by Dispose once the loading worker has stopped, before the child controls are
        /// released: a hook for derived grids, empty here.
        /// </summary>
        protected virtual void OnDispose()
        {
        }

        /// <summary>
        /// The toolbar the filter button was moved to (CancelMoveFilterButton puts it back); the
        /// routine that moves it is in no piece, so it stays null until a screen sets it.
        /// </summary>
        [Browsable(false)]
        public SubItemsCollection HeaderToolBar { get; set; }

        // The toolbar of another version that Dispose releases (reload, save/reset layout,
        // settings, export, the row section). No piece creates them: they stay null and Dispose
        // passes them by.
        private ButtonItem btnReloadData;

        private ButtonItem btnSaveGridPos;

        private ButtonItem btnResetGridPos;

        private ButtonItem btnSettings;

        private ButtonItem btnExport;

        private Bar sectRow;

        public string[] NewRowReadOnlyList
        {
            get { return newRowReadOnlyList; }
            set { newRowReadOnlyList = value; }
        }

        public string[] NewRowChampObligatoireList
        {
            get { return newRowChampObligatoireList; }
            set { newRowChampObligatoireList = value; }
        }

        /// <summary>
        /// The message texts the grid shows (Message.Copy, the title of the column-name box); the
        /// text table did not come with the commit: each its own name in words (chosen).
        /// </summary>
        private static class Message
        {
            internal static string Copy
            {
                get { return "Column name"; }
            }
        }

        #region Routines whose body did not come with the commit

        /// <summary>
        /// InitializeDataSource: a source set directly, or the new list of the bound BindingSource (bindingSource_DataSourceChanged), takes the
        /// grid's filter when the grid filters by default (SupportFiltering) and the source can filter, as the automatic
        /// load gives its result (backgroundWorker_RunWorkerCompleted): the additional filter joined to the user's. The
        /// toolbar then shows what the new source allows (a new list of the BindingSource comes by bindingSource_DataSourceChanged alone).
        /// </summary>
        private void InitializeDataSource()
        {
            if (supportFiltering && sourceBindingListView != null && sourceBindingListView.SupportsFiltering)
                sourceBindingListView.Filter = ValvoNia.Base.Tools.StringFunctions.JoinIgnoreNull(" AND ", new string[2] { additionalFilterText, currentFilter.Value });
            SetGridVisibleColumnsCount();
        }

        /// <summary>
        /// Shows the toolbar's filter and sort items (its SortItem1 group) as far as the options and the bound source
        /// allow them, as the other version's SetFilterSortButtonVisibility (.SetFilterSortButtonVisibility) does: the filter with SupportFiltering
        /// on a source that filters, the sort on a source that sorts on several columns. This version's toolbar holds no
        /// move buttons (Down_Click and UpClick hang on none), so SupportMove shows nothing more here.
        /// </summary>
        private void SetGridVisibleColumnsCount()
        {
            bool showFilter = supportFiltering && sourceBindingListView != null && sourceBindingListView.SupportsFiltering;
            bool showSort = sourceBindingListView != null && sourceBindingListView.SupportsAdvancedSorting;
            if (btnApplyFilter != null)
                btnApplyFilter.Visible = showFilter;
            if (btnApplySort != null)
                btnApplySort.Visible = showSort;
            if (filterSortItemsContainer != null)
                filterSortItemsContainer.Visible = showFilter || showSort;
        }

        private void auv()
        {
            throw new NotSupportedException("SP_DataGridView.auv: its body did not come with the commit");
        }

        private void auy()
        {
            throw new NotSupportedException("SP_DataGridView.auy: its body did not come with the commit");
        }

        /// <summary>
        /// Whether the grid lets rows be deleted, worked out again each time CanEditGrid changes:
        /// only while the grid may be edited, and only when no function rights are set or they
        /// grant delete (the rule dataGridView_SelectionChanged and OnCurrentRowChanged apply).
        /// </summary>
        private bool CanDeleteRows()
        {
            return canEditGrid && (function == null || function.bDelete);
        }

        private void ava()
        {
            throw new NotSupportedException("SP_DataGridView.ava: its body did not come with the commit");
        }

        private void avf()
        {
            throw new NotSupportedException("SP_DataGridView.avf: its body did not come with the commit");
        }

        private void GenerateFilterMenu()
        {
            throw new NotSupportedException("SP_DataGridView.GenerateFilterMenu: its body did not come with the commit");
        }

        private void ChangeAllColumnVisibility(bool value)
        {
            throw new NotSupportedException("SP_DataGridView.ChangeAllColumnVisibility: its body did not come with the commit");
        }

        private void DisplayListCellFilterPanel()
        {
            throw new NotSupportedException("SP_DataGridView.DisplayListCellFilterPanel: its body did not come with the commit");
        }

        private void SetMaxWithHeaderColumn()
        {
            throw new NotSupportedException("SP_DataGridView.SetMaxWithHeaderColumn: its body did not come with the commit");
        }

        private void DoExecuteProgress()
        {
            throw new NotSupportedException("SP_DataGridView.DoExecuteProgress: its body did not come with the commit");
        }

        private void RefreshContextMenu()
        {
            throw new NotSupportedException("SP_DataGridView.RefreshContextMenu: its body did not come with the commit");
        }

        private void FakeRowCreateButton_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            throw new NotSupportedException("SP_DataGridView.FakeRowCreateButton_CheckedChanged: its body did not come with the commit");
        }

        private void ExportToExcelButton_Click(object sender, EventArgs e)
        {
            throw new NotSupportedException("SP_DataGridView.ExportToExcelButton_Click: its body did not come with the commit");
        }

        private void us_reloadData_Click(object sender, EventArgs e)
        {
            throw new NotSupportedException("SP_DataGridView.us_reloadData_Click: its body did not come with the commit");
        }

        private void us_saveGridPos_Click(object sender, EventArgs e)
        {
            throw new NotSupportedException("SP_DataGridView.us_saveGridPos_Click: its body did not come with the commit");
        }

        private void us_resetGridPos_Click(object sender, EventArgs e)
        {
            throw new NotSupportedException("SP_DataGridView.us_resetGridPos_Click: its body did not come with the commit");
        }

        private void dgv_grid_KeyDown(object sender, EventArgs e)
        {
            throw new NotSupportedException("SP_DataGridView.dgv_grid_KeyDown: its body did not come with the commit");
        }

        #endregion

        /// <summary>
        /// Another version's history bar of the grid, which 053's plan-shipping screen clears on load; this version's
        /// grid shows none, so the bar is only held (type chosen: a DotNetBar bar, as SP_ContextMenuBar is one).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Bar SP_HistBar { get; set; }

        /// <summary>Whether the grid shows its trailing new-entry row (053's affair screen leaves it out of its row counts).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HaveNewRow => dataGridView.NewRowIndex >= 0;

        /// <summary>
        /// The debug-info entry that 053's screens (affair, bar nesting) put in a popup menu for the publisher's own users:
        /// an entry "_" showing the given text, added while left Ctrl and left Shift are held, removed otherwise.
        /// </summary>
        public static void CreateOrUpdateDebugInfoButton(object sender, string text)
        {
            PopupItem popupItemSender = null;
            ButtonItem popupInfoShow = null;
            try
            {
                if (sender is PopupItem)
                {
                    popupItemSender = sender as PopupItem;
                    foreach (var item in popupItemSender.SubItems)
                    {
                        var isItemPopup = item as ButtonItem;
                        // The entry is found again by its text "_", so that text must stay unique
                        // among the sub-items.
                        if (isItemPopup != null && isItemPopup.Text == "_")
                            popupInfoShow = isItemPopup as ButtonItem;
                    }

                    // The entry is shown only while left Ctrl and left Shift are both held when
                    // this runs; otherwise any existing one is removed.
                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift))
                    {
                        if (popupInfoShow == null)
                        {
                            popupInfoShow = new DevComponents.DotNetBar.ButtonItem();
                            (sender as PopupItem).SubItems.Add(popupInfoShow);
                        }
                        popupInfoShow.Text = "_";
                        // Each call while the keys are held adds another handler, so one click can
                        // show the text several times.
                        popupInfoShow.Click += (a, b) => {
                            System.Windows.Forms.MessageBox.Show(text);
                        };
                    }
                    else
                        if (popupInfoShow != null)
                        popupItemSender.SubItems.Remove(popupInfoShow);
                }
            }
            catch (Exception) { }
        }

    }
}
