/*
 * These are click handlers for the business manager's ribbon buttons: opening the project viewer
 * or an assembly, deleting an input, and running contour analysis. Each one logs the clicking
 * ButtonItem and calls ForceUserToSave while the save button is enabled. It stops if the save
 * button is still enabled afterwards, and it shows any exception through MessageBox. Work that
 * changes data runs with SuspendBindingNormeLinBase set to true and then reset to false. The two
 * SpDisposing handlers reload the current level when a child window closes, provided the contract
 * tab is shown and the program is not shutting down.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Drafter;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions;
using MessageBox = ElnoRa.Data.MessageBox;
using Log = ValvoNia.UI.Log;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Opens the project viewer for the current drawing, but only when the project function
        /// allows modification, the screen is at Drawing level and the drawing has a positive ID.
        /// </summary>
        private void OpenProjectViewer_Click(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem)
            {
                Log.WriteLogClickButton(buttonItem);
            }

            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                // ForceUserToSave can leave changes unsaved, so a still-enabled save button is
                // taken to mean pending edits, and the viewer is not opened.
                if (base.Form.tsBtnSave.Enabled)
                {
                    return;
                }

                // Binding is suspended before the level check, so it is set and reset even when
                // the condition below is false and nothing opens.
                base.SuspendBindingNormeLinBase = true;
                if (projectFunction != null && projectFunction.bModification && currentLevel == Level.Drawing && drawingElement.ID > 0)
                {
                    ClearSelectionMetaData();
                    Function function = new Function
                    {
                        TypeFunction = typeof(FormProjectViewerManager)
                    };
                    // function and function2 refer to the same object, so the assignments through
                    // either name build the one Function passed to SendRibbonDroitManager.
                    Function function2 = function;
                    function.bCreation = true;
                    function2.bModification = true;
                    function2.iCompanyId = CurrentCompany.ID;
                    // The viewer gets three parameters in this order: projectElement.ID, drawingElement.ID, and whether
                    // the screen runs in ProductionManager mode.
                    function2.Parameter = new object[3]
                    {
                        projectElement.ID,
                        drawingElement.ID,
                        mode == ProjectManagerMode.ProductionManager
                    };
                    function2.bDelete = true;
                    function2.Name = global::aps.aicm(111925);
                    // The disposing handler is attached only when the ribbon manager returns a
                    // FormProjectViewerManager, and that handler reloads this screen when the
                    // viewer closes.
                    if (base.SendRibbonDroitManager(function2) is FormProjectViewerManager formProjectViewerManager)
                    {
                        formProjectViewerManager.SpDisposing += ProjectViewerManager_SpDisposing;
                    }
                }

                base.SuspendBindingNormeLinBase = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Opens the dimensioning window for the selected part at Part level, passing only
        /// partElement.ID as its parameter.
        /// </summary>
        private void OpenAssembly_Click(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem)
            {
                Log.WriteLogClickButton(buttonItem);
            }

            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                if (base.Form.tsBtnSave.Enabled)
                {
                    return;
                }

                base.SuspendBindingNormeLinBase = true;
                // The assembly opens only at ASSEMBLY_FATHER level with a positive ID and when
                // both dimensioningFunction and cymerel are set and cymerel grants modification.
                if (dimensioningFunction != null && partFunction != null && partFunction.bModification && currentLevel == Level.Part && partElement.ID > 0)
                {
                    ClearSelectionMetaData();
                    // Built from dimensioningFunction with creation and deletion turned off, so the assembly window
                    // can only view or edit.
                    Function function = new Function(dimensioningFunction);
                    function.bCreation = false;
                    // The condition has already required partFunction.bModification to be true, so
                    // here it is always true.
                    function.bModification = partFunction.bModification;
                    function.bDelete = false;
                    function.Parameter = new object[1] { partElement.ID };
                    // Unlike the project viewer, the returned window gets no SpDisposing handler,
                    // so closing it does not reload this screen.
                    base.SendRibbonDroitManager(function);
                }

                base.SuspendBindingNormeLinBase = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Runs when a drafter window is disposed, and reloads the current level only when the
        /// contract tab is selected at Part level.
        /// </summary>
        private void DrafterManager_SpDisposing(object sender, EventArgs e)
        {
            if (sender is FormDrafterManager formDrafterManager)
            {
                if (base.Form.tabStripGeneral.SelectedTab == base.Form.ContratTabItem && currentLevel == Level.Part && !SpFormRibbonDroitManager.ProgramClosing)
                {
                    ReloadCurrentLevel();
                }

                // The handler unsubscribes itself, so it runs once per drafter window and the
                // window no longer keeps a reference to this manager.
                formDrafterManager.SpDisposing -= DrafterManager_SpDisposing;

                // The timer is restarted only when the application is not closing, which avoids
                // restarting it during shutdown.
                if (!SpFormRibbonDroitManager.ProgramClosing)
                {
                    EnableTimer();
                }
            }
        }

        /// <summary>
        /// Works like the drafter handler, but it reloads at Project or Drawing level and does not
        /// restart the timer.
        /// </summary>
        private void ProjectViewerManager_SpDisposing(object sender, EventArgs e)
        {
            if (sender is FormProjectViewerManager formProjectViewerManager)
            {
                if (base.Form.tabStripGeneral.SelectedTab == base.Form.ContratTabItem && (currentLevel == Level.Project || currentLevel == Level.Drawing) && !SpFormRibbonDroitManager.ProgramClosing)
                {
                    ReloadCurrentLevel();
                }

                formProjectViewerManager.SpDisposing -= ProjectViewerManager_SpDisposing;
            }
        }

        /// <summary>
        /// Runs DeleteInputAction through a FormProcess, but only once nothing is left unsaved.
        /// </summary>
        private void DeleteInput_Click(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem)
            {
                Log.WriteLogClickButton(buttonItem);
            }

            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                // This is the same unsaved-changes check as in the other handlers, written as a
                // positive condition instead of an early return.
                if (!base.Form.tsBtnSave.Enabled)
                {
                    base.SuspendBindingNormeLinBase = true;
                    // The action gets this manager as its IPartActionContext, and the FormProcess
                    // is disposed when the using block ends.
                    FormProcess formProcess = new FormProcess(new DeleteInputAction(this));
                    using (formProcess)
                    {
                        formProcess.RunWorkerAsync();
                    }

                    base.SuspendBindingNormeLinBase = false;
                    EnableTimer();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Opens the contour analysis dialog on the selected part rows and runs the analysis only
        /// when the dialog returns OK.
        /// </summary>
        private void ContourAnalysisSelection_Click(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem)
            {
                Log.WriteLogClickButton(buttonItem);
            }

            try
            {
                FormContourAnalysisManager formContourAnalysisManager;
                if (base.Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                if (base.Form.tsBtnSave.Enabled)
                {
                    return;
                }

                // The selection stays null unless the part grid is the active grid, so rows
                // selected in any other grid are never passed on.
                DataGridViewSelectedRowCollection lSelection = null;
                if (activeGrid == base.Form.dgvPart)
                {
                    lSelection = base.Form.dgvPart.SelectedRow;
                }

                formContourAnalysisManager = new FormContourAnalysisManager(lSelection);
                using (formContourAnalysisManager)
                {
                    formContourAnalysisManager.Load();
                    // When the dialog is cancelled, binding is not suspended and the timer is not
                    // re-enabled.
                    if (formContourAnalysisManager.ShowDialog() == DialogResult.OK)
                    {
                        base.SuspendBindingNormeLinBase = true;
                        FormProcess formProcess = new FormProcess(new ContourAnalysisAction(this, ValvoNia.Cad.Cam3D.ContourAnalysisAction.RunAnalysis));
                        using (formProcess)
                        {
                            formProcess.RunWorkerAsync();
                        }

                        base.SuspendBindingNormeLinBase = false;
                        EnableTimer();
                    }
                }

                // LoadAdditionals runs whether the dialog was confirmed or cancelled.
                LoadAdditionals();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Runs contour analysis for the whole context rather than for a grid selection.
        /// </summary>
        private void ContourAnalysis_Click(object sender, EventArgs e)
        {
            if (sender is ButtonItem buttonItem)
            {
                Log.WriteLogClickButton(buttonItem);
            }

            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }

                if (base.Form.tsBtnSave.Enabled)
                {
                    return;
                }

                FormProcess formProcess;
                // In technical debug mode, a settings dialog without a selection is shown first,
                // and the analysis runs only if that dialog returns OK.
                if (Variables.IsModeDebugTech)
                {
                    FormContourAnalysisManager formContourAnalysisManager = new FormContourAnalysisManager();
                    using (formContourAnalysisManager)
                    {
                        formContourAnalysisManager.Load();
                        if (formContourAnalysisManager.ShowDialog() == DialogResult.OK)
                        {
                            base.SuspendBindingNormeLinBase = true;
                            formProcess = new FormProcess(new ContourAnalysisAction(this, ValvoNia.Cad.Cam3D.ContourAnalysisAction.RunAnalysis));
                            using (formProcess)
                            {
                                formProcess.RunWorkerAsync();
                            }

                            base.SuspendBindingNormeLinBase = false;
                            EnableTimer();
                        }
                    }
                }
                else
                {
                    // Outside debug mode, the analysis starts at once with no dialog, following
                    // the same suspend, run, reset and EnableTimer steps.
                    base.SuspendBindingNormeLinBase = true;
                    formProcess = new FormProcess(new ContourAnalysisAction(this, ValvoNia.Cad.Cam3D.ContourAnalysisAction.RunAnalysis));
                    using (formProcess)
                    {
                        formProcess.RunWorkerAsync();
                    }

                    base.SuspendBindingNormeLinBase = false;
                    EnableTimer();
                }

                // Additionals are reloaded after either branch, including when the debug dialog
                // was cancelled.
                LoadAdditionals();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
    }
}
