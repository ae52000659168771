/*
 * Event handlers for the project, drawing and assembly grids of the affair manager form. The
 * project and drawing row-enter handlers switch the current project or drawing only when the
 * selected bound row differs from the current one, and clear it when there is no bound row. The
 * cell-formatting handlers pick bold, italic and colours from row flags, the phase status
 * coefficient and the package length limit. The assembly handlers take a lock through lockManager
 * before a cell is edited and record its value and lock ID. CellClick later reads that record, and
 * editing the function column builds a parameterised query for the search column.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json.Linq;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Logic;
using ZalneBex.Enums;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe affichage des affaires
    /// </summary>
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        #region Gestion DataGridView...

        /// <summary>
        /// Acts only when not loading and the form edits at project level. A bound current row
        /// switches the project unless it is the same one; a missing row or bound item clears the
        /// current project.
        /// </summary>
        private void dgvProject_RowEnter(object sender, EventArgs e)
        {
            if (!loading && _editFormLevel == Level.Project)
            {
                if (Form.dgvProject.CurrentRow != null)
                {
                    if (Form.dgvProject.CurrentRow.DataBoundItem != null)
                    {
                        // The direct cast expects every bound item of the project grid to be a
                        // Project_Row.
                        NormeLin.Base.Project.Project_Row _projectByGrid = (NormeLin.Base.Project.Project_Row)Form.dgvProject.CurrentRow.DataBoundItem;
                        if (_projectByGrid != null)
                        {
                            //Si le projet en cours est le même, ne rien faire
                            if (currentProject != null && !currentProject.IsDelete && (int)currentProject.COM_ID == (int)_projectByGrid.COM_ID)
                            {
                                // COM_ID values are compared as ints. For example, current COM_ID
                                // 12 and row COM_ID 12 leave everything as is, which avoids
                                // reloading on a repeated row enter. A current project flagged
                                // IsDelete never matches, so the row is reloaded.
                                return;
                            }

                            ChangeCurrentProject(Form.dgvProject.CurrentRow);
                            // The archive lock is read from currentProject after the change, so
                            // the lock state follows the newly selected project.
                            ApplyProjectArchiveLock(currentProject.ArcLocked);
                        }
                        return; //ne rien faire fin de sub
                    }
                }

                // Reached only when there is no current row or it has no bound item; passing null
                // clears the current project.
                ChangeCurrentProject(null);
            }
        }


        /// <summary>
        /// Header cells (index -1) are skipped. Only three columns are restyled, each from the
        /// row's bound Project_Row.
        /// </summary>
        private void dgvProject_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (Form.dgvProject.Columns[e.ColumnIndex].Name == Res.Plm_name_Pro_IsExecutionClassUsed)
                {
                    NormeLin.Base.Project.Project_Row projectRow = Form.dgvProject.Rows[e.RowIndex].DataBoundItem as NormeLin.Base.Project.Project_Row;
                    // Bold when an execution class is assigned to the project, italic otherwise.
                    e.CellStyle.Font = new Font(e.CellStyle.Font, (projectRow.IsAssignedExecutionClassId()) ? FontStyle.Bold : FontStyle.Italic);
                }
                else if (Form.dgvProject.Columns[e.ColumnIndex].Name == Res.Plm_name_Pro_PCE_MAX_LEN)
                {
                    // PCE_MAX_LEN is converted to double and compared strictly with
                    // Param.PackageMaxLength. With a limit of 12000, a value of 12500 is shown
                    // bold red and a value of exactly 12000 falls to the regular branch.
                    if (Form.dgvProject.Rows[e.RowIndex].DataBoundItem is NormeLin.Base.Project.Project_Row projectRow && projectRow.PCE_MAX_LEN.ToDouble() > Param.PackageMaxLength)
                    {
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    else if (Form.dgvProject.Rows[e.RowIndex].DataBoundItem is NormeLin.Base.Project.Project_Row projectRow1)
                    {
                        // The style is reset explicitly for rows under the limit; rows whose bound
                        // item is not a Project_Row keep the style they already have.
                        e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
                        e.CellStyle.ForeColor = Color.Black;
                    }
                }
                else if (Form.dgvProject.Columns[e.ColumnIndex].Name == Res.Plm_name_Pro_IsPreparationAssigned)
                {
                    var projectRow = Form.dgvProject.Rows[e.RowIndex].DataBoundItem as NormeLin.Base.Project.Project_Row;
                    // Bold when a preparation degree is assigned, italic otherwise.
                    e.CellStyle.Font = new Font(e.CellStyle.Font, (projectRow.IsAssignedPreparationDegree()) ? FontStyle.Bold : FontStyle.Italic);
                }
            }
        }

        private void dgvDrawing_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Starts at 0, so a row without the coefficient property is coloured with _OkColor.
            int statusCoefficient = default;

            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    // Phase colouring applies only while the show-phases button is checked. The
                    // execution-class and preparation checks below run whether or not it is.
                    if (Form.btnShowPhases.Checked)
                    {
                        if (Form.dgvDrawing.Columns[e.ColumnIndex].Name == Res.Plm_name_Dwg_PHASE_NOM)
                        {
                            if (!Form.dgvDrawing.Rows[e.RowIndex].IsNewRow)
                            {
                                if (Form.dgvDrawing.Rows[e.RowIndex].DataBoundItem != null)
                                {
                                    Drawing_Row drawingRow = Form.dgvDrawing.Rows[e.RowIndex].DataBoundItem as Drawing_Row;
                                    if (drawingRow != null)
                                    {
                                        if (drawingRow.ContainProperty(Res.Plm_name_Dwg_PHASE_NOM))
                                        {
                                            // A DBNull phase name leaves the cell with its default
                                            // style, neither coloured nor bold.
                                            if (!(drawingRow.DataRow[Res.Plm_name_Dwg_PHASE_NOM] is System.DBNull))
                                            {
                                                if (drawingRow.ContainProperty(Res.Plm_name_Dwg_PHASE_PriorityStatusCoefficient))
                                                {
                                                    // The direct cast expects the stored coefficient to
                                                    // be a boxed int.
                                                    statusCoefficient = (int)drawingRow.DataRow[Res.Plm_name_Dwg_PHASE_PriorityStatusCoefficient];
                                                }

                                                // -1 gives the almost-done colour, 0 the OK colour
                                                // and 1 the not-OK colour. Any other value keeps the
                                                // current fore colour, but the cell is still set
                                                // bold below.
                                                switch (statusCoefficient)
                                                {
                                                    case -1:
                                                        e.CellStyle.ForeColor = _AlmostDoneColor;
                                                        break;
                                                    case 0:
                                                        e.CellStyle.ForeColor = _OkColor;
                                                        break;
                                                    case 1:
                                                        e.CellStyle.ForeColor = _NokColor;
                                                        break;
                                                }
                                                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // A separate check from the phase block, so it also runs when phases are
                    // hidden.
                    if (Form.dgvDrawing.Columns[e.ColumnIndex].Name == Res.Plm_name_Dwg_IsExecutionClassUsed)
                    {
                        NormeLin.Plm.Drawing.Drawing_Row drawingRow = Form.dgvDrawing.Rows[e.RowIndex].DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;
                        if (drawingRow != null)
                        {
                            e.CellStyle.Font = new Font(e.CellStyle.Font, (drawingRow.IsAssignedExecutionClassId()) ? FontStyle.Bold : FontStyle.Italic);
                        }
                    }
                    else if (Form.dgvDrawing.Columns[e.ColumnIndex].Name == Res.Plm_name_Dwg_IsPreparationAssigned)
                    {
                        NormeLin.Plm.Drawing.Drawing_Row drawingRow = Form.dgvDrawing.Rows[e.RowIndex].DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;
                        if (drawingRow != null)
                        {
                            e.CellStyle.Font = new Font(e.CellStyle.Font, (drawingRow.IsAssignedPreparationDegree()) ? FontStyle.Bold : FontStyle.Italic);
                        }
                    }
                }
            }
        }

        private void dgvDrawing_EditGridChanged(object sender, EventArgs e)
        {
            // Columns switch between read-only and editable each time the grid enters or leaves
            // edit mode.
            ToggleReadOnlyColumns(Form.dgvDrawing.EditGrid);
        }

        private void dgvDrawing_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Deletion goes ahead only when lockManager allows it. The check uses drawing level,
            // the project and drawing element IDs, the row's DWG_ID as int, and the current
            // preparation and rule IDs.
            if (e.Row.DataBoundItem is Drawing_Row drawing_Row)
            {
                e.Cancel = !lockManager.CanDeleteContractElement(Level.Drawing, projectElement.ID, drawingElement.ID, System.Convert.ToInt32(drawing_Row.DWG_ID), _CurrentPreparation.ID, _CurrentRule.ID);
                return;
            }
            // Rows not bound to a Drawing_Row can never be deleted.
            e.Cancel = true;
        }

        private void dgvAssembly_UserAddedRow(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // While _AssemblyViewLoading is set, rows added by filling the view do not create an
            // assembly view lock; only user edits do.
            if (!_AssemblyViewLoading)
            {
                AddAssemblyViewLock();
            }
        }

        private void dgvAssembly_UserDeletedRow(object sender, ElnoRa.NormeLinGridViewEndRemovedEventArgs e)
        {
            // Same guard as for added rows, so deletions made while the view loads take no lock.
            if (!_AssemblyViewLoading)
            {
                AddAssemblyViewLock();
            }
        }

        private void dgvAssembly_ClearFilterClick(object sender, ElnoRa.NormeLinGridViewClicEventArgs e)
        {
            // The confirmation flag is cleared before the refresh, so UpdateAssemblyView runs with
            // it off.
            _mustAskConfirmEditingChanged = false;
            UpdateAssemblyView();
        }

        private void dgvDrawing_RowEnter(object sender, EventArgs e)
        {
            // Mirrors the project row-enter logic at drawing level, matching on DWG_ID, but
            // applies no archive lock.
            if (!loading && _editFormLevel == Level.Drawing)
            {
                if (Form.dgvDrawing.CurrentRow != null)
                {
                    if (Form.dgvDrawing.CurrentRow.DataBoundItem != null)
                    {
                        NormeLin.Plm.Drawing.Drawing_Row _drawingByGrid = (NormeLin.Plm.Drawing.Drawing_Row)Form.dgvDrawing.CurrentRow.DataBoundItem;
                        if (_drawingByGrid != null)
                        {
                            //Si le dessin en cours est le même, ne rien faire
                            if (currentDrawing != null && !currentDrawing.IsDelete && (int)currentDrawing.DWG_ID == (int)_drawingByGrid.DWG_ID)
                            {
                                return;
                            }

                            // ChangeCurrentDrawing receives the grid row itself, not the cast
                            // Drawing_Row.
                            ChangeCurrentDrawing(Form.dgvDrawing.CurrentRow);
                        }
                        // Any bound row returns here, so the null change below only happens with
                        // no current row or no bound item.
                        return; //ne rien faire fin de sub
                    }
                }

                ChangeCurrentDrawing(null);
            }
        }

        private void dgvAssembly_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Recupère le nom de l'assemblage sélectionné dans la grille d'assemblage
            if (Form.dgvAssembly.Columns[e.ColumnIndex].Name == Res.Plm_name_AFV_AssemblyKey)
            {
                // The displayed text of the key cell becomes the assembly button's selected
                // element.
                Form.btnAssembly.SelectedElement = Form.dgvAssembly.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();

                if (currentAssemblyView == null)
                {
                    // The view row is taken, and its PropertyChanged handler subscribed, only
                    // while currentAssemblyView is still null. Later clicks on other rows neither
                    // replace it nor subscribe again.
                    currentAssemblyView = (NormeLin.Plm.AssemblyView.AssemblyView_Row)Form.dgvAssembly.CurrentRow.DataBoundItem;
                    if (currentAssemblyView != null)
                    {
                        currentAssemblyView.PropertyChanged += _currentAssemblyView_Row_AFV_MARK_PropertyChanged;
                    }
                }
            }

            if (Form.dgvAssembly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                if (!_AssemblyTableIsLocked)
                {
                    // _PreviousAssemblyLockId is the value recorded by CellBeginEdit. If the
                    // clicked cell holds the same value and that edit did not find the lock
                    // already held, the current lock is cancelled. Example: an edit began on a
                    // cell holding "A12", and clicking a cell holding "A12" again releases the
                    // lock.
                    if (_PreviousAssemblyLockId == Form.dgvAssembly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())
                    {
                        lockManager.CancelCurrentLock();
                    }
                }
            }
        }

        private void dgvAssembly_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cleared first so the flag only reflects this edit attempt; CellClick reads it
            // afterwards.
            _AssemblyTableIsLocked = false;

            // Verifie que la ligne sélectionné n'est pas une nouvelle ligne
            if (Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem != null)
            {
                if (!Form.dgvAssembly.Rows[e.RowIndex].IsNewRow)
                {
                    NormeLin.Plm.AssemblyView.AssemblyView_Row aFVRow = Form.dgvAssembly.Rows[e.RowIndex].DataBoundItem as NormeLin.Plm.AssemblyView.AssemblyView_Row;
                    if (aFVRow != null)
                    {
                        // Virtual rows and new rows take no lock and are not marked out of date;
                        // the function-column query below still runs for them.
                        if (!aFVRow.RowIsVirtuelle)
                        {
                            // The row is marked out of date before the lock is attempted, so this
                            // holds even if the edit is then cancelled.
                            aFVRow.IsOutOfDate(true);
                            if (Form.dgvAssembly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null && !(Form.dgvAssembly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value))
                            {
                                _PreviousAssemblyLockId = Form.dgvAssembly.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            }
                            else
                            {
                                // Null or DBNull cell values are recorded as an empty string.
                                _PreviousAssemblyLockId = "";
                            }

                            // The lock key combines the project, drawing, assembly and preparation
                            // IDs with this row's assembly key cell.
                            LockKey key = LockKey.Key(projectElement.ID.ToString(), drawingElement.ID.ToString(), assemblyElement.ID.ToString(), _CurrentPreparation.ID.ToString(), Form.dgvAssembly.Rows[e.RowIndex].Cells[Res.Plm_name_AFV_AssemblyKey].Value.ToString());
                            //Verifie si il n'est pas possible de blocker le lock
                            if (!lockManager.Add(key)) //Ajouter le verrou
                            {
                                // Failing to add the lock cancels the cell edit.
                                e.Cancel = true; // Mettre fin
                            }
                            else if (!_selectedAssemblyLockIndex.Contains(lockManager.CurrentLock.ID))
                            {
                                // A lock ID not seen before is remembered in
                                // _selectedAssemblyLockIndex.
                                _selectedAssemblyLockIndex.Add(lockManager.CurrentLock.ID);
                            }
                            else
                            {
                                // A lock ID already in the list marks the table as locked, which
                                // stops CellClick from cancelling the lock.
                                _AssemblyTableIsLocked = true;
                            }
                        }
                    }
                }
            }

            // For the function column, the search column is switched to query mode. It then
            // receives a command that filters suggestions by the current drawing and by the
            // category of each other row.
            if (Form.dgvAssembly.Columns[e.ColumnIndex].DataPropertyName == Res.Plm_name_AFV_FUNCTION)
            {
                ElnoRa.Data.DbSearchTextBoxColumn dbSearchTextBoxColumn = (ElnoRa.Data.DbSearchTextBoxColumn)Form.dgvAssembly.Columns[e.ColumnIndex];
                dbSearchTextBoxColumn.ModeRequete = true;

                string strFunction = string.Empty;
                strFunction += Res.Plm_sql_AssemblyFunction_1 + Environment.NewLine;
                strFunction += Res.Plm_sql_AssemblyFunction_2 + Environment.NewLine;
                strFunction += Res.Plm_sql_AssemblyFunction_3 + Environment.NewLine;
                strFunction += Res.Plm_sql_AssemblyFunction_4 + Environment.NewLine;
                strFunction += Res.Plm_sql_AssemblyFunction_5 + Environment.NewLine;
                strFunction += Res.Plm_sql_AssemblyFunction_6 + Environment.NewLine;
                strFunction += Res.Plm_sql_AssemblyFunction_7 + Environment.NewLine;
                // The drawing ID is concatenated into the query text; only the category values
                // below are passed as parameters.
                strFunction += Res.Plm_sql_AssemblyFunction_DrawingFilter + drawingElement.ID.ToString();

                List<object> list = new List<object>();
                // j numbers the parameters separately from i because the edited row is skipped.
                // Editing row 1 of 3 gives parameters with suffixes 0 and 1 for rows 0 and 2.
                int j = 0;
                for (int i = 0; i < Form.dgvAssembly.Rows.Count; i++)
                {
                    if (i != e.RowIndex)
                    {
                        string strCategory;
                        // A DBNull formatted value falls back to the default category; otherwise
                        // the trimmed formatted value of the edited column is used.
                        if (Form.dgvAssembly.Rows[i].Cells[Res.Plm_name_AFV_FUNCTION].FormattedValue == DBNull.Value)
                        {
                            strCategory = Res.Plm_Val_AF;
                        }
                        else
                        {
                            strCategory = Convert.ToString(Form.dgvAssembly.Rows[i].Cells[e.ColumnIndex].FormattedValue).Trim();
                        }

                        string strVariable = Res.Plm_name_AFV_FRM_ASSEMBLY + j.ToString();

                        // One category filter clause is appended per other row, each naming its
                        // own parameter.
                        strFunction += Res.Plm_sql_AssemblyFunction_CategoryFilter + strVariable + Res.Plm_Val_AF;

                        list.Add(strCategory);

                        j += 1;
                    }
                }

                // The command is created only after the full text is built, since its text
                // includes every filter clause.
                System.Data.Common.DbCommand dbCommand = NormeLin.ConnexionManager.PlmMain.GetCommand(strFunction);

                //Preparer la requete apres d'eventuels sauvegardes de la connexion SQL
                for (int i = 0; i < list.Count; i++)
                {
                    // Parameter names are rebuilt from the list index; list order matches j, so
                    // each name matches the clause written for it.
                    string _headerParameter = Res.Plm_name_AFV_FRM_ASSEMBLY + i.ToString();
                    NormeLin.ConnexionManager.PlmMain.AddParameter(dbCommand, _headerParameter, System.Data.DbType.String, (object)list[i].ToString().Trim());
                }

                // The search column uses this command for its lookup while the cell is edited.
                dbSearchTextBoxColumn.Command = dbCommand;
            }
        }

        private void dgvAssembly_EditGridChanged(object sender, EventArgs e)
        {
            // On entering edit mode, the current cell moves to the assembly key column: on the
            // current row, else on the first row, else none when the grid is empty.
            if (Form.dgvAssembly.EditGrid)
            {
                if (Form.dgvAssembly.CurrentRow != null)
                {
                    Form.dgvAssembly.CurrentCell = Form.dgvAssembly.CurrentRow.Cells[Res.Plm_name_AFV_AssemblyKey];
                }
                else if (Form.dgvAssembly.Rows.Count > 0)
                {
                    Form.dgvAssembly.CurrentCell = Form.dgvAssembly.Rows[0].Cells[Res.Plm_name_AFV_AssemblyKey];
                }
                else
                {
                    Form.dgvAssembly.CurrentCell = null;
                }
            }
            // Read-only columns are toggled on both entering and leaving edit mode.
            ToggleAssemblyReadOnlyColumns(Form.dgvAssembly.EditGrid);
        }

        #endregion
    }
}
