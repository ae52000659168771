/*
 * Prepares a pending save in the affaire management form. It branches on the top level (contract
 * or phase) and then on the level being edited. It can cancel the save through the event argument.
 * It collects project entities whose name field was edited, queues cleanup of unused parts and
 * assemblies after deleted drawings, and loads templated rows for pending entries. When the part
 * selection holds parts, it hooks the table's selection-refresh event. The base save step runs
 * last in every case.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.AssemblyView;
using Jalvavel.Forms.Data;
using NormeLin.Base.Project;
using Jalvavel.Processes.Base.Nesting;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Assembly;
using NormeLin.Plm;
using NormeLin;
using NormeLin.Base.EventClass;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.TemplatedEntities;
using Jalvavel.Processes.Plm.AssemblyAction;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Database Update Overrides
        
        /// <summary>
        /// Checks current level is ok. 
        /// Clears Project or Drawing List if not modified
        /// Adds the list of unused Part to be deleted on this drawing 
        /// </summary>
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            // Contract-level saves are driven by currentLevel. Phase-level saves below are driven
            // by openLevel instead.
            if (topLevel == TopLevel.Contract)
            {
                switch (currentLevel)
                {
                    case Level.Project:
                        // A false result cancels the save. The break inside this block leaves the
                        // whole switch, so no project caching or refresh hookup happens.
                        if (dsr() == false)
                        {
                            e.Cancel = true;
                            break;
                        }
                        if (selectedProjects != null && selectedProjects.Count > 0) { UpdateDrawingsStatusFromProjects(selectedProjects); selectedProjects = null; } // Clear Project List Cache if not modified
                        // The selection refresh is hooked up only when the part selection already
                        // holds parts, and refreshing records that a refresh is pending.
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && projectTable != null) { projectTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }
                        break;
                    case Level.Drawing:
                        // As at project level, a false result cancels the save and skips all later
                        // drawing-level steps.
                        if (dss() == false)
                        {
                            e.Cancel = true;
                            break;
                        }
                        if (selectedDrawings != null && selectedDrawings.Count > 0) { SetDrawingStatus(selectedDrawings); selectedDrawings = null; } // Clear Drawing List Cache if not modified

                        // pendingJobs is rebuilt from scratch on each save. For example, three
                        // modified drawing rows with only one renamed drawing yield a set with one
                        // entity, and no renamed rows leave it null.
                        pendingJobs = null;
                        DataRow[] drRows = drawingTable.SelectDataRows("", "", DataViewRowState.ModifiedCurrent);
                        for (int index = 0; index < drRows.Length; index++)
                        {
                            Drawing_Row dRow = drRows[index].ToSpRow<Drawing_Row>();
                            // Only rows whose DWG_NAM field changed are collected. Other edits to
                            // a modified row do not add it.
                            if (dRow.IsFieldUpdate(nameof(dRow.DWG_NAM)))
                            {
                                if (pendingJobs == null) pendingJobs = new HashSet<ProjectEntity>();
                                pendingJobs.Add(dRow.ToProjectEntity(true));
                            }
                        }

                        // Adds the list of unused Component to be deleted on this drawing
                        var rows = drawingTable.SelectDataRows(String.Empty, String.Empty, DataViewRowState.Deleted);
                        SP_Database db = SpDatabase;
                        // Clearing first leaves the list holding at most the single cleanup
                        // command that may be added below for this save.
                        db.dbcExecAfterLastTable.Clear();
                        if (null != db)
                        {
                            // The cleanup command is queued only when at least one drawing row is
                            // marked deleted. It is scoped to the current project element's ID.
                            if (rows.Length > 0) db.dbcExecAfterLastTable.Add(Assembly_Factory.DeletePartAndAssemblyUnUsed(projectElement.ID));
                        }

                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && drawingTable != null) { drawingTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }

                        // With no pending statuses, the drawing branch ends here and
                        // drawingLookupTable is left as it was.
                        if (pendingStatuses == null || pendingStatuses.Count == 0) break;
                        // The project name is taken from the first pending entry alone. The
                        // drawing IDs of every entry are gathered into a set, so duplicate IDs are
                        // requested once.
                        var nameDwgTemp = pendingStatuses.First().ProjectName;
                        var Ids = pendingStatuses.Select(ent => ent.DrawingId).ToHashSet();
                        drawingLookupTable = Drawing_Factory.GetTemplatedDrawings(nameDwgTemp, Ids);
                        break;
                    case Level.Part:
                        // Same pattern as the drawing level: only part rows whose PCE_NAM changed
                        // go into pendingPhases, and it stays null when none did.
                        pendingPhases = null;
                        DataRow[] pRows = partViewTable.GetPartTable().SelectDataRows("", "", DataViewRowState.ModifiedCurrent);
                        for (var index = 0; index < pRows.Length; index++)
                        {
                            Part_Row prt = pRows[index].ToSpRow<Part_Row>();
                            if (prt.IsFieldUpdate(nameof(prt.PCE_NAM)))
                            {
                                if (pendingPhases == null) pendingPhases = new HashSet<ProjectEntity>();
                                pendingPhases.Add(prt.ToProjectEntity(true));
                            }
                        }
                        // Unlike the project and drawing tables, the part view table is first
                        // flagged with AddNeedUpdate before the selection-refresh handler is
                        // attached.
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && partViewTable != null) { partViewTable.AddNeedUpdate(); partViewTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }

                        // The production-update handler is attached only when the
                        // AlertPartProduction setting is true.
                        if (Param.AlertPartProduction == true) partViewTable.GetPartTable().PartUpdateProduction += PartTable_PartUpdateProduction;

                        if (pendingProjects == null || pendingProjects.Count == 0) break;
                        var nameTemp = pendingProjects.First().ProjectName;
                        var idsPrt = pendingProjects.Select(ent => ent.PartId).ToHashSet();
                        // The templated part load receives the part IDs from pendingProjects
                        // together with the pendingPhases just built, which may be null.
                        partTable = Part_Factory.GetTemplatedParts(nameTemp, idsPrt, pendingPhases);
                        break;
                    case Level.Assembly:
                        // Only assembly rows whose ASS_NAM changed go into pendingParts.
                        pendingParts = null;
                        DataRow[] aRows = assemblyViewTable.GetAssemblyTable().SelectDataRows("", "", DataViewRowState.ModifiedCurrent);
                        for (int index = 0; index < aRows.Length;index++)
                        {
                            Assembly_Row asm = aRows[index].ToSpRow<Assembly_Row>();
                            if (asm.IsFieldUpdate(nameof(asm.ASS_NAM)))
                            {
                                if (pendingParts == null) pendingParts = new HashSet<ProjectEntity>();
                                pendingParts.Add(asm.ToProjectEntity(true));
                            }
                        }
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && assemblyViewTable != null) { assemblyViewTable.AddNeedUpdate(); assemblyViewTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }

                        // The two tooling values copied onto the assembly table below are read
                        // after LoadToolingFlags has run, so this call must stay ahead of them.
                        LoadToolingFlags();
                        assemblyViewTable.GetAssemblyTable().UsinageStandard = hasStandardToolings;
                        assemblyViewTable.GetAssemblyTable().UsinageAssemblage = laserCuttingToolingId;
                        if (pendingAssemblies == null || pendingAssemblies.Count == 0) break;
                        var nameAssyTemp = pendingAssemblies.First().ProjectName;
                        var assysId = pendingAssemblies.Select(ent => ent.AssemblyId).ToHashSet();
                        // Like the part level, the name comes from the first pending assembly. The
                        // IDs form a set, and pendingParts is passed along, which may be null.
                        assemblyTable = Assembly_Factory.GetTemplatedAssemblies(nameAssyTemp, assysId, pendingParts);
                        break;
                }
            }
            if (topLevel == TopLevel.Phase)
            {
                switch (openLevel)
                {
                    case Level.Phase:
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && phaseTable != null) { phaseTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }
                        break;
                    case Level.Job:
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && jobTable != null) { jobTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }
                        break;
                    case Level.JobDet:
                        if (partSelection != null && partSelection.NbPartInSelectPart > 0 && jobDetTable != null) { jobDetTable.NeedUpdateSelection += OnNeedUpdateSelection; refreshing = true; }
                        if (jobDetTable != null)
                        {
                            foreach (JobDet_Row row in jobDetTable)
                            {
                                // A quantity that does not convert to an integer counts as 0. For
                                // example, a requested quantity of 12 against a maximum of 10
                                // triggers the prompt, while 10 does not.
                                if (row.LAN_QTY.ToInt32(0) > JobDet_Factory.GetMaxQtyForJobDet(row, jobViewElement.ID, row.LAN_ID.ToInt32(0)))
                                    e.Cancel = ElnoRa.MessageBox.Show(Traduction.TradWord("La quantité demandée est supérieure à l'ordre du passage machine. Voulez vous valider quand même ?"), Traduction.TradWord("Message"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel;
                            }
                        }
                        break;
                }
            }
            // Reached for every level, including when e.Cancel was set earlier. The base
            // implementation sees the final cancel state.
            base.BeforeSave(e);
        }
        #endregion
    }
}
