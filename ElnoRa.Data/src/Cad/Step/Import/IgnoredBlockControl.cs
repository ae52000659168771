/*
 * Hosts an editable grid of block-name filters for the caller's BlockOptions list. Assigning
 * BlockOptions copies each filter's BlockName and FilterType into a separate working list,
 * fileNamesSetting, which the grid edits through bindingSource. Grid edits touch only that working
 * list. When the control raises Validated, the caller's list is cleared and refilled from the
 * working rows. Grid columns are built in code, because the designer turns off
 * AutoGenerateColumns. Verify reports whether the grid has any row errors.
 */
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Step;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Cad.Step.Import
{
    /// <summary>
    /// Control to manager list of Ignored block
    /// </summary>
    public partial class IgnoredBlockControl : SpUserControl
    {
        #region Object members
        /// <summary>
        /// Keeps the caller's own list instance, so OnValidated writes the edited filters back into
        /// the same object the caller holds.
        /// </summary>
        private SortableBindingList<ValvoNia.Cad.Step.BlockFilter> blockOptions;
        public SortableBindingList<ValvoNia.Cad.Step.BlockFilter> BlockOptions
        {
            get { return this.blockOptions; }
            set
            {
                // A null assignment is ignored, so the previous list and grid rows stay as they
                // were.
                if (value != null)
                {
                    this.blockOptions = value;
                    // Cleared before refilling, so assigning a three-item list after a two-item
                    // one leaves three rows, not five.
                    this.fileNamesSetting.Clear();
                    foreach (var item in this.blockOptions)
                    {
                        IgnoredBlockOptionComboboxItem newItem = new IgnoredBlockOptionComboboxItem();
                        newItem.BlockName = item.BlockName;
                        newItem.FilterType = item.FilterType;
                        this.fileNamesSetting.Add(newItem);
                    }
                }
            }
        }

        /// <summary>
        /// Working rows bound to the grid; edits, additions and deletions land here first.
        /// </summary>
        private SortableBindingList<IgnoredBlockOptionComboboxItem> fileNamesSetting;
        #endregion

        /// <summary>
        /// Construct control to manage the list of ignored blocks
        /// </summary>
        public IgnoredBlockControl()
        {
            // Must run first, because it creates bindingSource and the grid that the next two
            // lines use.
            InitializeComponent();
            this.fileNamesSetting = new SortableBindingList<IgnoredBlockOptionComboboxItem>();
            this.bindingSource.DataSource = this.fileNamesSetting;
            // Builds the Comparer and Block Name columns that the bound rows are shown in.
            this.ParseColumError();
        }

        #region Verification

        /// <summary>
        /// Verify that all cell are correctly filled
        /// </summary>
        /// <returns></returns>
        public bool Verify()
        {
            // Returns true only when the collection of row errors from the grid is empty.
            return (this.dgvIgnoredBlocks.HaveRowError().Count == 0);
        }

        #endregion

        #region Grid settings
        /// <summary>
        /// Parse ErrorColumn Def and create grid columns
        /// </summary>
        private void ParseColumError()
        {
            // Clears the columns first, so only the two columns below exist.
            this.dgvIgnoredBlocks.Columns.Clear();

            // column -> Type
            SpComboBoxDataGridViewColumn columnType = new SpComboBoxDataGridViewColumn(new BlockNameComparerComboBoxDataCollection());
            columnType.HeaderText = Traduction.TradWord("Comparer");
            columnType.DataPropertyName = "FilterType";
            columnType.Name = "FilterType";
            columnType.DefaultSelectedIndex = 0;
            columnType.Width = 200;
            this.dgvIgnoredBlocks.Columns.Add(columnType);

            // column -> BlockName
            SP_TextBoxDataGridViewColumn columnName = new SP_TextBoxDataGridViewColumn();
            columnName.HeaderText = Traduction.TradWord("Block Name");
            // Binds to BlockName, which the row item's IDataErrorInfo indexer flags when it is
            // empty.
            columnName.DataPropertyName = "BlockName";
            this.dgvIgnoredBlocks.Columns.Add(columnName);
        }


        /// <summary>
        /// Check is name is not empty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cvsFileName_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (string.IsNullOrEmpty((string)this.dgvIgnoredBlocks.Rows[e.RowIndex].Cells[1].FormattedValue))
            {
                this.dgvIgnoredBlocks.Rows[e.RowIndex].Cells[0].ErrorText = "not empty";
                this.dgvIgnoredBlocks.Rows[e.RowIndex].Cells[1].ErrorText = "not empty";
            }
            else
            {
                this.dgvIgnoredBlocks.Rows[e.RowIndex].Cells[0].ErrorText = null;
                this.dgvIgnoredBlocks.Rows[e.RowIndex].Cells[1].ErrorText = null;
            }
        }

        private void bindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            // Every row added through the grid starts with the StartWith comparer and no block
            // name.
            e.NewObject = new IgnoredBlockOptionComboboxItem(FilterType.StartWith);
        }
        #endregion

        #region General
        /// <summary>
        /// Make sure that setting is set before validated is call
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            // If no list was ever assigned, edits stay only in the working list.
            if (this.blockOptions != null)
            {
                // The list is cleared and rebuilt rather than merged, so rows deleted in the grid
                // disappear and the order matches the grid.
                this.blockOptions.Clear();
                foreach (var item in this.fileNamesSetting)
                {
                    this.blockOptions.Add(new BlockFilter(item));
                }
            }
        }

        /// <summary>
        /// Release object used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the designer container, which owns bindingSource.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion

    }
}
