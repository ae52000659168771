/*
 * Routes clicks on rows of the article-ventilation grids to the matching action: re-selecting the
 * element on the contract or phase tab, checking an assembly and then opening the
 * send-to-production form, or loading a drawing's state. It also toggles grid columns for archived
 * projects and nesting quantities, applies the project and part grid filters, and shows loaded
 * feedback results. It runs the templated assembly and part update dialogs, and raises the
 * selection-change events. Everything works through the shared form, the active grid and the
 * selected contract, project, drawing and assembly elements held by the manager. Each click
 * handler first checks the save button and does nothing while it is enabled.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Logic;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.TemplatedEntities;
using Control = System.Windows.Forms.Control;
using Message = System.Windows.Forms.Message;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Pni;
using IApplicationProcess = Jalvavel.Processes.IApplicationProcess;
using SpMessageBox = ElnoRa.MessageBox;
using NormeLinMessageBox = ElnoRa.Data.MessageBox;
using ValvoNia.UI;
using ElnoRa;
using Jalvavel.Processes.Plm;
using ElnoRa.Data.Alridex;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Forms.Plm.Production;
using ElnoRa.Data;
using MethodInvoker = System.Windows.Forms.MethodInvoker;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Méthodes

        #region Initialization

        #region VentilationPart
        /// <summary>
        /// Remonte a l'onglet contrat l'élément séléctionné dans l'onglet ventilation article
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleVentilationPartLevelTwoRowClicDgv(object sender, VentilationRowClicEventArgs e)
        {
            // While the save button is enabled the click is ignored, so no selection change, tab
            // switch or production step starts at that moment.
            if (form.tsBtnSave.Enabled)
            {
                return;
            }
            if (e.TopLevel == VentilationRowClicTopLevel.Contract)
            {
                // Passes Level1 and Level2 from the event with the clicked contract element last,
                // then switches to the contract tab so the new selection is the one shown.
                Select(e.ContractElement.Level, contractElement, projectElement, e.Level1, e.Level2, e.ContractElement.Element, false);
                form.tabStripGeneral.SelectedTab = form.ContratTabItem;
            }
            else if (e.TopLevel == VentilationRowClicTopLevel.Phase)
            {
                // Phase selection always uses Level.Job with a fresh empty Element as the last
                // argument, whatever element was clicked.
                SelectPhase(Level.Job, contractElement, projectElement, e.Level1, e.Level2, new Element());
                form.tabStripGeneral.SelectedTab = form.PhaseTabItem;
            }
            else if (e.TopLevel == VentilationRowClicTopLevel.Part)
            {
                // Level1's ID is taken as the assembly id; it is the only value passed on to both
                // the preparation process and the send-to-production function.
                int assemblyId = e.Level1.ID;

                //je vérifie qu'il n'existe pas d'erreur en BDD sur les Ids utilisés pour les tracelinks
                FormProcess frmPrepareSTP = new FormProcess(new PrepareSendToProduction(), false, true, false, false);
                try
                {
                    // RunWorkerAsync returns the worker's result; if it is not a
                    // SendToProductionResult, the as cast gives null, neither branch below runs
                    // and nothing is shown.
                    SendToProductionResult res = frmPrepareSTP.RunWorkerAsync(new SendToProductionArgs(assemblyId)) as SendToProductionResult;
                    // The send-to-production form opens only when the preparation reported no
                    // exceptions, that is a null or empty Exceptions list.
                    if (res != null && (res.Exceptions == null || res.Exceptions.Count == 0))
                    {
                        // The user's function for FormSendToProductionManager is looked up and
                        // wrapped in a new Function that carries the assembly id.
                        var task = CurrentUser.GetFunctionByType(typeof(FormSendToProductionManager));

                        Function functionSTP = new Function(task);

                        // The assembly id travels as a one-element object array and is kept in
                        // Parameter only until SendRibbonDroitManager has returned.
                        functionSTP.Parameter = new object[] { assemblyId };

                        managedForm = SendRibbonDroitManager(functionSTP);

                        // When a form is opened, OncallBackClikchoiceButton runs on its
                        // SpDisposing event; a null result means no form, so no handler is
                        // attached.
                        if (managedForm != null)
                            managedForm.SpDisposing += new EventHandler(OncallBackClikchoiceButton);

                        // Clearing Parameter keeps the Function from holding the assembly id once
                        // the form exists.
                        functionSTP.Parameter = null;
                    }
                    else if (res != null)
                    {
                        // All preparation exceptions are shown together in one message as a single
                        // AggregateException.
                        SpMessageBox.Show(new AggregateException(res.Exceptions));
                    }
                }
                finally
                {
                    // The process form is disposed on every path, including when the run throws,
                    // and that exception still reaches the caller.
                    if (frmPrepareSTP != null)
                        frmPrepareSTP.Dispose();
                }
            }
            else if (e.TopLevel == VentilationRowClicTopLevel.Drawing)
            {
                // Drawing rows hand the whole event to FromDbDrawingState.
                FromDbDrawingState(e);
            }
        }
        /// <summary>
        /// Same save-button guard as the level-two handler, but there is no Part branch, so a part
        /// row clicked at this level does nothing.
        /// </summary>
        private void HandleVentilationPartLevelOneRowClicDgv(object sender, VentilationRowClicEventArgs e)
        {
            if (form.tsBtnSave.Enabled)
                return;

            if (e.TopLevel == VentilationRowClicTopLevel.Contract)
            {
                // Here the clicked contract element's Element fills the Level2 slot and a new
                // empty Element the last slot, one position earlier than in the level-two handler.
                Select(e.ContractElement.Level, contractElement, projectElement, e.Level1, e.ContractElement.Element, new Element(), false);
                form.tabStripGeneral.SelectedTab = form.ContratTabItem;
                return;
            }
            if (e.TopLevel == VentilationRowClicTopLevel.Phase)
            {
                SelectPhase(Level.Job, contractElement, projectElement, e.Level1, e.Level2, new Element());
                form.tabStripGeneral.SelectedTab = form.PhaseTabItem;
            }
            else if (e.TopLevel == VentilationRowClicTopLevel.Drawing)
            {
                FromDbDrawingState(e);
            }
        }

        private void HandleDgvProjectOrDgvPartVisibilityChanged(object sender, EventArgs e)
        {
            // Any visibility change on either grid recomputes which grid is active.
            UpdateActiveDgv();
        }
        /// <summary>
        /// Permet d'afficher ou de cacher les anciens projets
        /// </summary>
        private void HandleReferenceBtnArcdProjects(object sender, EventArgs e)
        {
            // The column is looked up by name first, because the project grid may lack it; its
            // visibility then follows the archived-projects toggle.
            if (form.dgvProject.Columns.Contains(nameof(View_ProjectRow.NearUninitialized)))
            {
                form.dgvProject.Columns[nameof(View_ProjectRow.NearUninitialized)].Visible = form.btnArcdProjects.Checked;
            }
            form.Refresh();

            // On rafaichit la gestion de contrat 
            if (form.tabStripGeneral.SelectedTab == form.ContratTabItem)
            {
                // On the contract tab only an active project grid gets its mission cells
                // corrected; on other tabs, having last used the phase grid triggers
                // SelectWithoutPhaseProject.
                if (activeGrid == form.dgvProject)
                {
                    CorrectMissionCellSIZEzEROfdGV();
                }
            }
            else if (lastGrid == form.dgvPhaseProject)
            {
                SelectWithoutPhaseProject();
            }
            // The explorer reloads only when its IncludeArchived value differs from the toggle, so
            // a click that leaves the state unchanged does not call RefreshWithoutLoadAssemblies;
            // with no explorer the step is skipped.
            if (contractExplorer != null && contractExplorer.IncludeArchived != form.btnArcdProjects.Checked)
            {
                contractExplorer.IncludeArchived = form.btnArcdProjects.Checked;
                RefreshWithoutLoadAssemblies();
            }
        }

        #endregion

        /// <summary>
        /// Affiche les retours chargés, ou un message s'il n'y en a aucun
        /// </summary>
        private void HandleReferenceMaterialQuantityViewRefresh(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null result or an empty feedback table shows NoAvailableDataException and stops
            // before anything is displayed.
            if (e.Result == null || !(e.Result as View_Feedback_Man_Table).Any())
            {
                NormeLinMessageBox.Show(new NoAvailableDataException());
                return;
            }
            // Display goes through MultiThreading.InvokeMethod on the form instead of calling
            // ShowFeedbackManResult directly from the completion handler.
            ValvoNia.UI.MultiThreading.InvokeMethod(form, new MethodInvoker(() => ShowFeedbackManResult(e)));
        }

        #endregion
        /// <summary>
        /// Builds a TemplatedAssembliesUpdater from the given projects and opens the templated
        /// assemblies dialog only when it yields entries. The finally block always re-enables the
        /// form and clears pendingDrawings, pendingAssemblies and assemblyTable, so these must be
        /// set again before each call.
        /// </summary>
        private void UpdateFabEnvGroups(HashSet<ProjectEntity> fatherProjects, TemplatedUpdateMode toCreate, int topLevelId = -1, bool weldsOnly = false)
        {
            TemplatedAssembliesUpdater enttityCreator = null;
            try
            {
                // The form is disabled with a wait cursor, and DoEvents lets that state repaint
                // before the long initialization starts.
                form.Cursor = Cursors.WaitCursor;
                form.Enabled = false;
                Application.DoEvents();

                //si l'utilisteur a sélectionné un autre dessin, on force ce dessin par défaut pour la mise à jour
                if ((drawingElement?.ID ?? 0) > 0)
                    foreach (var p in fatherProjects)
                    {
                        // Reached only when drawingElement is non-null with an ID above zero,
                        // since null becomes 0 through the ?? operator. Every project then takes
                        // that drawing; for example, a selected drawing with ID 5 replaces each
                        // project's own DrawingId and DrawingName.
                        p.DrawingId = drawingElement.ID;
                        p.DrawingName = drawingElement.Name;
                    }
                // The updater receives the projects as an array, together with the current
                // assemblyTable and pendingParts.
                enttityCreator = new TemplatedAssembliesUpdater(fatherProjects.ToArray(), toCreate, topLevelId, assemblyTable, pendingParts);
                enttityCreator.Initialize();
                //<remarque>
                //Et on montre celui s'affichant à l'utilisateur
                //</remarque>
                if (enttityCreator.TemplatedAssembliesTable != null && enttityCreator.TemplatedAssembliesTable.Count > 0)
                {
                    // The welds-only flag is set after Initialize, and only when the dialog will
                    // actually be shown.
                    enttityCreator.OnlyWeldsUpdate = weldsOnly;
                    FormTemplatedAssembliesManager templatedForm = new FormTemplatedAssembliesManager(enttityCreator) { QtyUpdate = refreshPending };
                    templatedForm.Load();
                    // ShowDialog with the form as owner blocks here until the user closes the
                    // dialog; disposal below happens after that.
                    templatedForm.ShowDialog(this.form);
                }
                if (enttityCreator != null)
                    enttityCreator.Dispose();
                enttityCreator = null;
            }
            catch (Exception e)
            {
                // Any exception, from initialization or from the dialog, is shown in a message box
                // instead of reaching the caller.
                SpMessageBox.Show(e);
            }
            finally
            {
                form.Enabled = true;
                form.Cursor = Cursors.Default;
                // These fields are cleared even after an error, so a later update cannot reuse
                // data from this run.
                pendingDrawings = null;
                pendingAssemblies = null;
                assemblyTable = null;
            }
        }
        /// <summary>
        /// Parts counterpart of UpdateFabEnvGroups. The null default raises ArgumentNullException
        /// at once, which the catch block turns into a message box, so a call without a set only
        /// shows an error and runs the cleanup.
        /// </summary>
        private void UpdateGrpsPrtls(HashSet<ProjectEntity> childrenProject = null, int topLevelId = -1, TemplatedUpdateMode toCreate = TemplatedUpdateMode.PreviewAll)
        {
            try
            {
                if (childrenProject == null)
                    throw new ArgumentNullException(nameof(childrenProject));
                form.Cursor = Cursors.WaitCursor;
                form.Enabled = false;
                Application.DoEvents();
                //si l'utilisteur a sélectionné un autre dessin, on force ce dessin par défaut pour la mise à jour
                if ((assemblyElement?.ID ?? 0) > 0)
                    foreach (var p in childrenProject)
                    {
                        // Same override as for drawings: a selected assembly with an ID above zero
                        // replaces each child's AssemblyId and AssemblyName.
                        p.AssemblyId = assemblyElement.ID;
                        p.AssemblyName = assemblyElement.Name;
                    }
                // The argument order differs from the assemblies updater: topLevelId comes before
                // toCreate here.
                var enttityCreator = new TemplatedPartsUpdater(childrenProject.ToArray(), topLevelId, toCreate, partTable, pendingPhases);
                enttityCreator.Initialize();
                //<remarque>
                //Et on montre celui s'affichant à l'utilisateur
                //</remarque>
                if (enttityCreator.TemplatedPartsTable != null && enttityCreator.TemplatedPartsTable.Count > 0)
                {
                    FormTemplatedPartsManager templatedForm = new FormTemplatedPartsManager(enttityCreator);
                    templatedForm.Load();
                    templatedForm.ShowDialog(this.form);
                }
                if (enttityCreator != null)
                {
                    enttityCreator.Dispose();
                    enttityCreator = null;
                }
                // After the dialog closes, PreviousStandardProductName is cleared on every child;
                // an empty set skips the loop.
                if (childrenProject != null && childrenProject.Count > 0)
                {
                    foreach (var child in childrenProject)
                        child.PreviousStandardProductName = null;
                }
            }
            catch (Exception e)
            {
                SpMessageBox.Show(e);
            }
            finally
            {
                form.Enabled = true;
                form.Cursor = Cursors.Default;
                // The cleared fields here are pendingContracts, pendingProjects and partTable, and
                // they are cleared even on the null-argument error.
                pendingContracts = null;
                pendingProjects = null;
                partTable = null;
            }
        }
        #region Evenements

        /// <summary>
        /// Envoi l'évènement que le contrat certain (contrat/avenant) a changé
        /// </summary>
        private void OnContractChanged()
        {
            // Each change method invokes its handler only if it has subscribers, then calls
            // EnabledContextualMenu so the context menu is updated after every change.
            contractChangedHandler?.Invoke(this, new EventArgs());
            EnabledContextualMenu();
        }
        /// <summary>
        /// Envoi l'évènement que le projet certain a changé
        /// </summary>
        private void OnProjectChanged()
        {
            projectChangedHandler?.Invoke(this, new EventArgs());
            EnabledContextualMenu();
        }
        /// <summary>
        /// Envoi l'évènement que la mission certaine a changé
        /// </summary>
        private void OnMissionChanged()
        {
            drawingChangedHandler?.Invoke(this, new EventArgs());
            EnabledContextualMenu();
        }
        /// <summary>
        /// Envoi l'évènement que la phase certaine a changé
        /// </summary>
        private void OnPhaseChanged()
        {
            assemblyChangedHandler?.Invoke(this, new EventArgs());
            EnabledContextualMenu();
        }
        /// <summary>
        /// Envoi l'évènement que l'élément de montage certain a changé
        /// </summary>
        private void OnMountingElementChanged()
        {
            partChangedHandler?.Invoke(this, new EventArgs());
            EnabledContextualMenu();
        }
        /// <summary>
        /// Envoi l'évènement que l'élément certain (Article/Document) a changé
        /// </summary>
        private void OnPartChanged()
        {
            phaseChangedHandler?.Invoke(this, new EventArgs());
            EnabledContextualMenu();
        }

        #endregion
        #region parameterSearch
        /// <summary>
        /// On corrige l'information d'affichage
        /// </summary>
        private void HandleNestingQuantityCheckedChanged(object sender, EventArgs e)
        {
            new System.Diagnostics.StackTrace();
            // The nesting quantity column is shown or hidden in both the part and project grids,
            // each only if it has that column.
            if (form.dgvPart.Columns.Contains(nameof(Table.QuantityNesting)))
            {
                form.dgvPart.Columns[nameof(Table.QuantityNesting)].Visible = form.btnNestingQuantity.Checked;
            }
            if (form.dgvProject.Columns.Contains(nameof(Table.QuantityNesting)))
            {
                form.dgvProject.Columns[nameof(Table.QuantityNesting)].Visible = form.btnNestingQuantity.Checked;
            }
            form.Refresh();
            // For whichever of the two grids is active, turning the toggle on corrects the mission
            // cells, while turning it off only refreshes that grid; any other active grid gets
            // neither.
            if (activeGrid == form.dgvPart)
            {
                if (form.btnNestingQuantity.Checked)
                {
                    CorrectMissionCellSIZEzEROfdGV();
                }
                else
                {
                    activeGrid.Refresh();
                }
            }
            if (activeGrid == form.dgvProject)
            {
                if (form.btnNestingQuantity.Checked)
                {
                    CorrectMissionCellSIZEzEROfdGV();
                }
                else
                {
                    activeGrid.Refresh();
                }
            }
            // The ventilation button shows nesting when the toggle is checked, and always in
            // ProductionManager mode.
            form.btnVentilationPart.ShowNesting = form.btnNestingQuantity.Checked || mode == ProjectManagerMode.ProductionManager;
        }
        #endregion
        /// <summary>
        /// Applique le filtre du tableau des projets
        /// </summary>
        private void ApplyProjectFilter()
        {
            if (form.bsProjectTable != null)
            {
                string filter = string.Empty;
                if (form.dgvProject.btnApplyFilter.Checked)
                {
                    filter = form.dgvProject.btnApplyFilter.Filter.Value;
                }
                // The status filter and the grid filter are joined with an empty separator. For
                // example, with the apply button unchecked the filter stays empty and only
                // projectStatusFilter remains. The status filter is also handed to the grid
                // separately.
                form.bsProjectTable.Filter = StringFunctions.JoinIgnoreNull("", new string[] { projectStatusFilter, filter });
                form.dgvProject.SetAdditionalFilter(projectStatusFilter);
            }
        }
        /// <summary>
        /// Applique le filtre du tableau des articles
        /// </summary>
        private void ApplyPartFilter()
        {
            if (form.bsPartViewTable != null)
            {
                string filter = string.Empty;
                if (form.dgvPart.btnApplyFilter.Checked)
                {
                    filter = form.dgvPart.btnApplyFilter.Filter.Value;
                }
                // An unchecked apply button passes an empty string, so the grid filter is replaced
                // rather than kept.
                form.dgvPart.SetFilterString(filter, null, true);
            }
        }
        #endregion
    }
}
