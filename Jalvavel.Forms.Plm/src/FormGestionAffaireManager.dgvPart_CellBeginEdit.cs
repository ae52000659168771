/*
 * Handles the part and product grid events of the affair management form. Before a cell edit
 * starts, the row is locked through lockManager with a key built from the contract, project,
 * drawing and assembly IDs and the row's sAIRActivitePce cell, and the edit is cancelled when the
 * lock cannot be taken. For the part grid, the same handler also builds the search command for the
 * mark column and picks the profile query for the profile type column. The other handlers guard
 * row deletion, refresh the state message after row changes, restrict new-row cells, fill error
 * tooltips and reload the part detail when the current row changes, all sharing lastSearch,
 * editLockIds, statusHistoryLoaded and the current element fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ElnoRa;
using ElnoRa.Data;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Profile;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;

using Jalvavel.Forms.Data;

using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, 
        IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Verrouillage de la ligne et préparation des requêtes de recherche du dgvPart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvPart_CellBeginEdit(Object sender, DataGridViewCellCancelEventArgs e)
        {

            // Variables

            LockState lockState = default(LockState);
            // Used only by the mark column branch below, which assembles the SQL text line by line
            // into this string.
            String requete;
            List<Object> parameterValues;

            // Counts the exclusion parameters added so far; it names each parameter and advances
            // only when one is added.
            Int32 parameterCount;

            Int32 rowIndex;

            // statusHistoryLoaded is reset on every edit start so a stale "already locked" flag from a previous
            // cell never carries over.
            this.statusHistoryLoaded = false;

            // Verrouillage
            if (!this.Form.dgvPart.Rows[e.RowIndex].IsNewRow)
            {
                // A row with no bound item skips the whole locking block, so the edit goes ahead
                // without any lock.
                if (this.Form.dgvPart.Rows[e.RowIndex].DataBoundItem != null)
                {
                    // The as cast yields null for items of any other type, which also lets the
                    // edit proceed unlocked.
                    PartView_Row partViewRow = this.Form.dgvPart.Rows[e.RowIndex].DataBoundItem as PartView_Row;
                    if (partViewRow != null)
                    {
                        // Virtual rows are never locked and never cancelled; only real part rows
                        // reach the lock manager.
                        if (!partViewRow.RowIsVirtuelle)
                        {
                            // Called with true on every non-virtual row before the lock attempt,
                            // whether or not the lock then succeeds.
                            partViewRow.IsOutOfDate(true);

                            if (this.Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                                && this.Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value)
                            {
                                // The value before editing is kept in lastSearch; a null or DBNull cell
                                // is stored as an empty string so later comparisons never meet
                                // null.
                                this.lastSearch = this.Form.dgvPart.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            }
                            else
                            {
                                this.lastSearch = "";
                            }

                            // The fifth key component is the row's sAIRActivitePce cell, so that
                            // cell must hold a value: ToString is called on it directly, and
                            // contractElement, projectElement, drawingElement and assemblyElement
                            // must all be set.
                            LockKey lockKey = LockKey.Key(this.contractElement.ID.ToString(), this.projectElement.ID.ToString(), this.drawingElement.ID.ToString(), this.assemblyElement.ID.ToString(), this.Form.dgvPart.Rows[e.RowIndex].Cells[KeyResources.sAIRActivitePce].Value.ToString());
                            // When Add refuses the lock, only e.Cancel is set; execution does not
                            // return, so the column branches below still run for a cancelled edit.
                            if (!this.lockManager.Add(lockKey, out lockState))
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                // A lock ID already recorded in editLockIds means this row was locked by
                                // an earlier edit in the session; statusHistoryLoaded flags that case so the lock
                                // is not counted twice.
                                if (!this.editLockIds.Contains(this.lockManager.CurrentLock.ID))
                                {
                                    // CurrentLock is read right after a successful Add, so its ID
                                    // is the lock just taken; each ID is stored at most once.
                                    this.editLockIds.Add(this.lockManager.CurrentLock.ID);
                                }
                                else
                                {
                                    this.statusHistoryLoaded = true;
                                }

                                // Tool loading happens only once dataSetLoaded is true; before
                                // that, a successful lock does nothing further here.
                                if (this.dataSetLoaded)
                                {
                                    if (partViewRow != null)
                                    {
                                        // Tool IDs are loaded once, only for rows whose PCE_MAN is
                                        // zero, and only when BradavanUsi has not been filled yet, so
                                        // repeated edits do not query again.
                                        if (Convert.ToInt32(partViewRow.GetPartRow().PCE_MAN) == 0)
                                        {
                                            if (partViewRow.GetPartRow().BradavanUsi == null)
                                            {
                                                partViewRow.GetPartRow().BradavanUsi = PartTool_Factory.BradavanTolIdForPart(Convert.ToInt32(partViewRow.GetPartRow().PCE_ID), false);
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

            // Liste des repères
            if (this.Form.dgvPart.Columns[e.ColumnIndex].DataPropertyName == KeyResources.sPartRepitor)
            {
                // Hard cast: any column bound to sPartRepitor must be a DbSearchTextBoxColumn, or
                // this throws InvalidCastException. This branch runs for new and virtual rows as
                // well.
                ElnoRa.Data.DbSearchTextBoxColumn searchColumn = (ElnoRa.Data.DbSearchTextBoxColumn)this.Form.dgvPart.Columns[e.ColumnIndex];
                // Query mode is switched on before the command is built and assigned at the end of
                // this branch.
                searchColumn.ModeRequete = true;

                requete = String.Empty;
                requete = requete + "SELECT DISTINCT" + Environment.NewLine;
                requete = requete + "    [PCE].[PCE_REPERE]" + Environment.NewLine;
                requete = requete + "FROM" + Environment.NewLine;
                requete = requete + "    [PCE] AS PCE" + Environment.NewLine;
                requete = requete + "    INNER JOIN [ENS] AS ENS ON [ENS].[ID_ENS] = [PCE].[ID_ENS]" + Environment.NewLine;

                // With Param.bPreAssemblage, the pre-assembly joins are added; the ACT join is
                // limited to the current step ID. DISTINCT still returns each mark once when these
                // left joins produce several rows per part.
                if (Param.bPreAssemblage)
                {
                    requete = requete + "    LEFT JOIN [PRE] AS PRE" + Environment.NewLine;
                    requete = requete + "        ON [PRE].[ID_PCE] = [PCE].[ID_PCE]" + Environment.NewLine;
                    requete = requete + "    LEFT JOIN [ENS] AS ENS_PRE" + Environment.NewLine;
                    requete = requete + "        ON [ENS_PRE].[ID_ENS] = [PRE].[ID_ENS_PRE]" + Environment.NewLine;
                    requete = requete + "    LEFT JOIN [ACT] AS ACT" + Environment.NewLine;
                    requete = requete + "        ON [ACT].[ID_ACT] = [ENS_PRE].[ID_ACT]" + Environment.NewLine;
                    requete = requete + "        AND [ACT].[ID_ETAPE] = " + this.projectElement.ID.ToString() + Environment.NewLine;
                    requete = requete + "    LEFT JOIN [ETP] AS ETP" + Environment.NewLine;
                    requete = requete + "        ON [ETP].[ID_ETAPE] = [ACT].[ID_ETAPE]" + Environment.NewLine;
                    requete = requete + "    LEFT JOIN [DOS] AS DOS" + Environment.NewLine;
                    requete = requete + "        ON [DOS].[ID_DOSSIER] = [ETP].[ID_DOSSIER]" + Environment.NewLine;
                }

                // The search text is bound through @@PartSearch by the search column; the step ID
                // is inlined as an integer because it comes from projectElement.ID, not from user input.
                requete = requete + "WHERE [PCE].[PCE_REPERE] LIKE @@PartSearch" + Environment.NewLine;
                // Restricts the marks to parts whose assembly belongs to the current step, the
                // same projectElement ID used in the lock key.
                requete = requete + "    AND [ENS].[ID_ETAPE] = " + this.projectElement.ID.ToString() + Environment.NewLine;

                parameterValues = new List<Object>();
                parameterCount = 0;

                // Every other grid row that is not virtual adds one exclusion clause. For example,
                // with three such rows holding marks A1, A2 and B1, the query gets three clauses
                // of the form AND [PCE].[PCE_REPERE] <> name, named sParameter followed by 0, 1
                // and 2, and bound to A1, A2 and B1.
                for (rowIndex = 0; rowIndex < this.Form.dgvPart.Rows.Count; rowIndex++)
                {
                    if (rowIndex != e.RowIndex)
                    {
                        // The cell value is compared as text, so a boolean true cell reads "True"
                        // and the row is skipped; ToString is called directly, so the
                        // PCE_VIRTUELLE cell must not be null.
                        if (this.Form.dgvPart.Rows[rowIndex].Cells["PCE_VIRTUELLE"].Value.ToString() != "True")
                        {
                            String value = null;
                            // The DBNull test reads the edited row's mark cell, while the value
                            // taken is the trimmed formatted text of the other row's cell in the
                            // edited column.
                            if (this.Form.dgvPart.Rows[e.RowIndex].Cells[KeyResources.sPartRepitor].FormattedValue != DBNull.Value)
                            {
                                value = Convert.ToString(this.Form.dgvPart.Rows[rowIndex].Cells[e.ColumnIndex].FormattedValue).Trim();
                            }
                            else
                            {
                                value = "";
                            }

                            // Names use parameterCount rather than rowIndex, so they stay
                            // consecutive from 0 and match the list positions that the loop below
                            // turns back into names.
                            String parameter = KeyResources.sParameter + parameterCount.ToString();
                            requete = requete + "    AND" + Environment.NewLine;
                            requete = requete + "    [PCE].[PCE_REPERE] <> " + parameter + Environment.NewLine;
                            parameterValues.Add(value);
                            parameterCount++;
                        }
                    }
                }

                // Commande
                DbCommand command = NormeLin.ConnexionManager.PlmMain.GetCommand(requete);
                for (Int32 parameterIndex = 0; parameterIndex < parameterValues.Count; parameterIndex += 1)
                {
                    String parameterName = KeyResources.sParameter + parameterIndex.ToString();
                    // Each exclusion value is bound as DbType.String, in the same order it was
                    // collected.
                    NormeLin.ConnexionManager.PlmMain.AddParameter(command, parameterName, DbType.String, parameterValues[parameterIndex]);
                }

                // Affectation de la commande
                searchColumn.Command = command;
            }

            // Liste de type de profil
            if (this.Form.dgvPart.Columns[e.ColumnIndex].DataPropertyName == KeyResources.sPRFListType)
            {
                // Hard cast as above: the column bound to sPRFListType must be a
                // DbSearchTextBoxColumn.
                ElnoRa.Data.DbSearchTextBoxColumn profileColumn = (ElnoRa.Data.DbSearchTextBoxColumn)this.Form.dgvPart.Columns[e.ColumnIndex];

                if (this.Form.dgvPart.Rows[e.RowIndex].IsNewRow)
                {
                    // A new row has no saved category yet, so the visible-profile query is built
                    // with an empty filter.
                    profileColumn.Requete = Profile_Factory.sRequeteProfilVisible(String.Empty);
                }
                else
                {
                    if (this.Form.dgvPart.Rows[e.RowIndex].DataBoundItem != null)
                    {
                        PartView_Row partRow = this.Form.dgvPart.Rows[e.RowIndex].DataBoundItem as PartView_Row;
                        // A row still in the Added state, which has not yet been saved, gets the
                        // empty filter; only saved rows filter by their PRF_CAT.
                        if (((NormeLin.Row)partRow.GetPartRow()).State != DataRowState.Added)
                        {
                            profileColumn.Requete = Profile_Factory.sRequeteProfilVisible(partRow.PRF_CAT.ToString());
                        }
                        else
                        {
                            profileColumn.Requete = Profile_Factory.sRequeteProfilVisible(String.Empty);
                        }

                    }
                    else
                    {
                        // An unbound existing row falls back to the unfiltered query as well.
                        profileColumn.Requete = Profile_Factory.sRequeteProfilVisible(String.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Product grid counterpart of the part grid handler: same locking and statusHistoryLoaded bookkeeping,
        /// without the mark and profile search lists.
        /// </summary>
        private void dgvProduct_CellBeginEdit(Object sender, DataGridViewCellCancelEventArgs e)
        {
            // Variables
            LockState lockState = default(LockState);

            // Same reset as in the part handler, so the flag only reflects the lock taken by this
            // edit.
            this.statusHistoryLoaded = false;

            // Verrouillage
            if (!this.Form.dgvProduct.Rows[e.RowIndex].IsNewRow)
            {
                if (this.Form.dgvProduct.Rows[e.RowIndex].DataBoundItem != null)
                {
                    PartView_Row partViewRow = this.Form.dgvProduct.Rows[e.RowIndex].DataBoundItem as PartView_Row;
                    if (partViewRow != null)
                    {
                        if (!partViewRow.RowIsVirtuelle)
                        {
                            partViewRow.IsOutOfDate(true);

                            if (this.Form.dgvProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null
                                && this.Form.dgvProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != DBNull.Value)
                            {
                                this.lastSearch = this.Form.dgvProduct.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            }
                            else
                            {
                                this.lastSearch = "";
                            }

                            // Same five-part key as the part grid, so a part locked from one grid
                            // is keyed the same way from the other. Unlike the part handler, no
                            // tool IDs are loaded after a successful lock.
                            LockKey lockKey = LockKey.Key(this.contractElement.ID.ToString(), this.projectElement.ID.ToString(), this.drawingElement.ID.ToString(), this.assemblyElement.ID.ToString(), this.Form.dgvProduct.Rows[e.RowIndex].Cells[KeyResources.sAIRActivitePce].Value.ToString());
                            if (!this.lockManager.Add(lockKey, out lockState))
                                e.Cancel = true;
                            else
                            {
                                if (!this.editLockIds.Contains(this.lockManager.CurrentLock.ID))
                                {
                                    this.editLockIds.Add(this.lockManager.CurrentLock.ID);
                                }
                                else
                                {
                                    this.statusHistoryLoaded = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A user deletion goes ahead only when lockManager allows deleting this part at Level.Part
        /// within the current contract, project, drawing and assembly.
        /// </summary>
        private void dgvPart_UserDeletingRow(Object sender, DataGridViewRowCancelEventArgs e)
        {
            PartView_Row partViewRow = e.Row.DataBoundItem as PartView_Row;
            if (partViewRow != null)
            {
                e.Cancel = !this.lockManager.CanDeleteContractElement(Level.Part, this.contractElement.ID, this.projectElement.ID, this.drawingElement.ID, this.assemblyElement.ID, Convert.ToInt32(partViewRow.PCE_ID));
            }
            else
            {
                // Rows not bound to a PartView_Row can never be deleted by the user.
                e.Cancel = true;
            }
        }

        private void dgvProduct_UserDeletingRow(Object sender, DataGridViewRowCancelEventArgs e)
        {
            PartView_Row partViewRow = e.Row.DataBoundItem as PartView_Row;
            if (partViewRow != null)
            {
                // The product grid checks deletion at Level.Part too, using the same part ID
                // lookup.
                e.Cancel = !this.lockManager.CanDeleteContractElement(Level.Part, this.contractElement.ID, this.projectElement.ID, this.drawingElement.ID, this.assemblyElement.ID, Convert.ToInt32(partViewRow.PCE_ID));
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Totals are recomputed after rows are added unless closingRequested is set, which suppresses the
        /// refresh during bulk grid changes.
        /// </summary>
        private void dgvPart_RowsAdded(Object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!this.closingRequested)
            {
                this.UpdateMessageForState();
            }
        }

        private void dgvProduct_RowsAdded(Object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The same guard as the part grid: the state message is refreshed only while
            // closingRequested is false.
            if (!this.closingRequested)
            {
                this.UpdateMessageForState();
            }
        }

        private void OnPartGridsEndRowsRemoved(Object sender, NormeLinGridViewEndRemovedEventArgs e)
        {
            // Row removals on either grid refresh the state message under the same
            // closingRequested guard.
            if (!this.closingRequested)
            {
                this.UpdateMessageForState();
            }
        }

        private void dgvPart_NewRowReadOnlyCellState(Object sender, NewRowReadOnlyCellStateEventArgs e)
        {
            if (this.partViewTable != null)
            {
                // On the new row, only the sPCETitle cell is editable, and only while
                // RenamePartMode is off. For example, with rename mode on, every new-row cell is
                // read-only.
                e.ReadOnly = e.DataPropertyName != KeyResources.sPCETitle || this.partViewTable.RenamePartMode;
            }
            else
            {
                // Without a partViewTable, rename mode is not consulted and the title cell stays
                // editable.
                e.ReadOnly = e.DataPropertyName != KeyResources.sPCETitle;
            }
        }

        private void dgvProduct_NewRowReadOnlyCellState(Object sender, NewRowReadOnlyCellStateEventArgs e)
        {
            if (this.partViewTable != null)
            {
                // The product grid applies the same rule to the sPCEComment cell instead of the
                // title.
                e.ReadOnly = e.DataPropertyName != KeyResources.sPCEComment || this.partViewTable.RenamePartMode;
            }
            else
            {
                e.ReadOnly = e.DataPropertyName != KeyResources.sPCEComment;
            }
        }

        private void dgvPart_DataGridViewClic(Object sender, NormeLinGridViewClicEventArgs e)
        {
            // While loading is set, each click refreshes the selected part row before the 3D cut
            // check.
            if (this.loading)
            {
                this.RefreshSelectedPartRow();
            }

            if (this.activeGrid.EditGrid)
            {
                // The flag is flipped on currentPartView rather than read from the clicked row,
                // and only in edit mode for the column named sPCE3DCut.
                if (this.Form.dgvPart.Columns[e.ColumnClic.Index].Name == KeyResources.sPCE3DCut)
                {
                    this.currentPartView.PCE_3D_CUT = !this.currentPartView.PCE_3D_CUT;
                }
            }
        }

        private void dgvPart_BeforeSuperTooltipShow(Object sender, ICellSupperToolTip e)
        {
            try
            {
                SP_ImageColumn column = e.Provider.DataGridViewCell.OwningColumn as SP_ImageColumn;
                if (column != null && (column.Name == KeyResources.sPCEErrorState || column.Name == KeyResources.sPCEErrorImpState))
                {
                    PartView_Row partViewRow = e.Provider.DataGridViewCell.OwningRow.DataBoundItem as PartView_Row;
                    SuperTooltipInfo tooltipInfo = column.SuperTooltip.GetSuperTooltip(e.Provider);
                    if (tooltipInfo == null)
                    {
                        // Returning here still runs the finally block, so the cursor reset and
                        // DoEvents happen on every call.
                        return;
                    }

                    // Per row, only one of the two error columns shows a tooltip: the part error
                    // column is hidden when PCE_ERR_IMP is 1, and the import error column is
                    // hidden unless it is 1.
                    if ((column.Name == KeyResources.sPCEErrorState
                                && partViewRow != null
                                && partViewRow.PCE_ERR_IMP.ToInt32(0) == 1)
                            || (column.Name == KeyResources.sPCEErrorImpState
                                && (partViewRow == null
                                || partViewRow.PCE_ERR_IMP.ToInt32(0) != 1)))
                    {
                        e.Provider.ShowMode = false;
                    }
                    else
                    {
                        e.Provider.ShowMode = true;

                        // The wait cursor is shown and DoEvents lets it paint before the problem
                        // text is computed.
                        this.Form.Cursor = Cursors.AppStarting;
                        Application.DoEvents();

                        // The mode must be set before GetProblemText, since it decides whether
                        // import or part problems are reported.
                        if (partViewRow.PCE_ERR_IMP.ToInt32(0) == 1)
                        {
                            partViewRow.PartPbManagerMode = PartPbManagerMode.ErrorImport;
                        }
                        else
                        {
                            partViewRow.PartPbManagerMode = PartPbManagerMode.ErrorPart;
                        }

                        tooltipInfo.BodyText = partViewRow.GetProblemText();
                        if (String.IsNullOrWhiteSpace(tooltipInfo.BodyText))
                        {
                            // Blank problem text also drops the body image, so the tooltip shows
                            // no leftover picture.
                            tooltipInfo.BodyImage = null;
                        }
                        else
                        {
                            if (tooltipInfo.CustomSize.Width != 320)
                            {
                                // The width is fixed to 320 with height 0; the check avoids
                                // reassigning the size when the width is already 320.
                                tooltipInfo.CustomSize = new Size(320, 0);
                            }
                        }
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                this.Form.Cursor = null;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs only at activity level and outside the gridEditing state, and is skipped while the grid is
        /// processing, so transient current-row changes do not reload the detail.
        /// </summary>
        private void dgvPart_CurrentRowChanged(Object sender, EventArgs e)
        {
            // Detail reloads happen only when not editing a grid and when the current level is
            // Level.Part; IsProcessing then skips changes made while the grid itself is busy.
            if (!this.gridEditing && this.currentLevel == Level.Part)
            {
                if (!this.Form.dgvPart.IsProcessing)
                {
                    if (this.Form.dgvPart.CurrentRow != null)
                    {
                        if (this.Form.dgvPart.CurrentRow.DataBoundItem != null)
                        {
                            // Hard cast: a bound item of another type throws here, outside the try
                            // block below.
                            PartView_Row partViewRow = (PartView_Row)this.Form.dgvPart.CurrentRow.DataBoundItem;
                            if (partViewRow != null)
                            {
                                try
                                {
                                    if (this.currentPartView != null && this.currentPartView.GetPartRow() != null)
                                    {
                                        // Reload when the part ID differs, or when the same part
                                        // sits in a sub-assembly under a different PRE_PLANE. For
                                        // example, with the same PCE_ID 12 and not part of a
                                        // sub-assembly, only EnableTimer runs.
                                        if ((int)this.currentPartView.PCE_ID != (int)partViewRow.PCE_ID || (partViewRow.RowIsPartOfSubAssembly && this.currentPartView.PRE_PLANE != partViewRow.PRE_PLANE))
                                        {
                                            this.OnPartRowChanged(this.Form.dgvPart.CurrentRow);
                                        }
                                        else
                                        {
                                            this.EnableTimer();
                                        }
                                    }
                                    else
                                    {
                                        // With no current part view, or one without a part row,
                                        // the new row is always loaded.
                                        this.OnPartRowChanged(this.Form.dgvPart.CurrentRow);
                                    }
                                }
                                catch
                                {
                                    // Any failure while comparing or loading falls back to
                                    // clearing the detail with a null row.
                                    this.OnPartRowChanged(null);
                                }
                            }
                        }
                        else
                        {
                            // A current row without a bound item clears the detail, the same as
                            // having no current row.
                            this.OnPartRowChanged(null);
                        }
                    }
                    else
                    {
                        this.OnPartRowChanged(null);
                    }
                }
            }
        }

    }
}
