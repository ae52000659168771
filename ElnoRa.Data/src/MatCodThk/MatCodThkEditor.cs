/*
 * Edits a matrix with one column per thickness and one row per material code, where each cell
 * holds a 0 or 1 selection stored in a MatCodThkList. The top inputs, the "add all" button and the
 * delete buttons call the list to add or remove thicknesses and codes, and the list's events then
 * call Reload, which rebuilds the whole grid from the list. Edits in the grid go the other way:
 * changed cell values become AddSelection or RemoveSelection calls, and copy requests become
 * list.Copy. Reload detaches the grid's value and selection handlers while it fills cells, so
 * rebuilding does not write back into the list.
 */
using DevComponents.DotNetBar;
using ValvoNia.UI;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ValvoNia.Base.Tools;
using NormeLin.Base.Material_Cod;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Drawing;

namespace ElnoRa.Data.MatCodThk
{
    [ToolboxBitmap(typeof(ButtonX))]
    public partial class MatCodThkEditor : SpUserControl
    {
        #region Constructors

        /// <summary>
        /// dpiManager is assigned before anything calls Reload, which sizes columns and rows
        /// through it. InitInput needs the controls that InitializeComponent creates. InitSecurity
        /// runs last and leaves material-code entry and both delete buttons disabled.
        /// </summary>
        public MatCodThkEditor()
        {
            dpiManager = DpiManager.GetDefault();
            InitializeComponent();
            InitInput();
            InitSecurity();
        }

        #endregion Constructors


        #region Properties

        /// <summary>
        /// Obtient ou définit l'identifiant de la compagnie.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [Description("Obtient ou définit l'identifiant de la compagnie.")]
        public int CompanyId
        {
            // Stored on matCodInput, and read back by btnAddAll_Click to query that company's
            // material codes.
            get => matCodInput.CompanyId;
            set => matCodInput.CompanyId = value;
        }

        /// <summary>
        /// Indique si la copie de cellule est autorisée.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indique si la copie de cellule est autorisée.")]
        public bool CopyAllowed
        {
            get => copyAllowed;
            set
            {
                // Kept in a field and pushed to the grid, which decides whether it raises
                // CopyRequired.
                copyAllowed = value;
                dgvMatCodThk.CopyAllowed = value;
            }
        }

        /// <summary>
        /// Indique si les contrôles de saisie sont visibles.
        /// </summary>
        [Category("SelbeRel")]
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Indique si les contrôles de saisie sont visibles.")]
        public bool ShowInputControls
        {
            get => showInputControls;
            set
            {
                // Hides or shows the whole top panel, which holds both input controls.
                showInputControls = value;
                pnlInput.Visible = showInputControls;
            }
        }

        #endregion Properties


        #region Fields

        /// <summary>
        /// The initializer runs before the constructor body, so InitInput can subscribe to this
        /// empty list. LoadList later swaps in another list.
        /// </summary>
        private MatCodThkList list = new MatCodThkList();
        private bool showInputControls = true;

        #endregion Fields


        #region Methods

        private void EnableInput(bool enable)
        {
            bizLenInput.Enabled = enable;
        }

        /// <summary>
        /// The entry control and unitConverter both use Param.Unite, so Reload's column headers
        /// show thicknesses in the unit the user types them in, with 2 decimals and a dot
        /// separator. The last step subscribes to the current list's events.
        /// </summary>
        private void InitInput()
        {
            bizLenInput.SP_Unite = Param.Unite;
            unitConverter = new UnitConverter();
            unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.Distance;
            matCodInput.Value = DBNull.Value;
            bizLenInput.SP_Val = 0;
            unitConverter.SP_Unite = Param.Unite;
            unitConverter.SP_Nb_Decimale = 2;
            unitConverter.SP_separation_decimale = ValvoNia.Base.Enums.DecimalSeparator.Dot;
            bizLenInput.SP_Val = 0;
            InitEvents();
        }

        /// <summary>
        /// Also called by Clear to return to the start state. Material-code entry stays disabled
        /// until a thickness exists (btnAddThickness_Click or Reload enables it). The delete
        /// buttons stay disabled until DgvMatCodThk_SelectionChanged enables them. Any exception
        /// here is swallowed.
        /// </summary>
        private void InitSecurity()
        {
            try
            {
                matCodInput.Enabled = false;

                bizLenInput.DeleteButtonEnabled = false;
                matCodInput.DeleteButtonEnabled = false;
            }
            catch
            {
            }
        }

        private void InitEvents()
        {
            if (list != null)
            {
                list.MatCodAdded += BackendList__MatCodAdded;
                list.MatCodDeleted += BackendList__MatCodDeleted;
                list.ThicknessAdded += BackendList__ThicknessAdded;
                list.ThicknessDeleted += BackendList__ThicknessDeleted;
                list.AfterCopy += BackendList__AfterCopy;
            }
        }

