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
        /// Lets OnCellFormatting colour the cells (the flag amn it reads); a CellFormatting handler may still turn it off
        /// for one cell (e.AllowCellFormattingOnSort). 011's handling screen turns it on.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowCellFormattingOnSort
        {
            get { return amn; }
            set { amn = value; }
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
        /// in anh).
        /// </summary>
        public bool IsProcessing => anh;

        /// <summary>
        /// True while the grid's automatic load (BeginLoadDataAuto/LoadingDataAuto on its worker ali) runs.
        /// </summary>
        public bool IsBusy => ali.IsBusy;

        public SP_DataGridView()
        {
            InitializeComponent();
            ale = DpiManager.GetDefault();
            ala = apx.RowTemplate;
            alb = DefaultRowTemplateHeight;
            alc = DefaultRowHeaderWidth;
            ald = DefaultColumnHeadersHeight;
            alk = new FilterValue();
            all = new FilterValue();
            // No search column and no search result yet.
            alu = -1;
            alw = -1;
            // The saved configuration loads itself on Load unless ManualConfigMode is set.
            anp = true;
            // The column menu (one checked item per column, see dataGridViewX_ColumnAdded) and the
            // header context menu that shows it.
            amp = new ButtonItem("menuColumns");
            amo = new ContextMenuBar();
            amo.Items.Add(amp);
            ali = new BackgroundWorker();
            ali.DoWork += backgroundWorker_DoWork;
            ali.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            SubscribeEvents();
        }

        #region Properties

        /// <summary>The table shown, kept in the field the pieces declare (the designers of 116's storage screen set it).</summary>
        [Browsable(false)]
        public System.Data.DataTable DataTable
        {
            get { return alx; }
            set { alx = value; }
        }

        [Browsable(false)]
        public int IndexColumnRecherche
        {
            get { return alu; }
            set { SetColumnRecherche(value); }
        }

        public bool EditGrid
        {
            get { return ama; }
            set { SetEditMode(value); }
        }

        public bool CanEditGrid
        {
            get { return alz; }
            set { SetCanEditGrid(value); }
        }

        public bool CanShowToolBar
        {
            get { return amb; }
            set { SetCanShowToolBar(value); }
        }

        public bool ReadOnly
        {
            get { return apx.ReadOnly; }
            set { apx.ReadOnly = value; }
        }

        [Browsable(false)]
        public DataGridViewRow CurrentRow
        {
            get { return apx.CurrentRow; }
        }

        [Browsable(false)]
        public DataGridViewCell CurrentCell
        {
            get { return apx.CurrentCell; }
            set { apx.CurrentCell = value; }
        }

        [Browsable(false)]
        public Control EditingControl
        {
            get { return apx.EditingControl; }
        }

        [Browsable(false)]
        public int FirstDisplayedScrollingRowIndex
        {
            get { return apx.FirstDisplayedScrollingRowIndex; }
            set { apx.FirstDisplayedScrollingRowIndex = value; }
        }

        [Browsable(false)]
        public DataGridViewSelectedRowCollection SelectedRows
        {
            get { return apx.SelectedRows; }
        }

        [Browsable(false)]
        public DataGridViewSelectedRowCollection SelectedRow
        {
            get { return apx.SelectedRows; }
        }

        // Another version's name that 112's material-equality screen reads: the inner grid's selected cells.
        [Browsable(false)]
        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return apx.SelectedCells; }
        }

        [Browsable(false)]
        public Function Function
        {
            get { return ams; }
            set { ams = value; }
        }

        public bool EnableWaitAnim
        {
            get { return apx.EnableWaitAnim; }
            set { apx.EnableWaitAnim = value; }
        }

        /// <summary>
        /// Outside edit mode the grid takes this value; SetEditMode forces single selection while
        /// editing and gives it back on leaving.
        /// </summary>
        public bool MultiSelect
        {
            get { return amw; }
            set
            {
                amw = value;
                if (!ama)
                    apx.MultiSelect = value;
            }
        }

        public Color BackgroundColor
        {
            get { return apx.BackgroundColor; }
            set { apx.BackgroundColor = value; }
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
                apx.AllowUserToAddRows = value && ama;
            }
        }

        public bool AllowUserToDeleteRows
        {
            get { return apx.AllowUserToDeleteRows; }
            set { apx.AllowUserToDeleteRows = value; }
        }

        // The inner grid's header visual styles, which 053's plate nesting manager (.24) switches off while it edits the cuttings
        public bool EnableHeadersVisualStyles
        {
            get { return apx.EnableHeadersVisualStyles; }
            set { apx.EnableHeadersVisualStyles = value; }
        }

        public bool ShowColumnContextMenu
        {
            get { return amq; }
            set { amq = value; }
        }

        public bool AllowExpandButtons
        {
            get { return ank; }
            set
            {
                ank = value;
                UpdateNodeContainerVisibility();
            }
        }

        public bool AllowUserToChangeEditGrid
        {
            get { return amm; }
            set { amm = value; }
        }

        public bool EnableButtonSupprInBar
        {
            get { return amk; }
            set { amk = value; }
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
                if (and != null)
                    and.StringAlphaNumeric = value;
            }
        }

        /// <summary>
        /// The container the saved configuration is named after, in place of the grid's own parent.
        /// </summary>
        [Browsable(false)]
        public Control OverridedParent
        {
            get { return ano; }
            set { ano = value; }
        }

        /// <summary>
        /// When set, the saved configuration is not loaded on Load; the screen calls ManualConfig.
        /// </summary>
        public bool ManualConfigMode
        {
            get { return !anp; }
            set { anp = !value; }
        }

        public ContextMenuBar SP_ContextMenuBar
        {
            get { return als; }
            set { SetContextMenuBar(value); }
        }

        public string SP_ContextMenuName
        {
            get { return alr; }
            set { SetContextMenuItemName(value); }
        }

        #endregion

        /// <summary>
        /// Takes the sortable list of the new source and gives it the alphanumeric option.
        /// </summary>
        private void avc(ISortableBindingList sortableBindingList)
        {
            and = sortableBindingList;
            if (and != null)
                and.StringAlphaNumeric = stringAlphaNumeric;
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
            get { return ani; }
            set { ani = value; }
        }

        public string[] NewRowChampObligatoireList
        {
            get { return anj; }
            set { anj = value; }
        }

        /// <summary>
        /// The message texts the grid shows (Message.Copy, the title of the column-name box); the
        /// text table did not come with the commit.
        /// </summary>
        private static class Message
        {
            internal static string Copy
            {
                get { throw new NotSupportedException("SP_DataGridView.Message.Copy: its text did not come with the commit"); }
            }
        }

        #region Routines whose body did not come with the commit

        private void auu()
        {
            throw new NotSupportedException("SP_DataGridView.auu (InitializeDataSource): its body did not come with the commit");
        }

        private void SetGridVisibleColumnsCount()
        {
            throw new NotSupportedException("SP_DataGridView.SetGridVisibleColumnsCount: its body did not come with the commit");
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
        /// grant delete (the rule asm and OnCurrentRowChanged apply).
        /// </summary>
        private bool auz()
        {
            return alz && (ams == null || ams.bDelete);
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

        /// <summary> Whether the grid shows its trailing new-entry row (053's affair screen leaves it out of its row counts).</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HaveNewRow => apx.NewRowIndex >= 0;

        /// <summary> Another version's debug-info button that 053's affair screen gives a grid for the publisher's own users; no piece shows it.</summary>
        public static void CreateOrUpdateDebugInfoButton(object grid, string hookText)
        {
            throw new NotImplementedException("SP_DataGridView.CreateOrUpdateDebugInfoButton: no piece shows the debug-info button");
        }
    }
}
