/*
 * Builds an analysis filter from the ids selected at one level and opens the project analyser with
 * it. It also reacts to switching between the contract and phase tabs, refreshes views when a
 * composer form is disposed, puts keyboard focus on the grid for the current level, and shows or
 * hides the phase columns. BuildAnalysisFilter pairs the selected ids with the IDs of the elements
 * currently shown at the parent levels. OpenProjectAnalysis calls it only while tsBtnSave is
 * disabled. The tab handler sets topLevel. FocusActiveGrid and the composer disposing handler then
 * branch on topLevel, currentLevel and openLevel.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using DevComponents.Schedule.Model;

using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Services;
using ValvoNia.Single;
using ValvoNia.UI;
using ValvoNia.Cad;
using ValvoNia.UI.Cad;
using NormeLin.Plm;
using NormeLin.Plm.Analysis.ContractFilter;
using NormeLin.Plm.Analysis;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Plm.Analysis;
using ZalneBex.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using NumericUpDown = System.Windows.Forms.NumericUpDown;
using TeldaRia;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data.SqlTypes;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        //Méthode

        #region AnalysisFilter

        private AnalysisFilterObject BuildAnalysisFilter(Level level, int[] ids)
        {
            // The filter stays null when the level matches no branch or the selection is empty.
            // OpenProjectAnalysis treats a null filter as nothing to open.
            AnalysisFilterObject filter = null;
            if (level == Level.Contract)
            {
                // At contract level the filter table is only tested for having rows for this
                // company and these ids. Its contents are not otherwise read here, so a contract
                // with no filter rows gives no filter.
                ContractFilter_Table contractFilters = ContractFilter_Factory.GetContractFilterTableByContractIds(CurrentCompany.ID, ids);
                if (contractFilters != null && contractFilters.Count > 0)
                {
                    filter = new AnalysisFilterObject();
                    filter.Level = ProjectAnalysisFilter.Contract;
                    // Several ids go into the filter's list and CntId is left unset. For example,
                    // ids {4, 9} go through AddRange, while ids {4} give CntId = 4.
                    if (ids.Length > 1)
                    {
                        filter.AddRange(ids);
                    }
                    else
                    {
                        filter.CntId = ids[0];
                    }
                }
            }
            else if (level == Level.Project)
            {
                // Unlike the contract level, no database lookup is made here, so any non-empty
                // selection gives a project filter.
                if (ids.Length > 0)
                {
                    filter = new AnalysisFilterObject();
                    filter.Level = ProjectAnalysisFilter.Project;
                    if (ids.Length > 1)
                    {
                        filter.AddRange(ids);
                    }
                    else
                    {
                        filter.ComId = ids[0];
                    }
                }
            }
            else if (level == Level.Drawing)
            {
                // Drawing filters are scoped to the project currently shown (projectElement), not to the ids
                // passed in.
                var comId = this.projectElement.ID;
                var dwgId = this.drawingElement.ID;
                // ids may be null at this level, which is why the null check is made before the
                // length check.
                int[] dessins = ids;
                if (dessins != null)
                {
                    if (dessins.Length != 0)
                    {
                        filter = new AnalysisFilterObject();
                        filter.Level = ProjectAnalysisFilter.Drawing;
                        filter.ComId = comId;
                        if (dessins.Length == 1)
                        {
                            // A positive ID on the displayed drawing takes precedence over the
                            // selected id. For example, drawingElement.ID = -1 with dessins {57}
                            // gives DwgId = 57, while drawingElement.ID = 12 gives DwgId = 12
                            // whatever was selected.
                            if (dwgId <= 0)
                            {
                                dwgId = dessins[0];
                            }
                            filter.DwgId = dwgId;
                        }
                        else
                        {
                            // With several drawings DwgId stays unset, but ComId still carries the
                            // displayed project.
                            filter.AddRange(dessins);
                        }
                    }
                }
            }
            else if (level == Level.Assembly)
            {
                // The parent project and drawing come from the displayed elements even when
                // several assemblies are selected, so a multi-selection stays scoped to that
                // drawing.
                var comId = this.projectElement.ID;
                var dwgId = this.drawingElement.ID;
                var assId = this.assemblyElement.ID;
                int[] asss = ids;
                if (asss != null && asss.Length > 0)
                {
                    filter = new AnalysisFilterObject();
                    filter.Level = ProjectAnalysisFilter.Assembly;
                    filter.ComId = comId;
                    filter.DwgId = dwgId;
                    if (asss.Length == 1)
                    {
                        // Same precedence as for drawings: the selected id is used only when the
                        // displayed assembly's ID is zero or negative.
                        if (assId <= 0)
                        {
                            assId = asss[0];
                        }
                        filter.AssId = assId;
                    }
                    else
                    {
                        filter.AddRange(asss);
                    }
                }
            }
            else if (level == Level.Part)
            {
                // A part filter carries the whole displayed chain of project, drawing and
                // assembly, and adds the part id or list on top.
                var comId = this.projectElement.ID;
                var dwgId = this.drawingElement.ID;
                var assId = this.assemblyElement.ID;
                var pceId = this.partElement.ID;
                int[] pces = ids;
                if (pces != null && pces.Length > 0)
                {
                    filter = new AnalysisFilterObject();
                    filter.Level = ProjectAnalysisFilter.Part;
                    filter.ComId = comId;
                    filter.DwgId = dwgId;
                    filter.AssId = assId;
                    if (pces.Length == 1)
                    {
                        if (pceId <= 0)
                        {
                            pceId = pces[0];
                        }
                        // With a single selection this is either the displayed part's positive ID
                        // or, failing that, the one selected id.
                        filter.PceId = pceId;
                    }
                    else
                    {
                        filter.AddRange(pces);
                    }
                }
            }
            else if (level == Level.Phase)
            {
                // On the phase tab the parent project comes from jobViewElement rather than projectElement, so each tab
                // keeps its own current project.
                var comId = this.jobViewElement.ID;
                // jobDetViewElement supplies the phase ID here. The selected ids are phases of the
                // project shown on the phase tab.
                var phaId = this.jobDetViewElement.ID;
                int[] phas = ids;
                if (phas.Length > 0)
                {
                    filter = new AnalysisFilterObject();
                    filter.Level = ProjectAnalysisFilter.Phase;
                    filter.ComId = comId;
                    if (phas.Length == 1)
                    {
                        // The displayed phase wins when its ID is positive; otherwise the single
                        // selected id becomes FasId.
                        if (phaId <= 0)
                        {
                            phaId = phas[0];
                        }
                        filter.FasId = phaId;
                    }
                    else
                    {
                        filter.AddRange(phas);
                    }
                }
            }
            else if (level == Level.Job)
            {
                // At job level the project and phase both come from the phase tab's elements, and
                // toolingElement supplies the displayed job.
                var comId = this.jobViewElement.ID;
                var phaId = this.jobDetViewElement.ID;
                var jobId = this.toolingElement.ID;
                int[] jobs = ids;
                if (jobs.Length > 0)
                {
                    filter = new AnalysisFilterObject();
                    // Job selections use the PhaseJob analysis level, so the filter holds the
                    // project, the phase and then the job id or job list.
                    filter.Level = ProjectAnalysisFilter.PhaseJob;
                    filter.ComId = comId;
                    filter.FasId = phaId;
                    if (jobs.Length == 1)
                    {
                        if (jobId <= 0)
                        {
                            jobId = jobs[0];
                        }
                        filter.JobId = jobId;
                    }
                    else
                    {
                        filter.AddRange(jobs);
                    }
                }
            }
            return filter;
        }

        /// <summary>
        /// Opens the analyser for the ids returned as Item3 of drp(level). It does nothing when the
        /// selection is empty or when tsBtnSave is enabled.
        /// </summary>
        private void OpenProjectAnalysis(TabItem tabItem, Level level)
        {
            var objss = this.drp(level).Item3;
            AnalysisFilterObject filter = null;
            if (objss.Length > 0)
            {
                if (level == Level.Contract)
                {
                    // For contracts a null filter means no contract filter rows were found. The
                    // user is warned, and the method returns before any form is opened.
                    if (!this.form.tsBtnSave.Enabled)
                    {
                        filter = this.BuildAnalysisFilter(level, objss);
                        if (filter == null)
                        {
                            var message = Traduction.TradWord("Sauvegarder la nomenclature de cet assemblage avant d'ouvrir un analyseur projet.");
                            var caption = Traduction.TradWord("Nomenclature assemblage non enregistré");
                            ElnoRa.MessageBox.Show(message, caption, SP_Message_Image.Warning);
                            return;
                        }
                    }
                }
                else if (!form.tsBtnSave.Enabled)
                {
                    filter = this.BuildAnalysisFilter(level, objss);
                }
                if (filter != null)
                {
                    // The analyser is described as a Function with modification allowed and the
                    // filter as its only parameter, then handed to SendRibbonDroitManager to open.
                    var function = new Function();
                    function.TypeFunction = typeof(Analysis.FormProjectAnalysisManager);
                    function.bModification = true;
                    function.Parameter = new object[] { filter };
                    this.managedForm = base.SendRibbonDroitManager(function);
                    if (this.managedForm != null)
                    {
                        // The returned form is kept in managedForm and OnChildFormDisposing is
                        // hooked, so this manager hears when the analyser is closed. A null result
                        // leaves nothing to hook.
                        this.managedForm.SpDisposing += this.OnChildFormDisposing;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the element data of the visible tab: contract data with its first argument true
        /// for the contract tab, phase data for the phase tab. Any other tab gives null.
        /// </summary>
        public ContractElementDefCollection GetElementsData()
        {
            ContractElementDefCollection elements = null;
            if (form.tabStripGeneral.SelectedTab == form.ContratTabItem)
            {
                elements = this.GetElementsContractData(true, null);
            }
            else if (form.tabStripGeneral.SelectedTab == form.PhaseTabItem)
            {
                elements = this.GetElementsPhaseData();
            }
            return elements;
        }
        #endregion

        /// <summary>
        /// Keeps topLevel in step with the visible tab and reloads or reselects that tab's grids
        /// before the button states are updated.
        /// </summary>
        private void TabStripGeneral_SelectedTabChanged(object sender, TabStripTabChangedEventArgs e)
        {
            if (this.form.tabStripGeneral.SelectedTab != null)
            {
                // Returns early when the 3D control for the current display mode has not been
                // created: preview is checked when B-reps are off, cadPreview when they are on.
                if ((this.preview == null || Param.Display3DUseBReps) && (this.cadPreview == null || Param.Display3DUseBReps == false))
                {
                    return;
                }
                // On the contract tab with no part shown (partElement.ID of -1 or lower), the
                // preview is deactivated so it does not keep displaying stale geometry.
                if (this.form.tabStripGeneral.SelectedTab == this.form.ContratTabItem && this.partElement.ID <= -1)
                {
                    ((GraphicControl)this.preview).Deactivate();
                }
                // Without an activeGrid, topLevel is left unchanged and only the button states are
                // refreshed.
                if (this.activeGrid != null)
                {
                    if (this.form.tabStripGeneral.SelectedTab == this.form.ContratTabItem)
                    {
                        // topLevel is set before ReloadCurrentLevel and FocusActiveGrid-style
                        // focus, since later code branches on it to pick contract or phase grids.
                        this.topLevel = TopLevel.Contract;
                        this.ReloadCurrentLevel();
                        this.activeGrid.Focus();
                    }
                    else if (this.form.tabStripGeneral.SelectedTab == this.form.PhaseTabItem)
                    {
                        // The phase tab starts the timer, reapplies the phase preselection and
                        // focuses lastGrid rather than activeGrid.
                        this.EnableTimer();
                        this.topLevel = TopLevel.Phase;
                        this.PreselectionPhase();
                        this.lastGrid.Focus();
                    }
                }
                this.UpdateButtonStates();
            }
        }

        /// <summary>
        /// Runs when a project or phase composer is disposed. It refreshes whichever tab is
        /// visible, redraws the contract explorer tree and then removes itself from the sender.
        /// </summary>
        private void ComposerManager_SpDisposing(object sender, System.EventArgs e)
        {
            // Events from any other sender are ignored, and the handler is not unsubscribed from
            // them.
            if (!(sender is FormProjectComposerManager) && !(sender is FormPhaseComposerManager))
            {
                return;
            }
            if (this.form.tabStripGeneral.SelectedTab == this.form.PhaseTabItem)
            {
                // On the phase tab the preselection is reapplied only when openLevel is one of
                // these five levels.
                if ((this.openLevel == Level.Project) || (this.openLevel == Level.Contract) || this.openLevel == Level.Phase
                    || this.openLevel == Level.Job || this.openLevel == Level.JobDet)
                {
                    this.PreselectionPhase();
                }
            }
            else if (this.form.tabStripGeneral.SelectedTab == this.form.ContratTabItem)
            {
                // On the contract tab only the project and contract levels are reloaded. Deeper
                // levels keep their current rows.
                if ((this.currentLevel == Level.Project) || (this.currentLevel == Level.Contract))
                {
                    this.ReloadCurrentLevel();
                }
            }
            // The explorer tree is redrawn for both composer types, whatever tab is visible.
            this.contractExplorer.AfficheArbre();
            // Unsubscribing from the disposed composer stops it keeping a reference to this
            // manager and stops the handler running again for that instance.
            var phaseComposer = sender as FormPhaseComposerManager;
            if (phaseComposer != null)
            {
                phaseComposer.SpDisposing -= this.ComposerManager_SpDisposing;
            }
            else
            {
                var projectComposer = sender as FormProjectComposerManager;
                if (projectComposer != null)
                {
                    projectComposer.SpDisposing -= this.ComposerManager_SpDisposing;
                }
            }
        }

        /// <summary>
        /// Picks the grid to focus from topLevel. The contract tab uses currentLevel and the phase
        /// tab uses openLevel. It returns the result of Focus, or false when no branch matches.
        /// </summary>
        private bool FocusActiveGrid()
        {
            var focused = false;
            switch (this.topLevel)
            {
                case TopLevel.Contract:
                    if (this.currentLevel == Level.Contract)
                    {
                        // ActiveControl is set before Focus so the form records the grid as active
                        // even if Focus itself returns false.
                        this.form.ActiveControl = (Control)this.form.dgvContract;
                        focused = this.form.dgvContract.Focus();
                    }
                    else if (this.currentLevel == Level.Project)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvProject;
                        focused = this.form.dgvProject.Focus();
                    }
                    else if (this.currentLevel == Level.Drawing)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvDrawing;
                        focused = this.form.dgvDrawing.Focus();
                    }
                    else if (this.currentLevel == Level.Assembly)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvAssembly;
                        focused = this.form.dgvAssembly.Focus();
                    }
                    else if (this.currentLevel == Level.Part)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvPart;
                        focused = this.form.dgvPart.Focus();
                    }
                    break;
                // openLevel rather than currentLevel tracks the deepest phase grid that is open,
                // from contract down to job details.
                case TopLevel.Phase:
                    if (this.openLevel == Level.Contract)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvPhaseContract;
                        focused = this.form.dgvPhaseContract.Focus();
                    }
                    else if (this.openLevel == Level.Project)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvPhaseProject;
                        focused = this.form.dgvPhaseProject.Focus();
                    }
                    else if (this.openLevel == Level.Phase)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvPhasePhase;
                        focused = this.form.dgvPhasePhase.Focus();
                    }
                    else if (this.openLevel == Level.Job)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvPhaseJob;
                        focused = this.form.dgvPhaseJob.Focus();
                    }
                    else if (this.openLevel == Level.JobDet)
                    {
                        this.form.ActiveControl = (Control)this.form.dgvPhaseJobDet;
                        focused = this.form.dgvPhaseJobDet.Focus();
                    }
                    break;
            }
            return focused;
        }

        /// <summary>
        /// Does nothing unless Param.bPhase is set. Otherwise it shows or hides the phase columns
        /// and the phase builder button to match btnShowPhases.
        /// </summary>
        private void BtnShowPhases_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Param.bPhase)
            {
                this.form.dgvProject.Columns["colPhase"].Visible = this.form.btnShowPhases.Checked;
                if (this.currentProject != null)
                {
                    // With a current project, the drawing, assembly and part phase columns are
                    // shown only when the button is checked and COM_BOO_PHASE converts to 1. For
                    // example, a value of 0 hides them even when checked.
                    this.form.dgvDrawing.Columns["DrawingPhaseFile"].Visible = this.form.btnShowPhases.Checked && System.Convert.ToInt32(this.currentProject.COM_BOO_PHASE) == 1 ? true : false;
                    this.form.dgvAssembly.Columns["DrawingPhaseFile"].Visible = this.form.btnShowPhases.Checked && System.Convert.ToInt32(this.currentProject.COM_BOO_PHASE) == 1 ? true : false;
                    this.form.dgvPart.Columns["DrawingPhaseFile"].Visible = this.form.btnShowPhases.Checked && System.Convert.ToInt32(this.currentProject.COM_BOO_PHASE) == 1 ? true : false;
                }
                else
                {
                    // Without a current project, the column visibility follows the button alone.
                    this.form.dgvDrawing.Columns["DrawingPhaseFile"].Visible = this.form.btnShowPhases.Checked;
                    this.form.dgvAssembly.Columns["DrawingPhaseFile"].Visible = this.form.btnShowPhases.Checked;
                    this.form.dgvPart.Columns["DrawingPhaseFile"].Visible = this.form.btnShowPhases.Checked;
                }
                this.form.btnPhaseBuilder.Visible = this.form.btnShowPhases.Checked;
                // Refreshing the form redraws the changed column layout before the data is
                // reloaded.
                this.form.Refresh();
                // Showing phases reloads the contract views through ReloadCurrentLevel so the phase columns get
                // data; hiding only redraws activeGrid.
                if (this.form.btnShowPhases.Checked == true)
                {
                    this.ReloadCurrentLevel();
                }
                else
                {
                    this.activeGrid.Refresh();
                }
                // The part ventilation button is told whether phases are shown so its display
                // follows the same toggle.
                this.form.btnVentilationPart.ShowPhase = this.form.btnShowPhases.Checked;
            }
        }
    }
}
