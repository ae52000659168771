/*
 * Works out which buttons, grid add-row options and filters of the affaire management form are
 * enabled, from the current selection, the level shown, the docking flag and whether changes are
 * pending. The save button's Enabled state serves as the pending-changes flag. While it is on,
 * most navigation and action buttons are locked, except the one for the level already shown. An
 * element counts as selected when its ID is not -1. GetSchedulingTarget picks the table and grid
 * that scheduling applies to, UpdateButtonStates uses only its flag, and OnContractMenuPopupOpen
 * sets the contract menu items each time that menu opens.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Collections;
#nullable disable
namespace Jalvavel.Forms.Plm
{
  public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
  {
    private void UpdateButtonStates()
    {
      // -1 is the no-selection marker for every element ID. The two phase flags read
      // jobViewElement and toolingElement respectively, not phase-named elements.
      bool projectSelected = this.projectElement.ID != -1;
      bool drawingSelected = this.drawingElement.ID != -1;
      bool assemblySelected = this.assemblyElement.ID != -1;
      bool partSelected = this.partElement.ID != -1;
      bool phaseProjectSelected = this.jobViewElement.ID != -1;
      bool phaseJobSelected = this.toolingElement.ID != -1;
      // The tab strip is locked while the save button is enabled, so tabs cannot be switched until
      // the pending state clears.
      this.Form.tabStripGeneral.Enabled = !this.Form.tsBtnSave.Enabled;
      // Assembly rows can be added only under a selected drawing whose name is not empty, and
      // never while docking.
      this.Form.dgvAssembly.AllowUserToAddRows = drawingSelected && !this.docking && this.drawingElement.Name != "";
      // New part rows are only offered while currentAssemblyGuid equals ProjectGuid.Null.
      this.Form.dgvPart.AllowUserToAddRows = assemblySelected && !this.docking && this.currentAssemblyGuid == ProjectGuid.Null;
      // The three phase grids depend on the docking flag alone, regardless of selection or pending
      // changes.
      this.Form.dgvPhaseJob.AllowUserToAddRows = !this.docking;
      this.Form.dgvPhasePhase.AllowUserToAddRows = !this.docking;
      this.Form.dgvPhaseJobDet.AllowUserToAddRows = !this.docking;
      bool pendingChanges = this.Form.tsBtnSave.Enabled;
      // The drawing button needs a selected part on the contract tab at part level, with no
      // pending changes and no docking, and a part view that is neither a product row nor a custom
      // profile. Otherwise it is forced off.
      if (partSelected && this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem && !pendingChanges && !this.docking && this.currentLevel == Level.Part && this.currentPartView != null && !this.currentPartView.RowIsProduct && !this.currentPartView.IsCustomProfile)
      {
        // Non-standard project types are checked against the projectComposerFunction rights, while standard types and
        // a null currentProject fall back to the cymerel rights.
        if (this.currentProject != null && ((object) this.currentProject.COM_STD).ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard)
          this.Form.btnDessin.Enabled = this.projectComposerFunction != null && this.projectComposerFunction.bModification;
        else
          this.Form.btnDessin.Enabled = this.partFunction != null && this.partFunction.bModification;
      }
      else
        this.Form.btnDessin.Enabled = false;
      // Each level button stays usable for the level already shown even with pending changes.
      // Other levels unlock only when nothing is pending. Drawing, assembly and part also need a
      // selected project. Example: with pending changes at Level.Drawing and a project selected,
      // btnDrawing is enabled while btnContract is disabled.
      this.Form.btnContract.Enabled = this.currentLevel == Level.Contract || !this.Form.tsBtnSave.Enabled;
      this.Form.btnProject.Enabled = this.currentLevel == Level.Project || !this.Form.tsBtnSave.Enabled;
      this.Form.btnDrawing.Enabled = (this.currentLevel == Level.Drawing || !this.Form.tsBtnSave.Enabled) & projectSelected;
      this.Form.btnAssembly.Enabled = (this.currentLevel == Level.Assembly || !this.Form.tsBtnSave.Enabled) & projectSelected;
      this.Form.btnPart.Enabled = (this.currentLevel == Level.Part || !this.Form.tsBtnSave.Enabled) & projectSelected;
      // The phase-side buttons test openLevel rather than currentLevel. Phase and job need a
      // selected job view element, and job detail needs a selected tooling element.
      this.Form.btnPhaseContract.Enabled = this.openLevel == Level.Contract || !this.Form.tsBtnSave.Enabled;
      this.Form.btnPhaseProject.Enabled = this.openLevel == Level.Project || !this.Form.tsBtnSave.Enabled;
      this.Form.btnPhasePhase.Enabled = (this.openLevel == Level.Phase || !this.Form.tsBtnSave.Enabled) & phaseProjectSelected;
      this.Form.btnPhaseJob.Enabled = (this.openLevel == Level.Job || !this.Form.tsBtnSave.Enabled) & phaseProjectSelected;
      this.Form.btnPhaseJobDet.Enabled = (this.openLevel == Level.JobDet || !this.Form.tsBtnSave.Enabled) & phaseJobSelected;
      // Only the first tuple item is used here. It is false whenever the scheduling button is
      // hidden.
      this.Form.btnScheduling.Enabled = !this.Form.tsBtnSave.Enabled && this.GetSchedulingTarget().Item1;
      bool canSelectElements;
      // On the contract side, this needs no pending changes and a selected element at the current
      // level. The phase side checks only the element for openLevel. Example: topLevel Phase,
      // openLevel Phase and jobDetViewElement.ID 7 give true whatever tsBtnSave shows.
      if (!this.Form.tsBtnSave.Enabled && this.topLevel == TopLevel.Contract && (this.currentLevel == Level.Project && this.projectElement.ID != -1 || this.currentLevel == Level.Drawing && this.drawingElement.ID != -1 || this.currentLevel == Level.Assembly && this.assemblyElement.ID != -1 || this.currentLevel == Level.Part && this.partElement.ID != -1))
        canSelectElements = true;
      else if (this.topLevel == TopLevel.Phase)
        canSelectElements = this.openLevel == Level.Project && this.jobViewElement.ID != -1 || this.openLevel == Level.Phase && this.jobDetViewElement.ID != -1 || this.openLevel == Level.Job && this.toolingElement.ID != -1;
      else
        canSelectElements = false;
      this.Form.btnSelectElements.Enabled = canSelectElements;
      this.Form.btnActualiser.Enabled = !this.Form.tsBtnSave.Enabled;
      // The phase builder needs no pending changes, a right-panel element whose ID is not -1, and
      // a non-null phaseComposerFunction. Its rights flags are not consulted.
      this.Form.btnPhaseBuilder.Enabled = !this.Form.tsBtnSave.Enabled && this.UpPanelRightStatus().ID != -1 && this.phaseComposerFunction != null;
      this.Form.btnShowPhases.Enabled = this.topLevel != TopLevel.Phase || !this.Form.tsBtnSave.Enabled;
      this.Form.btnImport.Enabled = !this.Form.tsBtnSave.Enabled;
      bool canCopy = false;
      if (this.Form.tabStripGeneral.SelectedTab == this.Form.ContratTabItem)
      {
        // & binds tighter than && and ||, so each line reads as "level matches and selection
        // exists", then creation rights for that element type. Parts also need a part view that is
        // not a product row.
        bool allowed = this.currentLevel == Level.Project & projectSelected && this.projectFunction != null && this.projectFunction.bCreation
          || this.currentLevel == Level.Drawing & drawingSelected && this.drawingFunction != null && this.drawingFunction.bCreation
          || this.currentLevel == Level.Assembly & assemblySelected && this.assemblyFunction != null && this.assemblyFunction.bCreation
          || this.currentLevel == Level.Part & partSelected && this.partFunction != null && this.partFunction.bCreation && this.currentPartView != null && !this.currentPartView.RowIsProduct;
        if (allowed)
          canCopy = !this.Form.tsBtnSave.Enabled;
      }
      this.Form.btnCopie.Enabled = canCopy;
      // This depends on the BlueprintManagement parameter and a project ID above zero, and ignores
      // pending changes.
      this.Form.btnTransmittalBuilder.Enabled = ValvoNia.Base.Param.BlueprintManagement && this.projectElement != null && this.projectElement.ID > 0;
      // The state filter is offered only at project or contract level, with nothing pending and no
      // loader busy.
      this.Form.ProjectManagerStateFilterSelector.Enabled = !this.Form.tsBtnSave.Enabled && (this.currentLevel == Level.Project || this.currentLevel == Level.Contract) && !this.IsAnyLoaderBusy();
    }

    /// <summary>
    /// Checks the cases in order and returns (true, table, grid) for the first match, or (false,
    /// null, null) when none matches or the button is hidden. Drawings qualify only when the
    /// project's COM_PLAN_MGT_LVL is 1, phases when it is 2 and jobs when it is 3, with 0 passed as
    /// the ToInt32 fallback.
    /// </summary>
    private ValueTuple<bool, IList, ElnoRa.SP_DataGridView> GetSchedulingTarget()
    {
      ElnoRa.SP_DataGridView grid = (ElnoRa.SP_DataGridView) null;
      IList list = (IList) null;
      bool flag = false;
      if (this.Form.btnScheduling.Visible)
      {
        if (this.topLevel == TopLevel.Contract && this.currentLevel == Level.Project)
        {
          flag = true;
          list = (IList) this.projectTable;
          grid = this.Form.dgvProject;
        }
        else if (this.topLevel == TopLevel.Contract && this.currentLevel == Level.Drawing && this.currentProject != null && ((object) this.currentProject.COM_PLAN_MGT_LVL).ToInt32(0) == 1)
        {
          flag = true;
          list = (IList) this.drawingTable;
          grid = this.Form.dgvDrawing;
        }
        else if (this.topLevel == TopLevel.Phase && this.openLevel == Level.Project)
        {
          flag = true;
          list = (IList) this.projectLookupTable;
          grid = this.Form.dgvPhaseProject;
        }
        else if (this.topLevel == TopLevel.Phase && this.openedProject != null)
        {
          if (this.openLevel == Level.Phase && ((object) this.openedProject.COM_PLAN_MGT_LVL).ToInt32(0) == 2)
          {
            flag = true;
            list = (IList) this.phaseTable;
            grid = this.Form.dgvPhasePhase;
          }
          else if (this.openLevel == Level.Job && ((object) this.openedProject.COM_PLAN_MGT_LVL).ToInt32(0) == 3)
          {
            flag = true;
            list = (IList) this.jobTable;
            grid = this.Form.dgvPhaseJob;
          }
        }
      }
      return new ValueTuple<bool, IList, ElnoRa.SP_DataGridView>(flag, list, grid);
    }

    /// <summary>
    /// Contract analysis is visible only in ProductionManager mode. When visible, it is further
    /// enabled only if Checker allows it.
    /// </summary>
    private void OnContractMenuPopupOpen(object sender, PopupOpenEventArgs e)
    {
      this.Form.btnEditerContract.Enabled = this.IsItemEnabled(this.Form.btnEditerContract);
      this.Form.btnContractAnalysis.Enabled = this.mode == ProjectManagerMode.ProductionManager && this.Checker(this.Form.btnContractAnalysis);
      this.Form.btnContractAnalysis.Visible = this.mode == ProjectManagerMode.ProductionManager;
    }
  }
}
