/*
 * Starts late loading of extra information for the assembly, drawing, project, contract, phase and
 * job tables, and drives the phase-mode screen, which shows one of five grids (contract, project,
 * phase, job, job detail) with a matching toggle button. RetrieveAdditionalLevelDataJobDet guards
 * and performs a level switch: it clears SpDatabase when the level or selection changed, then sets
 * lastGrid and openLevel together. The CurrentSelectionChanged handlers read openLevel and
 * gridEditing to decide whether a row change is forwarded to the per-level update methods. The
 * RetrieveCurrentRow methods move a grid onto the row matching an ID, or onto its first row, and
 * call those same update methods. All members share the form's grids and buttons plus the
 * openLevel, lastGrid, gridEditing and drawingLateLoading fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using ElnoRa.Data;
using ElnoRa.Graphics;
using NormeLin.Base.Contract;
using NormeLin.Base.Order;
using NormeLin.Base.Project;
using Jalvavel.Forms.Data;
using NormeLin;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Job;
using NormeLin.Plm.Phase;
using NormeLin.Base;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using DevComponents.DotNetBar;
using ZalneBex;
using Jalvavel.Forms;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Processes;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Methods

        /// <summary>
        /// Hands assemblyViewTable to the shared drawingLateLoading loader, but only when
        /// additional information is shown and the table is neither null nor empty; in every other
        /// case the loader is not called at all.
        /// </summary>
        private void DelayedStarterAssemblyView()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (assemblyViewTable != null)
                    if (assemblyViewTable.Count > 0)
                        drawingLateLoading.StartLoading(assemblyViewTable);
        }

        /// <summary>
        /// Same three-step guard as the assembly starter, applied to drawingTable and passed to the
        /// same drawingLateLoading object.
        /// </summary>
        private void DelayedStarterDrawingView()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (drawingTable != null)
                    if (drawingTable.Count > 0)
                        drawingLateLoading.StartLoading(drawingTable);
        }

        /// <summary>
        /// Same guard for projectTable; an unchecked additional-information button skips loading
        /// even when the table has rows.
        /// </summary>
        private void DelayedStarterProjectView()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (projectTable != null)
                    if (projectTable.Count > 0)
                        drawingLateLoading.StartLoading(projectTable);
        }

        /// <summary>
        /// Same guard for contractTable, again feeding the shared drawingLateLoading object.
        /// </summary>
        private void DelayedStarterContractView()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (contractTable != null)
                    if (contractTable.Count > 0)
                        drawingLateLoading.StartLoading(contractTable);
        }

        #region Phase Management

        /// <summary>
        /// Same guard for phaseTable; the null check must come before Count, or an unloaded table
        /// would throw.
        /// </summary>
        private void DelayedStarterPhaseView()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (phaseTable != null)
                    if (phaseTable.Count > 0)
                        drawingLateLoading.StartLoading(phaseTable);
        }

        /// <summary>
        /// Same guard for jobTable, the last of the six starters that all use drawingLateLoading.
        /// </summary>
        private void DelayedStarterJobView()
        {
            if (Form.btnAdditionalsInformations.Checked)
                if (jobTable != null)
                    if (jobTable.Count > 0)
                        drawingLateLoading.StartLoading(jobTable);
        }

        /// <summary>
        /// Switches the phase-mode screen to the requested level only when it is valid to leave the
        /// current one: the current grid must validate, IsPhaseLoaderBusy() must return false, phase mode must be
        /// on and no unsaved edit may be pending (the save button is disabled).
        /// </summary>
        private void RetrieveAdditionalLevelDataJobDet(Level Selector)
        {
            // lastGrid is the grid of the level currently open, so a failed validation keeps the
            // user on that level. lastGrid must already be set before the first call, or this line
            // throws.
            if (lastGrid.Validate())
            {
                if (!IsPhaseLoaderBusy())
                {
                    if (Param.bPhase)
                    {
                        // An enabled save button means an edit is still pending. In that case the
                        // whole request is ignored rather than discarding or saving the edit.
                        if (!Form.tsBtnSave.Enabled)
                        {
                            // Compared against openLevel before the switch below can change it.
                            // This means it reflects what was requested, not whether the level was
                            // actually entered.
                            var bLevelChange = false;
                            if (openLevel != Selector) bLevelChange = true;

                            var bSelectionChange = false;
                            // The check is keyed on the level being left, and each deeper level
                            // compares one more menu/view pair. Example: leaving Job with only
                            // menuDrawingElement.ID differing from jobDetViewElement.ID gives
                            // true. Contract has no case, so bSelectionChange stays false there.
                            switch (openLevel)
                            {
                                case Level.Project:
                                    // At project level the selection counts as changed only when
                                    // previewLoaded is set and the project ID differs from its counterpart;
                                    // with previewLoaded false, staying on this level never refreshes the
                                    // database cache.
                                    bSelectionChange = previewLoaded && menuContractElement.ID != phaseViewElement.ID;
                                    break;
                                case Level.Phase:
                                    bSelectionChange = menuContractElement.ID != phaseViewElement.ID || menuProjectElement.ID != jobViewElement.ID;
                                    break;
                                case Level.Job:
                                    bSelectionChange = menuContractElement.ID != phaseViewElement.ID || menuProjectElement.ID != jobViewElement.ID || menuDrawingElement.ID != jobDetViewElement.ID;
                                    break;
                                case Level.JobDet:
                                    bSelectionChange = menuContractElement.ID != phaseViewElement.ID || menuProjectElement.ID != jobViewElement.ID || menuDrawingElement.ID != jobDetViewElement.ID || menuAssemblyElement.ID != toolingElement.ID;
                                    break;
                            }

                            // When the switch is refused because the required ID is -1, openLevel still
                            // holds the old level, yet the code below still runs dex() and, on a
                            // level change, dhp() for the requested Selector.
                            if (bLevelChange || bSelectionChange)
                            {
                                // The cache is cleared before any grid is switched. It is cleared
                                // even when the target level is then refused because its element
                                // ID is -1.
                                SpDatabase.Clear();

                                switch (Selector)
                                {
                                    // Each case shows exactly one grid and checks exactly one
                                    // toggle button, keeping the visible grid, the checked button
                                    // and openLevel in step; when adding a level, update all five grids
                                    // and buttons in every case.
                                    case Level.Contract:
                                        // lastGrid and openLevel are assigned first, so the next
                                        // call validates this grid. A CurrentSelectionChanged
                                        // event raised while the grids change or PreselectionPhase
                                        // runs then already passes the handler's level check.
                                        lastGrid = Form.dgvPhaseContract;
                                        openLevel = Selector;

                                        Form.dgvPhaseContract.Visible = true;
                                        Form.dgvPhaseProject.Visible = false;
                                        Form.dgvPhasePhase.Visible = false;
                                        Form.dgvPhaseJob.Visible = false;
                                        Form.dgvPhaseJobDet.Visible = false;

                                        Form.btnPhaseContract.Checked = true;
                                        Form.btnPhaseProject.Checked = false;
                                        Form.btnPhasePhase.Checked = false;
                                        Form.btnPhaseJob.Checked = false;
                                        Form.btnPhaseJobDet.Checked = false;

                                        // PreselectionPhase runs only after the new grid is
                                        // visible and its button checked. The same call ends every
                                        // case that actually enters a level.
                                        PreselectionPhase();
                                        break;
                                    case Level.Project:
                                        lastGrid = Form.dgvPhaseProject;
                                        openLevel = Selector;

                                        Form.dgvPhaseContract.Visible = false;
                                        Form.dgvPhaseProject.Visible = true;
                                        Form.dgvPhasePhase.Visible = false;
                                        Form.dgvPhaseJob.Visible = false;
                                        Form.dgvPhaseJobDet.Visible = false;

                                        Form.btnPhaseContract.Checked = false;
                                        Form.btnPhaseProject.Checked = true;
                                        Form.btnPhasePhase.Checked = false;
                                        Form.btnPhaseJob.Checked = false;
                                        Form.btnPhaseJobDet.Checked = false;

                                        PreselectionPhase();
                                        break;
                                    case Level.Phase:
                                        // The phase and job levels are entered only when jobViewElement holds
                                        // a real element; an ID of -1 stands for no selection, and
                                        // the screen then stays on its current level.
                                        if (jobViewElement.ID != -1)
                                        {
                                            // The phase grid becomes lastGrid only inside the ID
                                            // check. A refused switch therefore leaves validation
                                            // on the previous grid.
                                            lastGrid = Form.dgvPhasePhase;
                                            openLevel = Selector;

                                            Form.dgvPhaseContract.Visible = false;
                                            Form.dgvPhaseProject.Visible = false;
                                            Form.dgvPhasePhase.Visible = true;
                                            Form.dgvPhaseJob.Visible = false;
                                            Form.dgvPhaseJobDet.Visible = false;

                                            Form.btnPhaseContract.Checked = false;
                                            Form.btnPhaseProject.Checked = false;
                                            Form.btnPhasePhase.Checked = true;
                                            Form.btnPhaseJob.Checked = false;
                                            Form.btnPhaseJobDet.Checked = false;

                                            PreselectionPhase();
                                        }
                                        break;
                                    case Level.Job:
                                        // The job level is gated on jobViewElement, the same
                                        // element as the phase level. toolingElement is not
                                        // consulted here.
                                        if (jobViewElement.ID != -1)
                                        {
                                            lastGrid = Form.dgvPhaseJob;
                                            openLevel = Selector;

                                            Form.dgvPhaseContract.Visible = false;
                                            Form.dgvPhaseProject.Visible = false;
                                            Form.dgvPhasePhase.Visible = false;
                                            Form.dgvPhaseJob.Visible = true;
                                            Form.dgvPhaseJobDet.Visible = false;

                                            Form.btnPhaseContract.Checked = false;
                                            Form.btnPhaseProject.Checked = false;
                                            Form.btnPhasePhase.Checked = false;
                                            Form.btnPhaseJob.Checked = true;
                                            Form.btnPhaseJobDet.Checked = false;

                                            PreselectionPhase();
                                        }
                                        break;
                                    case Level.JobDet:
                                        // The job-detail level requires toolingElement, not jobViewElement, to be
                                        // selected; when it is -1 the level is not entered.
                                        if (toolingElement.ID != -1)
                                        {
                                            // Only this level also sets the measure unit of two
                                            // job-detail columns from the opened project's
                                            // COM_UNI. openedProject must therefore be non-null
                                            // whenever toolingElement.ID is not -1.
                                            lastGrid = Form.dgvPhaseJobDet;
                                            openLevel = Selector;

                                            Form.dgvPhaseContract.Visible = false;
                                            Form.dgvPhaseProject.Visible = false;
                                            Form.dgvPhasePhase.Visible = false;
                                            Form.dgvPhaseJob.Visible = false;
                                            Form.dgvPhaseJobDet.Visible = true;

                                            Form.btnPhaseContract.Checked = false;
                                            Form.btnPhaseProject.Checked = false;
                                            Form.btnPhasePhase.Checked = false;
                                            Form.btnPhaseJob.Checked = false;
                                            Form.btnPhaseJobDet.Checked = true;

                                            ((SPTextBoxMesureColumn)Form.dgvPhaseJobDet.Columns[""]).Unite = openedProject.COM_UNI.ToEnumType<Unite>();
                                            ((SPTextBoxMesureColumn)Form.dgvPhaseJobDet.Columns[""]).Unite = openedProject.COM_UNI.ToEnumType<Unite>();

                                            PreselectionPhase();
                                        }
                                        break;
                                }
                            }
                            // loading is reset on every call that gets past the four guards,
                            // whether or not anything changed.
                            loading = false;

                            // The timer is re-enabled for every requested level except JobDet.
                            // Switching to job detail never restarts it from here, even when the
                            // switch succeeds.
                            if (Selector == Level.Contract || Selector == Level.Project || Selector == Level.Phase || Selector == Level.Job)
                                EnableTimer();

                            if (bLevelChange)
                            {
                                // dhp() runs only on a level change. A pure selection change on
                                // the same level clears SpDatabase but skips this call.
                                dhp();

                                // Enabled only when the requested level is Project. Example: going
                                // from Project to Phase disables the state filter, and coming back
                                // to Project enables it again.
                                Form.ProjectManagerStateFilterSelector.Enabled = Selector == Level.Project;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records IDElement on the toggle button of level l. Only the project level does more: it
        /// also rebuilds the button icon from the opened project's state. Each icon is created
        /// fresh at 22x22 from the embedded resources.
        /// </summary>
        private void RetrieveSelectedPhaseElement(Level l, string IDElement)
        {
            switch (l)
            {
                case Level.Contract:
                    Form.btnPhaseContract.SelectedElement = IDElement;
                    break;
                case Level.Project:
                    Form.btnPhaseProject.SelectedElement = IDElement;
                    // The project button icon has three states. Archived takes precedence over
                    // everything. The locked icon appears only when Param.DrawingStatus is on.
                    // Otherwise, including when openedProject is null, the plain project icon is used.
                    if (openedProject != null)
                        if (openedProject.ArcLocked)
                            Form.btnPhaseProject.Icon = new System.Drawing.Icon(Properties.Resource.Archivage_archive, new System.Drawing.Size(22, 22));
                        else
                            if (Param.DrawingStatus)
                        {
                            // Locked is read only when the project is not archived and
                            // Param.DrawingStatus is on. With DrawingStatus off, a locked project
                            // still shows the plain project icon.
                            if (openedProject.Locked)
                                Form.btnPhaseProject.Icon = new System.Drawing.Icon(Properties.Resource.Project_Locked, new System.Drawing.Size(22, 22));
                            else
                                Form.btnPhaseProject.Icon = new System.Drawing.Icon(Properties.Resource.LISTS_TABS_Project, new System.Drawing.Size(22, 22));
                        }
                        else
                            Form.btnPhaseProject.Icon = new System.Drawing.Icon(Properties.Resource.LISTS_TABS_Project, new System.Drawing.Size(22, 22));
                    else
                        Form.btnPhaseProject.Icon = new System.Drawing.Icon(Properties.Resource.LISTS_TABS_Project, new System.Drawing.Size(22, 22));

                    break;
                case Level.Phase:
                    Form.btnPhasePhase.SelectedElement = IDElement;
                    break;
                case Level.Job:
                    Form.btnPhaseJob.SelectedElement = IDElement;
                    break;
                case Level.JobDet:
                    Form.btnPhaseJobDet.SelectedElement = IDElement;
                    break;
            }
        }

        #region CurrentChange Event

        /// <summary>
        /// The selection handlers react only when gridEditing is false and the grid belongs to the current
        /// level, so rows changed on a hidden grid do not drive the selection.
        /// </summary>
        private void dgvPhaseContract_CurrentSelectionChanged(object a, EventArgs b)
        {
            // gridEditing suppresses forwarding while grids are being filled or edited. This keeps
            // row changes made in code from re-running the update chain.
            if (!gridEditing)
            {
                // The openLevel check ignores events from the four hidden grids. Only the visible
                // contract grid can update the contract selection.
                if (openLevel == Level.Contract)
                {
                    UpdateContractByPhase(Form.dgvPhaseContract.CurrentRow);
                }
            }
        }

        /// <summary>
        /// Same two guards as the contract handler. This grid's rows are forwarded to
        /// UpdateProjectByContract.
        /// </summary>
        private void dgvPhaseProject_CurrentSelectionChanged(object a, EventArgs b)
        {
            if (!gridEditing)
            {
                if (openLevel == Level.Project)
                {
                    UpdateProjectByContract(Form.dgvPhaseProject.CurrentRow);
                }
            }
        }

        /// <summary>
        /// Same guards. A phase-grid row change reaches UpdatePhaseByProject only while openLevel
        /// is Phase.
        /// </summary>
        private void dgvPhasePhase_CurrentSelectionChanged(object a, EventArgs b)
        {
            if (!gridEditing)
            {
                if (openLevel == Level.Phase)
                {
                    UpdatePhaseByProject(Form.dgvPhasePhase.CurrentRow);
                }
            }
        }

        /// <summary>
        /// Same guards. A job-grid row change reaches UpdateJobByPhase only while openLevel is Job.
        /// </summary>
        private void dgvPhaseJob_CurrentSelectionChanged(object a, EventArgs b)
        {
            if (!gridEditing)
            {
                if (openLevel == Level.Job)
                {
                    UpdateJobByPhase(Form.dgvPhaseJob.CurrentRow);
                }
            }
        }

        /// <summary>
        /// The job-detail handler forwards to JobDet_SelectionChanged rather than an Update method,
        /// under the same gridEditing and openLevel guards.
        /// </summary>
        private void dgvPhaseJobDet_CurrentSelectionChanged(object a, EventArgs b)
        {
            if (!gridEditing)
            {
                if (openLevel == Level.JobDet)
                {
                    JobDet_SelectionChanged(Form.dgvPhaseJobDet.CurrentRow);
                }
            }
        }

        #endregion CurrentChange Event
        #region Retrieve current row

        /// <summary>
        /// Scans rows in order and stops at the first row whose CUS_COD formatted text converts to
        /// ID. Example: with codes 10, 42, 42 and ID 42, row 1 becomes current and later duplicates
        /// are never reached. Convert.ToInt32 throws FormatException on non-numeric text.
        /// </summary>
        private void RetrieveCurrentRowPhaseContractValid(int ID)
        {
            int iCount = 0;
            if (iCount < Form.dgvPhaseContract.Rows.Count)
                while (iCount < Form.dgvPhaseContract.Rows.Count)
                {
                    if (Convert.ToInt32(Form.dgvPhaseContract.Rows[iCount].Cells["CUS_COD"].FormattedValue.ToString()) == ID)
                    {
                        // Setting CurrentCell may itself raise CurrentSelectionChanged; dol() is
                        // still called explicitly, so the row is handled even when the event is
                        // suppressed by gridEditing.
                        Form.dgvPhaseContract.CurrentCell = Form.dgvPhaseContract.Rows[iCount].Cells["CUS_COD"];
                        // The return stops the scan so the update runs once. Otherwise the
                        // fallback below would move the selection to row 0.
                        UpdateContractByPhase(Form.dgvPhaseContract.CurrentRow);
                        return;
                    }
                    iCount++;
                }
            // When no row matches, the first row is selected and updated instead. On an empty grid
            // nothing is selected and no update is made.
            if (Form.dgvPhaseContract.Rows.Count > 0)
            {
                Form.dgvPhaseContract.CurrentCell = Form.dgvPhaseContract.Rows[0].Cells["CUS_COD"];
                UpdateContractByPhase(Form.dgvPhaseContract.CurrentRow);
            }
        }

        /// <summary>
        /// Same search-then-fallback pattern on the project grid, matching ID against the COM_COD
        /// column.
        /// </summary>
        private void RetrieveCurrentRowPhaseProjectValid(int ID)
        {
            int iCount = 0;
            if (iCount < Form.dgvPhaseProject.Rows.Count)
                while (iCount < Form.dgvPhaseProject.Rows.Count)
                {
                    if (Convert.ToInt32(Form.dgvPhaseProject.Rows[iCount].Cells["COM_COD"].FormattedValue.ToString()) == ID)
                    {
                        Form.dgvPhaseProject.CurrentCell = Form.dgvPhaseProject.Rows[iCount].Cells["COM_COD"];
                        // Called directly after setting CurrentCell, so the project row is
                        // processed even when gridEditing blocks the selection handler.
                        UpdateProjectByContract(Form.dgvPhaseProject.CurrentRow);
                        return;
                    }
                    iCount++;
                }
            // No matching COM_COD falls back to row 0. An empty project grid leaves the current
            // selection and project state as they were.
            if (Form.dgvPhaseProject.Rows.Count > 0)
            {
                Form.dgvPhaseProject.CurrentCell = Form.dgvPhaseProject.Rows[0].Cells["COM_COD"];
                UpdateProjectByContract(Form.dgvPhaseProject.CurrentRow);
            }
        }

        /// <summary>
        /// Same pattern on the phase grid, keyed on the PRJ_COD column; the first matching row
        /// wins.
        /// </summary>
        private void RetrieveCurrentRowPhasePhaseValid(int ID)
        {
            int iCount = 0;
            if (iCount < Form.dgvPhasePhase.Rows.Count)
                while (iCount < Form.dgvPhasePhase.Rows.Count)
                {
                    if (Convert.ToInt32(Form.dgvPhasePhase.Rows[iCount].Cells["PRJ_COD"].FormattedValue.ToString()) == ID)
                    {
                        Form.dgvPhasePhase.CurrentCell = Form.dgvPhasePhase.Rows[iCount].Cells["PRJ_COD"];
                        UpdatePhaseByProject(Form.dgvPhasePhase.CurrentRow);
                        return;
                    }
                    iCount++;
                }
            // Without a match, the phase grid falls back to its first row; an empty grid gets no
            // update call.
            if (Form.dgvPhasePhase.Rows.Count > 0)
            {
                Form.dgvPhasePhase.CurrentCell = Form.dgvPhasePhase.Rows[0].Cells["PRJ_COD"];
                UpdatePhaseByProject(Form.dgvPhasePhase.CurrentRow);
            }
        }

        /// <summary>
        /// Same pattern on the job grid, keyed on JOB_COD. Here the cell text is parsed with
        /// ConversionFunctions.StringToInt instead of Convert.ToInt32.
        /// </summary>
        private void RetrieveCurrentRowPhaseJobValid(int ID)
        {
            int iCount = 0;
            if (iCount < Form.dgvPhaseJob.Rows.Count)
                while (iCount < Form.dgvPhaseJob.Rows.Count)
                {
                    if (ValvoNia.Base.Tools.ConversionFunctions.StringToInt(Form.dgvPhaseJob.Rows[iCount].Cells["JOB_COD"].FormattedValue.ToString()) == ID)
                    {
                        Form.dgvPhaseJob.CurrentCell = Form.dgvPhaseJob.Rows[iCount].Cells["JOB_COD"];
                        UpdateJobByPhase(Form.dgvPhaseJob.CurrentRow);
                        return;
                    }
                    iCount++;
                }
            // Fallback for the job grid: row 0 when there are rows, otherwise nothing is selected
            // or updated.
            if (Form.dgvPhaseJob.Rows.Count > 0)
            {
                Form.dgvPhaseJob.CurrentCell = Form.dgvPhaseJob.Rows[0].Cells["JOB_COD"];
                UpdateJobByPhase(Form.dgvPhaseJob.CurrentRow);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