        /// <summary>
        /// LoadList must call this before replacing list, or the old list's events would keep
        /// reloading this grid.
        /// </summary>
        private void UnInitEvents()
        {
            if (list != null)
            {
                list.MatCodAdded -= BackendList__MatCodAdded;
                list.MatCodDeleted -= BackendList__MatCodDeleted;
                list.ThicknessAdded -= BackendList__ThicknessAdded;
                list.ThicknessDeleted -= BackendList__ThicknessDeleted;
                list.AfterCopy -= BackendList__AfterCopy;
            }
        }

        /// <summary>
        /// Finds the target row by material code id and the target column by thickness, then sets
        /// that cell to 1.
        /// </summary>
        private void BackendList__AfterCopy(object sender, int FromMatCodId, double FromThickness, int toMatCodId, double toThickness)
        {
            dgvMatCodThk.SetSelection(dgvMatCodThk.GetMatCodIndex(toMatCodId), dgvMatCodThk.GetThicknessIndex(toThickness), 1);
        }

        /// <summary>
        /// Each structural change to the list rebuilds the entire grid rather than patching one row
        /// or column.
        /// </summary>
        private void BackendList__ThicknessDeleted(object sender, double thickness)
        {
            Reload();
        }

        private void BackendList__ThicknessAdded(object sender, double thickness)
        {
            Reload();
        }

        private void BackendList__MatCodDeleted(object sender, int id)
        {
            Reload();
        }

        private void BackendList__MatCodAdded(object sender, int id)
        {
            Reload();
        }

        /// <summary>
        /// Does nothing until at least one thickness exists. For each company code not yet in the
        /// list, the code adds a selection for every thickness before AddMatCod, so the Reload
        /// fired by MatCodAdded already shows the new row with every cell set. The Contains test
        /// depends on how MatCod compares. Example: 3 thicknesses and 2 new codes give 6
        /// AddSelection calls and 2 AddMatCod calls, which means 2 reloads.
        /// </summary>
        private void btnAddAll_Click(object sender, System.EventArgs e)
        {
            if (list.Thicknesses.Count > 0)
            {
                foreach (Material_Cod_Row row in Material_Cod_Factory.GetByCpyId(CompanyId, null))
                {
                    MatCod matCod = new() { Id = row.MAT_COD_ID.ToInt32(), Name = row.MAT_COD_NAM.ToString() };
                    if (!list.MaterialCodes.Contains(matCod))
                    {
                        foreach (double thickness in list.Thicknesses)
                        {
                            list.AddSelection(matCod.Id, thickness);
                        }
                        list.AddMatCod(matCod);
                    }
                }
                matCodInput.Reset();
            }
        }

        private void btnAddMatCode_Click(object sender, System.EventArgs e)
        {
            if (list is not null)
            {
                if (matCodInput.Value is not null)
                {
                    // No selections are added here, so the new row shows whatever
                    // GetSelectionValue returns for each thickness.
                    MatCod matCod = new() { Id = matCodInput.Value.ToInt32(), Name = matCodInput.TextValue };
                    list.AddMatCod(matCod);
                    matCodInput.Reset();
                }
            }
        }

        private void btnDelMatrialCod_Click(object sender, System.EventArgs e)
        {
            // When every cell is selected, the list and the grid are emptied instead of removing
            // rows one by one.
            if (dgvMatCodThk.AreAllCellsSelected(false))
            {
                Clear();
            }
            else
            {
                if (list is not null && dgvMatCodThk.SelectedRows.Count > 0)
                {
                    List<int> rowIndexes = new List<int>();
                    for (int j = 0; j < dgvMatCodThk.SelectedRows.Count; j++)
                    {
                        rowIndexes.Add(dgvMatCodThk.SelectedRows[j].Index);
                    }
                    // Each RemoveMatCod triggers a Reload, and row ids are read from the rebuilt
                    // grid through GetMatCodId. Working from the highest index down keeps the
                    // lower indexes pointing at the same rows. Example: with rows 1 and 3
                    // selected, row 3 goes first and row 1 is still at index 1.
                    rowIndexes.Sort();
                    rowIndexes.Reverse();

                    foreach (int rowIndex in rowIndexes)
                    {
                        list.RemoveMatCod(dgvMatCodThk.GetMatCodId(rowIndex));
                    }
                }
            }
        }

