/*
 * Handles ribbon and selector events on the project manager form. These handlers add welding
 * symbols, change drawing statuses, filter projects by state and open the drafter or project
 * viewer forms. Most of them first try to get pending changes saved and stop if the save button
 * stays enabled. Heavy work runs with SuspendBindingNormeLinBase set to true. Drawing status
 * changes keep a lock in the productionPlanLock field between calls, and the state filter rebuilds
 * the projectStatusFilter fragment before the grids reload.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.ProjectManager;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Status_Evol;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Drafter;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Methods
        /// <summary>
        /// Opens the welding symbols options dialog and, on OK, runs an
        /// AddWeldingSymbolsAssemblyAction inside a FormProcess. Any exception is caught and shown
        /// in a message box.
        /// </summary>
        private void btnAddWeldingSymbols_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                // An enabled save button means there are unsaved changes, so the user is asked to
                // save first.
                if (Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                // This checks the button again rather than using an else: if the user declined to
                // save, the button is still enabled and nothing runs.
                if (!Form.tsBtnSave.Enabled)
                {
                    // The options are loaded for the current company before the dialog is shown.
                    // Cancelling the dialog ends the handler with binding untouched.
                    using (var optionsManager = new FormWeldingSymbolsOptionsManager(CurrentCompany.ID))
                    {
                        optionsManager.Load();
                        if(optionsManager.ShowDialog() == DialogResult.OK)
                        {
                            // Binding is suspended while the action modifies assemblies and
                            // restored only after the process form has been disposed.
                            SuspendBindingNormeLinBase = true;

                            var action = new AddWeldingSymbolsAssemblyAction(this, optionsManager.WeldingsOptions);

                            // The multi-assembly handler is attached only for this run and
                            // detached after the process ends, so later actions do not reuse it.
                            action.MultiAssemblyChecking += ActionAssembly_MultiAssemblyChecking;
                            using (var formProcess = new FormProcess(action, false, true, false, false))
                            {
                                // An error box appears only when the result asks to display
                                // skipped assemblies and at least one assembly was not updated.
                                // Any other result, or a non-AssemblyActionResult, shows nothing.
                                if (formProcess.RunWorkerAsync() is AssemblyActionResult result && (result.DisplayNotUpdatedAssembly && result.NotUpdatedAssemblies.Count > 0))
                                {
                                    var (header, text) = result.GetMessage();
                                    ElnoRa.MessageBox.Show(Traduction.TradWord("Traductionﾷ"), Traduction.TradWord("Traductionﾼ"), SP_Message_Image.Error, header, text);                       
                                }
                                action.MultiAssemblyChecking -= ActionAssembly_MultiAssemblyChecking;
                            }

                            SuspendBindingNormeLinBase = false;
                        }
                    }
                }                
            }
            catch(Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
            
        }

        /// <summary>
        /// Applies the clicked status sub-item to the selected drawings. The status id comes from
        /// the item's Tag and the status name from its Text.
        /// </summary>
        private void btnDrawingStatus_Click(object sender, EventArgs eventArgs)
        {
            var item = (ButtonItem)sender;
            // The update runs only for a non-null Tag whose ToInt32(-1) value is zero or more.
            if (item.Tag != null && item.Tag.ToInt32(-1) >= 0)
            {
                selectedDrawings = new List<Drawing_Row>();
                foreach (DataGridViewRow selectedRow in Form.dgvDrawing.SelectedRow)
                {
                    // Rows whose DWG_CATint is 20, 60 or 70 are left out of the selection and keep
                    // their current status.
                    if (selectedRow.DataBoundItem is Drawing_Row dwgRow && dwgRow.DWG_CATint != 20)
                    {
                        if (dwgRow.DWG_CATint != 60 && dwgRow.DWG_CATint != 70)
                            selectedDrawings.Add(dwgRow);
                    }
                }
                DrawingStatusClick(selectedDrawings, item.Text, item.Tag.ToInt32(0));
            }


            // The Click handler is removed from every sub-item whether or not a status was
            // applied, so each click is handled once.
            foreach (ButtonItem bi in Form.btnDrawingStatus.SubItems)
            {
                bi.Click -= btnDrawingStatus_Click;
            }
        }

        /// <summary>
        /// Locks the drawings' IDs under "Plan_Production" in the name of this form, then sets each
        /// row's status id and name in memory.
        /// </summary>
        private void DrawingStatusClick(List<Drawing_Row> drawingRows, string statusName, int drawingStatusId)
        {
            // Any lock from an earlier status change is deleted first, so this manager holds at
            // most one production plan lock at a time.
            if (productionPlanLock != null)
            {
                productionPlanLock.Delete();
                productionPlanLock = null;
            }
            productionPlanLock = new LockRequete("Plan_Production", from dwgRow in drawingRows select dwgRow.DWG_ID.ToInt32(0), Name);
            // If the lock is refused, productionPlanLock is cleared and the rows are left untouched.
            if (!productionPlanLock.Add(true))
            {
                productionPlanLock = null;
                return;
            }

            // The status history table is fetched with -1 and registered in SpDatabase.
            // STATUT_NAME is made nullable on it before the rows are changed.
            drawingTable.DrawingStatusEvolTable = Drawing_Status_Evol_Factory.GetByDwgIdWithNam(-1);
            drawingTable.DrawingStatusEvolTable.GetTable().Columns["STATUT_NAME"].AllowDBNull = true;
            SpDatabase.Add(drawingTable.DrawingStatusEvolTable);

            // Only the bound rows change here. The new DWG_CAT and STATUT_NAME are written to the
            // database when the changes are saved.
            foreach (var drw in drawingRows)
            {
                drw.DWG_CAT = drawingStatusId;
                drw["STATUT_NAME"] = statusName;
            }
        }

        /// <summary>
        /// Rebuilds the project state filter, then reloads drawings, plans when Param.bPhase is
        /// set, grids, ribbon and the project tree, in that order.
        /// </summary>
        private void ProjectManagerStateFilterSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            Form.ProjectManagerStateFilterSelector.Enabled = false;
            // projectStatusFilter holds an extra SQL fragment. Without a selection it stays empty, so projects are
            // not filtered by state.
            projectStatusFilter = "";
            if(sender is ProjectManagerStateFilterSelector selector)
            {
                var projectStatus = selector.GetSelectedValues();
                if (projectStatus.IsNull() == false)
                {
                    // If ToStringClause yields 1,3, the fragment becomes "and PROJ_ETAT in (1,3)".
                    projectStatusFilter = string.Format("and PROJ_ETAT in (" + projectStatus.ToStringClause() + ")");
                }
            }

            // The filter field must be set before these reloads, because they are the calls that
            // follow the state change.
            DrawingManager(-1, "");

            if (Param.bPhase)
            {
                PlanManager(-1, "");
            }

            ResetAllGrids();
            RefreshRibbonState();
            ProjectAndAffairsManager(sender, new EventArgs());
        }

        #region CAD
        /// <summary>
        /// Opens the drafter form for the current part and subscribes to its disposal.
        /// </summary>
        private void btnRibbonPlanManager_Click(object sender, EventArgs e)
        {
            FormDrafterManager FormPP = null;
            var clickedButton = sender as DevComponents.DotNetBar.ButtonItem;
            if (clickedButton != null)
                ValvoNia.UI.Log.WriteLogClickButton(clickedButton);

            try
            {
                if (Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                // If the user did not save, the handler returns before binding is suspended.
                if (Form.tsBtnSave.Enabled)
                    return;

                SuspendBindingNormeLinBase = true;

                if (drafterFunction != null && partFunction != null)
                {
                    // The drafter form opens only at part level, with modification rights on
                    // partFunction and a saved part (ID > 0).
                    if (partFunction.bModification && currentLevel == Level.Part && partElement.ID > 0)
                    {
                        PrepareOpeningForm();
                        oMenuPlan();

                        if (FormPP != null)
                        {
                            FormPP.SpDisposing += new EventHandler(OnFormPlanSpDisposing);
                        }
                    }
                }
                SuspendBindingNormeLinBase = false;

                
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }

            // Copies drafterFunction without create or delete rights, keeps the part's
            // modification right and passes the part ID as the only parameter. It assigns the
            // captured FormPP, which the caller checks after it returns.
            void oMenuPlan()
            {
                Function newFunction = new ValvoNia.Base.Function(drafterFunction);
                newFunction.bDelete = false;
                newFunction.bModification = partFunction.bModification;
                newFunction.bCreation = false;
                newFunction.Parameter = new object[] { partElement.ID };
                FormPP = SendRibbonDroitManager(newFunction) as FormDrafterManager;
            }
        }
        #endregion

        /// <summary>
        /// Opens the project viewer for the current project once pending changes are saved, and
        /// subscribes to its disposal.
        /// </summary>
        private void btnRibbonProjectManagerProphile_Click(object sender, EventArgs e)
        {
            FormProjectViewerManager FormProject = null;
            var clickedButton = sender as DevComponents.DotNetBar.ButtonItem;
            if (clickedButton != null)
                ValvoNia.UI.Log.WriteLogClickButton(clickedButton);

            try
            {
                if (Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                if(!Form.tsBtnSave.Enabled)
                {
                    SuspendBindingNormeLinBase = true;

                    if (projectFunction != null)
                    {
                        // The project viewer opens only at the Projet level, with modification
                        // rights on projectFunction and a saved project (ID > 0).
                        if (projectFunction.bModification && currentLevel == Level.Project && projectElement.ID > 0)
                        {
                            PrepareOpeningForm();
                            Function ProjectDetailFunction = new Function();
                            ProjectDetailFunction.bCreation = true;
                            ProjectDetailFunction.bModification = true;
                            ProjectDetailFunction.bDelete = true;
                            // The viewer receives the project ID, -1, and whether the manager is
                            // in ProductionManager mode.
                            ProjectDetailFunction.Parameter = new object[] { projectElement.ID, -1, mode == ProjectManagerMode.ProductionManager };
                            ProjectDetailFunction.iCompanyId = CurrentCompany.ID;
                            ProjectDetailFunction.Name = "ProjectManager";
                            ProjectDetailFunction.TypeFunction = typeof(FormProjectViewerManager);

                            FormProject = SendRibbonDroitManager(ProjectDetailFunction) as FormProjectViewerManager;
                            if (FormProject != null)
                            {
                                FormProject.SpDisposing += new EventHandler(ProjectViewerManager_SpDisposing);
                            }
                        }
                    }

                    SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }
        #endregion
    }
}
