/*
 * Event handlers for the project management form that start archiving and long assembly or project
 * operations. Most handlers follow one sequence: push the user to save if the save button is
 * enabled, and go on only once it is disabled. They then set SuspendBindingNormeLinBase, run an
 * action object through a FormProcess dialog, and clear the flag afterwards. The action objects
 * receive this manager as their IAssemblyActionContext, and some handlers reload the items
 * afterwards. Every handler shows any exception through ElnoRa.Data.MessageBox instead of letting
 * it escape the UI event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Enums;
using NormeLin.Base.Project;
using NormeLin.Plm.Archiving;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.ProjectManager.AssemblyAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.ProgressMonitor;
using static ValvoNia.Base.Traduction;
using ProgressBarLevel = NormeLin.Base.Enums.ProgressBarLevel;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {

		#region Event handlers

        /// <summary>
        /// Archives the current project, but only at project level, for a saved project (ID above
        /// zero) that is not archive-locked; any other case returns silently without a message.
        /// </summary>
        private void OnbtnArchiving(object sender, EventArgs e)
        {
            if (currentLevel == Level.Project)
            {
                if (projectElement.ID > 0)
                {
                    if (currentProject.ArcLocked == false)
                    {
                        ProjectArchiveDependencyTree dept = new ProjectArchiveDependencyTree(projectElement.ID);
                        ArchErrorList bradavanMsg = new ArchErrorList();
                        // Fills bradavanMsg with the reasons found by the dependency check. The report
                        // shows these reasons whether or not the project can be archived.
                        bool archivable = dept.CanMoveToArchive(bradavanMsg);
                        string msg = "";
                        // The report dialog gets one of two message pairs, so the user sees the
                        // same dialog whether the check passed or failed.
                        if (archivable)
                            msg = TradWord("ProjetArchivable") + Environment.NewLine + TradWord("DéplacerProjetArchive");
                        else
                            msg = TradWord("ProjetNonArchivable") + Environment.NewLine + TradWord("ProjetNonArchivableDetail");
                        // The archivable flag goes to the report form along with the collected
                        // reasons; the project is moved only when that dialog returns OK.
                        using (FormArchivableReportManager manager = new FormArchivableReportManager(msg, bradavanMsg.ToString(), archivable))
                        {
                            manager.Load();
                            if (manager.ShowDialog() == DialogResult.OK)
							{
								dept.MoveToArchive(currentProject);
								// After a successful move, the project button icon is replaced
								// with the 22x22 archive icon so the form shows the new state
								// without a reload.
								base.Form.btnProject.Icon = new Icon(Jalvavel.Forms.Plm.Properties.Resource.Archivage_archive, 22, 22);
							}
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Starts the supply list calculation on a BackGroundWorkerForm with progress reporting
        /// off; the work itself happens in OnCalculateListShipPackDoWork, which must be attached
        /// before RunWorkerAsync is called.
        /// </summary>
        private void OnCalculateListShipPack(object sender, EventArgs e)
        {
            try
            {
                BackGroundWorkerForm frm = new BackGroundWorkerForm(false, false, false) { WorkerReportsProgress = false, Text = "départ_calculRavitaillement" };
                frm.DoWork += OnCalculateListShipPackDoWork;
                frm.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Supprime le marquage sur tout les trains des assemblages selectionnés.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnbtnRemoveScribingCommon(object sender, EventArgs e)
        {
            try
            {
                // The second check below is separate on purpose: if the button is still enabled
                // after ForceUserToSave, unsaved changes remain and the action is skipped.
                if (base.Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }

                if (base.Form.tsBtnSave.Enabled == false)
                {
                    // Binding stays suspended while the process runs and is restored before
                    // ReloadAllItems refreshes the grids.
                    base.SuspendBindingNormeLinBase = true;
                    // Suppression du marquage de tous les trains dans les assemblages sélectionnés
                    using (FormProcess process = new FormProcess(new Jalvavel.Processes.Plm.AssemblyAction.Actions.RemoveScribingAssemblyAction(this), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    base.SuspendBindingNormeLinBase = false;

                    ReloadAllItems();
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Marque tous les trains des assemblages selectionnés.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnbtnAddScribingCommon(object sender, EventArgs e)
        {
            try
            {
                // Same save gate as the other handlers: scribing runs only when no unsaved changes
                // remain.
                if (base.Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }
                if (base.Form.tsBtnSave.Enabled == false)
                {
                    // The options dialog is built for the current company; its ScribingOptions go
                    // into the action only if the user confirms with OK.
                    using (FormScribingOptionsManager formManager = new FormScribingOptionsManager(CurrentCompany.ID))
                    {
                        formManager.Load();
                        if (formManager.ShowDialog() == DialogResult.OK)
                        {
                            base.SuspendBindingNormeLinBase = true;

                            Jalvavel.Processes.Plm.AssemblyAction.Actions.AddScribingAssemblyAction act = new Jalvavel.Processes.Plm.AssemblyAction.Actions.AddScribingAssemblyAction(this, formManager.ScribingOptions);
                            // Attached before the process starts so the action can ask what to do
                            // with multiple assemblies during the run; it is detached with an
                            // equal delegate afterwards, which removes it because C# compares
                            // delegates by target and method.
                            act.MultiAssemblyChecking += new AssemblyActionBase.MultiAssemblyCheckEventHandler(ActionAssembly_MultiAssemblyChecking);
                            using (FormProcess process = new FormProcess(act, false, true, false, false))
                            {
                                // The process result is cast to AssemblyActionResult and
                                // null-checked; the warning appears only when the result asks for
                                // it and lists at least one assembly that was not updated.
                                AssemblyActionResult assemblyActionResult = (AssemblyActionResult)process.RunWorkerAsync();
                                if (assemblyActionResult != null && assemblyActionResult.DisplayNotUpdatedAssembly && assemblyActionResult.NotUpdatedAssemblies.Count > 0)
                                {
                                    string messageNotUpdatedAssembliesDetails;
                                    string messageNotUpdatedAssemblies;
                                    (messageNotUpdatedAssemblies, messageNotUpdatedAssembliesDetails) = assemblyActionResult.GetMessage();
                                    ElnoRa.MessageBox.Show(TradWord("ScribeAssemblyFullfilled"), TradWord("Warning"), SP_Message_Image.Warning, messageNotUpdatedAssemblies, messageNotUpdatedAssembliesDetails);
                                }
                            }
                            act.MultiAssemblyChecking -= new AssemblyActionBase.MultiAssemblyCheckEventHandler(ActionAssembly_MultiAssemblyChecking);

                            base.SuspendBindingNormeLinBase = false;
                        }
                        // Items reload even when the options dialog was cancelled, because this
                        // call is inside the using block but outside the OK branch.
                        ReloadAllItems();
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Handles the action's report of multiple assemblies. With no entries it does nothing.
        /// With a saved answer it copies that answer into Ignore. Otherwise it builds a detail text
        /// and shows it through the form.
        /// </summary>
        private void ActionAssembly_MultiAssemblyChecking(object sender, AssemblyActionBase.MultiAssemblyCheckEventArgs e)
        {
			int num = 0;
			// A state object carries the event args and the detail text to
			// ShowMultiAssemblyDetails, which is invoked later without parameters.
			MultiAssemblyCheckState state = new MultiAssemblyCheckState();
			state.e = e;

			if (state.e.MultiAssemblies == null || state.e.MultiAssemblies.Count <= 0)
			{
				return;
			}


			// Without a saved answer the user has to be shown the details; with one, the last line
			// applies it directly and no dialog appears.
			if (!state.e.SaveAnswer)
			{
				state.details = TradWord("AssemblagesMultiplesDetectes") + System.Environment.NewLine;
				// num starts at -1 and counts non-empty lists so a blank line goes between groups.
				// With three non-empty keys, num becomes 0, 1, 2, and since Count - 1 is 2, blank
				// lines follow only the first two groups.
				num = -1;
				foreach (string item in state.e.MultiAssemblies.Keys)
				{
					List<Tuple<string, string, int>> list = state.e.MultiAssemblies[item];
					if (list != null && list.Count > 0)
					{
						num++;
						state.details = state.details + TradWord("Norme") + ": " + item + System.Environment.NewLine;
						foreach (Tuple<string, string, int> item2 in state.e.MultiAssemblies[item])
						{
							// Each entry is written as its first item with trailing spaces
							// removed, followed by its third item.
							state.details = state.details + TradWord("Assemblage") + ": " + item2.Item1.TrimEnd() + " (" + item2.Item3.ToString() + System.Environment.NewLine;
						}
						if (num < state.e.MultiAssemblies.Count - 1)
						{
							state.details += System.Environment.NewLine;
						}
					}
				}
				// The detail dialog goes through MultiThreading.InvokeMethod with the form rather
				// than being shown directly from this handler.
				MultiThreading.InvokeMethod(base.Form, new MethodInvoker(state.ShowMultiAssemblyDetails));
				return;
			}
			state.e.Ignore = state.e.Answer;
		}

        /// <summary>
        /// Removes welding symbols from the selected assemblies through the same save gate and
        /// binding suspension; unlike the scribing handlers, it does not call ReloadAllItems
        /// afterwards.
        /// </summary>
        private void OnRemoveWeldingSymbols(object sender, EventArgs e)
        {
            try
            {
                if (base.Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }
                if (base.Form.tsBtnSave.Enabled == false)
                {
                    base.SuspendBindingNormeLinBase = true;

                    using (FormProcess process = new FormProcess(new Jalvavel.Processes.Plm.AssemblyAction.Actions.RemoveWeldingSymbolsAssemblyAction(this), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }

                    base.SuspendBindingNormeLinBase = false;

                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Réalise la mise à jour des dimmensions sur les assemblages sélectionnés
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUpdateDimensionsAssembly(object sender, EventArgs e)
        {
            try
            {
                if (base.Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }
                if (base.Form.tsBtnSave.Enabled == false)
                {
                    base.SuspendBindingNormeLinBase = true;
                    // The action gets null as its second argument here; no dimension options are
                    // collected from the user before the update.
                    using (FormProcess process = new FormProcess(new Jalvavel.Processes.Plm.AssemblyAction.Actions.UpdateDimensionsAssemblyAction(this, null), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    base.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Recalculates production progress at project level for the projects selected in the
        /// project grid, then pushes the selection to the progress monitor.
        /// </summary>
        private void OncmdCalcProdProgress(object sender, EventArgs e)
        {
            try
            {
                if (base.Form.tsBtnSave.Enabled == true)
                {
                    base.ForceUserToSave();
                }
                if (base.Form.tsBtnSave.Enabled == false)
                {
                    List<Project_Row> _selectedProject = new List<Project_Row>();

                    List<int> projectIdlist = new List<int>();
                    // Selected rows whose bound item is not a Project_Row are skipped. The ID list
                    // and row list therefore grow together and stay the same length.
                    for (int i = 0; i < base.Form.dgvProject.SelectedRow.Count; i++)
                    {
                        Project_Row pr = (base.Form.dgvProject.SelectedRow[i].DataBoundItem as Project_Row);
                        if (pr != null)
                        {
                            // COM_ID is converted with ToInt32(0), and the resulting IDs become
                            // the calculator's BradavanId list.
                            projectIdlist.Add(pr.COM_ID.ToInt32(0));
                            _selectedProject.Add(pr);
                        }
                    }

                    base.SuspendBindingNormeLinBase = true;

                    CalcProdProgress calculator = new CalcProdProgress(ProgressBarLevel.Project, null)
                    {
                        BradavanId = projectIdlist
                    };
                    using (FormProcess process = new FormProcess(calculator, false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }

                    // The progress monitor is optional; when none is open, the calculation still
                    // runs but nothing is refreshed on screen.
                    if(progressMonitor != null)
                        progressMonitor.SetProgress(_selectedProject, false);

                    base.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }
	}

}
