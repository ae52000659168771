/*
 * Handles teardown and navigation for the FormGestionAffaire manager: releasing its late loaders,
 * reacting when a child form is disposed, and moving between levels. Each level button and tab
 * command checks which tab of tabStripGeneral is selected and routes the click to a contract-tab
 * method or a planning-tab method. Contract-tab methods fit a grid to pnlPrincipal and raise
 * OnLevelChangedEvent; planning-tab methods pass a level to RetrieveAdditionalLevelDataJobDet.
 * Level moves and resets are refused while tsBtnSave is enabled or the relevant loader is busy.
 * Right-click handlers clear one selection by passing -1, then reload and call drw.
 */
using System;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        /// <summary>
        /// Releases the three late loaders before base.OnDisposing runs, so the base teardown comes
        /// last; a loader that is null is skipped rather than dereferenced.
        /// </summary>
        protected override void OnDisposing()
        {
            if (drawingLateLoading != null)
            {
                drawingLateLoading.Dispose();
            }
            if (assemblyLateLoading != null)
            {
                assemblyLateLoading.Dispose();
            }
            if (partLateLoading != null)
            {
                partLateLoading.Dispose();
            }
            base.OnDisposing();
        }
        private void OnChildFormDisposing(object sender, System.EventArgs e)
        {
            // Unhooks this handler from managedForm and clears the field, so the manager stops
            // holding the disposed child; this runs for every child form, before the type test
            // below.
            managedForm.SpDisposing -= new EventHandler(OnChildFormDisposing);
            managedForm = null;
            // Only the PRS build and main shipping child forms lead to a data merge and rebinding;
            // any other child form is just unhooked.
            if (sender is Jalvavel.Forms.Plm.BuildPRS.FormBuildPRSManager || sender is FormMainShippingManager)
            {
                // partViewTable is written to SpDatabase only when present, and before binding is resumed,
                // so the added data is in place when binding starts again.
                if (partViewTable != null)
                {
                    partViewTable.AddToDatabase(SpDatabase);
                }
                // Binding is resumed even when partViewTable is null and nothing was merged.
                base.SuspendBindingNormeLinBase = false;
                // Reloading through ReloadCurrentLevel runs only when the contract view is at part level; other
                // levels keep their current rows.
                if (currentLevel == Level.Part)
                {
                    ReloadCurrentLevel();
                }
            }
        }
        /// <summary>
        /// On the contract tab button 1 opens the contract level, on the phase tab the planning
        /// contract level; with any other tab selected the click does nothing.
        /// </summary>
        private void OnLevelButton1Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPlanningContractLevel(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowContractLevel(sender, e);
            }
        }
        /// <summary>
        /// Button 2 maps to the project level or the planning project level, using the same tab
        /// test.
        /// </summary>
        private void OnLevelButton2Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPlanningProjectLevel(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowProjectLevel(sender, e);
            }
        }
        /// <summary>
        /// Button 3 maps to the drawing level on the contract tab but to the planning phase level
        /// on the phase tab.
        /// </summary>
        private void OnLevelButton3Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPlanningPhaseLevel(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowDrawingLevel(sender, e);
            }
        }
        /// <summary>
        /// Button 4 maps to the assembly level or the planning sub-phase level.
        /// </summary>
        private void OnLevelButton4Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPlanningSubPhaseLevel(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowAssemblyLevel(sender, e);
            }
        }
        /// <summary>
        /// Button 5 maps to the part level or the planning operation level.
        /// </summary>
        private void OnLevelButton5Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPlanningOperationLevel(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowPartLevel(sender, e);
            }
        }
        /// <summary>
        /// The test (!Enabled ? 0 : 1) == 0 is the same as !Enabled: with tsBtnSave enabled the
        /// ternary gives 1, the test fails and the level stays as it is.
        /// </summary>
        private void ShowContractLevel(object sender, EventArgs e)
        {
            // Switching level is allowed only while tsBtnSave is disabled, so the view never
            // changes with pending edits. IsContractLoaderBusy must also return false.
            if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
            {
                // A busy loader gives 1 here as well, so a click during a load is dropped, not
                // queued for later.
                if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
                {
                    ((Control)Form.dgvContract).Size = ((Control)Form.pnlPrincipal).Size;
                    // The grid is resized before the level change is raised, and activeGrid is
                    // read only afterwards, so focus goes to whatever grid this call leaves in
                    // activeGrid.
                    OnLevelChangedEvent(Level.Contract, false);
                    ((Control)activeGrid).Focus();
                }
            }
        }
        /// <summary>
        /// Same two gates and steps as ShowContractLevel, with dgvProject and Level.Project.
        /// </summary>
        private void ShowProjectLevel(object sender, EventArgs e)
        {
            if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
            {
                if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
                {
                    ((Control)Form.dgvProject).Size = ((Control)Form.pnlPrincipal).Size;
                    OnLevelChangedEvent(Level.Project, false);
                    ((Control)activeGrid).Focus();
                }
            }
        }
        /// <summary>
        /// Same pattern with dgvDrawing and Level.Drawing.
        /// </summary>
        private void ShowDrawingLevel(object sender, EventArgs e)
        {
            if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
            {
                if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
                {
                    ((Control)Form.dgvDrawing).Size = ((Control)Form.pnlPrincipal).Size;
                    OnLevelChangedEvent(Level.Drawing, false);
                    ((Control)activeGrid).Focus();
                }
            }
        }
        /// <summary>
        /// Same pattern with dgvAssembly and Level.Assembly.
        /// </summary>
        private void ShowAssemblyLevel(object sender, EventArgs e)
        {
            if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
            {
                if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
                {
                    ((Control)Form.dgvAssembly).Size = ((Control)Form.pnlPrincipal).Size;
                    OnLevelChangedEvent(Level.Assembly, false);
                    ((Control)activeGrid).Focus();
                }
            }
        }
        /// <summary>
        /// Same pattern with dgvPart and Level.Part.
        /// </summary>
        private void ShowPartLevel(object sender, EventArgs e)
        {
            if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
            {
                if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
                {
                    ((Control)Form.dgvPart).Size = ((Control)Form.pnlPrincipal).Size;
                    OnLevelChangedEvent(Level.Part, false);
                    ((Control)activeGrid).Focus();
                }
            }
        }
        /// <summary>
        /// Unlike the contract levels, no grid is resized and OnLevelChangedEvent is not raised;
        /// the level goes to RetrieveAdditionalLevelDataJobDet and focus moves to lastGrid.
        /// </summary>
        private void ShowPlanningContractLevel(object sender, EventArgs e)
        {
            // Planning levels check IsPhaseLoaderBusy first, then the save state; both must be false before dny
            // runs.
            if ((!IsPhaseLoaderBusy() ? 0 : 1) == 0)
            {
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
                {
                    RetrieveAdditionalLevelDataJobDet(Level.Contract);
                    ((Control)lastGrid).Focus();
                }
            }
        }
        private void ShowPlanningProjectLevel(object sender, EventArgs e)
        {
            if ((!IsPhaseLoaderBusy() ? 0 : 1) == 0)
            {
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
                {
                    RetrieveAdditionalLevelDataJobDet(Level.Project);
                    ((Control)lastGrid).Focus();
                }
            }
        }
        private void ShowPlanningPhaseLevel(object sender, EventArgs e)
        {
            if ((!IsPhaseLoaderBusy() ? 0 : 1) == 0)
            {
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
                {
                    RetrieveAdditionalLevelDataJobDet(Level.Phase);
                    ((Control)lastGrid).Focus();
                }
            }
        }
        /// <summary>
        /// The sub-phase button uses Level.Job.
        /// </summary>
        private void ShowPlanningSubPhaseLevel(object sender, EventArgs e)
        {
            if ((!IsPhaseLoaderBusy() ? 0 : 1) == 0)
            {
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
                {
                    RetrieveAdditionalLevelDataJobDet(Level.Job);
                    ((Control)lastGrid).Focus();
                }
            }
        }
        /// <summary>
        /// The operation button uses Level.JobDet.
        /// </summary>
        private void ShowPlanningOperationLevel(object sender, EventArgs e)
        {
            if ((!IsPhaseLoaderBusy() ? 0 : 1) == 0)
            {
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0)
                {
                    RetrieveAdditionalLevelDataJobDet(Level.JobDet);
                    ((Control)lastGrid).Focus();
                }
            }
        }
        /// <summary>
        /// Acts only on a right click, with no contract load busy and tsBtnSave disabled.
        /// </summary>
        private void OnProjectResetMouseClick(object sender, MouseEventArgs e)
        {
            if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
            {
                // This reset needs the view to be at the project level, whereas the drawing and
                // assembly resets below need it to be elsewhere; ID -1 means nothing is selected,
                // so a click with no selection does nothing.
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0 && e.Button == MouseButtons.Right && currentLevel == Level.Project && contractElement.ID != -1)
                {
                    // Passing -1 with an empty name clears the selection; ReloadCurrentLevel then reloads the
                    // grid and drw refreshes the screen, in that order.
                    OnContractElementChangedEvent(-1, "");
                    ReloadCurrentLevel();
                    drw();
                }
            }
        }
        private void OnDrawingResetMouseClick(object sender, MouseEventArgs e)
        {
            if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
            {
                // Fires only when the view is away from the drawing level and a drawing is
                // selected.
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0 && e.Button == MouseButtons.Right && currentLevel != Level.Drawing && drawingElement.ID != -1)
                {
                    OnDrawingElementChangedEvent(-1, "");
                    ReloadCurrentLevel();
                    drw();
                }
            }
        }
        private void OnAssemblyResetMouseClick(object sender, MouseEventArgs e)
        {
            if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
            {
                // Fires only when the view is away from the assembly level and an assembly is
                // selected.
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0 && e.Button == MouseButtons.Right && currentLevel != Level.Assembly && assemblyElement.ID != -1)
                {
                    // Clearing an assembly also passes ProjectGuid.Null along with -1 and an empty
                    // name.
                    OnAssemblyElementChangedEvent(-1, ProjectGuid.Null, "");
                    ReloadCurrentLevel();
                    drw();
                }
            }
        }
        /// <summary>
        /// The test reads openLevel and phaseViewElement rather than currentLevel and
        /// contractElement, because it acts on the planning side.
        /// </summary>
        private void OnPlanningProjectResetMouseClick(object sender, MouseEventArgs e)
        {
            if ((!IsContractLoaderBusy() ? 0 : 1) == 0)
            {
                // The planning reload uses PreselectionPhase instead of ReloadCurrentLevel, since it acts on the planning grid.
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0 && e.Button == MouseButtons.Right && openLevel == Level.Project && phaseViewElement.ID != -1)
                {
                    // DoUpdateContract receives the same -1 and empty-name pair that clears the
                    // contract-side selection.
                    DoUpdateContract(-1, "");
                    PreselectionPhase();
                    drw();
                }
            }
        }
        private void OnPlanningPhaseResetMouseClick(object sender, MouseEventArgs e)
        {
            // The phase reset is gated on IsPhaseLoaderBusy rather than IsContractLoaderBusy, unlike the project reset above it.
            if ((!IsPhaseLoaderBusy() ? 0 : 1) == 0)
            {
                // Fires only when openLevel is not Phase and a jobDetViewElement is selected;
                // DoUpdatePhase then gets -1 and an empty name.
                if ((!((BaseItem)Form.tsBtnSave).Enabled ? 0 : 1) == 0 && e.Button == MouseButtons.Right && openLevel != Level.Phase && jobDetViewElement.ID != -1)
                {
                    DoUpdatePhase(-1, "");
                    PreselectionPhase();
                    drw();
                }
            }
        }
        /// <summary>
        /// Command 1 moves one level up, on the phase tab or the contract tab; any other tab
        /// ignores it.
        /// </summary>
        private void OnTabCommand1Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPhaseLevelAbove(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowContractLevelAbove(sender, e);
            }
        }
        /// <summary>
        /// Command 2 moves one level down, with the same tab routing as command 1.
        /// </summary>
        private void OnTabCommand2Click(object sender, EventArgs e)
        {
            if (Form.tabStripGeneral.SelectedTab == Form.PhaseTabItem)
            {
                ShowPhaseLevelBelow(sender, e);
            }
            else
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
            {
                ShowContractLevelBelow(sender, e);
            }
        }
    }
}
