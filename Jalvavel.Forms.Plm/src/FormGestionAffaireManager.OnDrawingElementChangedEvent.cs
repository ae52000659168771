using System;
using Jalvavel.Forms;
using NormeLin;
using ValvoNia;
using ElnoRa;
using System.Windows.Forms;
using Jalvavel.Hmi;
using Jalvavel.Processes;
using Jalvavel.Logic;
using NormeLin.Base;
using DevComponents.DotNetBar.Controls;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using Jalvavel.Forms.Data;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Cad;
using System.Data.SqlClient;
using Jalvavel.Edition;
using System.ComponentModel;
using DevComponents.DotNetBar.Schedule;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.PartAction;
using ValvoNia.UI.Cad;
using Jalvavel.Processes.Plm.AssemblyAction;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.PartView;
using ValvoNia.UI;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using static Jalvavel.Forms.Plm.Nesting.FormNesting;
using ZalneBex;
using ValvoNia.Base.Extensions;
using DevComponents.Schedule.Model;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Handles a new drawing selection. Nothing runs when the id equals the one already held in
        /// drawingElement, so reselecting the same drawing keeps its assembly and part state.
        /// </summary>
        private void OnDrawingElementChangedEvent(int id, string name)
        {
            // An id of -1 means the drawing selection was cleared. It still runs the cascade
            // below, so assembly and part selections are reset too.
            if (drawingElement.ID != id)
            {
                // The drawing is tracked by name and id only. Its guid slot is always set to
                // ProjectGuid.Null.
                drawingElement.Set(name, ProjectGuid.Null, id);
                // Away from the drawing level, the drawing grid is not the source of truth, so the
                // row is read back from the factory. The archive flag of the current project picks
                // the store, and it falls back to false when no project is loaded.
                if (currentLevel != ValvoNia.Base.Enums.Level.Drawing)
                {
                    var isTemplate = false;
                    if (currentProject != null)
                        isTemplate = currentProject.ArcMoved;
                    // When the factory returns no match, GetFirst leaves currentDrawing without a row for the
                    // id.
                    currentDrawing = Drawing_Factory.GetById(id, isTemplate).GetFirst();
                }
                else if (Form.dgvDrawing.CurrentRow != null)
                {
                    // On the drawing level, the bound grid row is used directly, and the assembly
                    // and part rows are dropped because they belonged to the previous drawing.
                    if (Form.dgvDrawing.CurrentRow.DataBoundItem != null)
                    {
                        var item = Form.dgvDrawing.CurrentRow.DataBoundItem as Drawing_Row;
                        if (item != null)
                        {
                            currentDrawing = item;
                            currentAssemblyView = null;
                            currentPartView = null;
                        }
                    }
                }
                else if (id > 0)
                {
                    // This branch is only reached on the drawing level with no current grid row. A
                    // lookup failure is swallowed here, so currentDrawing keeps its previous value, and it is
                    // rethrown only for the one user flag checked below.
                    try
                    {
                        var isTemplate = false;
                        if (currentProject != null)
                            isTemplate = currentProject.ArcMoved;
                        currentDrawing = Drawing_Factory.GetById(id, isTemplate).GetFirst();
                    }
                    catch (Exception ex)
                    {
                        if (CurrentUser.IsUserSelbeRel)
                            throw new Exception("OnDrawingElementChangedEvent: " + ex.Message, ex);
                    }
                }
                // Clears the assembly selection before the assembly view is unbound, so the
                // assembly and part handlers see an empty selection and not stale rows.
                OnAssemblyElementChangedEvent(-1, ProjectGuid.Null, string.Empty);
                Form.bsAssemblyViewTable.DataSource = null;

                // A null name clears the drawing entry. Any other id shows the drawing name.
                if (id == -1)
                    SelectByName(ValvoNia.Base.Enums.Level.Drawing, null);
                else
                    SelectByName(ValvoNia.Base.Enums.Level.Drawing, name);

                OnMissionChanged();
            }
        }

        /// <summary>
        /// Handles a new assembly selection, keyed on both id and guid. A missing currentAssemblyView forces a run
        /// even when the id and guid are unchanged, so a dropped assembly row is always rebuilt.
        /// </summary>
        private void OnAssemblyElementChangedEvent(int id, ProjectGuid guid, string name)
        {
            if (currentAssemblyView == null || assemblyElement.ID != id || currentAssemblyGuid != guid)
            {
                currentAssemblyGuid = guid;
                assemblyElement.Set(name, currentAssemblyGuid, id);
                // The part and product views depend on the assembly, so they are reset first. With
                // a part row the part handler would also run, but currentPartView is null whenever currentAssemblyView was
                // cleared by the drawing handler.
                OnPartElementChangedEvent(-1, ProjectGuid.Null, string.Empty, -1, NormeLin.Plm.Enums.PartsOfPRS.Undefined);
                Form.bsPartViewTable.DataSource = null;
                Form.bsProductViewTable.DataSource = null;
                // On the assembly level, currentAssemblyView comes from the grid's current row. This also clears
                // currentPartView.
                if (currentLevel == ValvoNia.Base.Enums.Level.Assembly)
                    RefreshSelectedAssemblyRow();

                if (id == -1)
                {
                    SelectByName(ValvoNia.Base.Enums.Level.Assembly, null);
                    currentAssemblyView = null;
                }
                else
                {
                    // currentProject is dereferenced here without a null check, so a project must be loaded
                    // before any non-empty assembly id arrives.
                    SetHierarchy(ValvoNia.Base.Enums.Level.Assembly, name, currentAssemblyGuid);

                    // currentAssemblyView is rebuilt from the store when the grid did not supply it, that is, off
                    // the assembly level or when the grid has no current row.
                    if (currentLevel != ValvoNia.Base.Enums.Level.Assembly || currentAssemblyView == null)
                    {
                        Assembly_Row assemblyRow = Assembly_Factory.GetById(id, currentProject.ArcMoved).GetFirst();
                        if (assemblyRow != null)
                            currentAssemblyView = new AssemblyView_Row(assemblyRow);
                        else
                            currentAssemblyView = null;
                    }
                }
                OnPhaseChanged();
            }
        }

        /// <summary>
        /// Handles a new part selection. A change in id, guid, planning id or part type reruns it,
        /// because the same part can appear under several plannings or as several PRS kinds. A
        /// missing currentPartView also forces a run.
        /// </summary>
        private void OnPartElementChangedEvent(int id, ValvoNia.Base.ProjectGuid guid, string name, int planningId, NormeLin.Plm.Enums.PartsOfPRS partType = NormeLin.Plm.Enums.PartsOfPRS.Undefined)
        {
            if (currentPartView == null || partElement.ID != id || currentPartGuid != guid || currentPlanningId != planningId || currentPartType != partType)
            {
                currentPlanningId = planningId;
                currentPartGuid = guid;
                partElement.Set(name, currentPartGuid, id);
                currentPartType = partType;
                // currentPartView is refreshed from the part grid only on the part level. On other levels it
                // keeps whatever the assembly refresh left, which is null.
                if (currentLevel == ValvoNia.Base.Enums.Level.Part)
                    RefreshSelectedPartRow();

                if (id != -1)
                    SetHierarchy(ValvoNia.Base.Enums.Level.Part, name, currentPartGuid);
                else
                    SelectByName(ValvoNia.Base.Enums.Level.Part, null);

                OnMountingElementChanged();
            }
        }

        /// <summary>
        /// Tracks the product grid selection. With no selected or current row, the product is reset
        /// to an empty name and id -1.
        /// </summary>
        private void OnProductElementChangedEvent()
        {
            if (Form.dgvProduct.SelectedRow.Count > 0)
            {
                if (Form.dgvProduct.CurrentRow != null)
                {
                    previousPartView = (PartView_Row)Form.dgvProduct.CurrentRow.DataBoundItem;
                    // A missing or non-numeric PCE_ID becomes 0, and the guid is not set in this
                    // branch.
                    currentProductElement.Set(previousPartView.PRD_NAME.ToString(), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(previousPartView.PCE_ID, 0));
                    return;
                }
            }
            previousPartView = null;
            currentProductElement.Set(string.Empty, ProjectGuid.Null, -1);
        }

        /// <summary>
        /// Skipped entirely while partSelection has focus, so editing there does not swap the part row under
        /// it.
        /// </summary>
        private void RefreshSelectedPartRow()
        {
            if (!partSelection.Focused)
            {
                if (Form.dgvPart.CurrentRow != null)
                {
                    if (loading)
                        loading = false;
                    // The handler is moved from the old row to the new one, so only the current
                    // part row raises dff. Detaching first stops the same row from receiving
                    // duplicate subscriptions.
                    if (currentPartView != null)
                        currentPartView.PropertyChanged -= new PropertyChangedEventHandler(PartView_PropertyChanged);
                    currentPartView = (PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem;
                    if (currentPartView != null)
                        currentPartView.PropertyChanged += new PropertyChangedEventHandler(PartView_PropertyChanged);
                    EnableTimer();
                    return;
                }
                currentPartView = null;
                EnableTimer();
            }
        }

        /// <summary>
        /// Same handler swap as for parts, using dfg. A new assembly row invalidates the part row,
        /// so currentPartView is cleared.
        /// </summary>
        private void RefreshSelectedAssemblyRow()
        {
            if (Form.dgvAssembly.CurrentRow != null)
            {
                if (currentAssemblyView != null)
                    currentAssemblyView.PropertyChanged -= new PropertyChangedEventHandler(AssemblyView_PropertyChanged);
                currentAssemblyView = (AssemblyView_Row)Form.dgvAssembly.CurrentRow.DataBoundItem;
                if (currentAssemblyView != null)
                    currentAssemblyView.PropertyChanged += new PropertyChangedEventHandler(AssemblyView_PropertyChanged);
                currentPartView = null;
                EnableTimer();
                return;
            }
            currentAssemblyView = null;
            EnableTimer();
        }

        /// <summary>
        /// Switches the active level. This only happens when the current grid validates and there
        /// are no unsaved edits, which is the case when the Save button is disabled. Otherwise the
        /// call does nothing.
        /// </summary>
        private void OnLevelChangedEvent(Level level, bool force = false)
        {
            if (activeGrid.Validate())
            {
                if (!Form.tsBtnSave.Enabled)
                {
                    bool isEditSwitch = false;
                    if (currentLevel != level)
                    {
                        isEditSwitch = true;
                        // When leaving the part level while a sub-assembly part is selected, dgf
                        // is called with the parent's PCE_ID before the switch.
                        if (currentLevel == Level.Part)
                        {
                            if (currentPartView != null)
                            {
                                if (currentPartView.RowIsPartOfSubAssembly)
                                {
                                    SelectPart(Convert.ToInt32(currentPartView.ParentRow.PCE_ID));
                                }
                            }
                        }
                    }
                    // Compares the ids remembered for the current level (contractFilterElement to assemblyFilterElement) with the live
                    // selection (contractElement to assemblyElement). This decides whether the grid must be re-shown even
                    // when the level is unchanged. For the project level this check only runs when
                    // previewLoaded is set.
                    bool switchRow = false;

                    if (force)
                    {
                        switchRow = true;
                    }
                    else
                    {
                        switch (currentLevel)
                        {
                            case Level.Project:
                                if (previewLoaded)
                                    switchRow = contractFilterElement.ID != contractElement.ID;
                                break;
                            case Level.Drawing:
                                switchRow = contractFilterElement.ID != contractElement.ID || projectFilterElement.ID != projectElement.ID;
                                break;
                            case Level.Assembly:
                                switchRow = contractFilterElement.ID != contractElement.ID || projectFilterElement.ID != projectElement.ID || drawingFilterElement.ID != drawingElement.ID;
                                break;
                            case Level.Part:
                                switchRow = contractFilterElement.ID != contractElement.ID || projectFilterElement.ID != projectElement.ID || drawingFilterElement.ID != drawingElement.ID || assemblyFilterElement.ID != assemblyElement.ID;
                                break;
                        }
                    }

                    // Every branch sets the active grid, which becomes the next validation target,
                    // then shows that grid and checks the matching toolbar button. All other grids
                    // and buttons are hidden or unchecked, so exactly one is visible.
                    if (currentLevel != level || switchRow)
                    {
                        switch (level)
                        {
                            case Level.Contract:
                                activeGrid = Form.dgvContract;
                                currentLevel = level;
                                Form.dgvContract.Visible = true;
                                Form.dgvProject.Visible = false;
                                Form.dgvDrawing.Visible = false;
                                Form.dgvAssembly.Visible = false;
                                Form.pnlParts.Visible = false;
                                Form.btnContract.Checked = true;
                                Form.btnProject.Checked = false;
                                Form.btnDrawing.Checked = false;
                                Form.btnAssembly.Checked = false;
                                Form.btnPart.Checked = false;
                                ReloadCurrentLevel();
                                break;
                            case Level.Project:
                                activeGrid = Form.dgvProject;
                                currentLevel = level;
                                Form.dgvContract.Visible = false;
                                Form.dgvProject.Visible = true;
                                Form.dgvDrawing.Visible = false;
                                Form.dgvAssembly.Visible = false;
                                Form.pnlParts.Visible = false;
                                Form.btnContract.Checked = false;
                                Form.btnProject.Checked = true;
                                Form.btnDrawing.Checked = false;
                                Form.btnAssembly.Checked = false;
                                Form.btnPart.Checked = false;
                                ReloadCurrentLevel();
                                break;
                            case Level.Drawing:
                                // The drawing, assembly and part levels need a project (projectElement.ID !=
                                // -1). Without one, the request is ignored and currentLevel keeps its
                                // previous level.
                                if (projectElement.ID != -1)
                                {
                                    activeGrid = Form.dgvDrawing;
                                    currentLevel = level;
                                    Form.dgvContract.Visible = false;
                                    Form.dgvProject.Visible = false;
                                    Form.dgvDrawing.Visible = true;
                                    // In production-manager mode, this column is hidden for
                                    // non-standard projects and shown when there is no project.
                                    if (mode == ProjectManagerMode.ProductionManager) Form.dgvDrawing.Columns[dad.gfc(71, 30628)].Visible = !(currentProject != null && currentProject.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard);
                                    Form.dgvAssembly.Visible = false;
                                    Form.pnlParts.Visible = false;
                                    Form.btnContract.Checked = false;
                                    Form.btnProject.Checked = false;
                                    Form.btnDrawing.Checked = true;
                                    Form.btnAssembly.Checked = false;
                                    Form.btnPart.Checked = false;
                                    ReloadCurrentLevel();
                                }
                                break;
                            case Level.Assembly:
                                if (projectElement.ID != -1)
                                {
                                    activeGrid = Form.dgvAssembly;
                                    currentLevel = level;
                                    Form.dgvContract.Visible = false;
                                    Form.dgvProject.Visible = false;
                                    Form.dgvDrawing.Visible = false;
                                    Form.dgvAssembly.Visible = true;
                                    if (mode == ProjectManagerMode.ProductionManager) Form.dgvAssembly.Columns[dad.gfc(82, 38244)].Visible = !(currentProject != null && currentProject.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard);
                                    Form.pnlParts.Visible = false;
                                    Form.btnContract.Checked = false;
                                    Form.btnProject.Checked = false;
                                    Form.btnDrawing.Checked = false;
                                    Form.btnAssembly.Checked = true;
                                    Form.btnPart.Checked = false;
                                    ReloadCurrentLevel();
                                }

                                break;
                            case Level.Part:
                                if (projectElement.ID != -1)
                                {
                                    activeGrid = Form.dgvPart;
                                    currentLevel = level;
                                    Form.pnlParts.Visible = true;
                                    if (mode == ProjectManagerMode.ProductionManager) Form.dgvPart.Columns[dad.gfc(82, 38155)].Visible = !(currentProject != null && currentProject.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard);
                                    Form.dgvContract.Visible = false;
                                    Form.dgvProject.Visible = false;
                                    Form.dgvDrawing.Visible = false;
                                    Form.dgvAssembly.Visible = false;
                                    Form.btnContract.Checked = false;
                                    Form.btnProject.Checked = false;
                                    Form.btnDrawing.Checked = false;
                                    Form.btnAssembly.Checked = false;
                                    Form.btnPart.Checked = true;
                                    ReloadCurrentLevel();
                                }
                                break;
                        }
                    }
                    // Only the contract, project and drawing levels refresh here. The assembly and
                    // part levels refresh through their row-refresh methods.
                    loading = false;
                    switch (level)
                    {
                        case ValvoNia.Base.Enums.Level.Contract:
                        case ValvoNia.Base.Enums.Level.Drawing:
                        case ValvoNia.Base.Enums.Level.Project:
                            EnableTimer();
                            break;
                    }
                    // Level-specific state and the state filter are updated only on a real level
                    // change. The filter is enabled only on the project and contract levels.
                    if (isEditSwitch == true)
                    {
                        OnPartChanged();
                        Form.ProjectManagerStateFilterSelector.Enabled = level == Level.Project || level == Level.Contract;
                    }
                }
            }
        }
    }
}
