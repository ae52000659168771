/*
 * Handles events from the three grids of the case management form (assembly, part and product): it
 * re-checks duplicate nomenclature entries when assembly rows are added or removed, styles cells
 * while they are formatted, vetoes assembly row validation through lockManager, and limits editing
 * of new rows. Selection changes and row leaves call RefreshButtons, and double clicks open the
 * chosen element through SelectElement. The handlers share form state: closingRequested, loading,
 * gridEditing, currentLevel, activeGrid, currentAssemblyView, currentPartView, lastSearch,
 * statusHistoryLoaded and dataSetLoaded. A cell whose value equals lastSearch cancels the current
 * lock when statusHistoryLoaded is false.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Revision;
using NormeLin.Plm.Part;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.GrpFab;


namespace Jalvavel.Forms.Plm
{
    using AAssemblyView = NormeLin.Plm.AssemblyView;
    using AGrpFab = NormeLin.Plm.GrpFab;
    using ALockType = ValvoNia.Base.Enums.Level;
    using APartView = NormeLin.Plm.PartView;
    using Jalvavel.Processes.Plm.PartAction;
    using Jalvavel.Processes.Plm.AssemblyAction;

    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Methodes//CheckingDoubleNomen

        /// <summary>
        /// Row additions, and row removals in the next handler, both go to CheckingDoubleNomen, so
        /// the duplicate check runs after each change to the assembly grid's set of rows.
        /// </summary>
        private void AssemblyOnRowsUserAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // CheckingDoubleNomen runs only when closingRequested is false, so rows added while closingRequested is set are
            // not checked.
            if (!closingRequested) {
                CheckingDoubleNomen();
            }
        }

        private void AssemblyOnRowsUserDeleted(object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // Same guard as for added rows: deletions made while closingRequested is set are not checked.
            if (!closingRequested) {
                CheckingDoubleNomen();
            }
        }

        /// <summary>
        /// Three independent styling passes run on each assembly cell: comparison colours on the
        /// quantity column while phases are shown, bold or italic on the execution class and
        /// preparation degree columns, and red text on other titled columns for rows that are
        /// neither primitive nor finished.
        /// </summary>
        private void AssemblyOnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Negative indices mean a header cell, and Rows[-1] or Columns[-1] would throw, so
            // both indices are checked before any lookup.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                if (Form.btnShowPhases.Checked) {
                    // The grid's new-row placeholder has no bound item, so it gets no comparison
                    // colour.
                    if (!Form.dgvAssembly.Rows[e.RowIndex].IsNewRow && Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem != null) {
                        AssemblyView_Row dataGridViewTagAssemblyRow = Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem as AssemblyView_Row;
                        if (dataGridViewTagAssemblyRow != null && dataGridViewTagAssemblyRow.GetAssemblyRow() != null) {
                            if (Form.dgvAssembly.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_QUANTITE) {
                                if (Form.btnShowPhases.Checked && dataGridViewTagAssemblyRow.LAN_QTY_CMP != DBNull.Value) {
                                    // LAN_QTY_CMP is compared as text with the ActionMerge
                                    // markers; for example a value equal to COMPARE_DELETE gives
                                    // compareDeleteColor.
                                    if (dataGridViewTagAssemblyRow.LAN_QTY_CMP.ToString() == ActionMerge.COMPARE_ADD) {
                                        e.CellStyle.ForeColor = compareAddColor;
                                    } else if (dataGridViewTagAssemblyRow.LAN_QTY_CMP.ToString() == ActionMerge.COMPARE_DELETE) {
                                        e.CellStyle.ForeColor = compareDeleteColor;
                                    } else if (dataGridViewTagAssemblyRow.LAN_QTY_CMP.ToString() == ActionMerge.COMPARE_EDIT) {
                                        e.CellStyle.ForeColor = compareEditColor;
                                    }
                                    // Bold is applied whenever LAN_QTY_CMP is not DBNull, even
                                    // when it matches none of the three markers and the colour is
                                    // left unchanged.
                                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                                }
                            }
                        }
                    }
                }
                //Classe d'exécution
                if (Form.dgvAssembly.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_CLASSEEXECUTION) {
                    // This part runs whether btnShowPhases is checked or not; the "as" cast gives
                    // null for a row without an AssemblyView_Row, and that row is left unstyled.
                    AssemblyView_Row aAssemblyRow = Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem as AssemblyView_Row;
                    if (aAssemblyRow != null) {
                        if (aAssemblyRow.GetAssemblyRow() != null) {
                            // Bold shows that an execution class is assigned on the underlying
                            // assembly row, and italic shows that it is not.
                            e.CellStyle.Font = new Font(e.CellStyle.Font, ((Assembly_Base_Row)aAssemblyRow.GetAssemblyRow()).IsAssignedExecutionClassId() ? FontStyle.Bold : FontStyle.Italic);
                        }
                    }
                    //degre de preparation
                } else if (Form.dgvAssembly.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_DEGREPREPARATION) {
                    AssemblyView_Row aAssemblyRow = Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem as AssemblyView_Row;
                    if (aAssemblyRow != null) {
                        if (aAssemblyRow.GetAssemblyRow() != null) {
                            // Same rule as the execution class column, driven by
                            // IsAssignedPreparationDegree.
                            e.CellStyle.Font = new Font(e.CellStyle.Font, ((Assembly_Base_Row)aAssemblyRow.GetAssemblyRow()).IsAssignedPreparationDegree() ? FontStyle.Bold : FontStyle.Italic);
                        }
                    }
                } else if (!string.IsNullOrWhiteSpace(Form.dgvAssembly.Columns[e.ColumnIndex].HeaderText)) {
                    // Every other column with a non-blank header is checked here, so columns with
                    // an empty header are never coloured red.
                    AssemblyView_Row aAssemblyRow = Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem as AssemblyView_Row;
                    // Red needs all three conditions together. For example, ASS_PRI 0, ASS_FIN 0
                    // and BOO_FINISHED_PART 0 gives red, while ASS_PRI 1 or ASS_FIN 1 keeps the
                    // default colour.
                    if (aAssemblyRow != null && aAssemblyRow.GetAssemblyRow() != null
                        && ((Assembly_Base_Row)aAssemblyRow.GetAssemblyRow()).ASS_PRI.ToInt32(0) <= 0        //exception si c'est un primitif
                        && ((Assembly_Base_Row)aAssemblyRow.GetAssemblyRow()).ASS_FIN.ToInt32(0) == 0  //exception si c'est une pièce finie
                        && aAssemblyRow.BOO_FINISHED_PART.ToInt32(0) == 0                                   //exception si c'est une pièce finie
                        ) {
                        e.CellStyle.ForeColor = System.Drawing.Color.Red;
                        // SelectionForeColor is set as well, so the red text stays visible when
                        // the row is selected.
                        e.CellStyle.SelectionForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Setting e.Cancel keeps the user on the row. Validation passes only when lockManager
        /// allows deleting this assembly within the current contract, project, drawing and part
        /// elements.
        /// </summary>
        private void AssemblyOnRowValidating(object sender, DataGridViewRowCancelEventArgs e)
        {
            AssemblyView_Row dataGridViewTagAssemblyRow = e.Row.DataBoundItem as AssemblyView_Row;
            if (dataGridViewTagAssemblyRow != null) {
                // The row's ASS_ID is the only value taken from the row; the other identifiers
                // come from the current contractElement, projectElement, drawingElement and
                // partElement.
                e.Cancel = !lockManager.CanDeleteContractElement(Level.Assembly, contractElement.ID, projectElement.ID, drawingElement.ID, Convert.ToInt32(dataGridViewTagAssemblyRow.ASS_ID), partElement.ID);
            } else {
                // A row with no AssemblyView_Row bound to it can never be validated.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Decides cell by cell whether the new-row placeholder is editable, based on the column's
        /// DataPropertyName.
        /// </summary>
        private void AssemblyOnNewRowReadOnlyCellState(object sender, NewRowReadOnlyCellStateEventArgs e)
        {
            if (assemblyViewTable != null) {
                // When RenameAssemblyMode is true, even the assembly column is read-only. For
                // example, COLUMN_ASSEMBLY with RenameAssemblyMode false gives ReadOnly false, and
                // any other column gives true.
                e.ReadOnly = e.DataPropertyName != DbSearchTextBoxColumn.COLUMN_ASSEMBLY || assemblyViewTable.RenameAssemblyMode;
            } else {
                // Without assemblyViewTable the assembly column is the only editable cell of a new row.
                e.ReadOnly = e.DataPropertyName != DbSearchTextBoxColumn.COLUMN_ASSEMBLY;
            }
        }

        /// <summary>
        /// RefreshAfterClick runs only on the first click after loading has become true; later
        /// clicks do nothing until loading is set again.
        /// </summary>
        private void HandleGridClic(object sender, NormeLinGridViewClicEventArgs e)
        {
            // loading makes the refresh happen once per click; it is cleared first so a re-entrant
            // click does not refresh twice.
            if (loading) {
                loading = false;
                RefreshAfterClick();
            }
        }

        private void HandleSelectionChanged(object sender, EventArgs e)
        {
            // Both guids start empty, so two rows that both lack a parent or an internal guid
            // compare as equal on the guid test.
            string currGuid = string.Empty, secondGuid = string.Empty;
            // Buttons follow the assembly grid only while the assembly level is active and gridEditing is
            // false, and never while the grid is processing.
            if (this.gridEditing == false && currentLevel == (ALockType)Level.Assembly) {
                // IsProcessing is read through the SP_DataGridView cast; while it is true,
                // selection changes leave the buttons as they are.
                if (!((SP_DataGridView)Form.dgvAssembly).IsProcessing) {
                    if (((SP_DataGridView)Form.dgvAssembly).CurrentRow != null && ((SP_DataGridView)Form.dgvAssembly).CurrentRow.DataBoundItem != null) {
                        AssemblyView_Row aAssemblyView_Row = (AssemblyView_Row)((SP_DataGridView)Form.dgvAssembly).CurrentRow.DataBoundItem;
                        if (aAssemblyView_Row != null) {
                            // A guid is taken only for a row that has an AssemblyViewRowPere, so a
                            // top-level row always contributes an empty string.
                            if (aAssemblyView_Row.AssemblyViewRowPere != null && aAssemblyView_Row.HaveInternalGuid) {
                                currGuid = aAssemblyView_Row.InternalGuid.ToString();
                            }
                            if (currentAssemblyView != null && currentAssemblyView.AssemblyViewRowPere != null && currentAssemblyView.HaveInternalGuid) {
                                secondGuid = currentAssemblyView.InternalGuid.ToString();
                            }
                            // Same ASS_ID and same internal guid as currentAssemblyView means the selection did
                            // not really move, so the buttons are not refreshed again; both guids
                            // stay empty when a row has no parent or no internal guid.
                            if (currentAssemblyView != null && currentAssemblyView.GetAssemblyRow() != null && Convert.ToInt32(currentAssemblyView.ASS_ID) == Convert.ToInt32(aAssemblyView_Row.ASS_ID) && currGuid == secondGuid) {
                                return;
                            }
                            // Buttons are rebuilt from the grid's CurrentRow. currentAssemblyView
                            // is only read here and not updated by this handler.
                            RefreshButtons(((SP_DataGridView)Form.dgvAssembly).CurrentRow);
                        }
                        // Once a bound current row has been handled, the method stops here, so
                        // RefreshButtons(null) below is reached only when there is no current row
                        // or it has no bound item.
                        return;
                    }
                    // For example, an empty grid or a selection on the new-row placeholder lands
                    // here and refreshes the buttons with no row.
                    RefreshButtons(null);
                }
            }
        }

        /// <summary>
        /// Builds the search query of searchColumn for the current company's manufacturing groups,
        /// filtered by the profile of currentPartView; currentPartView and its part row must be set
        /// before this runs.
        /// </summary>
        private void HandleGrpFabColumnSearching(object sender, EventArgs e)
        {
            if (((Part_Base_Row)currentPartView.GetPartRow()).PRF_ID != DBNull.Value) {
                searchColumn.Requete = GrpFab_Factory.sRequeteGrpFabForCompanyAndProfile(CurrentCompany.ID, Convert.ToInt32(((Part_Base_Row)currentPartView.GetPartRow()).PRF_ID));
            } else {
                // A part without a profile (PRF_ID is DBNull) passes -1 as the profile identifier.
                searchColumn.Requete = GrpFab_Factory.sRequeteGrpFabForCompanyAndProfile(CurrentCompany.ID, -1);
            }
        }

        /// <summary>
        /// In edit mode, leaving a part row moves the current cell to the part column of the
        /// current row, or of the first row, or clears it when the grid is empty.
        /// </summary>
        private void PartOnRowLeave(object sender, EventArgs e)
        {
            if (((SP_DataGridView)Form.dgvPart).EditGrid) {
                if (((SP_DataGridView)Form.dgvPart).CurrentRow != null)
                    Form.dgvPart.CurrentCell = Form.dgvPart.CurrentRow.Cells[DbSearchTextBoxColumn.COLUMN_PART];
                else if (Form.dgvPart.Rows.Count > 0)
                    Form.dgvPart.CurrentCell = Form.dgvPart.Rows[0].Cells[DbSearchTextBoxColumn.COLUMN_PART];
                else Form.dgvPart.CurrentCell = null;
            }
            // RefreshButtons is called with the grid's edit flag in every case, so the buttons are
            // refreshed whether or not the grid is in edit mode.
            RefreshButtons(((SP_DataGridView)Form.dgvPart).EditGrid);
        }

        /// <summary>
        /// Same cell placement as PartOnRowLeave, using the quantity column of the product grid.
        /// </summary>
        private void ProductOnRowLeave(object sender, EventArgs e)
        {
            if (((SP_DataGridView)Form.dgvProduct).EditGrid) {
                if (((SP_DataGridView)Form.dgvProduct).CurrentRow != null)
                    Form.dgvProduct.CurrentCell = Form.dgvProduct.CurrentRow.Cells[ElnoRa.Data.DbSearchTextBoxColumn.colquantite];
                else if (Form.dgvProduct.Rows.Count > 0)
                    Form.dgvProduct.CurrentCell = Form.dgvProduct.Rows[0].Cells[DbSearchTextBoxColumn.colquantite];
                else Form.dgvProduct.CurrentCell = null;
            }
            // The quantity column is made editable again each time a product row is left, whatever
            // the edit state.
            Form.dgvProduct.Columns[DbSearchTextBoxColumn.colquantite].ReadOnly = false;
        }

        /// <summary>
        /// A double click opens the clicked element only when the active grid is not editing and
        /// tsBtnSave is disabled; RowIndex -1 is a header double click and is ignored.
        /// </summary>
        private void GridOnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (!activeGrid.EditGrid) {
                if (!Form.tsBtnSave.Enabled && e.RowIndex >= 0) {
                    // The element name comes from the cell keyed by sortText and its identifier
                    // from the cell keyed by filterText. That text must parse as an integer, since
                    // Convert.ToInt32(string) throws otherwise.
                    SelectElement(currentLevel, new Element(activeGrid.Rows[e.RowIndex].Cells[sortText].Value.ToString(), ProjectGuid.Null, Convert.ToInt32(activeGrid.Rows[e.RowIndex].Cells[filterText].Value.ToString())), false);
                }
            }
        }

        /// <summary>
        /// Opens the product under the clicked row as a part, using its PCE_NAM and PCE_ID.
        /// </summary>
        private void ProductOnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string partName;
            int partId;
            // activeGrid is set to the product grid for the edit check, then switched to the part grid
            // before the part is opened.
            activeGrid = Form.dgvProduct;
            if (!activeGrid.EditGrid) {
                if (!Form.tsBtnSave.Enabled && e.RowIndex >= 0) {
                    PartView_Row productRow = activeGrid.Rows[e.RowIndex].DataBoundItem as PartView_Row;
                    partName = productRow.PCE_NAM.ToString();
                    // ToInt32(0) is the ValvoNia extension, called here with 0 as its argument,
                    // applied to PCE_ID.
                    partId = productRow.PCE_ID.ToInt32(0);
                    activeGrid = Form.dgvPart;
                    // Unlike GridOnCellDoubleClick, SelectElement is passed true here, and the
                    // element is opened while activeGrid points at the part grid.
                    SelectElement(currentLevel, new Element(partName, ProjectGuid.Null, partId), true);
                }
            }
        }

        #endregion

        #region Methodes//EventFichierPlan

        private void HandleProductResultCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a cell whose value equals lastSearch, while statusHistoryLoaded is false, releases the current
            // lock, since the value has been put back.
            if (Form.dgvProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                if (statusHistoryLoaded == false) {
                    if (lastSearch == Form.dgvProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) {
                        // The lock is released only for a non-null cell value whose text matches
                        // lastSearch exactly.
                        this.lockManager.CancelCurrentLock();
                    }
                }
            }
        }
        #endregion
        #region cellules elements de la nomenclature

        /// <summary>
        /// Only the majoration and product columns of the product grid are restyled; any exception
        /// raised while styling is logged and the cell keeps its default style.
        /// </summary>
        private void ProductOnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            PartView_Row dataGridViewTagProductRow = null;
            try {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Form.dgvProduct.Rows[e.RowIndex].IsNewRow == false
                    && Form.dgvProduct.Rows[e.RowIndex].DataBoundItem != null) {
                    dataGridViewTagProductRow = Form.dgvProduct.Rows[e.RowIndex].DataBoundItem as PartView_Row;
                    if (Form.dgvProduct.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_MAJORATION) {
                        // Majoration is bold when IsAssignedMajoration is true and italic when it
                        // is false, the same pattern as the execution class columns.
                        e.CellStyle.Font = new Font(e.CellStyle.Font, dataGridViewTagProductRow.IsAssignedMajoration ? FontStyle.Bold : FontStyle.Italic);
                    }
                    if (Form.dgvProduct.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_PRODUCT) {
                        // The product column is always italic, whatever the row's data.
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                    }
                }
            } catch (Exception ex) {

                Log.WriteLog(ex);
                dataGridViewTagProductRow = null;
            }
        }

        /// <summary>
        /// Unlike ProductOnCellFormatting, only the row lookup is inside the try block, and the
        /// styling below runs outside it.
        /// </summary>
        private void PartOnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            PartView_Row dataGridViewTagPartRow = null;
            try {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && Form.dgvPart.Rows[e.RowIndex].IsNewRow == false
                    && Form.dgvPart.Rows[e.RowIndex].DataBoundItem != null) {
                    dataGridViewTagPartRow = Form.dgvPart.Rows[e.RowIndex].DataBoundItem as PartView_Row;
                }
            } catch (Exception ex) {

                Log.WriteLog(ex);
                dataGridViewTagPartRow = null;
            }
            // A row without a bound PartView_Row or without an underlying part row is left
            // unstyled.
            if (dataGridViewTagPartRow != null && dataGridViewTagPartRow.GetPartRow() != null) {
                if (Form.dgvPart.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_QUANTITE) {
                    // Quantity colours follow the same LAN_QTY_CMP markers as the assembly grid,
                    // shown only while btnShowPhases is checked.
                    if (Form.btnShowPhases.Checked && dataGridViewTagPartRow.LAN_QTY_CMP != DBNull.Value) {
                        if (dataGridViewTagPartRow.LAN_QTY_CMP.ToString() == ActionMerge.COMPARE_ADD) {
                            e.CellStyle.ForeColor = compareAddColor;
                        } else if (dataGridViewTagPartRow.LAN_QTY_CMP.ToString() == ActionMerge.COMPARE_DELETE) {
                            e.CellStyle.ForeColor = compareDeleteColor;
                        } else if (dataGridViewTagPartRow.LAN_QTY_CMP.ToString() == ActionMerge.COMPARE_EDIT) {
                            e.CellStyle.ForeColor = compareEditColor;
                        }
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                    }
                }
                if (Form.dgvPart.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_NBFOI) {
                    // The nesting count column is driven by btnNestingQuantity and ITM_QTY_CMP. It
                    // adds a fourth marker, COMPARE_QTY_CONFLICT, coloured with
                    // compareQtyConflictColor.
                    if (Form.btnNestingQuantity.Checked && dataGridViewTagPartRow.ITM_QTY_CMP != DBNull.Value) {
                        if (dataGridViewTagPartRow.ITM_QTY_CMP.ToString() == ActionMerge.COMPARE_ADD) {
                            e.CellStyle.ForeColor = compareAddColor;
                        } else if (dataGridViewTagPartRow.ITM_QTY_CMP.ToString() == ActionMerge.COMPARE_DELETE) {
                            e.CellStyle.ForeColor = compareDeleteColor;
                        } else if (dataGridViewTagPartRow.ITM_QTY_CMP.ToString() == ActionMerge.COMPARE_EDIT) {
                            e.CellStyle.ForeColor = compareEditColor;
                        } else if (dataGridViewTagPartRow.ITM_QTY_CMP.ToString() == ActionMerge.COMPARE_QTY_CONFLICT) {
                            e.CellStyle.ForeColor = compareQtyConflictColor;
                        }
                        // As with quantity, bold is applied for any non-DBNull ITM_QTY_CMP, even
                        // when no marker matched.
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                    }
                }
                if (Form.dgvPart.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_CLASSEEXECUTION) {
                    // Bold means an execution class is assigned on the part row and italic means
                    // it is not; the preparation degree column below follows the same rule.
                    e.CellStyle.Font = new Font(e.CellStyle.Font, ((Part_Base_Row)dataGridViewTagPartRow.GetPartRow()).IsAssignedExecutionClassId() ? FontStyle.Bold : FontStyle.Italic);
                } else if (Form.dgvPart.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_DEGREPREPARATION) {
                    e.CellStyle.Font = new Font(e.CellStyle.Font, ((Part_Base_Row)dataGridViewTagPartRow.GetPartRow()).IsAssignedPreparationDegree() ? FontStyle.Bold : FontStyle.Italic);
                }
            }
        }

        /// <summary>
        /// A single click on a part cell can update the selected part name, mark a profile group as
        /// forced, and release the current lock, in that order.
        /// </summary>
        private void HandlePartResultCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (Form.dgvPart.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_NAME) {
                // Clicking the name column makes the clicked part the selected element, and currentPartView is
                // bound only the first time so its PropertyChanged handler is attached once.
                Form.btnPart.SelectedElement = Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
                if (currentPartView == null) {
                    // The part view is taken from the grid's CurrentRow and not from e.RowIndex,
                    // so it is the row that holds the focus.
                    currentPartView = (PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem;
                    if (currentPartView != null)
                        currentPartView.PropertyChanged += PartOnPropertyChanged;
                }
            }
            if (dataSetLoaded) {
                // In dataSetLoaded mode, choosing a steel grade different from lastSearch marks the part's profile
                // group as forced.
                if (Form.dgvPart.Columns[e.ColumnIndex].Name == DbSearchTextBoxColumn.COLUMN_NUANCEACIER) {
                    // The comparison uses the cell's raw Value as text, while the name column
                    // above uses FormattedValue.
                    if (lastSearch != Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                        ((PartView_Row)Form.dgvPart.Rows[e.RowIndex].DataBoundItem).GetPartRow().GrpProfilForced = true;
                }
            }
            // Same lock release as the product grid: coming back to the value in lastSearch cancels the
            // current lock.
            if (Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null) {
                // Same check as HandleProductResultCellDoubleClick, but it fires on a single click
                // in the part grid.
                if (statusHistoryLoaded == false) {
                    if (lastSearch == Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) {
                        this.lockManager.CancelCurrentLock();
                    }
                }
            }
        }
        #endregion
    }
}
