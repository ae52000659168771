/*
 * A data grid that edits the tools attached to an assembly, one row per tool, bound through a
 * private BindingSource to the table handed to SetTable. A search column picks a tool from the
 * tool table loaded at construction. usedToolingIds tracks tools already on the grid whose TOL_COR
 * is zero, so the search query can leave them out. The rows-added, begin-edit, end-edit and delete
 * handlers keep that list in step. Rows whose ASS_ID is -1 are dropped when the user leaves them,
 * and BeforeCancel and AfterCancel bracket a cancel so that this removal and the id tracking stay
 * off while the data is reloaded.
 */
using System.Windows.Forms;
using System.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using NormeLin.Base.Tooling;
using ValvoNia.Base;
using NormeLin.Plm.AssemblyTool;
using NormeLin.Plm.AssemblyView;


namespace ElnoRa.Data.Alridex
{
    public class SP_DataGridViewAssemblyTool : SP_DataGridView
    {
        /// <summary>
        /// The grid's only data source: the constructor binds the base grid to it and SetTable
        /// swaps in the assembly tool table.
        /// </summary>
        private BindingSource bindingSource;

        /// <summary>
        /// Every tool, loaded only at run time (it stays null in the designer); used to read
        /// TOL_COR when rows are added or deleted.
        /// </summary>
        private Tooling_Table toolingTable;

        /// <summary>
        /// Ids of tools with TOL_COR equal to zero already on the grid; the search column's query
        /// excludes them. Contains checks before each Add keep each id listed once.
        /// </summary>
        private List<int> usedToolingIds = new List<int>();

        /// <summary>
        /// Cell value saved when a search cell starts editing, put back by OnCellEndEdit if the
        /// edit yields a negative id.
        /// </summary>
        private int previousToolingId;

        private AssemblyTool_Table assemblyToolTable;

        /// <summary>
        /// Null when SetTable gets no view row; new rows then get ASS_ID -1.
        /// </summary>
        private AssemblyView_Row assemblyViewRow;

        /// <summary>
        /// True between BeforeCancel and AfterCancel; OnRowLeave and OnCellEndEdit do nothing of
        /// their own while it is set.
        /// </summary>
        private bool isCancelling;

        private DbSearchTextBoxColumn toolingColumn;

        /// <summary>
        /// Stays -1 until a caller assigns Poids; this class only stores it and hands it back.
        /// </summary>
        private double poids = -1d;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Poids de l'assemblage
        /// </summary>
        [System.ComponentModel.Category("Contoso Controls")]
        [System.ComponentModel.Description("Poids de l\'assemblage(Pas obligatoire).")]
        public double Poids
        {
            // Hides the base property: reads always return false and writes are ignored, so
            // columns come only from CreateColumns.
            get
            {
                return this.poids;
            }
            set
            {
                this.poids = value;
            }
        }


        [DefaultValue(false)]
        public new bool AutoGenerateColumns
        {
            get
            {
                return false;
            }
            set
            {
            }
        }


        /// <summary>
        /// Reads return the private BindingSource and writes are ignored; data can only be supplied
        /// through SetTable.
        /// </summary>
        public new object DataSource
        {
            get
            {
                return this.bindingSource;
            }
            set
            {
            }
        }


        [DefaultValue(true)]
        public bool CanEditGrid
        {
            // Forwards to the base member; the DefaultValue attribute tells the designer that true
            // is the default.
            get
            {
                return base.CanEditGrid;
            }
            set
            {
                base.CanEditGrid = value;
            }
        }


        [DefaultValue(true)]
        public bool EditGrid
        {
            // Forwards to the base member, like CanEditGrid.
            get
            {
                return base.EditGrid;
            }
            set
            {
                base.EditGrid = value;
            }
        }

        public SP_DataGridViewAssemblyTool()
        {
            base.AutoGenerateColumns = false;
            base.AllowUserToResizeRows = false;
            base.CanEditGrid = true;
            base.EditGrid = true;
            base.RowHeadersWidth = 15;
            this.EditGrid = true;
            // In the designer no tool table is loaded, so the search column is built with a null
            // table.
            if (!System.ComponentModel.LicenseManager.UsageMode.Equals(LicenseUsageMode.Designtime))
            {
                this.toolingTable = Tooling_Factory.GetAll();
            }
            this.CreateColumns();
            // Created after the columns and bound to the base grid at once; SetTable later only
            // changes what the BindingSource holds.
            this.bindingSource = new BindingSource();
            base.DataSource = this.bindingSource;
        }

