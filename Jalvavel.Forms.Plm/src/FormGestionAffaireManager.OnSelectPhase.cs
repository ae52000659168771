/*
 * Loads the selection grids for a five-level hierarchy of contracts, projects, phases, jobs and
 * job details, with one background worker per level. PreselectionPhase resets the grids, the
 * progress display, SpDatabase and the lock manager. It then takes a view lock that depends on
 * openLevel and starts that level's loader. Each DoWork handler queries a factory using IDs held
 * one level off in the view elements: phaseViewElement holds the contract ID, jobViewElement the
 * project ID, jobDetViewElement the phase ID and toolingElement the job ID. The completion
 * handlers bind the result, keep only that level's table, reselect the previous row and hand over
 * to PostloadingPhase, which restores the idle UI state. OnSelectPhase lets a contract-change
 * event obtain the project table before it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.Xml.Linq;

using DevComponents.DotNetBar;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using TeldaRia;

using ElnoRa.Data.Alridex;
using NormeLin.Base.Lock;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
            IPartActionContext, IAssemblyActionContext
    {
        #region METHODS
        #region Gestion des filtres sur le formulaire de sélection de l'affaire

        /// <summary>
        /// Handles a contract change by selecting at contract level with the event's contract and
        /// project and empty lower-level elements, then returns the project table through
        /// e.ResultTable.
        /// </summary>
        void OnSelectPhase(object sender, ContractChangedEventArgs e)
        {
            SelectPhase(Level.Contract, e.Contract, e.Project, new Element(), new Element(), new Element());
            // Joining the project loader comes before reading projectLookupTable, because
            // OnBgwLoadPhaseProjectRunWorkerCompleted is what assigns that field.
            Form.bgwLoadPhaseProject.Join();
            e.ResultTable = projectLookupTable;
        }

        #endregion

        #region Gestion de la sélection interne

        void PreselectionPhase()
        {
            // While csk is set, nothing is reset and no loader is started.
            if (!csk)
            {
                ClearHighlightedRows(Form.dgvPhaseContract);
                ClearHighlightedRows(Form.dgvPhaseProject);
                ClearHighlightedRows(Form.dgvPhasePhase);
                ClearHighlightedRows(Form.dgvPhaseJob);
                ClearHighlightedRows(Form.dgvPhaseJobDet);

                // Stays true until PostloadingPhase clears it, either after a load completes or
                // after a refused lock.
                saving = true;
                // Every loader is asked to cancel before the switch below restarts one of them, so
                // that a load from an earlier selection is not left running beside the new one.
                Form.bgwLoadPhaseContract.CancelAsync(false);
                Form.bgwLoadPhaseProject.CancelAsync(false);
                Form.bgwLoadPhasePhase.CancelAsync(false);
                Form.bgwLoadPhaseJob.CancelAsync(false);
                Form.bgwLoadPhaseJobDet.CancelAsync(false);

                lastGrid.EnableWaitAnim = true;
                OnStartProgressBar(eProgressItemType.Marquee);
                lastGrid.Cursor = Cursors.WaitCursor;
                gridEditing = true;

                lastGrid.CurrentCell = null;

                // The menu elements take the names and IDs currently held by the view elements,
                // each paired with ProjectGuid.Null.
                menuContractElement.Set(phaseViewElement.Name, ProjectGuid.Null, phaseViewElement.ID);
                menuProjectElement.Set(jobViewElement.Name, ProjectGuid.Null, jobViewElement.ID);
                menuDrawingElement.Set(jobDetViewElement.Name, ProjectGuid.Null, jobDetViewElement.ID);
                menuAssemblyElement.Set(toolingElement.Name, ProjectGuid.Null, toolingElement.ID);
                menuPartElement.Set(statusViewElement.Name, ProjectGuid.Null, statusViewElement.ID);

                // Each completion handler registers its table in SpDatabase, so clearing it here,
                // together with its before and after command lists, makes the new level start from
                // an empty registry.
                SpDatabase.Clear();
                SpDatabase.DataSetMode = false;
                SpDatabase.dbcExecAfterLastTable.Clear();
                SpDatabase.dbcExecBeforeFirstTable.Clear();

                lastSearch = string.Empty;
                docking = false;

                // The previous lock manager is cleared before the switch replaces it with a new
                // one for the chosen level.
                if (lockManager != null)
                    lockManager.Clear();

                switch (openLevel)
                {
                    // The contract level has no parent to lock, so its loader starts without a
                    // view-lock check.
                    case Level.Contract:
                        {
                            selectionGridCode = CST_GRD_CODE_PLM_SELECT_CONTRACT;
                            selectionGridTitle = CST_GRD_CODE_PLM_SELECT_CONTRACT_TITLE;

                            lockManager = new LockManager(Name, CST_CODE_PLM_SELECT_CONTRACT_LOCK);
                            Form.bgwLoadPhaseContract.RunWorkerAsync();
                            break;
                        }
                    case Level.Project:
                        {
                            selectionGridCode = CST_GRD_CODE_PLM_SELECT_PROJECT;
                            selectionGridTitle = CST_GRD_CODE_PLM_SELECT_PROJECT_TITLE;

                            lockManager = new LockManager(Name, CST_CODE_PLM_SELECT_PROJECT_LOCK);

                            // The ID arguments grow with depth: the project level passes only the
                            // contract ID, and -1 fills the unused slots.
                            if (lockManager.SetLockVisualisation(openLevel, phaseViewElement.ID, -1, -1, -1, -1, TopLevel.Contract))
                            {
                                Form.bgwLoadPhaseProject.RunWorkerAsync();
                            }
                            else
                            {
                                // When the lock is refused, docking is set and the grid's source
                                // is emptied. PostloadingPhase is then called directly, which ends
                                // the wait state that was set above without loading anything.
                                docking = true;
                                Form.bsPhaseProject.DataSource = null;
                                PostloadingPhase();
                            }
                            break;
                        }
                    case Level.Phase:
                        {
                            selectionGridCode = CST_GRD_CODE_PLM_SELECT_PHASE;
                            selectionGridTitle = CST_GRD_CODE_PLM_SELECT_PHASE_TITLE;

                            lockManager = new LockManager(Name, CST_CODE_PLM_SELECT_PHASE_LOCK);

                            if (lockManager.SetLockVisualisation(openLevel, phaseViewElement.ID, jobViewElement.ID, -1, -1, -1, TopLevel.Contract))
                            {
                                Form.bgwLoadPhasePhase.RunWorkerAsync();
                            }
                            else
                            {
                                docking = true;
                                Form.bsPhasePhase.DataSource = null;
                                PostloadingPhase();
                            }
                            break;
                        }
                    case Level.Job:
                        {
                            selectionGridCode = CST_GRD_CODE_PLM_SELECT_JOB;
                            selectionGridTitle = CST_GRD_CODE_PLM_SELECT_JOB_TITLE;

                            lockManager = new LockManager(Name, CST_CODE_PLM_SELECT_JOB_LOCK);

                            if (lockManager.SetLockVisualisation(openLevel, phaseViewElement.ID, jobViewElement.ID, jobDetViewElement.ID, -1, -1, TopLevel.Contract))
                            {
                                Form.bgwLoadPhaseJob.RunWorkerAsync();
                            }
                            else
                            {
                                docking = true;
                                Form.bsPhaseJob.DataSource = null;
                                PostloadingPhase();
                            }
                            break;
                        }
                    case Level.JobDet:
                        {
                            selectionGridCode = CST_GRD_CODE_PLM_SELECT_JOBDET;
                            selectionGridTitle = CST_GRD_CODE_PLM_SELECT_JOBDET_TITLE;

                            // This level uses the same lock code as the job level.
                            lockManager = new LockManager(Name, CST_CODE_PLM_SELECT_JOB_LOCK);

                            // Both conditions must hold. Because of the &&, the lock key built
                            // from the job ID in toolingElement is added only after the
                            // visualisation lock has been granted.
                            if (lockManager.SetLockVisualisation(openLevel, phaseViewElement.ID, jobViewElement.ID, jobDetViewElement.ID, -1, -1, TopLevel.Contract) && lockManager.Add(LockKey.Key(toolingElement.ID.ToString())))
                            {
                                Form.bgwLoadPhaseJobDet.RunWorkerAsync();
                            }
                            else
                            {
                                docking = true;
                                Form.bsPhaseJobDet.DataSource = null;
                                PostloadingPhase();
                            }
                            break;
                        }
                }
            }
        }
        void PostloadingPhase()
        {
            // Undoes the wait state set in PreselectionPhase. It is reached from the completion
            // handlers and from the refused-lock branches.
            saving = false;

            UpdateCommands();

            lastGrid.EditGrid = false;
            lastGrid.Cursor = Cursors.Arrow;
            lastGrid.EnableWaitAnim = false;
            gridEditing = false;

            OnEndProgressBar();

            // A pending selection is restored only after the grid has left editing mode.
            // PostloadingPage always runs last.
            if (HasPendingSelection())
            {
                RestorePendingSelection();
                Form.Focus();
            }
            PostloadingPage();
        }
        void OnBgwLoadPhaseContractDoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and reads only the current company ID.
            e.Result = Contract_Factory.GetAllContractWithPhaseWithoutType1(CurrentCompany.ID, true);
        }
        void OnBgwLoadPhaseContractRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            contractLookupTable = (Contract_Table)e.Result;

            // Only the table of the level just loaded is kept; the tables of the other levels are
            // dropped.
            projectLookupTable = null;
            phaseTable = null;
            jobTable = null;
            jobDetTable = null;

            SpDatabase.Add(contractLookupTable);

            // The contract ID is read before the binding source is rebound, so ReselectContract
            // gets the value held before rebinding.
            int id = phaseViewElement.ID;

            Form.bsPhaseContract.DataSource = contractLookupTable;

            // gestion de la sélection interne
            ReselectContract(id);

            lastGrid.SetColumnRecherche(lastGrid.Columns[CST_COL_SEARCH_CONTRACT]);

            Form.dgvPhaseContract.Columns[Field_Cell_Mrk.Name].Visible = false;

            // The result is cast to IList, so the factory's table type must implement IList for
            // progress reporting.
            if (progressMonitor != null)
                progressMonitor.SetProgress((IList)e.Result, false);

            PostloadingPhase();
        }
        void OnBgwLoadPhaseProjectDoWork(object sender, DoWorkEventArgs e)
        {
            // Starts empty and takes the grid's virtual-filter SQL only when the apply-filter
            // button is checked. That SQL is then joined with projectStatusFilter by CHR_AND,
            // skipping null parts.
            string virtualFilter = string.Empty;

            if (Form.dgvPhaseProject.btnApplyFilter.Checked)
            {
                virtualFilter = Form.dgvPhaseProject.btnApplyFilter.VirtualFilter.SqlValue;
            }

            virtualFilter = StringFunctions.JoinIgnoreNull(CHR_AND, projectStatusFilter, virtualFilter);

            Project_Table ProjectResult = null;

            // With previewLoaded set, projects are restricted to the contract ID in
            // phaseViewElement; otherwise -1 is passed in its place.
            if (previewLoaded)
            {
                ProjectResult = Project_Factory.GetByCntIdAndCpyId(CurrentCompany.ID, phaseViewElement.ID, true, Form.btnArcdProjects.Checked, virtualFilter, false, false, false);
            }
            else
            {
                ProjectResult = Project_Factory.GetByCntIdAndCpyId(CurrentCompany.ID, -1, true, Form.btnArcdProjects.Checked, virtualFilter, false, false, false);
            }

            if (ProjectResult != null)
            {
                // The filter actually used is stored on the result so that it travels with the
                // table.
                ProjectResult.VirtualFilter = virtualFilter;
            }

            e.Result = ProjectResult;
        }
        void OnBgwLoadPhaseProjectRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            contractLookupTable = null;

            projectLookupTable = (Project_Table)e.Result;
            phaseTable = null;
            jobTable = null;
            jobDetTable = null;

            string Filter = string.Empty;

            // When the apply-filter button is not checked, the empty string leaves the binding
            // source unfiltered.
            if (Form.dgvPhaseProject.btnApplyFilter.Checked)
            {
                Filter = Form.dgvProject.btnApplyFilter.Filter.Value;
            }

            SpDatabase.Add(projectLookupTable);

            int id = jobViewElement.ID;

            Form.bsPhaseProject.DataSource = projectLookupTable;
            Form.bsPhaseProject.Filter = Filter;

            // gestion de la sélection interne
            ReselectProject(id);

            lastGrid.SetColumnRecherche(lastGrid.Columns[CST_COL_SEARCH_PROJECT]);

            Form.dgvPhaseProject.Columns[Field_Cell_Mrk.Name].Visible = false;

            if (progressMonitor != null)
                progressMonitor.SetProgress((IList)e.Result, false);

            // Late loading of parts over the new table starts only when the scheduling target's
            // first item is true and the scheduling button is checked.
            if (GetSchedulingTarget().Item1)
            {
                if (Form.btnScheduling.Checked)
                {
                    partLateLoading.StartLoading(projectLookupTable);
                }
            }

            PostloadingPhase();
        }
        void OnBgwLoadPhasePhaseDoWork(object sender, DoWorkEventArgs e)
        {
            // Loads the phases of the project whose ID is held in jobViewElement.
            e.Result = Phase_Factory.GetByProjectId(jobViewElement.ID);
        }
        void OnBgwLoadPhasePhaseRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            contractLookupTable = null;
            projectLookupTable = null;

            phaseTable = (Phase_Table)e.Result;

            jobTable = null;
            jobDetTable = null;

            SpDatabase.Add(phaseTable);

            int id = jobDetViewElement.ID;

            Form.bsPhasePhase.DataSource = phaseTable;

            // gestion de la sélection interne
            ReselectPhase(id);

            lastGrid.SetColumnRecherche(lastGrid.Columns[CST_COL_SEARCH_PHASE]);

            Form.dgvPhasePhase.Columns[Field_Cell_Mrk.Name].Visible = false;

            // The additional-information columns follow the toggle button, and the scheduling
            // period is shown before the phase row is selected.
            DisplayAdditionnalsInformations(Form.dgvPhasePhase, Form.btnAdditionalsInformations.Checked);
            DisplaySchedulingPeriod(Form.dgvPhasePhase);
            SelectPhaseRow();

            if (progressMonitor != null)
                progressMonitor.SetProgress((IList)e.Result, false);

            if (GetSchedulingTarget().Item1)
            {
                if (Form.btnScheduling.Checked)
                {
                    partLateLoading.StartLoading(phaseTable);
                }
            }

            PostloadingPhase();
        }
        void OnBgwLoadPhaseJobDoWork(object sender, DoWorkEventArgs e)
        {
            int id = jobDetViewElement.ID;

            // A phase ID of -1 means no phase is chosen. For example, phase ID 12 loads only that
            // phase's jobs, while -1 loads every job of the project in jobViewElement.
            if (id != -1)
                e.Result = Job_Factory.GetByFasId(jobDetViewElement.ID);
            else
                e.Result = Job_Factory.GetByProjectId(jobViewElement.ID);
        }
        void OnBgwLoadPhaseJobRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            contractLookupTable = null;
            projectLookupTable = null;
            phaseTable = null;

            // Unlike the other handlers, this one removes the previous job table from SpDatabase
            // if it is still registered, so that the old table is not kept next to the new one
            // added below.
            if (jobTable != null && SpDatabase.Contains(jobTable))
            {
                SpDatabase.Remove(jobTable);
            }

            jobTable = (Job_Table)e.Result;
            jobDetTable = null;

            SpDatabase.Add(jobTable);

            // toolingElement holds the job ID, which is captured before rebinding as in the other
            // handlers.
            int idJob = toolingElement.ID;

            Form.bsPhaseJob.DataSource = jobTable;

            // gestion de la sélection interne
            ReselectJob(idJob);

            lastGrid.SetColumnRecherche(lastGrid.Columns[CST_COL_SEARCH_JOB]);

            Form.dgvPhaseJob.Columns[Field_Cell_Mrk.Name].Visible = false;

            DisplayAdditionnalsInformations(Form.dgvPhaseJob, Form.btnAdditionalsInformations.Checked);
            DisplaySchedulingPeriod(Form.dgvPhaseJob);
            SelectJob();

            if (progressMonitor != null)
                progressMonitor.SetProgress((IList)e.Result, false);

            if (GetSchedulingTarget().Item1)
            {
                if (Form.btnScheduling.Checked)
                {
                    partLateLoading.StartLoading(jobTable);
                }
            }

            PostloadingPhase();
        }
        void OnBgwLoadPhaseJobDetDoWork(object sender, DoWorkEventArgs e)
        {
            // Loads the job details for the grid, using the job ID held in toolingElement.
            e.Result = JobDet_Factory.GetByJobIdForDataGrid(toolingElement.ID);
        }
        #endregion

        #endregion
    }
}
