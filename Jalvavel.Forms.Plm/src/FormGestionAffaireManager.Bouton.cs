/*
 * Handles the buttons that build or unfold plate sub-assemblies, build part identifiers and start
 * automatic processing. Each handler first checks the active tab, the level held in eInvoke, the
 * standard of the current project, the grid selection or the save state. Where needed it then
 * shows an options dialog and passes the work to a BackGroundWorkerForm or a FormProcess. The
 * sub-assembly handlers and the multi-part identifier branch share the mt field, and the
 * sub-assembly handlers also share nestingWorker. Each of them sets these just before starting its
 * worker and clears them in a finally block. Some handlers then reload the current level or call
 * the refresh button handler so the grids show the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ElnoRa;
using Jalvavel.Forms.Data;
using NormeLin;
using NormeLin.Plm;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using ElnoRa.Data;

using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.AutoProcessing;
using ValvoNia.UI;
using NormeLin.Plm.Part;
using NormeLin.Base.Project;
using Jalvavel.Processes.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.BuildPartGuid;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager
    {

        /// <summary>
        /// Builds plate sub-assemblies for the parts grid. It runs only when Checker accepts the
        /// button, pre-assembly is on in Param, the contract tab is shown, the form is at Affaire
        /// level and the current project's COM_STD converts to Detail. A null current project skips
        /// the whole action.
        /// </summary>
        private void btnSubAssemblyIpe_Click(object a, EventArgs b)
        {
            try
            {
                if (this.Checker(Form.btnSubAssemblyIpe))
                {

                    if (Param.bPreAssemblage && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
                    {
                        if (eInvoke == Level.Affaire)
                        {
                            if (currentProject != null && ObjectExtensions.ToEnumType<ProjectTypeStd>(currentProject.COM_STD) == ProjectTypeStd.Detail)
                            {


                                // The options dialog stays alive until the worker has been
                                // started, because its Options are passed as the worker argument.
                                // Any result other than OK leaves the parts untouched.
                                using (FormBeamBreakDownManager formBeamBreakDownManager = new FormBeamBreakDownManager())
                                {
                                    formBeamBreakDownManager.Load();
                                    if (formBeamBreakDownManager.ShowDialog() == DialogResult.OK)
                                    {

                                        try
                                        {

                                            // mt wraps dgvPart only for the run of this worker and
                                            // is set back to null in the finally below.
                                            mt = new MultiThreading(Form.dgvPart);

                                            nestingWorker = new BackGroundWorkerForm(false, false, false);
                                            nestingWorker.Text = "Traitement en cours...";
                                            nestingWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BuildPlateSubAssemblyDoWork);
                                            nestingWorker.WorkerReportsProgress = true;
                                            // Progress and cancellation are switched on before the
                                            // start, because RunWorkerAsync is the last call made
                                            // on the worker form.
                                            nestingWorker.WorkerSupportsCancellation = true;

                                            nestingWorker.RunWorkerAsync(formBeamBreakDownManager.Options);


                                        }
                                        finally
                                        {
                                            // The handler is removed and the worker form disposed
                                            // as soon as RunWorkerAsync returns or throws. nestingWorker is
                                            // set to null so a later click starts from a new form.
                                            if (nestingWorker != null)
                                            {
                                                nestingWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(BuildPlateSubAssemblyDoWork);
                                                nestingWorker.Dispose();
                                                nestingWorker = null;
                                            }

                                            mt = null;



                                            // The current row is read only after the worker form
                                            // has been released, so the value reflects the grid as
                                            // it stands after the build.
                                            if (Form.dgvPart.CurrentRow != null)
                                            {

                                                if (Form.dgvPart.CurrentRow.DataBoundItem is NormeLin.Plm.PartView.PartView_Row)
                                                {
                                                    // iDernierElementSelect keeps its earlier value when
                                                    // there is no current row, the row is not a
                                                    // PartView_Row, or the row belongs to a
                                                    // sub-assembly.
                                                    if (!((NormeLin.Plm.PartView.PartView_Row)Form.dgvPart.CurrentRow.DataBoundItem).RowIsPartOfSubAssembly)
                                                        iDernierElementSelect = Form.dgvPart.CurrentRow.Index;

                                                }

                                            }

                                        }

                                    }
                                }
                            }
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // An OperationCanceledException that reaches this catch ends the action without a
                // message. Every other exception, including one raised by the guards or the
                // dialog, is shown to the user.
                if (!(ex is System.OperationCanceledException))
                    ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Unfolds sub-assemblies under the same guards as btnSubAssemblyIpe_Click but shows no
        /// options dialog. The worker is started at once with no argument, and no grid selection is
        /// recorded afterwards.
        /// </summary>
        private void btnSubAssemblyUnfold_Click(object a, EventArgs b)
        {
            try
            {
                if (this.Checker(Form.btnSubAssemblyUnfold))
                {
                    if (Param.bPreAssemblage && Form.tabStripGeneral.SelectedTab == Form.ContratTabItem)
                    {
                        if (eInvoke == Level.Affaire)
                        {
                            if (this.currentProject != null && ObjectExtensions.ToEnumType<ProjectTypeStd>(this.currentProject.COM_STD) == ProjectTypeStd.Detail)
                            {
                                try
                                {

                                    // Like the build handler, this sets mt and nestingWorker
                                    // before the start and clears both in finally, so a later
                                    // click creates a new worker form.
                                    mt = new MultiThreading(Form.dgvPart);

                                    nestingWorker = new BackGroundWorkerForm(false, false, false);
                                    nestingWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(UnfoldSubAssemblyDoWork);
                                    nestingWorker.WorkerReportsProgress = true;
                                    nestingWorker.WorkerSupportsCancellation = true;

                                    nestingWorker.Text = "Dépliage sous ensemble...";

                                    nestingWorker.RunWorkerAsync();


                                }
                                finally
                                {
                                    if (nestingWorker != null)
                                    {
                                        nestingWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(UnfoldSubAssemblyDoWork);
                                        nestingWorker.Dispose();
                                        nestingWorker = null;
                                    }

                                    mt = null;
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                if (!(ex is System.OperationCanceledException))
                    ElnoRa.Data.MessageBox.Show(ex);
            }
        }



        /// <summary>
        /// Shared handler for the three BuildPartGuid buttons. The sender picks the level, the grid
        /// whose selection is read and the column that holds each row's id. The collected ids go to
        /// BuildPartGuidProcess once the options dialog is confirmed. This handler has no
        /// try/catch, so exceptions leave it unhandled here.
        /// </summary>
        private void btnBuildPartGuid_Click(object a, EventArgs b)
        {
            Level? enumLevel = null;
            SP_DataGridView sP_DataGridView = null;
            string text = null;
            // Casting to object makes each test a plain reference comparison with the button
            // instance.
            if (a == (object)Form.btnBuildPartGuidProject)
            {
                enumLevel = Level.Project;
                sP_DataGridView = Form.dgvProject;
                text = "Id projet";
            }
            else if (a == (object)Form.btnBuildPartGuidDrawing)
            {
                enumLevel = Level.Drawing;
                sP_DataGridView = Form.dgvDrawing;
                text = "Id nomenclature";
            }
            else if (a == (object)Form.btnBuildPartGuidAssembly)
            {
                enumLevel = Level.Assembly;
                sP_DataGridView = Form.dgvAssembly;
                text = "ASS_ID";
            }
            // For any other sender enumLevel stays null, so eInvoke == enumLevel is false whenever
            // eInvoke holds a value, and the && stops before the null grid is read. The action
            // also needs the form's current level to match the button's level.
            if (Form.tabStripGeneral.SelectedTab == Form.ContratTabItem && eInvoke == enumLevel && sP_DataGridView.SelectedRow.Count > 0)
            {
                HashSet<int> values = new HashSet<int>();
                // The HashSet drops duplicate ids. For example, selected rows with ids 12, 12 and
                // 7 give the set {12, 7}. Rows of any other bound type are skipped.
                for (int num = sP_DataGridView.SelectedRow.Count - 1; num >= 0; num--)
                {
                    // Generic rows are read through the column name held in text, while assembly
                    // view rows expose ASS_ID as a property.
                    if (sP_DataGridView.SelectedRow[num].DataBoundItem is NormeLin.Row)
                        values.Add(ObjectExtensions.ToInt32(((NormeLin.Row)sP_DataGridView.SelectedRow[num].DataBoundItem)[text]));
                    else if (sP_DataGridView.SelectedRow[num].DataBoundItem is NormeLin.Plm.AssemblyView.AssemblyView_Row)
                        values.Add(ObjectExtensions.ToInt32(((NormeLin.Plm.AssemblyView.AssemblyView_Row)sP_DataGridView.SelectedRow[num].DataBoundItem).ASS_ID));
                }
                // When no selected row had a supported type, the set is empty and neither the
                // dialog nor the reload happens.
                if (values.Count > 0)
                {
                    using (FormBuildPartGuidManager formBuildPartGuidManager = new FormBuildPartGuidManager())
                    {
                        formBuildPartGuidManager.Load();
                        if (formBuildPartGuidManager.ShowDialog() == DialogResult.OK)
                        {
                            BuildPartGuidProcessArgs obj = new BuildPartGuidProcessArgs(enumLevel.Value, values, formBuildPartGuidManager.Options);
                            using (FormProcess formProcess = new FormProcess(new BuildPartGuidProcess(), true, true, false, false))
                            {
                                formProcess.RunWorkerAsync(obj);
                            }
                        }
                    }
                    // At Assembly level the reload runs whenever ids were collected, even if the
                    // options dialog was cancelled. The Project and Drawing levels are not
                    // reloaded here.
                    if (enumLevel.Value == Level.Assembly)
                        this.ReloadCurrentLevel();
                }
            }
        }


        /// <summary>
        /// Runs the automatic processing chosen in FormAutoProcessingSelectionManager, but only
        /// when the save button is disabled. It then refreshes or reloads the view and calls
        /// LoadAdditionals and EnableTimer.
        /// </summary>
        private void tsBtnAutoProcess_Click(object a, EventArgs b)
        {
            try
            {
                if (Form.tsBtnSave.Enabled)
                {
                    ForceUserToSave();
                }
                // The save state is checked again after ForceUserToSave. If the save button is
                // still enabled, the handler ends without showing the selection dialog.
                if (!Form.tsBtnSave.Enabled)
                {
                    using (FormAutoProcessingSelectionManager formAutoProcessingSelectionManager = new FormAutoProcessingSelectionManager())
                    {
                        formAutoProcessingSelectionManager.Load();
                        if (formAutoProcessingSelectionManager.ShowDialog() == DialogResult.OK)
                        {
                            AutoProcessingProcessArgs obj = new AutoProcessingProcessArgs
                            {
                                Config = formAutoProcessingSelectionManager.AutoProcessingConfiguration,
                                PartActionContext = this
                            };
                            AutoProcessingProcess autoProcessingProcess = new AutoProcessingProcess(true);
                            // flag becomes true only when RunWorkerAsync returns without throwing.
                            // An exception leaves the using block through the finally and goes to
                            // the outer catch, so the refresh steps below are skipped.
                            bool flag = false;
                            using (FormProcess formProcess = new FormProcess(autoProcessingProcess, true, true, false, false))
                            {
                                // Binding is suspended only while RunWorkerAsync is running and is
                                // switched back on right after it returns or throws.
                                base.SuspendBindingNormeLinBase = true;
                                try
                                {
                                    formProcess.RunWorkerAsync(obj);
                                    flag = true;
                                }
                                finally
                                {
                                    base.SuspendBindingNormeLinBase = false;
                                }
                            }
                            // At Affaire level the whole screen is refreshed through the refresh
                            // button handler; at other levels ReloadCurrentLevel is called instead. The
                            // non-short-circuit & gives the same result here as && because both
                            // sides are plain booleans.
                            if (eInvoke == Level.Affaire & flag)
                                this.bar2ItemRefresh(Form.btnActualiser, new EventArgs());
                            else if (flag)
                                this.ReloadCurrentLevel();
                            // LoadAdditionals and EnableTimer are called after the refresh or
                            // reload, in that order.
                            if (flag)
                            {
                                this.LoadAdditionals();
                                this.EnableTimer();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the sub-assembly handlers, this catch shows every exception, cancellation
                // included.
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Builds part identifiers from the parts grid when the save button is disabled, at least
        /// one part is selected and the project is a Detail project. A single selection works on
        /// currentPartView, while a multiple selection runs SetNestingShapeDoWork in a background
        /// worker form. When Param.bQuantitePlan is set, any part returned by
        /// GetPartsWithDrawingQuantity stops the build with a warning. Otherwise either branch ends
        /// with the refresh button handler.
        /// </summary>
        private void btnBuildPartGuid_Click_1(object a, EventArgs b)
        {
            if (!Form.tsBtnSave.Enabled && Form.dgvPart.SelectedRow.Count > 0 && ObjectExtensions.ToEnumType<ProjectTypeStd>(currentProject.COM_STD) == ProjectTypeStd.Detail)
            {
                try
                {
                    // With one row selected, the part is taken from currentPartView rather than
                    // from the selected row itself.
                    if (Form.dgvPart.SelectedRow.Count == 1)
                    {
                        if (currentPartView != null)
                        {
                            // The single part's PCE_ID is checked through a one-element list, and
                            // any returned row blocks the build.
                            if (Param.bQuantitePlan && NormeLin.Plm.Part.Part_Factory.GetPartsWithDrawingQuantity(new List<int>
                            {
                                ObjectExtensions.ToInt32(currentPartView.PCE_ID)
                            }).Rows.Count > 0)
                            {
                                ElnoRa.MessageBox.Show(Traduction.TradWord("Quantité(s) de nomenclature manquante"), Traduction.TradWord(Form.Titre), SP_Message_Image.Warning, string.Format("{0} {1}\r\n\r\nVeuillez les ajouter avant de pouvoir construire l'identifiant.", Traduction.TradWord("La pièce"), currentPartView.PCE_NAM), MessageBoxButtons.OK);
                                // Returning here also skips the refresh at the end of the try
                                // block.
                                return;
                            }
                            // The identifier is built only when a current part exists. With a null
                            // currentPartView nothing is built, but the refresh at the end still runs.
                            currentPartView.GetPartRow().BuildGuid();
                        }
                    }
                    else
                    {
                        // Without bQuantitePlan the multi-part build starts with no quantity
                        // check.
                        if (Param.bQuantitePlan)
                        {
                            List<int> list = new List<int>();
                            // Each selected row's bound item is read as a PartView_Row to collect
                            // its PCE_ID for a single GetPartsWithDrawingQuantity call.
                            for (int num = Form.dgvPart.SelectedRow.Count - 1; num >= 0; num--)
                            {
                                NormeLin.Plm.PartView.PartView_Row partView_Row = Form.dgvPart.SelectedRow[num].DataBoundItem as NormeLin.Plm.PartView.PartView_Row;
                                list.Add(ObjectExtensions.ToInt32(partView_Row.PCE_ID));
                            }
                            if (list != null && list.Count > 0)
                            {
                                DataTable partsWithDrawingQuantity = NormeLin.Plm.Part.Part_Factory.GetPartsWithDrawingQuantity(list);
                                if (partsWithDrawingQuantity.Rows.Count > 0)
                                {
                                    // Only the first returned part is named in the warning. For
                                    // example, with three returned rows the user sees only the
                                    // PCE_NAM of Rows[0], trimmed.
                                    ElnoRa.MessageBox.Show(Traduction.TradWord("Quantité(s) de nomenclature manquante"), Traduction.TradWord(Form.Titre), SP_Message_Image.Warning, string.Concat(Traduction.TradWord("La pièce"), " \"", partsWithDrawingQuantity.Rows[0]["PCE_NAM"].ToString().Trim(), "\" est référencé sur plusieurs nomenclatures.\r\nVeuillez les ajouter avant de pouvoir construire l'identifiant."), MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                        // mt is set only for this multi-part worker, and the single-part branch
                        // never uses it.
                        mt = new MultiThreading(Form.dgvPart);
                        // This worker form is a local disposed by its using block, so finally only
                        // has to detach the handler and clear mt.
                        using (BackGroundWorkerForm backGroundWorkerForm = new BackGroundWorkerForm(false, false, false))
                        {
                            backGroundWorkerForm.Text = "Construction des identifiants pièces...";
                            backGroundWorkerForm.WorkerReportsProgress = true;
                            backGroundWorkerForm.WorkerSupportsCancellation = true;
                            backGroundWorkerForm.DoWork += new System.ComponentModel.DoWorkEventHandler(SetNestingShapeDoWork);
                            try
                            {
                                backGroundWorkerForm.RunWorkerAsync();
                            }
                            finally
                            {
                                backGroundWorkerForm.DoWork -= new System.ComponentModel.DoWorkEventHandler(SetNestingShapeDoWork);
                                mt = null;
                            }
                        }
                    }
                    // The whole screen is refreshed through the refresh button handler after
                    // either branch, unless a warning returned earlier.
                    this.bar2ItemRefresh(Form.btnActualiser, new EventArgs());
                }
                catch (Exception ex)
                {
                    // Errors from the quantity checks, the identifier build or the refresh are
                    // shown to the user, and cancellation is not filtered out here.
                    ElnoRa.Data.MessageBox.Show(ex);
                }
            }
        }
    }
}