        public void SetTable(AssemblyTool_Table assemblytoolTable)
        {
            this.SetTable(assemblytoolTable, null);
        }

        public void SetTable(AssemblyTool_Table assemblytoolTable, AssemblyView_Row assemblyViewRow)
        {
            this.assemblyViewRow = assemblyViewRow;

            // Deletions pass through AssemblyToolTable_BeforeDeleteRow, which can veto them.
            assemblytoolTable.OnBeforeDeleteRow += new NormeLin.BeforeDeleteRow(this.AssemblyToolTable_BeforeDeleteRow);
            this.assemblyToolTable = assemblytoolTable;

            ((System.ComponentModel.BindingList<AssemblyTool_Row>)assemblytoolTable).AddingNew += new System.ComponentModel.AddingNewEventHandler(this.AssemblyToolTable_AddingNew);
            // Revision syncing is hooked only when there is a view row and Param.GestionRevision
            // is off.
            if (this.assemblyViewRow != null)
            {
                if (!Param.GestionRevision)
                {
                    assemblytoolTable.RowDataColumnChange += new System.Data.DataColumnChangeEventHandler(this.AssemblyToolTable_RowDataColumnChange);
                }
            }
            this.bindingSource.DataSource = assemblytoolTable;
            // With AllowNew off, the bound grid offers no new-row line; new rows come only from
            // explicit AddNew calls, answered by AssemblyToolTable_AddingNew.
            this.bindingSource.AllowNew = false;
        }

        /// <summary>
        /// Call before reloading or undoing the data, then AfterCancel once it is done. Clearing
        /// the list lets it be rebuilt from the reloaded rows.
        /// </summary>
        public void BeforeCancel()
        {
            this.isCancelling = true;
            this.usedToolingIds.Clear();
        }

        public void AfterCancel()
        {
            // Resetting makes the grid rebuild its rows, so OnRowsAdded refills usedToolingIds
            // before isCancelling is cleared.
            this.bindingSource.ResetBindings(false);
            this.isCancelling = false;
        }

