/*
 * Button handlers on the project screen open related screens and drive the model link for the
 * selected project or drawings. The three navigation handlers log the click and call
 * ForceUserToSave when the save button is enabled. They go on only once that button is disabled:
 * two hand a Function descriptor to SendRibbonDroitManager and one calls Select at contract level.
 * The three model-link click handlers fill the duplicateWorker and multiThreading fields, start
 * the worker, then clear them, and the matching DoWork methods read duplicateWorker to check for
 * cancellation. Each DoWork gets a link from GetTeklaLinkManager, passes it the name from
 * currentProject.COM_SRC, and calls Show only when the link call returns true.
 */
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Blueprint;
using Jalvavel.Forms.Plm.Tekla.TeklaLink;
using System;
using System.ComponentModel;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using NormeLin.Base.Project;
using NormeLin.Base.Contract;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Opens FormTransmittalBuilderManager for the current project, behind the same save gate
        /// as the other two navigation handlers.
        /// </summary>
        private void btnTransmittalBuilder_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.btnTransmittalBuilder);

            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    base.ForceUserToSave();
                }
                // This re-reads the save button after ForceUserToSave instead of using an else. If
                // the button is still enabled after that call, the click ends here without opening
                // anything.
                if (!base.Form.tsBtnSave.Enabled)
                {
                    var function = new Function();

                    function.TypeFunction = typeof(FormTransmittalBuilderManager);


                    // Creation is allowed but modification and deletion are not.
                    // btnProjectTransmittals_Click, by contrast, sets all three to true.
                    function.bCreation = true;
                    function.bModification = false;
                    function.bDelete = false;
                    // projectElement goes in the third slot and the first two are left null.
                    // btnProjectTransmittals_Click passes it as the only element.
                    function.Parameter = new object[] { null, null, projectElement };
                    // DisableDeleteNextInput is called on the value that SendRibbonDroitManager
                    // returns, after the function has been handed over.
                    base.SendRibbonDroitManager(function).DisableDeleteNextInput();
                }
            }
            catch (Exception ex)
            {
                // Any exception from saving or from opening the screen is shown in a message box
                // and is not rethrown.
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Opens FormTransmittalManagementManager for the current project with creation,
        /// modification and deletion all allowed.
        /// </summary>
        private void btnProjectTransmittals_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.btnProjectTransmittals);
            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    base.ForceUserToSave();
                }
                if (!base.Form.tsBtnSave.Enabled)
                {
                    var function = new Function();
                    function.TypeFunction = typeof(FormTransmittalManagementManager);
                    function.bCreation = true;
                    function.bModification = true;
                    function.bDelete = true;
                    function.Parameter = new object[] { projectElement };
                    base.SendRibbonDroitManager(function).DisableDeleteNextInput();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Moves the screen to the contract level. It uses a known contractElement first and
        /// otherwise looks up the project's contract.
        /// </summary>
        private void btnProjectGoToContract_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(base.Form.btnProjectGoToContract);

            try
            {
                if (base.Form.tsBtnSave.Enabled)
                {
                    base.ForceUserToSave();
                }
                if (!base.Form.tsBtnSave.Enabled)
                {
                    // An ID of -1 counts as unset here, the same as null. When contractElement is already
                    // known, the screen jumps straight to it.
                    if (contractElement != null && contractElement.ID != -1)
                    {
                        // In both branches, the four lower-level slots get fresh empty Elements
                        // and the last argument is false.
                        Select(ValvoNia.Base.Enums.Level.Contract, contractElement, new Element(), new Element(), new Element(), new Element(), false);
                    }

                    else if (projectElement != null && projectElement.ID != -1)
                    {
                        // Only the first contract linked to the project is used, and currentContract is
                        // overwritten on each click.
                        currentContract = Contract_Factory.GetByComId(projectElement.ID).GetFirst();

                        // contractElement is rebuilt from that contract's name and ID with a null project
                        // GUID, so the jump targets the contract level.
                        contractElement.Set(currentContract.CNT_NAM.ToString(), ProjectGuid.Null, currentContract.CNT_ID.ToInt32());
                        Select(ValvoNia.Base.Enums.Level.Contract, contractElement, new Element(), new Element(), new Element(), new Element(), false);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Starts a worker that selects the current project in the model link. The guard needs a
        /// current project and at least one selected row in dgvProject; otherwise the click does
        /// nothing.
        /// </summary>
        private void btnProjectTeklaSelect_Click(object sender, EventArgs e)
        {
            if (projectElement != null && base.Form.dgvProject.SelectedRow.Count > 0)
            {
                // The wait cursor covers only the time until RunWorkerAsync returns, and it is
                // cleared at the end of this method.
                base.Form.UseWaitCursor = true;
                duplicateWorker = new BackGroundWorkerForm(false, false, false);
                duplicateWorker.WorkerReportsProgress = true;
                duplicateWorker.WorkerSupportsCancellation = true;
                duplicateWorker.Text = Cbm.Escape("1t1o0ouomjbb0iq;1722;");
                // The structural-model work runs in TeklaProjectSelect_DoWork on the worker, so the UI thread does not
                // block while the link opens.
                duplicateWorker.DoWork += TeklaProjectSelect_DoWork;
                // duplicateWorker is held in a field rather than a local because the DoWork
                // handler reads it for progress and cancellation.
                multiThreading = new MultiThreading(base.Form.dgvProject);
                duplicateWorker.RunWorkerAsync();
                duplicateWorker.Dispose();
                duplicateWorker = null;
                multiThreading = null;
                base.Form.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Runs on the worker. Cancellation is checked before the link is fetched, after it is
        /// fetched, before the name is read and before the link call, so a cancel skips whatever
        /// calls remain.
        /// </summary>
        private void TeklaProjectSelect_DoWork(object sender, DoWorkEventArgs e)
        {
            TeklaLinkManager teklaLink = null;
            try
            {
                duplicateWorker.ReportProgress(-1);
                // Short-circuit order means GetTeklaLinkManager is called only when no cancel is
                // pending. A null link ends the work with no message.
                if (!duplicateWorker.CancellationPending && (teklaLink = GetTeklaLinkManager()) != null && !duplicateWorker.CancellationPending)
                {
                    string projectName = null;
                    if (!duplicateWorker.CancellationPending)
                    {
                        // The project's COM_SRC value is the name handed to the link. A null
                        // currentProject throws here and is reported by the catch.
                        projectName = currentProject.COM_SRC.ToString();
                    }
                    else
                    {
                        return;
                    }

                    if (!duplicateWorker.CancellationPending)
                    {
                        // Show is called only when SelectProjectByName returns true. A false
                        // result ends the work without calling Show.
                        if (teklaLink.SelectProjectByName(projectName))
                        {
                            teklaLink.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown from the worker thread through MessageBox.Show; e.Result and
                // e.Cancel are never set.
                MessageBox.Show(ex);
            }
        }

        private void btnProjectTeklaFilter_Click(object sender, EventArgs e)
        {
            // Same guard as btnProjectTeklaSelect_Click: a current project and at least one selected project row are
            // required.
            if (projectElement != null && base.Form.dgvProject.SelectedRow.Count > 0)
            {
                // The worker setup matches btnProjectTeklaSelect_Click and differs only in the
                // text assigned and the DoWork handler attached.
                base.Form.UseWaitCursor = true;
                duplicateWorker = new BackGroundWorkerForm(false, false, false);
                duplicateWorker.WorkerReportsProgress = true;
                duplicateWorker.WorkerSupportsCancellation = true;
                duplicateWorker.Text = Cbm.Escape("1t1o0ouomjbb0iq;1725;");
                duplicateWorker.DoWork += TeklaProjectFilter_DoWork;
                multiThreading = new MultiThreading(base.Form.dgvProject);
                duplicateWorker.RunWorkerAsync();
                duplicateWorker.Dispose();
                duplicateWorker = null;
                multiThreading = null;
                base.Form.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Mirrors TeklaProjectSelect_DoWork step for step, but asks the link to filter the model
        /// by the project name instead of selecting the project.
        /// </summary>
        private void TeklaProjectFilter_DoWork(object sender, DoWorkEventArgs e)
        {
            TeklaLinkManager teklaLink = null;
            try
            {
                duplicateWorker.ReportProgress(-1);
                if (!duplicateWorker.CancellationPending && (teklaLink = GetTeklaLinkManager()) != null && !duplicateWorker.CancellationPending)
                {
                    string projectName = null;
                    if (!duplicateWorker.CancellationPending)
                    {
                        projectName = currentProject.COM_SRC.ToString();
                    }
                    else
                    {
                        return;
                    }

                    if (!duplicateWorker.CancellationPending)
                    {
                        // Show follows only a true result from FilterModelByName.
                        if (teklaLink.FilterModelByName(projectName))
                        {
                            teklaLink.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Uses the same worker pattern as the project handlers, but both the guard and the
        /// MultiThreading wrapper use dgvDrawing, so at least one drawing row must be selected.
        /// </summary>
        private void btnDrawingTeklaSelect_Click(object sender, EventArgs e)
        {
            if (projectElement != null && base.Form.dgvDrawing.SelectedRow.Count > 0)
            {
                base.Form.UseWaitCursor = true;
                duplicateWorker = new BackGroundWorkerForm(false, false, false);
                duplicateWorker.WorkerReportsProgress = true;
                duplicateWorker.WorkerSupportsCancellation = true;
                duplicateWorker.Text = Cbm.Escape("1t1o0ouomjbb0iq;1721;");
                duplicateWorker.DoWork += TeklaDrawingSelect_DoWork;
                multiThreading = new MultiThreading(base.Form.dgvDrawing);
                duplicateWorker.RunWorkerAsync();
                duplicateWorker.Dispose();
                duplicateWorker = null;
                multiThreading = null;
                base.Form.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Collects the names of the selected drawing rows and asks the link to select phases for
        /// them within the current project.
        /// </summary>
        private void TeklaDrawingSelect_DoWork(object sender, DoWorkEventArgs e)
        {
            TeklaLinkManager teklaLink = null;
            try
            {
                duplicateWorker.ReportProgress(-1);
                // Unlike TeklaProjectSelect_DoWork and TeklaProjectFilter_DoWork, there is no second cancellation check right after dbq. The
                // check before the loop covers it.
                if (!duplicateWorker.CancellationPending && (teklaLink = GetTeklaLinkManager()) != null)
                {
                    int i;
                    NormeLin.Plm.Drawing.Drawing_Row drawing;

                    // COM_SRC is read before the cancellation check, so a null currentProject throws and is
                    // reported below.
                    string projectName = currentProject.COM_SRC.ToString();
                    string[] drawingNames = null;

                    if (!duplicateWorker.CancellationPending)
                    {
                        // The array has one slot per selected row, filled in SelectedRow order.
                        // For example, two selected rows give a two-element array with the first
                        // selected row's DWG_NAM at index 0.
                        drawingNames = new string[base.Form.dgvDrawing.SelectedRow.Count];

                        for (i = 0; i < base.Form.dgvDrawing.SelectedRow.Count; i++)
                        {
                            // Each row's DataBoundItem must be a Drawing_Row. Any other bound item
                            // throws on the cast, and the whole call ends in the catch before the
                            // link is called.
                            drawing = (NormeLin.Plm.Drawing.Drawing_Row)base.Form.dgvDrawing.SelectedRow[i].DataBoundItem;
                            drawingNames[i] = ((NormeLin.Plm.Drawing.Drawing_Base_Row)drawing).DWG_NAM.ToString();
                        }
                    }
                    else
                    {
                        return;
                    }

                    if (!duplicateWorker.CancellationPending)
                    {
                        // The project name and the full drawing-name array go to the link in one
                        // call, and Show runs only if that call returns true.
                        if (teklaLink.SelectPhasesByNumber(projectName, drawingNames))
                        {
                            teklaLink.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported the same way as in the other DoWork handlers, and nothing is
                // passed back through e.
                MessageBox.Show(ex);
            }
        }
    }
}
