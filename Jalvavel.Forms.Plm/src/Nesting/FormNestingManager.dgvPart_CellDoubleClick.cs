/*
 * Runs the nesting manager's grid events and the dialog for adding parts. Double-clicking a single
 * part row opens a modal part manager, and OnOpenFormShown then reads the same selected row to set
 * that form's keys. Deleting cutting rows works in two steps: DgvOptimizeCuttingUserDeletingRow
 * suspends progress computing and collects the parent cuttings in optimizeCuttings, and
 * dgv_UserDeletedRow later recomputes those cuttings, clears the list and refreshes the progress
 * panels. Btn_New opens the add-parts dialog on a temporary table filtered like nestdetTable and
 * reports newly added rows through OnNestdetAdded.
 */
using ValvoNia.Base;
using ValvoNia.Base.Traductions;
using ValvoNia.UI;
using NormeLin.Base;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.PlateNesting;
using System.Windows.Forms;
using NormeLin.Plm.OptimizeCuttingView;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.UI.Log;
using Core = ValvoNia;
namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : Jalvavel.Forms.Data.FormStandardManager<T> where T : FormNesting
    {
        void dgvPart_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Nothing happens in edit mode or unless exactly one row is selected. The form opened
            // here gets no row data, because OnOpenFormShown reads the selection later.
            if (!dgvPart.EditGrid && dgvPart.SelectedRow.Count == 1)
            {
                // The grid stays disabled until OpenModalManagedForm returns, so further
                // double-clicks cannot act on it in the meantime.
                dgvPart.Enabled = false;

                NormeLin.Plm.Nestdet.Nestdet_Row row = dgvPart.SelectedRow[0].DataBoundItem as NormeLin.Plm.Nestdet.Nestdet_Row;
                // A row bound to another type is cast to null, so nothing opens, but the grid is
                // still enabled again below.
                if (row != null)
                {
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Ouverture de la pièce n°" + row.PCE_ID, "", "");

                    FormPartManager formPart = new FormPartManager();
                    ValvoNia.Base.Function fonction = new ValvoNia.Base.Function();
                    formPart.AddLock = false;
                    formPart.SetDroits(fonction);
                    formPart.FermetureSurAutreSaisie = true;
                    OpenModalManagedForm(formPart);
                }
                
                dgvPart.Enabled = true;
            }
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            // This override runs for every managed form shown, but it acts only for
            // FormPartManager. It relies on dgvPart still having the one selected row that was
            // double-clicked.
            if (managedForm is FormPartManager)
            {
                if (dgvPart.SelectedRow.Count == 1)
                {
                    Nestdet_Row nestdetRow = dgvPart.SelectedRow[0].DataBoundItem as Nestdet_Row;

                    if (nestdetRow != null)
                    {
                        if (Variables.IsModeDebugTech)
                        {
                            formManager.SetTitleExtension(string.Format("TP-ind - {0}", nestdetRow.PCE_ID.ToString()));
                        }

                        // The COM_NAM/COM_ID pair becomes key 0 and the PCE_NAM/PCE_ID pair
                        // becomes key 1. COM_ID falls back to 0 when it cannot be converted, while
                        // PCE_ID uses Convert.ToInt32, which throws on a value it cannot convert,
                        // such as DBNull.
                        managedForm.SetCle0(((object)nestdetRow.COM_NAM).ToString(), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object)nestdetRow.COM_ID, 0));
                        managedForm.SetCle1(((object)nestdetRow.PCE_NAM).ToString(), Convert.ToInt32((object)((NormeLin.Plm.Nestdet.Nestdet_Base_Row)nestdetRow).PCE_ID));
                    }
                }
            }
        }

        #region Edition des pièces

        private void NestingManager_EditPart(object sender, EventArgs e)
        {
            // The edit-bars button is visible only when bConditionMatrix allows it. In that case it is also
            // clicked straight away.
            bool canEditBars = bConditionMatrix();
            ((FormNesting)Form).btnEditBars.Visible = canEditBars;
            if (canEditBars)
            {
                ((FormNesting)Form).btnEditBars.RaiseClick();
            }
        }
        #endregion

        #region Nesting Plat - Programmes de POA (Axe X)

        void DgvOptimizeCuttingCurrentCellChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (!dgvOptimizeCutting.EditGrid && dgvOptimizeCutting.CurrentRow != null)
            {
                if (dgvOptimizeCutting.CurrentRow.DataBoundItem != null)
                {
                    // The current nesting bar is shown for any bound row. Only the two cutting
                    // types below also switch the preview: a top-level cutting shows the general
                    // view and a cutting item shows its composition.
                    ShowCurrentNestingBar();

                    if (dgvOptimizeCutting.CurrentRow.DataBoundItem is NormeLin.Plm.OptimizeCuttingView.OptimizeCutting)
                    {
                        currentNestingPreviewPanel.ShowGeneral();
                    }
                    else if (dgvOptimizeCutting.CurrentRow.DataBoundItem is NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem)
                    {
                        currentNestingPreviewPanel.ShowComposition();
                    }

                }
            }
        }

        /// <summary>
        /// This is the second step of a deletion. It resumes computing on every cutting collected
        /// while rows were being deleted, then reorders its child rows and recomputes its length.
        /// Progress computing, which was suspended in the deleting handler, is refreshed at the
        /// end.
        /// </summary>
        private void dgv_UserDeletedRow(object sender, ElnoRa.NormeLinGridViewEndRemovedEventArgs e)
        {
            foreach (var cuttingToDelete in optimizeCuttings)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Initialisation du POA de la chute n°" + cuttingToDelete.NestBarRow.BAR_ID, "", "");

                cuttingToDelete.SuspendComputing = false;

                // A null or unconvertible BAR_NOTCH becomes 0, which skips the automatic notch
                // update.
                if (cuttingToDelete.BAR_NOTCH.ToInt32(0) == 3)
                {
                    cuttingToDelete.UpdateNotchAuto();
                }

                cuttingToDelete.UpdateChildRowOrder(true);
                cuttingToDelete.ComputeLength(false, false);
            }

            // Clearing the list makes the next deletion start with an empty list, so a cutting is
            // not recomputed twice.
            optimizeCuttings.Clear();

            nestingProgressStateDockPanel_VisibleChanged();
            if (tvNestingProgressStock != null)
            {
                NestingProgressStockStateDockPanel_VisibleChanged();
            }
        }
        #endregion

        protected virtual void DgvOptimizeCuttingUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Both progress trees stay suspended until the deleted-row handler refreshes them, so
            // they are not recomputed once per removed row.
            tvNestingProgress.SuspendComputing();
            if (tvNestingProgressStock != null)
            {
                tvNestingProgressStock.SuspendComputing();
            }

            NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem cuttingItem = e.Row.DataBoundItem as NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem;

            if (cuttingItem != null)
            {
                // Each parent is suspended and recorded only once. For example, when three items
                // of one cutting are deleted, the first adds the parent and returns. The second
                // and third find it already in the list and let their deletion go ahead without
                // adding it again.
                if (optimizeCuttings.IndexOf(cuttingItem.ParentRow) == -1)
                {
                    cuttingItem.ParentRow.SuspendComputing = true;
                    optimizeCuttings.Add(cuttingItem.ParentRow);
                    return;
                }
            }
            else
            {
                OptimizeCutting cutting = e.Row.DataBoundItem as OptimizeCutting;
                if (cutting != null)
                {
                    // A cutting that is itself being deleted is taken out of the list, so it is
                    // not recomputed after it has been removed.
                    if (optimizeCuttings.IndexOf(cutting) >= 0)
                    {
                        optimizeCuttings.Remove(cutting);
                    }

                    #region Ajout pour suppression de chutes en UpdateGrid
                    // bradavanBarGuidsRemoved gets each deleted cutting's GUID string at most
                    // once. For POP nesting, OnBeforeDeleteOptimizeCutting can take over: when it
                    // returns true, the selected rows are removed in one call and this single-row
                    // delete is cancelled. A PlateOffcutInUseException shows its message and also
                    // cancels. The GUID is recorded only when the delete was not cancelled.
                    if (!cutting.BAR_GUID.IsNullOrDbNull())
                    {
                        if (bradavanBarGuidsRemoved.Contains(cutting.BAR_GUID.ToString()) == false)
                        {
                            if (nestingType == Core.Base.Enums.NestingType.POP)
                            {
                                try
                                {
                                    if (OnBeforeDeleteOptimizeCutting())
                                    {
                                        dgvOptimizeCutting.RemoveSelectedRows();
                                        e.Cancel = true;
                                    }

                                }
                                catch (NormeLin.Plm.PlateOffcutInUseException ex)
                                {
                                    ElnoRa.MessageBox.Show(ex);
                                    e.Cancel = true;
                                }
                            }
                            if (!e.Cancel)
                                bradavanBarGuidsRemoved.Add(cutting.BAR_GUID.ToString());
                        }
                    }
                    #endregion

                    currentNestingPreviewPanel.UpdateCompositionToolbar();
                    return;
                }

                // A row bound to neither cutting type cannot be deleted.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The base version returns false, so a POP deletion goes through the normal row delete
        /// unless a derived class overrides this.
        /// </summary>
        protected virtual bool OnBeforeDeleteOptimizeCutting()
        {
            return false;
        }
    }

    partial class FormNestingManager<T>
    {
        void Btn_New(object sender, EventArgs e)
        {
            // The not-totally-nested toggle is unchecked while the dialog is open and is checked
            // again afterwards only if it was checked before.
            bool aNestBarNotTotallyNested = ((FormNesting)Form).btnNotTotallyNested.Checked;

            if (aNestBarNotTotallyNested)
            {
                ((FormNesting)Form).btnNotTotallyNested.Checked = false;
            }
                // The temporary table takes the same filter as nestdetTable, so the dialog sees
                // the same filtered rows. The filter is reset to null once the dialog closes.
                nestdetTableProvisoire.Filter = nestdetTable.Filter;

            Log.WriteLog(LogEventType.Information, "Ajout de pièces au nesting", "", "");

            FormAddNestDetManager formAddNestDet = new FormAddNestDetManager(nestingType, profileTable, materialTable, treatmentTable, workStationTable, nestdetTableProvisoire);
            
            if (nestingType == Core.Base.Enums.NestingType.LongitudinalCutting)
            {
                formAddNestDet.SetTitle(ValvoNia.Base.Traduction.TradWord("Ajouter des débits"));
            }
            else if (nestingType == Core.Base.Enums.NestingType.POP)
            {
                formAddNestDet.SetTitle(ValvoNia.Base.Traduction.TradWord("Ajouter des pièces POP"));
            }
            else
            {
                formAddNestDet.SetTitle(ValvoNia.Base.Traduction.TradWord("Ajouter des pièces"));
            }
            
            // Progress computing stays suspended for the whole dialog and is refreshed by the two
            // panel handlers at the end.
            tvNestingProgress.SuspendComputing();
            if (tvNestingProgressStock != null)
            {
                tvNestingProgressStock.SuspendComputing();
            }

            // The handler is attached only while the dialog is shown and is detached before
            // Dispose, so the disposed dialog holds no reference back to this manager.
            formAddNestDet.NewNestdetBeforeClose += FormAddNestDet_NewNestdetBeforeClose;
            formAddNestDet.Load();
            formAddNestDet.ShowDialog();

            formAddNestDet.NewNestdetBeforeClose -= FormAddNestDet_NewNestdetBeforeClose;
            formAddNestDet.Dispose();

            formAddNestDet = null;

            nestdetTableProvisoire.Filter = null;

            if (aNestBarNotTotallyNested)
            {
                ((FormNesting)Form).btnNotTotallyNested.Checked = aNestBarNotTotallyNested;
            }


            nestingProgressStateDockPanel_VisibleChanged();
            if (tvNestingProgressStock != null)
            {
                NestingProgressStockStateDockPanel_VisibleChanged();
            }
        }

        void Dgv_EndRemoved(object sender, ElnoRa.NormeLinGridViewEndRemovedEventArgs e)
        {
            // While either grid is processing or multiThreading is set, the refresh is skipped. This avoids
            // recomputing progress on every row of a batch operation.
            bool isBusy = dgvOptimizeCutting.IsProcessing || multiThreading != null || dgvPart.IsProcessing;

            if (!isBusy)
            {
                nestingProgressStateDockPanel_VisibleChanged();
                if (tvNestingProgressStock != null)
                {
                    NestingProgressStockStateDockPanel_VisibleChanged();
                }
            }
        }

        void Dgv_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            tvNestingProgress.SuspendComputing();
            if (tvNestingProgressStock != null)
            {
                tvNestingProgressStock.SuspendComputing();
            }
        }

        void FormAddNestDet_NewNestdetBeforeClose(object sender, NewNestdetEventArgs e)
        {
            // Only rows in the Added state are taken from nestdetTable. If there are none,
            // OnNestdetAdded is not called. For example, two new rows give an array of two ids,
            // which is passed with false.
            DataRow[] rows = nestdetTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

            if (rows.Length > 0)
            {
                System.Collections.Generic.List<string> partsGuid = new System.Collections.Generic.List<string>();

                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow row = rows[i];
                    partsGuid.Add(row.ToSpRow<Nestdet_Row>().GetId());
                }
                OnNestdetAdded(partsGuid.ToArray(), false);
            }
        }
    }
}