        /// <summary>
        /// Creation des colonnes
        /// </summary>
        void CreateColumns()
        {
            IntegerInputColumn integerInputColumn;
            // Added first, so it is the first column of those CreateColumns builds;
            // OnCellBeginEdit reads the first cell as the tool id. Its starting query lists the
            // current company's tools with no filter on use.
            this.toolingColumn = SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Traduction.Default.SP_DataGridViewAssemblyTool_ColTraductionallocated.Texte, "COMPANY.COM_NAME", "TOL_NAME", Tooling_Factory.sRequeteToolingSansCorrespondanceForCompany(CurrentCompany.ID), this.toolingTable, 0);
            this.toolingColumn.MinimumWidth = 100;
            base.Columns.Add(this.toolingColumn);
            integerInputColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn(Traduction.Default.SP_DataGridViewAssemblyTool_ColTraductionQuantity.Texte, "ASSTOOL_QUANTITE", false);
            base.Columns.Add(integerInputColumn);
            base.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(Traduction.Default.SP_DataGridViewActivity_ColTraductionMachineUsedDuration.Texte, "ASSTOOL_COMMENT_LAUNCH", DataGridViewColumnSortMode.NotSortable));
            base.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(Traduction.Default.SP_DataGridViewGammeTooling_ColTraductionDuration.Texte, "ASSTOOL_TEMPSMACHINE", DataGridViewColumnSortMode.NotSortable));
            base.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn(Traduction.Default.SP_DataGridViewActivity_ColTraductionUsedDuration.Texte, "ASSTOOL_COMMENT", DataGridViewColumnSortMode.NotSortable));
            base.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddDoubleColumn("Temps réel", "ASSTOOL_TEMPSREEL", DataGridViewColumnSortMode.NotSortable));
            base.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(Traduction.Default.SP_DataGridViewTooling_ColTraductionComment.Texte, "ASS_COMMENT", false, true, 31));
            var sP_LongTimeSpanEditColumn = new LongTimeSpanEditColumn();
            sP_LongTimeSpanEditColumn.MinimumWidth = 90;
            sP_LongTimeSpanEditColumn.EditSecond = true;
            sP_LongTimeSpanEditColumn.ReadOnly = base.ReadOnly;
            sP_LongTimeSpanEditColumn.DataPropertyName = "ASS_PLANNING";
            sP_LongTimeSpanEditColumn.Name = "ASS_PLANNING";
            sP_LongTimeSpanEditColumn.CellValueType = ValueType.Time;
            sP_LongTimeSpanEditColumn.HeaderText = Traduction.Default.SP_DataGridViewSpeedEntities_ColTraductionMaxTime.Texte;
            base.Columns.Add(sP_LongTimeSpanEditColumn);
            // Three-state check box stored as 1 (checked), 0 (unchecked) or -1 (indeterminate).
            var dataGridViewCheckBoxXColumn = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            dataGridViewCheckBoxXColumn.ReadOnly = base.ReadOnly;
            dataGridViewCheckBoxXColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            dataGridViewCheckBoxXColumn.DataPropertyName = "LAUNCHED";
            dataGridViewCheckBoxXColumn.Name = "LAUNCHED";
            dataGridViewCheckBoxXColumn.ThreeState = true;
            dataGridViewCheckBoxXColumn.CheckValueChecked = 1;
            dataGridViewCheckBoxXColumn.CheckValueUnchecked = 0;
            dataGridViewCheckBoxXColumn.CheckValueIndeterminate = -1;
            dataGridViewCheckBoxXColumn.HeaderText = Traduction.Default.LaunchedBox_Message.Texte;
            base.Columns.Add(dataGridViewCheckBoxXColumn);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            foreach (System.Windows.Forms.DataGridViewColumn item in (System.Collections.IEnumerable)base.Columns)
            {
                // Applied after the base load so every column, including those added in
                // CreateColumns, sizes to its content.
                item.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            }
        }



        private void AssemblyToolTable_RowDataColumnChange(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Any column change on a tool row copies the view table's ComNbRev into the assembly
            // row's NB_REV, if that row has such a property.
            if (this.assemblyViewRow.GetAssemblyRow().ContainProperty("NB_REV"))
            {
                this.assemblyViewRow.GetAssemblyRow()["NB_REV"] = this.assemblyViewRow.AssemblyView_Table.ComNbRev;
            }
        }

        private void AssemblyToolTable_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            // The row is built on the table underneath and registered with NewRow; handing it back
            // through NewObject makes the list add this row and not build its own.
            AssemblyTool_Row newRow = new AssemblyTool_Row(this.assemblyToolTable.GetTable());
            if (this.assemblyViewRow == null)
            {
                // -1 marks a row with no assembly; OnRowLeave removes such rows when the user
                // moves off them.
                newRow.ASS_ID = -1;
            }
            else
            {
                newRow.ASS_ID = (int)this.assemblyViewRow.ASS_ID;
            }
            this.assemblyToolTable.NewRow(newRow, false);
            e.NewObject = newRow;
        }

        private void AssemblyToolTable_BeforeDeleteRow(object sender, NormeLin.SPDeleteRowEventArgs e)
        {
            Tooling_Row tooling_Row = null;
            AssemblyTool_Row assemblyTool_Row = e.Row as AssemblyTool_Row;
            if (assemblyTool_Row != null)
            {
                // Detached rows and rows whose tool is not found are let through with no change to
                // usedToolingIds.
                if (assemblyTool_Row.State != System.Data.DataRowState.Detached)
                {
                    tooling_Row = this.toolingTable.FindPrimaryKey((int)assemblyTool_Row.TOL_ID);
                    if (tooling_Row != null)
                    {
                        if ((int)tooling_Row.TOL_COR > 0)
                        {
                            // A tool with TOL_COR above zero vetoes the deletion of its row.
                            e.Cancel = true;
                        }
                        else if (this.usedToolingIds.Contains((int)assemblyTool_Row.TOL_ID))
                        {
                            // Deleting the row frees its tool, so the search column offers that
                            // tool again.
                            this.usedToolingIds.Remove((int)assemblyTool_Row.TOL_ID);
                        }
                    }
                }
            }
        }

        protected override void OnRowsAdded(System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            Tooling_Row tooling_Row = null;
            // End of the added range, exclusive: RowIndex 3 with RowCount 2 handles rows 3 and 4.
            int num = e.RowIndex + e.RowCount;
            for (int i = e.RowIndex; i < num; i++)
            {
                // Rows with no tool yet (null or DBNull) are skipped.
                if (base.Rows[i].Cells["TOL_ID"].Value != null)
                {
                    if (base.Rows[i].Cells["TOL_ID"].Value != System.DBNull.Value)
                    {
                        tooling_Row = this.toolingTable.FindPrimaryKey(System.Convert.ToInt32(base.Rows[i].Cells["TOL_ID"].Value));
                        if (tooling_Row != null)
                        {
                            ((AssemblyTool_Row)base.Rows[i].DataBoundItem).WithCor = (System.Convert.ToInt32(tooling_Row.TOL_COR)) > 0;
                            if (System.Convert.ToInt32(tooling_Row.TOL_COR) == 0)
                            {
                                if (!this.usedToolingIds.Contains((int)tooling_Row.TOL_ID))
                                {
                                    this.usedToolingIds.Add((int)tooling_Row.TOL_ID);
                                }
                            }
                        }
                    }
                }
            }
            // The list is updated before the base call, so RowsAdded subscribers see the new
            // state.
            base.OnRowsAdded(e);
        }

        protected override void OnRowLeave(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!base.Disposing && !this.isCancelling)
            {
                // Commits the pending cell edit first, so the ASS_ID check below reads the
                // committed value.
                base.EndEdit();
                if (base.Rows[e.RowIndex].Cells["ASS_ID"].Value == null || System.Convert.ToInt32(base.Rows[e.RowIndex].Cells["ASS_ID"].Value) == -1)
                {
                    // The position and range checks make sure RemoveCurrent deletes the row being
                    // left and not some other one.
                    if (this.bindingSource.Position == base.CurrentRow.Index && this.bindingSource.Position >= 0 && this.bindingSource.Position < this.bindingSource.Count)
                    {
                        this.bindingSource.RemoveCurrent();
                        // Passing false refreshes the values only; the column layout stays the
                        // same.
                        this.bindingSource.ResetBindings(false);
                    }
                }
            }
            base.OnRowLeave(e);
        }

        protected override void OnCellBeginEdit(System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            int num = default(int);
            DbSearchTextBoxColumn dbSearchTextBoxColumn = base.Columns[e.ColumnIndex] as DbSearchTextBoxColumn;
            if (dbSearchTextBoxColumn != null)
            {
                num = (int)base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // The row's own tool is taken out of the list, so the query still offers it: with
                // {5, 8} used and this cell at 5, the query excludes only 8.
                this.previousToolingId = num;
                if (this.usedToolingIds.Contains(num))
                {
                    this.usedToolingIds.Remove(num);
                }
                // An empty list uses the plain company query, since there is nothing to exclude.
                if (this.usedToolingIds.Count == 0)
                {
                    dbSearchTextBoxColumn.Requete = Tooling_Factory.sRequeteToolingSansCorrespondanceForCompany(CurrentCompany.ID);
                }
                else
                {
                    dbSearchTextBoxColumn.Requete = Tooling_Factory.sRequeteToolingSansCorrespondanceForCompanyOnlyNoUse(CurrentCompany.ID, this.usedToolingIds);
                }
            }
            else if ((int)base.Rows[e.RowIndex].Cells[0].Value < 0)
            {
                // Other cells of a row cannot be edited while the first cell holds a negative id.
                e.Cancel = true;
            }
            base.OnCellBeginEdit(e);
        }

        protected override void OnCellEndEdit(System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!this.isCancelling && base.Columns[e.ColumnIndex] is DbSearchTextBoxColumn)
            {
                _ = (DbSearchTextBoxColumn)base.Columns[e.ColumnIndex];
                object value = base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value != null && value != System.DBNull.Value)
                {
                    int num = (int)value;
                    // A negative result after a valid earlier choice reverts the cell: previous 12
                    // and result -1 leaves the cell at 12, and 12 is listed as used again.
                    if (num < 0)
                    {
                        if (this.previousToolingId > 0)
                        {
                            base.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = this.previousToolingId;
                            num = this.previousToolingId;
                        }
                    }
                    // Re-adds the id that OnCellBeginEdit took out, or adds the new choice. A
                    // negative id is kept and listed if there was no positive earlier value.
                    if (!this.usedToolingIds.Contains(num))
                    {
                        this.usedToolingIds.Add(num);
                    }
                }
            }
            base.OnCellEndEdit(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is set only by InitializeComponent, hence the null check.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
