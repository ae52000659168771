/*
 * Event handlers for a job-nesting manager form. They format the composition grid's quantity
 * cells, switch the job tree between filter levels, and open the part-synchronization,
 * manual-feedback and job-editing flows. The handlers share the fields currentFabjob,
 * selectedButton and mefFilter. They read Form.tsBtnSave.Enabled as the unsaved-changes flag. The
 * part-synchronization, manual-feedback and job-editing handlers call ForceUserToSave before
 * anything else, so none of that work starts while edits are pending. Job editing holds a
 * "MEFLevel" lock request only while RunMefUpdate runs and deletes it in a finally block.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Lock;
using NormeLin.Plm.Fabjob;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Processes;
using Jalvavel.Processes.Plm.SynchPart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MessageBox = ElnoRa.Data.MessageBox;
using Log = ValvoNia.UI.Log;

#pragma warning disable
namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        private void dgvComposition_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the two quantity columns are handled; every other cell keeps the grid's default
            // formatting.
            if (e.ColumnIndex != Form.dgvComposition.Columns["CON_QTY"].Index
                && e.ColumnIndex != Form.dgvComposition.Columns["CON_QTY_STOCK"].Index)
            {
                return;
            }
            // A cell counts as text only when its Value is a non-empty string; a number fails the
            // "as string" cast and gives null. For example, "12" stored as a string makes the row
            // bold, while the integer 12 leaves it regular. Either column holding text makes the
            // flag true for both.
            bool isText = !string.IsNullOrEmpty(Form.dgvComposition.Rows[e.RowIndex].Cells["CON_QTY"].Value as string)
                || !string.IsNullOrEmpty(Form.dgvComposition.Rows[e.RowIndex].Cells["CON_QTY_STOCK"].Value as string);
            // Stripping "_STOCK" maps both CON_QTY and CON_QTY_STOCK to CON_QTY. So the font is
            // always set on the CON_QTY cell, whichever of the two columns is being formatted.
            string quantityColumnName = Form.dgvComposition.Columns[e.ColumnIndex].Name.Replace("_STOCK", "");
            if (string.IsNullOrEmpty(quantityColumnName))
            {
                return;
            }
            int quantityColumnIndex = Form.dgvComposition.Columns[quantityColumnName].Index;
            if (quantityColumnIndex < 0 || quantityColumnIndex >= Form.dgvComposition.Columns.Count)
            {
                return;
            }
            DataGridViewCell quantityCell = Form.dgvComposition.Rows[e.RowIndex].Cells[quantityColumnIndex];
            if (quantityCell != null)
            {
                // Bold marks text quantities and regular marks the rest. The new font copies the
                // family and size of the style the grid is about to paint with.
                FontStyle wantedStyle = isText ? FontStyle.Bold : FontStyle.Regular;
                Font currentFont = quantityCell.Style.Font;
                // A new Font is built only when there is none yet, or when its style, size or
                // family differs from the wanted one. Repeated formatting passes then reuse the
                // existing font instead of creating one on every paint.
                if (currentFont == null || currentFont.Style != wantedStyle
                    || currentFont.Size != e.CellStyle.Font.Size || currentFont.Name != e.CellStyle.Font.Name)
                {
                    quantityCell.Style.Font = new Font(e.CellStyle.Font, wantedStyle);
                }
            }
        }

        /// <summary>
        /// The filter buttons behave as a radio group: exactly one of the five is checked, and selectedButton
        /// remembers the last one so a repeated click does nothing.
        /// </summary>
        private void FilterButton_Click(object sender, EventArgs e)
        {
            if (selectedButton == sender)
            {
                return;
            }
            // The "any" filter clears the tree filter and returns to the job level rather than
            // showing the filter-level tab.
            if (sender == Form.btnAnyFilter)
            {
                ResetTreeViewFilter();
                // Changing the selected tab drives the level navigation. When the job-level tab is
                // already selected, SelectLevelNav(false, null) is called directly so the view
                // still reloads.
                if (Form.spTabStrip1.SelectedTab != Form.btnLevelMef)
                {
                    Form.spTabStrip1.SelectedTab = Form.btnLevelMef;
                }
                else
                {
                    SelectLevelNav(false, null);
                }
            }
            else
            {
                // Binding the source to the Fabjob_Table type empties the job list while keeping
                // its schema, so no rows from the previous filter remain visible while the new
                // level loads.
                Form.bsFabJobTable.DataSource = typeof(Fabjob_Table);
                if (sender == Form.btnProfileFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProfileFilter.Checked = true;
                    Form.btnProjectFilter.Checked = false;
                    Form.btnCustomerFilter.Checked = false;
                    Form.btnStatusFilter.Checked = false;
                    ((ButtonItem)Form.btnLevelFilter).Icon = Resources.DATA_Profiles;
                    Form.btnLevelFilter.LevelText = "Profils";
                    Form.tsFilter.SelectedTab = Form.tiProfileFilter;
                    mefFilter = TvMefFilter.ProfileFilter;
                }
                else if (sender == Form.btnProjectFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProfileFilter.Checked = false;
                    Form.btnProjectFilter.Checked = true;
                    Form.btnCustomerFilter.Checked = false;
                    Form.btnStatusFilter.Checked = false;
                    ((ButtonItem)Form.btnLevelFilter).Icon = Resources.LISTS_TABS_Project;
                    Form.btnLevelFilter.LevelText = "Projet";
                    Form.tsFilter.SelectedTab = Form.tiProjectFilter;
                    mefFilter = TvMefFilter.ProjectFilter;
                }
                else if (sender == Form.btnCustomerFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProfileFilter.Checked = false;
                    Form.btnProjectFilter.Checked = false;
                    Form.btnCustomerFilter.Checked = true;
                    Form.btnStatusFilter.Checked = false;
                    ((ButtonItem)Form.btnLevelFilter).Icon = Resources.customer;
                    Form.btnLevelFilter.LevelText = "Client";
                    Form.tsFilter.SelectedTab = Form.tiCustomerFilter;
                    mefFilter = TvMefFilter.CustomerFilter;
                }
                else if (sender == Form.btnStatusFilter)
                {
                    Form.btnAnyFilter.Checked = false;
                    Form.btnProfileFilter.Checked = false;
                    Form.btnProjectFilter.Checked = false;
                    Form.btnCustomerFilter.Checked = false;
                    Form.btnStatusFilter.Checked = true;
                    ((ButtonItem)Form.btnLevelFilter).Icon = Resources.Status;
                    Form.btnLevelFilter.LevelText = "Etat";
                    Form.tsFilter.SelectedTab = Form.tiStatusFilter;
                    mefFilter = TvMefFilter.StatusFilter;
                }
                ((BaseItem)Form.btnLevelFilter).Visible = true;
                if (Form.spTabStrip1.SelectedTab != Form.btnLevelFilter)
                {
                    Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;
                }
                else
                {
                    SelectLevelNav(false, null);
                }
            }
            ((Control)Form.spTabStrip1).Refresh();
            // The field is remembered only after the switch is done. A second click on the same
            // button then returns at the top without reloading.
            selectedButton = sender as ButtonItem;
            aaah();
            // The stock-related columns follow the stock toggle on every filter change.
            stockColumn.Visible = Form.btnStock.Checked;
            storageColumn.Visible = Form.btnStock.Checked;
            locationColumn.Visible = Form.btnStock.Checked;
            stockQuantityColumn.Visible = Form.btnStock.Checked;
        }

        private void btnPartSynch_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnPartSynch);
            try
            {
                // An enabled save button means unsaved edits. After ForceUserToSave the flag is
                // read again, so synchronization runs only if the user actually saved.
                if (Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }
                if (!Form.tsBtnSave.Enabled)
                {
                    Fabjob_Row fabjob_Row = null;
                    if (Form.dgvMef.CurrentRow != null)
                    {
                        fabjob_Row = (Form.dgvMef.CurrentRow.DataBoundItem as Fabjob_Row);
                    }
                    // The current job's MEF_ID is passed, converting to 0 if it cannot be read, or
                    // -1 when no row is current.
                    using (FormPartSynchManager formPartSynchManager = new FormPartSynchManager(PartSynchMode.Fabjob, (fabjob_Row != null) ? fabjob_Row.MEF_ID.ToInt32(0) : -1))
                    {
                        formPartSynchManager.Load();
                        if (formPartSynchManager.ShowDialog() == DialogResult.OK)
                        {
                            // The process receives the parts chosen in the dialog and its
                            // KeepAutoMark choice; nothing is processed unless the dialog returns
                            // OK.
                            using (FormProcess formProcess = new FormProcess(new PartSynchProcess(), false, true, false, false))
                            {
                                formProcess.RunWorkerAsync(new PartSynchProcessArgs(formPartSynchManager.ProcessedPartList, formPartSynchManager.KeepAutoMark));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void btnFeedbackManual_Click(object sender, EventArgs e)
        {
            // ForceUserToSave returning false means the pending changes were not saved, and the
            // feedback screen is not opened.
            if (!ForceUserToSave())
            {
                return;
            }
            if (currentFabjob != null)
            {
                Function function = new Function();
                function.TypeFunction = typeof(FormFeedbackManualManager);
                function.bModification = true;
                // The parameters are positional: -1, null, the job id and the job name. The
                // feedback manager receives them in this order through SendRibbonDroitManager.
                function.Parameter = new object[4]
                {
                    -1,
                    null,
                    currentFabjob.MEF_ID.ToInt32(0),
                    currentFabjob.MEF_NAM.ToString()
                };
                SendRibbonDroitManager(function);
            }
        }

        private void EditMef_Click(object sender, EventArgs e)
        {
            if (!ForceUserToSave())
            {
                return;
            }
            // list gathers the jobs whose lock succeeded. Only these reach RunMefUpdate.
            LockRequete lockRequete = null;
            List<Fabjob_Row> list = new List<Fabjob_Row>();
            Fabjob_Row fabjob_Row = sender as Fabjob_Row;
            try
            {
                // On the job level with no row given, the grid selection decides which jobs are
                // locked; elsewhere the current job currentFabjob is used.
                if (Form.spTabStrip1.SelectedTab == Form.btnLevelMef && fabjob_Row == null)
                {
                    if (Form.dgvMef.SelectedRow.Count == 1)
                    {
                        Fabjob_Row fabjob_Row2 = Form.dgvMef.SelectedRow[0].DataBoundItem as Fabjob_Row;
                        // Only a row with MEF_CHECK equal to 1 is locked and edited; a single
                        // unchecked selection does nothing.
                        if (fabjob_Row2 != null && fabjob_Row2.MEF_CHECK.ToInt32(0) == 1)
                        {
                            lockRequete = new LockRequete("MEFLevel", Fabjob_Factory.GetLockRequestFabjob(new List<int>
                            {
                                fabjob_Row2.MEF_ID.ToInt32(0)
                            }), ((Control)Form).Name);
                            // Add(true) must succeed before the revision dialog opens or the row
                            // is queued.
                            if (lockRequete.Add(true))
                            {
                                // A revision dialog is shown only for rows with NES_CTRL equal to
                                // 1, and only when the MefGestionRevision parameter is on.
                                if (fabjob_Row2.NES_CTRL.ToInt32(0) == 1 && Param.MefGestionRevision)
                                {
                                    using (RevisionMefManager revisionMefManager = new RevisionMefManager(new List<int>
                                    {
                                        fabjob_Row2.MEF_ID.ToInt32(0)
                                    }))
                                    {
                                        revisionMefManager.Load();
                                        revisionMefManager.ShowDialog();
                                    }
                                }
                                list.Add(fabjob_Row2);
                            }
                        }
                    }
                    else if (Form.dgvMef.SelectedRow.Count > 1)
                    {
                        // All checked rows are locked together in one request. For example, 3
                        // selected rows, of which 2 are checked and 1 of those has NES_CTRL 1,
                        // give lockIds [a, b], revisionIds [b] and list [a, b].
                        List<int> revisionIds = new List<int>();
                        List<int> lockIds = new List<int>();
                        for (int index = 0; index < Form.dgvMef.SelectedRow.Count; index++)
                        {
                            Fabjob_Row selectedRow = Form.dgvMef.SelectedRow[index].DataBoundItem as Fabjob_Row;
                            if (selectedRow != null && selectedRow.MEF_CHECK.ToInt32(0) == 1)
                            {
                                lockIds.Add(selectedRow.MEF_ID.ToInt32(0));
                                if (selectedRow.NES_CTRL.ToInt32(0) == 1)
                                {
                                    revisionIds.Add(selectedRow.MEF_ID.ToInt32(0));
                                }
                                // Rows are queued before the lock is attempted. That is why a
                                // failed lock clears the whole list afterwards.
                                list.Add(selectedRow);
                            }
                        }
                        lockRequete = new LockRequete("MEFLevel", Fabjob_Factory.GetLockRequestFabjob(lockIds), ((Control)Form).Name);
                        if (lockRequete.Add(true))
                        {
                            if (revisionIds.Count > 0 && Param.MefGestionRevision)
                            {
                                using (RevisionMefManager revisionMefManager2 = new RevisionMefManager(revisionIds))
                                {
                                    revisionMefManager2.Load();
                                    revisionMefManager2.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            // The lock request covers every checked row at once, so one failure
                            // drops them all and nothing is edited.
                            list.Clear();
                        }
                    }
                }
                else
                {
                    // When a row is passed as sender, it replaces currentFabjob. This lets callers
                    // edit a job other than the one selected in the grid.
                    if (fabjob_Row != null)
                    {
                        currentFabjob = fabjob_Row;
                    }
                    if (currentFabjob != null && currentFabjob.MEF_CHECK.ToInt32(0) == 1)
                    {
                        lockRequete = new LockRequete("MEFLevel", Fabjob_Factory.GetLockRequestFabjob(new List<int>
                        {
                            currentFabjob.MEF_ID.ToInt32(0)
                        }), ((Control)Form).Name);
                        if (lockRequete.Add(true))
                        {
                            list.Add(currentFabjob);
                        }
                    }
                }
                // RunMefUpdate runs only after at least one lock succeeded, and the lock stays
                // held until the finally block.
                if (list.Count > 0)
                {
                    RunMefUpdate(list, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            finally
            {
                // The lock only lives for the duration of this handler and is removed even when
                // editing throws; exceptions themselves are shown to the user.
                if (lockRequete != null && lockRequete.IsSet)
                {
                    lockRequete.Delete();
                }
            }
        }
    }
}
