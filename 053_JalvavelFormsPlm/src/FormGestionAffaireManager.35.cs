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
using ValvoNia.Base.Helpers.Project;
using ValvoNia.Cad;
using ValvoNia.Base.Cache;
using System.Data.SqlClient;
using NormeLin.Plm.Helpers.Project;
using TeldaRia.Base;
using Jalvavel.Edition;
using NormeLin.Base.Assemblies;
using NormeLin.Base.Propositions;
using NormeLin.Base.Assemblies.Helpers.Project;
using NormeLin.Base.Parts;
using NormeLin.Base.Parts.Helpers.Project;
using ValvoNia.Base.Helpers;
using System.ComponentModel;
using DevComponents.DotNetBar.Schedule;
using NormeLin.Base.Propositions.Helpers;
using NormeLin.Base.Plannings.Helpers.Project;
using NormeLin.Base.Plannings;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Item;
using ValvoNia.UI.Helpers;
using NormeLin.Plm.SubAssemblies.Helpers.Project;
using NormeLin.Plm.SubAssemblies;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.Item.PartAction;
using ValvoNia.UI.Cad;
using Jalvavel.Processes.Plm.AssemblyAction;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.PartView;
using ValvoNia.UI;
using NormeLin.Base.Assemblies.Helpers;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyPlannings;
using NormeLin.Plm.AssemblyPlannings.Helpers;
using NormeLin.Plm.Nestings;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.PartOperations;
using NormeLin.Plm.Part;
using NormeLin.Plm.Helpers;
using NormeLin.Plm.CharacteristicValues;
using static Jalvavel.Forms.Plm.Nesting.FormNesting;
using ZalneBex;
using NormeLin.Base.Characteristics;
using ValvoNia.Base.Helpers.Assembly;
using NormeLin.Base.Assemblies.Helpers.Assembly;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Projects;
using ValvoNia.UI.Helpers.Plm;
using ZalneBex.EntryPoints.Projects;
using ValvoNia.UI.Cad.Plm;
using NormeLin.Plm.AssemblyView.Helpers;
using ZalneBex.EntryPoints.Parts;
using ZalneBex.EntryPoints.Assemblies;
using DevComponents.Schedule.Model;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Handles a new drawing selection. Nothing runs when the id equals the one already held in
        /// cpy, so reselecting the same drawing keeps its assembly and part state.
        /// </summary>
        private void OnDrawingElementChangedEvent(int id, string name)
        {
            // An id of -1 means the drawing selection was cleared. It still runs the cascade
            // below, so assembly and part selections are reset too.
            if (cpy.ID != id)
            {
                // The drawing is tracked by name and id only. Its guid slot is always set to
                // ProjectGuid.Null.
                cpy.Set(name, ProjectGuid.Null, id);
                // Away from the drawing level, the drawing grid is not the source of truth, so the
                // row is read back from the factory. The archive flag of the current project picks
                // the store, and it falls back to false when no project is loaded.
                if (cpi != ValvoNia.Base.Enums.Level.Drawing)
                {
                    var isTemplate = false;
                    if (cpq != null)
                        isTemplate = cpq.ArcMoved;
                    // When the factory returns no match, GetFirst leaves cpr without a row for the
                    // id.
                    cpr = Drawing_Factory.GetById(id, isTemplate).GetFirst();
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
                            cpr = item;
                            cps = null;
                            cpt = null;
                        }
                    }
                }
                else if (id > 0)
                {
                    // This branch is only reached on the drawing level with no current grid row. A
                    // lookup failure is swallowed here, so cpr keeps its previous value, and it is
                    // rethrown only for the one user flag checked below.
                    try
                    {
                        var isTemplate = false;
                        if (cpq != null)
                            isTemplate = cpq.ArcMoved;
                        cpr = Drawing_Factory.GetById(id, isTemplate).GetFirst();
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
                    dnf(ValvoNia.Base.Enums.Level.Drawing, null);
                else
                    dnf(ValvoNia.Base.Enums.Level.Drawing, name);

                dsj();
            }
        }

        /// <summary>
        /// Handles a new assembly selection, keyed on both id and guid. A missing cps forces a run
        /// even when the id and guid are unchanged, so a dropped assembly row is always rebuilt.
        /// </summary>
        private void OnAssemblyElementChangedEvent(int id, ProjectGuid guid, string name)
        {
            if (cps == null || cpz.ID != id || cqc != guid)
            {
                cqc = guid;
                cpz.Set(name, cqc, id);
                // The part and product views depend on the assembly, so they are reset first. With
                // a part row the part handler would also run, but cpt is null whenever cps was
                // cleared by the drawing handler.
                OnPartElementChangedEvent(-1, ProjectGuid.Null, string.Empty, -1, NormeLin.Plm.Enums.PartsOfPRS.None);
                Form.bsPartViewTable.DataSource = null;
                Form.bsProductViewTable.DataSource = null;
                // On the assembly level, cps comes from the grid's current row. This also clears
                // cpt.
                if (cpi == ValvoNia.Base.Enums.Level.Assembly)
                    RefreshSelectedAssemblyRow();

                if (id == -1)
                {
                    dnf(ValvoNia.Base.Enums.Level.Assembly, null);
                    cps = null;
                }
                else
                {
                    // cpq is dereferenced here without a null check, so a project must be loaded
                    // before any non-empty assembly id arrives.
                    dmy(ValvoNia.Base.Enums.Level.Assembly, name, cqc);

                    // cps is rebuilt from the store when the grid did not supply it, that is, off
                    // the assembly level or when the grid has no current row.
                    if (cpi != ValvoNia.Base.Enums.Level.Assembly || cps == null)
                    {
                        Assembly_Row assemblyRow = Assembly_Factory.GetById(id, cpq.ArcMoved).GetFirst();
                        if (assemblyRow != null)
                            cps = new AssemblyView_Row(assemblyRow);
                        else
                            cps = null;
                    }
                }
                dsk();
            }
        }

        /// <summary>
        /// Handles a new part selection. A change in id, guid, planning id or part type reruns it,
        /// because the same part can appear under several plannings or as several PRS kinds. A
        /// missing cpt also forces a run.
        /// </summary>
        private void OnPartElementChangedEvent(int id, ValvoNia.Base.ProjectGuid guid, string name, int planningId, NormeLin.Plm.Enums.PartsOfPRS partType = NormeLin.Plm.Enums.PartsOfPRS.None)
        {
            if (cpt == null || cqa.ID != id || cqd != guid || cqf != planningId || cqe != partType)
            {
                cqf = planningId;
                cqd = guid;
                cqa.Set(name, cqd, id);
                cqe = partType;
                // cpt is refreshed from the part grid only on the part level. On other levels it
                // keeps whatever the assembly refresh left, which is null.
                if (cpi == ValvoNia.Base.Enums.Level.Part)
                    RefreshSelectedPartRow();

                if (id != -1)
                    dmy(ValvoNia.Base.Enums.Level.Part, name, cqd);
                else
                    dnf(ValvoNia.Base.Enums.Level.Part, null);

                dsl();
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
                    cpu = (PartView_Row)Form.dgvProduct.CurrentRow.DataBoundItem;
                    // A missing or non-numeric PCE_ID becomes 0, and the guid is not set in this
                    // branch.
                    cqb.Set(cpu.PRD_NAME.ToString(), ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(cpu.PCE_ID, 0));
                    return;
                }
            }
            cpu = null;
            cqb.Set(string.Empty, ProjectGuid.Null, -1);
        }

        /// <summary>
        /// Skipped entirely while csr has focus, so editing there does not swap the part row under
        /// it.
        /// </summary>
        private void RefreshSelectedPartRow()
        {
            if (!csr.Focused)
            {
                if (Form.dgvPart.CurrentRow != null)
                {
                    if (cpc)
                        cpc = false;
                    // The handler is moved from the old row to the new one, so only the current
                    // part row raises dff. Detaching first stops the same row from receiving
                    // duplicate subscriptions.
                    if (cpt != null)
                        cpt.PropertyChanged -= new PropertyChangedEventHandler(dff);
                    cpt = (PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem;
                    if (cpt != null)
                        cpt.PropertyChanged += new PropertyChangedEventHandler(dff);
                    dex();
                    return;
                }
                cpt = null;
                dex();
            }
        }

        /// <summary>
        /// Same handler swap as for parts, using dfg. A new assembly row invalidates the part row,
        /// so cpt is cleared.
        /// </summary>
        private void RefreshSelectedAssemblyRow()
        {
            if (Form.dgvAssembly.CurrentRow != null)
            {
                if (cps != null)
                    cps.PropertyChanged -= new PropertyChangedEventHandler(dfg);
                cps = (AssemblyView_Row)Form.dgvAssembly.CurrentRow.DataBoundItem;
                if (cps != null)
                    cps.PropertyChanged += new PropertyChangedEventHandler(dfg);
                cpt = null;
                dex();
                return;
            }
            cps = null;
            dex();
        }

        /// <summary>
        /// Switches the active level. This only happens when the current grid validates and there
        /// are no unsaved edits, which is the case when the Save button is disabled. Otherwise the
        /// call does nothing.
        /// </summary>
        private void OnLevelChangedEvent(Level level, bool force = false)
        {
            if (cqq.Validate())
            {
                if (!Form.tsBtnSave.Enabled)
                {
                    bool isEditSwitch = false;
                    if (cpi != level)
                    {
                        isEditSwitch = true;
                        // When leaving the part level while a sub-assembly part is selected, dgf
                        // is called with the parent's PCE_ID before the switch.
                        if (cpi == Level.Part)
                        {
                            if (cpt != null)
                            {
                                if (cpt.RowIsPartOfSubAssembly)
                                {
                                    dgf(Convert.ToInt32(cpt.ParentRow.PCE_ID));
                                }
                            }
                        }
                    }
                    // Compares the ids remembered for the current level (cqj to cqm) with the live
                    // selection (cpw to cpz). This decides whether the grid must be re-shown even
                    // when the level is unchanged. For the project level this check only runs when
                    // ctg is set.
                    bool switchRow = false;

                    if (force)
                    {
                        switchRow = true;
                    }
                    else
                    {
                        switch (cpi)
                        {
                            case Level.Project:
                                if (ctg)
                                    switchRow = cqj.ID != cpw.ID;
                                break;
                            case Level.Drawing:
                                switchRow = cqj.ID != cpw.ID || cqk.ID != cpx.ID;
                                break;
                            case Level.Assembly:
                                switchRow = cqj.ID != cpw.ID || cqk.ID != cpx.ID || cql.ID != cpy.ID;
                                break;
                            case Level.Part:
                                switchRow = cqj.ID != cpw.ID || cqk.ID != cpx.ID || cql.ID != cpy.ID || cqm.ID != cpz.ID;
                                break;
                        }
                    }

                    // Every branch sets the active grid, which becomes the next validation target,
                    // then shows that grid and checks the matching toolbar button. All other grids
                    // and buttons are hidden or unchecked, so exactly one is visible.
                    if (cpi != level || switchRow)
                    {
                        switch (level)
                        {
                            case Level.Contract:
                                cqq = Form.dgvContract;
                                cpi = level;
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
                                dla();
                                break;
                            case Level.Project:
                                cqq = Form.dgvProject;
                                cpi = level;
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
                                dla();
                                break;
                            case Level.Drawing:
                                // The drawing, assembly and part levels need a project (cpx.ID !=
                                // -1). Without one, the request is ignored and cpi keeps its
                                // previous level.
                                if (cpx.ID != -1)
                                {
                                    cqq = Form.dgvDrawing;
                                    cpi = level;
                                    Form.dgvContract.Visible = false;
                                    Form.dgvProject.Visible = false;
                                    Form.dgvDrawing.Visible = true;
                                    // In production-manager mode, this column is hidden for
                                    // non-standard projects and shown when there is no project.
                                    if (cou == ProjectManagerMode.ProductionManager) Form.dgvDrawing.Columns[dad.gfc(71, 30628)].Visible = !(cpq != null && cpq.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard);
                                    Form.dgvAssembly.Visible = false;
                                    Form.pnlParts.Visible = false;
                                    Form.btnContract.Checked = false;
                                    Form.btnProject.Checked = false;
                                    Form.btnDrawing.Checked = true;
                                    Form.btnAssembly.Checked = false;
                                    Form.btnPart.Checked = false;
                                    dla();
                                }
                                break;
                            case Level.Assembly:
                                if (cpx.ID != -1)
                                {
                                    cqq = Form.dgvAssembly;
                                    cpi = level;
                                    Form.dgvContract.Visible = false;
                                    Form.dgvProject.Visible = false;
                                    Form.dgvDrawing.Visible = false;
                                    Form.dgvAssembly.Visible = true;
                                    if (cou == ProjectManagerMode.ProductionManager) Form.dgvAssembly.Columns[dad.gfc(82, 38244)].Visible = !(cpq != null && cpq.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard);
                                    Form.pnlParts.Visible = false;
                                    Form.btnContract.Checked = false;
                                    Form.btnProject.Checked = false;
                                    Form.btnDrawing.Checked = false;
                                    Form.btnAssembly.Checked = true;
                                    Form.btnPart.Checked = false;
                                    dla();
                                }

                                break;
                            case Level.Part:
                                if (cpx.ID != -1)
                                {
                                    cqq = Form.dgvPart;
                                    cpi = level;
                                    Form.pnlParts.Visible = true;
                                    if (cou == ProjectManagerMode.ProductionManager) Form.dgvPart.Columns[dad.gfc(82, 38155)].Visible = !(cpq != null && cpq.COM_STD.ToEnumType<ProjectTypeStd>() != ProjectTypeStd.Standard);
                                    Form.dgvContract.Visible = false;
                                    Form.dgvProject.Visible = false;
                                    Form.dgvDrawing.Visible = false;
                                    Form.dgvAssembly.Visible = false;
                                    Form.btnContract.Checked = false;
                                    Form.btnProject.Checked = false;
                                    Form.btnDrawing.Checked = false;
                                    Form.btnAssembly.Checked = false;
                                    Form.btnPart.Checked = true;
                                    dla();
                                }
                                break;
                        }
                    }
                    // Only the contract, project and drawing levels refresh here. The assembly and
                    // part levels refresh through their row-refresh methods.
                    cpc = false;
                    switch (level)
                    {
                        case ValvoNia.Base.Enums.Level.Contract:
                        case ValvoNia.Base.Enums.Level.Drawing:
                        case ValvoNia.Base.Enums.Level.Project:
                            dex();
                            break;
                    }
                    // Level-specific state and the state filter are updated only on a real level
                    // change. The filter is enabled only on the project and contract levels.
                    if (isEditSwitch == true)
                    {
                        dsm();
                        Form.ProjectManagerStateFilterSelector.Enabled = level == Level.Project || level == Level.Contract;
                    }
                }
            }
        }
    }
}
