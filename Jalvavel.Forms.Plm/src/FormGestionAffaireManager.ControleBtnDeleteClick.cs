/*
 * Handles button clicks on the project-management form, and each handler opens another form or
 * dialog for the current selection. Some handlers build a Function (target manager type, a
 * positional Parameter array, bModification) and pass it to SendRibbonDroitManager. They store the
 * result in the shared managedForm field and hook OnChildFormDisposing to its SpDisposing event.
 * Others construct a manager directly, call Load and then ShowDialog. The production-feedback
 * handlers check currentLevel and positive element IDs before starting a
 * ProductionQtyFeedbackDataLoader whose Completed event goes to QtyFeedbackDataLoader_Completed.
 */
using System;
using System.Collections.Generic;
using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.TemplatedEntities;
using ElnoRa.Data.Alridex.Subcontracting;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.BuildPRS;
using Jalvavel.Processes.Plm.PartAction;
using ElnoRa;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.Welding;
using Jalvavel.Forms.Plm.Ship;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        //Declared methods

        #region private methods
        #region  ControleBtnDelete

        private void ControleBtnDeleteClick(object sender, EventArgs e)
        {
            // The handler does anything only when ForceUserToSave returns false; otherwise the
            // click has no effect.
            if (!ForceUserToSave())
            {
                // Only the first selected row of dgvProject is used, cast to Project_Row through
                // its bound item.
                var projectRow = (Project_Row)Form.dgvProject.SelectedRow[0].DataBoundItem;
                if (projectRow != null)
                {
                    // COM_ID is converted to int and sent as the second positional parameter,
                    // after the subcontracting filter.
                    int id = projectRow.COM_ID.ToInt32();
                    Function f = new Function();
                    // The target is the shipping manager, opened with the Project filter, so it is
                    // scoped to this project's id.
                    f.TypeFunction = typeof(FormMainShippingManager);
                    var subcontractingFilter = SubcontractingFilter.Project;
                    f.Parameter = new object[]
                    {
                        subcontractingFilter,
                        id
                    };
                    f.bModification = true;

                    // managedForm is a shared field, so each call replaces the previous reference;
                    // the disposing hook is attached only when a form was actually returned.
                    managedForm = SendRibbonDroitManager(f);
                    if (managedForm != null)
                        managedForm.SpDisposing +=
                            OnChildFormDisposing; // message retour
                }
            }
        }
        #endregion

        #region Ajout part

        private void btnAddPart_Click(object sender, EventArgs e)
        {
            // A null row with true asks for a new part as a child of the selected code assembly,
            // with no source part row.
            this.AddPart(null, true);
        }

        void btnAddPartInAssembly_Click(object sender, EventArgs e)
        {
            // A click with no current part row is ignored; otherwise the row's PartView_Row
            // becomes the source for a part that is not a child of the selected assembly.
            if (!Form.dgvPart.CurrentRow.IsNullOrDbNull())
            {
                PartView_Row partViewRow = (PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem;

                this.AddPart(partViewRow, false);
            }
        }

        private void AddPart(PartView_Row partViewRow = null, bool bIsChildOfSelectedCodeAssembly = false)
        {
            try
            {
                // A gusset prefix in millimetres must be configured before any build dialog is
                // opened; a null prefix leads to the warning below instead.
                if (Param.GetGussetPrefix(Unite.Millimeter) != null)
                {
                    // When assemblyElement is null the method returns without doing anything and shows no
                    // message.
                    if (assemblyElement != null)
                    {
                        // openedFormElement is reset before the child form opens.
                        openedFormElement = Element.Null;
                        var function = new Function();
                        // Binding is suspended and partViewTable is taken out of its current database before
                        // the build dialog gets it, so the dialog works on a detached partViewTable.
                        SuspendBindingNormeLinBase = true;
                        // RemoveFromDataBase is called only when the table is attached, so a table
                        // already detached is passed as is.
                        if (partViewTable.CurrentDatabase != null)
                        {
                            partViewTable.RemoveFromDataBase();
                        }

                        function.TypeFunction = typeof(FormBuildPRSManager);
                        function.bModification = true;
                        // The build manager reads these parameters by position: name, source part
                        // row (may be null), partViewTable, then the child-of-assembly flag.
                        function.Parameter = new object[]
                        {
                            currentProject.Name, partViewRow, partViewTable,
                            bIsChildOfSelectedCodeAssembly
                        };
                        // As in the delete handler, the returned form is kept in managedForm and
                        // its disposal is routed to OnChildFormDisposing.
                        managedForm = SendRibbonDroitManager(function);
                        if (managedForm != null)
                            managedForm.SpDisposing +=
                                OnChildFormDisposing; // message retour
                    }
                }
                else
                {
                    MessageBox.Show(Traduction.TradWord("le préfix du gousset n'est pas défini"), Traduction.TradWord("Manque paramêtre"), SP_Message_Image.Warning);
                }

            }
            catch (Exception e1)
            {
                // On failure the setup steps are undone: a detached partViewTable is put back into
                // SpDatabase and binding is resumed before the error is shown. On success both are
                // left as set for the child form.
                if (partViewTable != null && partViewTable.CurrentDatabase == null)
                {
                    partViewTable.AddToDatabase(SpDatabase);
                }
                SuspendBindingNormeLinBase = false;
                MessageBox.Show(e1);
            }
        }
        #endregion

        #region Btn Saisie/Compte rendu d'avancement
        private void btnReportEntryProdCriteria_Click(object a, EventArgs b)
        {
            try
            {
                // Part-level feedback needs a valid projectElement and drawingElement; the assembly and tooling ids are
                // passed as -1, meaning not set.
                if (currentLevel == Level.Part)
                {
                    // A zero or negative ID on either element means the click does nothing, and no
                    // message is shown.
                    if (projectElement.ID > 0 && drawingElement.ID > 0)
                    {
                        var dataloader =
                            new ProductionQtyFeedbackDataLoader(currentLevel, projectElement.ID, drawingElement.ID, -1, -1);
                        // The loader reports through QtyFeedbackDataLoader_Completed, so the
                        // results are handled there after Load, not in this method.
                        dataloader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(QtyFeedbackDataLoader_Completed);
                        dataloader.Load();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }
        }

        private void btnReportEntryProdCriteriaByAssemblyCode_Click(object a, EventArgs b)
        {
            try
            {
                // This handler acts only at the Assembly level; the tooling id stays -1.
                if (currentLevel == Level.Assembly)
                {
                    // The guard checks assemblyElement, but drawingElement.ID is passed on to the loader unchecked.
                    if (projectElement.ID > 0 && assemblyElement.ID > 0)
                    {
                        var dataloader =
                            new ProductionQtyFeedbackDataLoader(currentLevel, projectElement.ID, drawingElement.ID,
                                assemblyElement.ID, -1);
                        dataloader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(QtyFeedbackDataLoader_Completed);
                        dataloader.Load();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }
        }

        private void btnReportEntryProdCriteriaByAssembly_Click(object a, EventArgs b)
        {
            try
            {
                // The level test is Tooling, while the check below is on partElement; all four ids
                // are passed to the loader.
                if (currentLevel == Level.Tooling)
                {
                    if (projectElement.ID > 0 && partElement.ID > 0)
                    {
                        var dataloader =
                            new ProductionQtyFeedbackDataLoader(currentLevel, projectElement.ID, drawingElement.ID,
                                assemblyElement.ID, partElement.ID);
                        dataloader.Completed += new System.ComponentModel.RunWorkerCompletedEventHandler(QtyFeedbackDataLoader_Completed);
                        dataloader.Load();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }
        }

        private void btnReportEntryProdCriteriaByTooling_Click(object a, EventArgs b)
        {
            try
            {
                // Instead of the data loader, this handler opens a modal part-details dialog at
                // the Tooling level.
                if (currentLevel == Level.Tooling)
                {
                    if (projectElement.ID > 0 && partElement.ID > 0)
                    {
                        // IDs that are missing or not positive become null, so for example a
                        // drawingElement with ID 0 gives a null collaboratorId, and the same goes
                        // for assemblyId.
                        int? collaboratorId = drawingElement != null && drawingElement.ID > 0 ? (int?)drawingElement.ID : null;
                        int? assemblyId = assemblyElement != null && assemblyElement.ID > 0 ? (int?)assemblyElement.ID : null;
                        FormProductionPartDetailsManager fpt = new FormProductionPartDetailsManager(collaboratorId, assemblyId, partElement.ID);
                        // The using block disposes the dialog once ShowDialog returns.
                        using(fpt)
                        {
                            fpt.Load();
                            fpt.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }
        }
        private void btnReportAssemblyInfo_Click(object sender, EventArgs e)
        {
            // The click is logged against btnAssemblyWelding before the save check runs.
            Log.WriteLogClickButton(Form.btnAssemblyWelding);
            try
            {
                if (!ForceUserToSave())
                {
                    int id = currentAssemblyView.ASS_ID.ToInt32();

                    ProjectGuid? guid = null;
                    // A guid is passed only for GUID part rows whose InternalGuid text parses as a
                    // ProjectGuid; any other row opens the welding form with a null guid.
                    if (currentAssemblyView.RowIsGUID_Part && ProjectGuid.TryParse(currentAssemblyView.InternalGuid.ToString(), out var parsedGuid))
                    {
                        guid = parsedGuid;
                    }

                    FormAssemblyWeldingManager fm = new FormAssemblyWeldingManager(id, guid);
                    using (fm)
                    {
                        fm.Load();
                        fm.ShowDialog();
                        // Nothing is refreshed unless the welding form reports IsUpdated.
                        if (fm.IsUpdated)
                        {

                            Assembly_Row assemblyRow = null;
                            // For a GUID part row, the assembly row is taken from the parent row
                            // rather than from the view itself.
                            if (currentAssemblyView.RowIsGUID_Part)
                            {
                                assemblyRow = currentAssemblyView.ParentRow.GetAssemblyRow();
                            }
                            else
                            {
                                assemblyRow = currentAssemblyView.GetAssemblyRow();
                            }
                            assemblyRow.RefreshManager();
                            if (currentAssemblyView.IsTemplateAssembly())
                            {
                                // For a template assembly the change is raised with a set holding
                                // the single entity from ToProjectEntity(false).
                                var nestingEntity = currentAssemblyView.GetAssemblyRow().ToProjectEntity(false);
                                RaiseTemplatedChange(new HashSet<ProjectEntity>() { nestingEntity });
                            }
                            // The urgent-task count is recomputed after any update, template or
                            // not.
                            ChangeNumberOfUrgentTasks();
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                ElnoRa.Data.MessageBox.Show(exc);
            }
        }

        private void btnReportEntryProdCriteriaGlobally_Click(object a, EventArgs b)
        {
            try
            {
                // At the Tooling level with positive project and part IDs, this handler opens the
                // tooling monitor modally, owned by Form, with null as the third argument.
                if (currentLevel == Level.Tooling)
                {
                    if (projectElement.ID > 0 && partElement.ID > 0)
                    {
                        var tooling = new FormPartToolingMonitorManager(projectElement, partElement.ID, null);
                        tooling.Load();
                        tooling.ShowDialog(Form);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e);
            }
        }
        #endregion
        #endregion
    }
}