        private void btnAddThickness_Click(object sender, System.EventArgs e)
        {
            if (list is not null)
            {
                // Only positive values are added. The first thickness unlocks material-code entry,
                // since a row needs columns to hold selections.
                if (bizLenInput.SP_Val > 0)
                {
                    list.AddThickness(bizLenInput.SP_Val);
                    if (matCodInput.Enabled == false)
                    {
                        matCodInput.Enabled = true;
                    }
                    bizLenInput.Reset();
                }
            }
        }

        private void btnDelThickness_Click(object sender, System.EventArgs e)
        {
            if (dgvMatCodThk.AreAllCellsSelected(false))
            {
                Clear();
            }
            else
            {
                if (list is not null && dgvMatCodThk.SelectedColumns.Count > 0)
                {
                    List<int> colIndexes = new List<int>();
                    for (int j = 0; j < dgvMatCodThk.SelectedColumns.Count; j++)
                    {
                        colIndexes.Add(dgvMatCodThk.SelectedColumns[j].Index);
                    }
                    // Same descending order as for rows, because every RemoveThickness reloads the
                    // grid and shifts the columns to the right of the removed one.
                    colIndexes.Sort();
                    colIndexes.Reverse();

                    foreach (int colIndex in colIndexes)
                    {
                        list.RemoveThickness(dgvMatCodThk.GetThickness(colIndex));
                    }
                }
            }
        }
        private void btnCheckAll_CheckAllButtonClick(object sender, EventArgs e)
        {
            // Sets every selected cell to 1, whether or not it was set before. The uncheck handler
            // below sets them to 0 in the same way.
            foreach (DataGridViewCell cell in dgvMatCodThk.SelectedCells)
            {
                dgvMatCodThk.SetSelection(cell.RowIndex, cell.ColumnIndex, 1);
            }
        }

        private void btnCheckAll_UncheckAllButtonClick(object sender, EventArgs e)
        {
            foreach (DataGridViewCell cell in dgvMatCodThk.SelectedCells)
            {
                dgvMatCodThk.SetSelection(cell.RowIndex, cell.ColumnIndex, 0);
            }
        }

        /// <summary>
        /// The grid reports source and target as material code id plus thickness. The list performs
        /// the copy and raises AfterCopy.
        /// </summary>
        private void DgvMatCodThk_Copy(object sender, int fromMatCodId, double fromthickness, int toMatCodId, double toThickness)
        {
            if (list is not null)
            {
                list.Copy(fromMatCodId, fromthickness, toMatCodId, toThickness);
            }
        }

        private void DgvMatCodThk_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (list is not null)
            {
                // The row maps to a material code id and the column to a thickness. A value of 1
                // adds the pair to the list, 0 removes it, and any other value is ignored.
                int matCodId = dgvMatCodThk.GetMatCodId(e.RowIndex);
                double thickness;
                int value;

                value = dgvMatCodThk.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToInt32();

                // Ajouter / Enlever l'épaisseur à la bonne place
                if (value == 1)
                {
                    thickness = dgvMatCodThk.GetThickness(e.ColumnIndex);
                    list.AddSelection(matCodId, thickness);
                }
                else if (value == 0)
                {
                    thickness = dgvMatCodThk.GetThickness(e.ColumnIndex);
                    list.RemoveSelection(matCodId, thickness);
                }
            }
        }

