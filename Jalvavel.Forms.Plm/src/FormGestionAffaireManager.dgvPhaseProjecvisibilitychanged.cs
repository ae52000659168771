/*
 * Builds the status drop-down menus for the drawing, project and job-phase grids, and reloads the
 * phase-project grid when it becomes visible. Each show method clears a menu button and refills it
 * with translated status entries, puts the status number in each entry's Tag and wires that
 * entry's click handler. The project and job click handlers collect the selected bound rows, pass
 * them on with the chosen status, and then detach their handler from every menu entry.
 * ChangeStatusProject must take a lock on the project IDs before it writes anything; it then
 * creates the status-evolution table on first use, updates each row and signals a surface change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Param;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Job;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using ProjectData = NormeLin.Base.Project;
using ProjectDataStatusEvol = NormeLin.Base.Project_Status_Evol;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
        Processes.Plm.PartAction.IPartActionContext,
        Processes.Plm.AssemblyAction.IAssemblyActionContext
    {

        #region PhaseProject

        /// <summary>
        /// Nothing happens until projectLookupTable exists; after the filter is refreshed, data is
        /// reloaded only when the filter button's SQL value differs from the table's current
        /// VirtualFilter, so an unchanged filter causes no reload.
        /// </summary>
        private void dgvPhaseProjecvisibilitychanged(object sender, EventArgs e)
        {

            if (projectLookupTable == null)
                return;

            ModisPhaseFilterProject();

            if (projectLookupTable.VirtualFilter != this.Form.dgvPhaseProject.btnApplyFilter.VirtualFilter.SqlValue)
                LoadPhaseProjectData();
        }

        #region Drawing



        private void showBtnStatusDrawing()
        {
            try
            {
                // With no selected rows the menu's entries and enabled state are left as they
                // were.
                if (this.Form.dgvDrawing.SelectedRow.Count > 0)
                {
                    DrawingStatusCollection listStatus = null;

                    foreach (System.Windows.Forms.DataGridViewRow r in this.Form.dgvDrawing.SelectedRow)
                    {
                        NormeLin.Plm.Drawing.Drawing_Row p = r.DataBoundItem as NormeLin.Plm.Drawing.Drawing_Row;
                        if (p != null)
                        {
                            // Rows in category 20, 70 or 60 add nothing; if every selected row is
                            // one of these, listStatus stays null and the button is disabled
                            // below.
                            if (p.DWG_CATint == 20 || p.DWG_CATint == 70 || p.DWG_CATint == 60)
                                continue;

                            // The collection is fetched only at the first eligible row, then
                            // passed through FilterBy once for each eligible row, so the menu
                            // depends on every eligible selected row rather than just one.
                            if (listStatus == null)
                                listStatus = Param_Factory.GetDrawingStatusCollection();

                            listStatus.FilterBy((ValvoNia.Base.Enums.DrawingStatus)p.DWG_CATint);
                        }
                    }

                    if (listStatus != null && listStatus.Count > 0)
                    {
                        // Clearing first keeps repeated calls from stacking duplicate entries.
                        this.Form.btnDrawingStatus.SubItems.Clear();
                        SP_Traduction.TradProjectStatusTypeCollection(listStatus, false);
                        foreach (var q in listStatus)
                        {
                            ButtonItem btn = new ButtonItem();
                            btn.Text = q.TradText;
                            // The click handler reads this index back from Tag as the new status
                            // number.
                            btn.Tag = q.Index;
                            btn.Click += btnDrawingStatusItem_Click;
                            this.Form.btnDrawingStatus.SubItems.Add(btn);
                        }
                        // Returning here skips the disabling step below, which is reached only
                        // when no status remained.
                        return;
                    }

                    this.Form.btnDrawingStatus.Enabled = false;
                }

            }
            catch (Exception ex)
            {
                // Any failure is shown in a message box instead of escaping the event.
                ElnoRa.MessageBox.Show(ex);
            }

        }

        #endregion


        #region Projet

        private void showBtnStatusProject()
        {
            if (this.Form.dgvProject.SelectedRow.Count > 0)
            {
                DrawingStatusCollection listStatus = null;

                foreach (System.Windows.Forms.DataGridViewRow r in this.Form.dgvProject.SelectedRow)
                {
                    ProjectData.Project_Row p = r.DataBoundItem as ProjectData.Project_Row;
                    if (p != null)
                    {
                        // Project rows use the same excluded categories and the same drawing
                        // status collection as the drawing menu, keyed on COM_CATint.
                        if (p.COM_CATint == 20 || p.COM_CATint == 70 || p.COM_CATint == 60)
                            continue;

                        if (listStatus == null)
                            listStatus = Param_Factory.GetDrawingStatusCollection();

                        listStatus.FilterBy((ValvoNia.Base.Enums.DrawingStatus)p.COM_CATint);
                    }
                }

                if (listStatus != null && listStatus.Count > 0)
                {
                    this.Form.btnProjectStatus.SubItems.Clear();
                    SP_Traduction.TradProjectStatusTypeCollection(listStatus, false);
                    foreach (var q in listStatus)
                    {
                        ButtonItem btn = new ButtonItem();
                        btn.Text = q.TradText;
                        btn.Tag = q.Index;
                        btn.Click += val_Click;
                        this.Form.btnProjectStatus.SubItems.Add(btn);
                    }
                    return;
                }

                this.Form.btnProjectStatus.Enabled = false;
            }
        }

        private void val_Click(object sender, EventArgs e)
        {
            ButtonItem btn = sender as ButtonItem;
            // A Tag that cannot be converted becomes -1 and is ignored.
            if (btn != null && btn.Tag.ToInt32(-1) >= 0)
            {
                // The list is rebuilt on each click, so it holds only the rows selected now.
                this.PhaseProjectRow = new List<ProjectData.Project_Row>();

                foreach (System.Windows.Forms.DataGridViewRow r in this.Form.dgvProject.SelectedRow)
                {
                    ProjectData.Project_Row p = r.DataBoundItem as ProjectData.Project_Row;

                    int old = (int)p.COM_CATint;
                    int newStatus = btn.Tag.ToInt32(0);

                    // A row is kept only if CanChangeProjectStatus allows moving from its current
                    // category to the chosen one; refused rows are dropped without a message.
                    if (FormProjectManager.CanChangeProjectStatus(p.COM_ID.ToInt32(0),old,newStatus))
                    {
                        PhaseProjectRow.Add(p);
                    }


                }

                // The button text is passed along and stored as the status label on each row.
                ChangeStatusProject(PhaseProjectRow, btn.Text, btn.Tag.ToInt32(0));
            }

            // Handlers are detached even when no change ran; the show method attaches them to new
            // entries on its next call.
            foreach (ButtonItem val in this.Form.btnProjectStatus.SubItems)
                val.Click -= val_Click;

        }

        private void ChangeStatusProject(List<ProjectData.Project_Row> data, string text, int newProjectStatus)
        {
            //Lock
            this.lockrequest = new LockRequete(NormeLin.Base.Lock.LockRequete.PROJECT,
                                                data.Select(projectRow => projectRow.COM_ID.ToInt32( 0 ) ),
                                                this.Name);
            // If the lock cannot be taken, the request is cleared and no row is modified.
            if (!this.lockrequest.Add(true))
            {
                this.lockrequest = null;
                return;
            }

            //Lock



            if (((ProjectData.Project_Table)this.currentProject.Table).ProjectStatusEvolTable == null)
            {
                // The status-evolution table is loaded only when the current project table has
                // none yet, so later status changes reuse the same table.
                var listProjectStatusEvol = ProjectDataStatusEvol.Project_Status_Evol_Factory.GetByProjectId(CurrentCompany.ID, -1);

                //null autoriser
                listProjectStatusEvol.GetTable().Columns[ProjectDataStatusEvol.Project_Status_Evol_Cols.COM_DATEOFCHANGE.ToString()].AllowDBNull = true;
                // The date and name columns are made nullable so new rows can be added without
                // those values.
                listProjectStatusEvol.GetTable().Columns[ProjectDataStatusEvol.Project_Status_Evol_Cols.COM_NAME.ToString()].AllowDBNull = true;

                ((ProjectData.Project_Table)this.currentProject.Table).ProjectStatusEvolTable = listProjectStatusEvol;
                // Registering the table with SpDatabase ties it to the same data context as the
                // project table.
                SpDatabase.Add(((ProjectData.Project_Table)this.currentProject.Table).ProjectStatusEvolTable);
            }

            foreach (ProjectData.Project_Row dataProjectRow in data)

            {
                // Every row that passed the earlier check gets the same status and the same label
                // text.
                dataProjectRow.COM_CAT = newProjectStatus;
                dataProjectRow[ProjectDataStatusEvol.Project_Status_Evol_Cols.COM_NAME.ToString()] = text;
            }

            // The surface is refreshed downward from the project button's selected element, so
            // views below it see the new statuses.
            OnSurfaceChanged(ValvoNia.Base.Enums.Level.Down, this.Form.btnProject.SelectedElement);
        }

        #endregion

        #region PhaseJob

        private void showBtnStatusPhaseJob()
        {
            ButtonItem btn;
            if (this.Form.dgvPhaseJob.SelectedRow.Count > 0)
            {
                this.Form.btnStatusPhaseJob.SubItems.Clear();
                // The job menu lists every JobStatus value, whatever the selected rows hold.
                TradComboList<TradComboListItem> listStatusPhaseJob = ValvoNia.Base.Tools.TradComboListHelper.GetAll<NormeLin.Plm.Enums.JobStatus>();
                listStatusPhaseJob.DoTrad();

                foreach (var getValue in listStatusPhaseJob)
                {
                    btn = new ButtonItem();
                    btn.Text = getValue.TradText;
                    // Tag holds the enum value, which the click handler converts back to a number.
                    btn.Tag = getValue.Value;
                    btn.Click += btnChangeStatusJob_Click;
                    this.Form.btnStatusPhaseJob.SubItems.Add(btn);
                }
            }
        }

        /// <summary>
        /// Permet de changer le statut des phases de travail sélectionnées
        /// </summary>
        private void btnChangeStatusJob_Click(object sender, EventArgs e)
        {
            List<Job_Row> listRow;

            var btn = sender as ButtonItem;

            // A sender that is not a ButtonItem, or has no Tag, is ignored.
            if (btn?.Tag != null)
            {
                if (btn.Tag.ToInt32(-1) >= 0)
                {
                    listRow = new List<Job_Row>();
                    // All selected rows are gathered without any permission check, unlike the
                    // project path.
                    foreach (System.Windows.Forms.DataGridViewRow r in this.Form.dgvPhaseJob.SelectedRow)
                    {
                        Job_Row p = r.DataBoundItem as Job_Row;
                        listRow.Add(p);
                    }

                    ChangeStatusJob(listRow, btn.Tag.ToInt32(0));
                }
            }

            // Handlers are removed from every entry, as in the project menu, whether or not a
            // change ran.
            foreach (ButtonItem val in this.Form.btnStatusPhaseJob.SubItems)
                val.Click -= btnChangeStatusJob_Click;
        }
        #endregion
        #endregion



    }
}
