/*
 * Finishes the background load of part views and tracks changes to template-linked entities. When
 * the worker ends, bgwLoadPart_RunWorkerCompleted clears the cached contract, project, drawing and
 * assembly-view tables and installs the loaded PartView_Table. It then subscribes to that table's
 * events, copies the tooling settings into it, binds it to the form's grids and sets which columns
 * are shown. The ListChanged and OnBeforeDeleteRow handlers share lazily created
 * HashSet<ProjectEntity> fields and a refreshPending flag, and each handler fills the set for its
 * own kind of change. The Add...LateLoadingColumns helpers register column names against a
 * DataView in a late-loading request.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Cad.Cam;
using NormeLin;
using NormeLin.Base.Enums;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.TemplatedEntities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>,
        IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Raised once the part-loading BackgroundWorker finishes. A failed run first shows its
        /// error, then a failed or cancelled run ends loading without touching the current tables.
        /// </summary>
        private void bgwLoadPart_RunWorkerCompleted(
          Object A_0,
          RunWorkerCompletedEventArgs A_1)
        {
            if (A_1.Error != null)
                ElnoRa.Data.MessageBox.Show(A_1.Error);
            // Reading A_1.Result on a cancelled or failed run throws, so both cases must return
            // before Result is used, and EndLoading must still be called.
            if (A_1.Cancelled ||
              A_1.Error != null)
            {
                EndLoading();
                return;
            }
            // Setting projectTable to null makes the project block below always fetch a fresh
            // table by id instead of reusing the old one.
            contractTable = null;
            projectTable = null;
            drawingTable = null;
            assemblyViewTable = null;
            partViewTable = A_1.Result as PartView_Table;
            // These handlers are attached to the table instance just loaded, so each load
            // subscribes its own table.
            partViewTable.MasterPartChanging += new MasterPartChangingEventHandler(MasterPartChanging);
            partViewTable.RenameSubAssemblyElement += new RenameSubAssemblyElementEventHandler(PartNeedsRenaming);
            partViewTable.SelectFlatStdSolution += new FlatStdSelectSolutionEventHandler(FlatStdNeedSelectSolution);
            partViewTable.Products.ListChanged += new ListChangedEventHandler(ItemChanged);
            partViewTable.ListChanged += new ListChangedEventHandler(PartViewTable_ListChanged);
            partViewTable.GetPartTable().OnBeforeDeleteRow += new BeforeDeleteRow(PartTable_OnBeforeDeleteRow);
            // The tooling fields copied below are read right after LoadToolingFlags is called, so
            // that call stays ahead of them.
            LoadToolingFlags();
            partViewTable.UsinageStandard = hasStandardToolings;
            partViewTable.UsinageAssemblage = laserCuttingToolingId;
            partViewTable.GetPartTable().UsinageStandard = hasStandardToolings;
            partViewTable.GetPartTable().UsinageTraitement = hasTreatmentToolings;
            partViewTable.GetPartTable().UsinageFinition = hasPaintingToolings;
            partViewTable.GetPartTable().DsGrpProfilAuto = dataSet;
            partViewTable.GetPartTable().ToolingTableCod = toolingTable;
            // The assembly table may be absent, so its tooling settings are applied only when
            // GetAssemblyTable returns one.
            if (partViewTable.GetAssemblyTable() != null)
            {
                partViewTable.GetAssemblyTable().UsinageStandard = hasStandardToolings;
                partViewTable.GetAssemblyTable().UsinageAssemblage = laserCuttingToolingId;
            }
            // With pre-assembly enabled, a part view whose PRF_PRS holds a non-empty value gets
            // IsReadOnlyPRS set. A null or empty PRF_PRS leaves the flag as it was.
            if (Param.bPreAssemblage)
                foreach (PartView_Row partViewRow in (IEnumerable<PartView_Row>)partViewTable)
                {
                    if (partViewRow.PRF_PRS != null && partViewRow.PRF_PRS.ToString() != string.Empty)
                        partViewRow.IsReadOnlyPRS = true;
                }
            // The current part view is cleared before rebinding, so no row from the previous table
            // stays current.
            currentPartView = null;
            base.Form.bsPartViewTable.DataSource = partViewTable;
            base.Form.bsProductViewTable.DataSource = partViewTable.Products;
            if (projectElement != null)
            {
                if (projectTable == null)
                    projectTable = Project_Factory.GetById(projectElement.ID, null, false, false);
                Project_Row projectRow = projectTable.FindPrimaryKey(new object[] { projectElement.ID });
                if (projectRow != null)
                {
                    // A product column whose header contains the estimated-weight label gets the
                    // project's translated majoration type appended. For example, label "Weight"
                    // with type "T" gives the header "Weight (T)".
                    String trad = projectRow.COM_MAJO_TYP.ToEnumType<ProjectProductsMajorationType>().GetTrad();
                    String pLibelle = Traduction.TradWord(ResGettingProductColumnName.ProdEstimatedWeight);
                    foreach (DataGridViewColumn column in (BaseCollection)base.Form.dgvProduct.Columns)
                    {
                        if (column.HeaderText.Contains(pLibelle))
                            column.HeaderText = pLibelle + " (" + trad + ")";
                    }
                }
            }
            // Only one of the two estimated-weight columns is shown. The per-part column shows
            // when both the assembly and drawing ids are above zero, and the PDM-import column
            // shows in every other case, including ids of zero or below.
            if (ObjectExtensions.ToInt32(assemblyElement.ID) > 0 && ObjectExtensions.ToInt32(drawingElement.ID) > 0)
            {
                base.Form.dgvProduct.Columns[ResGettingProductColumnName.ProdEstimatedWeightForPartFromImportPDM].Visible = false;
                base.Form.dgvProduct.Columns[ResGettingProductColumnName.ProdEstimatedWeightForPart].Visible = true;
            }
            else
            {
                base.Form.dgvProduct.Columns[ResGettingProductColumnName.ProdEstimatedWeightForPartFromImportPDM].Visible = true;
                base.Form.dgvProduct.Columns[ResGettingProductColumnName.ProdEstimatedWeightForPart].Visible = false;
            }
            dso();
            gridEditing = false;
            // The part named by partFilterElement is reselected, and search on the active grid is
            // set to the CPY_Name column.
            SelectPart(partFilterElement.ID);
            activeGrid.SetColumnRecherche(activeGrid.Columns["CPY_Name"]);
            (base.Form.dgvPart.Columns["Part_DsGrpProfilAuto"] as DbSearchTextBoxColumn).ModeRequete = true;
            (base.Form.dgvPart.Columns["Part_DsGrpProfilAuto"] as DbSearchTextBoxColumn).Requete = NormeLin.Plm.GrpFab.GrpFab_Factory.sRequeteGrpFabForCompany(Convert.ToInt32(currentProject.CPY_ID));
            base.Form.dgvPart.Columns["Part_NetWeight"].Visible = false;
            // The phase column follows the show-phases toggle. When a project is loaded, it also
            // needs the project's COM_BOO_PHASE to equal 1.
            if (Param.bPhase)
            {
                if (currentProject != null)
                    base.Form.dgvPart.Columns["PartPhase_PhaseName"].Visible = base.Form.btnShowPhases.Checked && Convert.ToInt32(currentProject.COM_BOO_PHASE) == 1;
                else
                    base.Form.dgvPart.Columns["PartPhase_PhaseName"].Visible = base.Form.btnShowPhases.Checked;
            }
            if (ModuleManager.Manager.HaveModule(global::ValvoNia.Base.Features.AnyNesting))
                base.Form.dgvPart.Columns["PartNestingInstances_NestingInstanceName"].Visible = base.Form.btnNestingQuantity.Checked;
            // The progress monitor receives the loaded table itself as an IList.
            if (progressMonitor != null)
                progressMonitor.SetProgress((IList)A_1.Result, false);
            DisplayAdditionnalsInformations(base.Form.dgvPart, form.btnAdditionalsInformations.Checked);
            LoadPartAdditionals();
            UpdatePartPanelLayout();
            // EndLoading comes last on the success path, just as it ends the cancelled or failed
            // path above.
            EndLoading();
        }

        /// <summary>
        /// Deleting a template drawing queues its entity in pendingStatuses. Rows of other types
        /// and non-template drawings are ignored, and repeated entities collapse under
        /// ProjectEntity equality.
        /// </summary>
        private void DrawingTable_OnBeforeDeleteRow(
          Object A_0,
          SPDeleteRowEventArgs A_1)
        {
            if (A_1.Row is Drawing_Row row && row.IsTemplateDrawing())
            {
                if (pendingStatuses == null)
                    pendingStatuses = new HashSet<ProjectEntity>();
                pendingStatuses.Add(row.ToProjectEntity(false));
            }
        }

        private void DrawingTable_ListChanged(
          Object A_0,
          ListChangedEventArgs A_1)
        {
            // Only edits to the tracked template properties count. Deletions are skipped because
            // NewIndex would then not point at a row still in the table.
            if (A_1.ListChangedType != ListChangedType.ItemDeleted
                && A_1.PropertyDescriptor != null
                && Drawing_Row.TemplatedDrawingProperties.Contains(A_1.PropertyDescriptor.Name))
            {
                Drawing_Row row = drawingTable[A_1.NewIndex];
                if (row != null && row.IsTemplateDrawing())
                {
                    // One particular property also raises refreshPending, which this handler never
                    // clears.
                    if (!refreshPending && A_1.PropertyDescriptor.Name == global::aps.aicm(322541))
                        refreshPending = true;
                    if (pendingJobDets == null)
                        pendingJobDets = new HashSet<ProjectEntity>();
                    pendingJobDets.Add(row.ToProjectEntity(false));
                }
            }
        }

        private void AssemblyViewTable_ListChanged(
          Object A_0,
          ListChangedEventArgs A_1)
        {
            if (A_1.ListChangedType != ListChangedType.ItemDeleted
                && A_1.PropertyDescriptor != null
                && AssemblyView_Row.TemplatedAssemblyProperties.Contains(A_1.PropertyDescriptor.Name))
            {
                // The changed row is read back by NewIndex, and only template assemblies are
                // queued.
                AssemblyView_Row row = assemblyViewTable[A_1.NewIndex];
                if (row != null && row.IsTemplateAssembly())
                {
                    if (!refreshPending && A_1.PropertyDescriptor.Name == global::aps.aicm(322496))
                        refreshPending = true;
                    if (pendingDrawings == null)
                        pendingDrawings = new HashSet<ProjectEntity>();
                    ProjectEntity entity = row.GetAssemblyRow().ToProjectEntity(false);
                    // When the assembly row reports this field as updated, the entity is removed
                    // before being added again. HashSet.Add keeps an existing equal element, so
                    // the removal is what makes the newest instance the one stored.
                    if (row.GetAssemblyRow().IsFieldUpdate(global::aps.aicm(322160)))
                        pendingDrawings.Remove(entity);
                    pendingDrawings.Add(entity);
                }
            }
        }

        private void KeyDwgTable_OnBeforeDeleteRow(
          Object A_0,
          SPDeleteRowEventArgs A_1)
        {
            // Deleting a key drawing looks up its owning assembly by ASS_ID. The assembly is
            // queued in pendingAssemblies only if it is found and is a template assembly.
            if (A_1.Row is KeyDwg_Row keyDwgRow && assemblyViewTable.GetAssemblyTable().FindPrimaryKey(new object[1] { keyDwgRow.ASS_ID.ToInt32() }) is Assembly_Row assemblyRow && assemblyRow.IsTemplateAssembly())
            {
                if (pendingAssemblies == null)
                    pendingAssemblies = new HashSet<ProjectEntity>();
                pendingAssemblies.Add(assemblyRow.ToProjectEntity(false));
            }
        }

        private void PartTable_OnBeforeDeleteRow(
          Object A_0,
          SPDeleteRowEventArgs A_1)
        {
            // Deleting a template part queues its entity in pendingProjects. Other rows are
            // ignored.
            if (A_1.Row is Part_Row row && row.IsTemplatePart())
            {
                if (pendingProjects == null)
                    pendingProjects = new HashSet<ProjectEntity>();
                pendingProjects.Add(row.ToProjectEntity(false));
            }
        }

        /// <summary>
        /// Edits to tracked template part properties queue the underlying part row's entity in
        /// pendingContracts. Deletions and untracked properties are skipped.
        /// </summary>
        private void PartViewTable_ListChanged(Object A_0, ListChangedEventArgs A_1)
        {
            if (A_1.ListChangedType != ListChangedType.ItemDeleted
                && A_1.PropertyDescriptor != null
                && PartView_Row.TemplatedPartProperties.Contains(A_1.PropertyDescriptor.Name))
            {
                PartView_Row row = partViewTable[A_1.NewIndex];
                if (row != null && row.IsTemplatePart())
                {
                    if (pendingContracts == null)
                        pendingContracts = new HashSet<ProjectEntity>();
                    pendingContracts.Add(row.GetPartRow().ToProjectEntity(false));
                }
            }
        }

        /// <summary>
        /// Each call pairs a column name with the DataView that supplies it, so the late-loading
        /// request knows which columns to fill from A_1. These four cover the external-reference
        /// sizes and whether sizes may be generated.
        /// </summary>
        private void AddPartExtRefLateLoadingColumns(
          LateLoadingDataRequiredEventArgs A_0,
          DataView A_1)
        {
            A_0.Data.Add(ResGettingPartColumnName.AssSptAllowsToGenerateSizes, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfXExtRef, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfYExtRef, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfZExtRef, A_1);
        }

        /// <summary>
        /// These entries add the formatted external references, the scrap and bend-character flags,
        /// the base name, and the controller and last-CNC columns, all against the same DataView.
        /// </summary>
        private void AddPartLateLoadingColumns(
          LateLoadingDataRequiredEventArgs A_0,
          DataView A_1)
        {
            A_0.Data.Add(ResGettingPartColumnName.PrfIsChuteWithSizes, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrdHasStationBendCharPrf, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfXExtRefFormatted, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfYExtRefFormatted, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfZExtRefFormatted, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PrfBasUnvName, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PartController, A_1);
            A_0.Data.Add(ResGettingPartColumnName.PartLastCnc, A_1);
        }

        /// <summary>
        /// The products grid loads late only the nesting element type and the PDM-import estimated
        /// weight.
        /// </summary>
        private void AddProductLateLoadingColumns(
          LateLoadingDataRequiredEventArgs A_0,
          DataView A_1)
        {
            A_0.Data.Add(ResGettingProductColumnName.NesTypeElement, A_1);
            A_0.Data.Add(ResGettingProductColumnName.ProdEstimatedWeightForPartFromImportPDM, A_1);
        }
    }
}