        private void DgvMatCodThk_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing as soon as the cell becomes dirty makes CellValueChanged fire right after
            // the user toggles a cell, not only when the cell loses focus.
            dgvMatCodThk.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void DgvMatCodThk_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void DgvMatCodThk_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks report index -1 and are ignored here, so only real cells
            // toggle.
            if (e.ColumnIndex >= 0)
            {
                if (e.RowIndex >= 0)
                {
                    dgvMatCodThk.ToggleSelection(e.RowIndex, e.ColumnIndex);
                }
            }
        }

        private void DgvMatCodThk_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex >= 0)
            {
                // Clicking a column header loads its thickness into the entry control. Clicking a
                // row header, below, loads the row's code into matCodInput.
                bizLenInput.SP_Val = dgvMatCodThk.GetThickness(e.ColumnIndex);
            }
        }

        private void DgvMatCodThk_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                matCodInput.Value = dgvMatCodThk.GetMatCodId(e.RowIndex);
            }
        }

        private void DgvMatCodThk_SelectionChanged(object sender, EventArgs e)
        {
            // A delete button is enabled only when whole columns (or whole rows) are selected, or
            // when every cell is. An input is cleared once no whole column or row is selected.
            bizLenInput.DeleteButtonEnabled = dgvMatCodThk.SelectedColumns.Count > 0 || dgvMatCodThk.AreAllCellsSelected(false);
            matCodInput.DeleteButtonEnabled = dgvMatCodThk.SelectedRows.Count > 0 || dgvMatCodThk.AreAllCellsSelected(false);
            if (dgvMatCodThk.SelectedRows.Count == 0)
            {
                matCodInput.Reset();
            }
            if (dgvMatCodThk.SelectedColumns.Count == 0)
            {
                bizLenInput.Reset();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // place le focus initial sur bizLen
            ActiveControl = bizLenInput;
        }

        /// <summary>
        /// Empties the list (when present) and the grid, then InitSecurity disables code entry and
        /// the delete buttons again.
        /// </summary>
        public void Clear()
        {
            if (list is not null)
            {
                list.Clear();
            }
            dgvMatCodThk.Clear();

            InitSecurity();
        }

        public void LoadList(MatCodThkList matCodThkList)
        {
            if (list is not null)
            {
                // Unsubscribe, swap, subscribe, then Reload. This order keeps events from both the
                // old and the new list from reaching this editor.
                UnInitEvents();
                list = matCodThkList;
                InitEvents();
                Reload();
            }
        }

        public void Reload()
        {
            // The current cell is remembered so it can be restored after the grid is rebuilt.
            Point selectedCell = dgvMatCodThk.CurrentCellAddress;
            try
            {
                dgvMatCodThk.CellValueChanged -= DgvMatCodThk_CellValueChanged;
                dgvMatCodThk.SelectionChanged -= DgvMatCodThk_SelectionChanged;
                dgvMatCodThk.Clear();
                // With no thicknesses the grid stays empty, even when the list holds material
                // codes.
                if (list != null && list.Thicknesses.Count > 0)
                {
                    foreach (double thk in list.Thicknesses)
                    {
                        #region Colonne de l'épaisseur

                        SpCamembertColumn col = new SpCamembertColumn();
                        col.HeaderText = unitConverter.SetVal(thk);
                        col.Width = dpiManager.GetX(60);
                        // The raw thickness goes in Tag because the header text is only the
                        // formatted value. The merge loop and GetThickness rely on this Tag.
                        col.Tag = thk;

                        dgvMatCodThk.Columns.Add(col);

                        #endregion Colonne de l'épaisseur
                    }

                    if (list.MaterialCodes.Count > 0)
                    {
                        foreach (MatCod materialCod in list.MaterialCodes)
                        {
                            #region Ligne de la matière / Code matière

                            DataGridViewRow row = new DataGridViewRow();

                            DataGridViewRowHeaderCell rowHeader = new DataGridViewRowHeaderCell();
                            rowHeader.Value = materialCod.Name;
                            row.HeaderCell = rowHeader;
                            // The row Tag holds the material code id that the merge loop and
                            // GetMatCodId read back.
                            row.Tag = materialCod.Id;
                            row.Height = dpiManager.GetY(60);
                            dgvMatCodThk.Rows.Add(row);

                            #endregion Ligne de la matière / Code matière
                        }

                        if (!matCodInput.Enabled)
                        {
                            matCodInput.Enabled = true;
                        }
                    }
                    // Récupérer les données et fusionner dans la grille:
                    for (int i = 0; i < dgvMatCodThk.Columns.Count; ++i)
                    {
                        double tag = dgvMatCodThk.Columns[i].Tag.ToDouble();

                        for (int j = 0; j < dgvMatCodThk.Rows.Count; ++j)
                        {
                            int value = dgvMatCodThk.Rows[j].Tag.ToInt32();
                            // Each cell receives the list's stored value for its (code id,
                            // thickness) pair. The value handler is detached at this point, so
                            // nothing is written back to the list.
                            int bValue = list.GetSelectionValue(value, tag);
                            dgvMatCodThk.SetSelection(j, i, bValue);
                            dgvMatCodThk.UpdateCellValue(i, j);
                        }
                    }
                    dgvMatCodThk.RefreshEdit();
                    dgvMatCodThk.Refresh();
                    // The remembered cell is restored only when it is still in range. Example:
                    // cell (2,0) is not restored after the grid shrinks to 2 columns, because X=2
                    // is not less than 2.
                    if (selectedCell.X >= 0 && selectedCell.Y >= 0 && selectedCell.X < dgvMatCodThk.Columns.Count && selectedCell.Y < dgvMatCodThk.Rows.Count)
                    {
                        dgvMatCodThk.CurrentCell = dgvMatCodThk.Rows[selectedCell.Y].Cells[selectedCell.X];
                    }
                }
            }
            finally
            {
                // The handlers are reattached in finally, so the grid's edit and selection
                // tracking comes back even if the rebuild throws.
                dgvMatCodThk.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(DgvMatCodThk_CellValueChanged);
                dgvMatCodThk.SelectionChanged += new EventHandler(DgvMatCodThk_SelectionChanged);
            }
        }
        #endregion Methods

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which holds matCodThkBindingSource.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable
    }
}
