/*
 * Event handlers for the affair management form. The background-worker body walks the selected
 * assembly rows from last to first, validates those flagged as needing a check, and reports rising
 * progress; the completion handler warns when the result holds failures. The two cutting buttons
 * make the user save first, then run an add or remove action through a FormProcess. The preview
 * toggles each write a graphic option to LocalSettings, then reload the preview options and
 * refresh the fast-preview viewport only when BReps display is off and the current manager type
 * matches.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Traductions;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Logic;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.PartAction.Actions._3DCuttingAction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Traduction = ValvoNia.Base.Traduction;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        #region Evenement(s)
        /// <summary>
        /// Lancer l'étude structure
        /// </summary>
        private void ValidateAssembliesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts at 0, so a first computed progress of 0 is not reported; only changes in the
            // percentage are reported.
            Int32 lastProgress = 0;
            // Runs from the last selected row down to index 0, so progress rises as i falls; with
            // no selected rows nothing runs.
            for (int i = base.Form.dgvAssembly.SelectedRow.Count - 1; i >= 0; i--)
            {
                // Once cancellation is pending, each remaining iteration does no work and reports
                // nothing, but the loop still counts down to 0.
                if (!((BackgroundWorker)(BackGroundWorkerForm)sender).CancellationPending)
                {
                    // A new instance is made for each row, so the Row and state set below belong
                    // to this iteration only.
                    var context = new dl();
                    // The as-cast gives null for rows not bound to an AssemblyView_Row; those are
                    // skipped but still count toward progress.
                    context.Row = base.Form.dgvAssembly.SelectedRow[i].DataBoundItem as AssemblyView_Row;
                    // ASS_CHK falls back to NotChecked when it can't be converted; only rows in
                    // the AssemblyCheckNeeded state are validated.
                    if (context.Row != null && context.Row.ASS_CHK.ToEnumType<PartCheckState>(PartCheckState.NotChecked) == PartCheckState.AssemblyCheckNeeded)
                    {
                        // Validation runs on the worker thread, using the row's ASS_ID converted
                        // to Int32.
                        context.state = Assembly_Factory.ValidateAssembly(context.Row.ASS_ID.ToInt32());
                        // state must be set before this call, since the method passed to
                        // InvokeMethod belongs to the same context instance.
                        this.multiThreading.InvokeMethod(new MethodInvoker(context.dvy));
                    }
                    // Example with 4 selected rows: i=3 gives 100-75=25, i=2 gives 50, i=1 gives
                    // 75, and i=0 gives 100. Math.Round rounds halves to even, so with 8 rows i=1
                    // gives 12.5, which rounds to 12, for a progress of 88.
                    Int32 progress = 100 - (Int32)Math.Round(((Double)i / (Double)base.Form.dgvAssembly.SelectedRow.Count) * 100d);
                    // With many rows, neighbouring indexes often round to the same percentage;
                    // only a new value is sent to ReportProgress.
                    if (progress != lastProgress)
                    {
                        lastProgress = progress;
                        ((BackgroundWorker)(BackGroundWorkerForm)sender).ReportProgress(lastProgress);
                    }
                }
            }
        }
        /// <summary>
        /// lancée une fois cmd etude de structure terminé
        /// </summary>
        private void StructureStudy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The warning appears only for a Dictionary<Int32, Int32> result with at least one
            // entry; a null result, a result of another type or an empty dictionary shows nothing.
            if (e.Result is Dictionary<Int32, Int32> failures && failures.Count > 0)
            {
                // Both the message and the caption go through Traduction.TradWord.
                ElnoRa.MessageBox.Show(Traduction.TradWord("Certaines mises à jour n'ont pas pu être effectuées, Merci de resauvegarder l'affaire."), Traduction.TradWord("Affaire à sauvegarder"));
            }
        }
        /// <summary>
        /// Retirer les découpes
        /// </summary>
        private void btn3DCuttingRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // ForceUserToSave is called only while the save button is enabled.
                if (base.Form.tsBtnSave.Enabled)
                {
                    base.ForceUserToSave();
                }
                // The button's state is read again after the save prompt; if it is still enabled,
                // the action does not run.
                if (!base.Form.tsBtnSave.Enabled)
                {
                    // SuspendBindingNormeLinBase is set before the process is built and cleared
                    // after the using block ends.
                    base.SuspendBindingNormeLinBase = true;
                    // The form itself is passed as the action's context, as this class implements
                    // IPartActionContext; the FormProcess is disposed when the using block exits.
                    using (BackGroundWorkerForm process = new FormProcess(new Remove3DCuttingPartAction(this), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    base.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while saving or starting the process is shown in a message
                // box and not rethrown.
                ElnoRa.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Ajoute les découpes
        /// </summary>
        private void btn3DCuttingAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the remove handler: prompt to save if needed, check the save
                // button again, and run only if it is now disabled.
                if (base.Form.tsBtnSave.Enabled)
                {
                    base.ForceUserToSave();
                }
                if (!base.Form.tsBtnSave.Enabled)
                {
                    base.SuspendBindingNormeLinBase = true;
                    // The add action receives this form as its context, like the remove action.
                    using (BackGroundWorkerForm process = new FormProcess(new Add3DCutingPartAction(this), false, true, false, false))
                    {
                        process.RunWorkerAsync();
                    }
                    base.SuspendBindingNormeLinBase = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown.
                ElnoRa.MessageBox.Show(ex);
            }
        }
        /// <summary>
        /// Afficher / Cacher Structure
        /// </summary>
        private void btnShowArbre_Click(object sender, EventArgs e) => this.ShowAttributePanel(!base.Form.btnShowArbre.Checked);
        /// <summary>
        /// Afficher / Cacher Règle choix
        /// </summary>
        private void btnShowSelection_Click(object sender, EventArgs e) => this.ShowEdition(!base.Form.btnShowSelection.Checked);
        /// <summary>
        /// Afficher / Cacher Aperçu
        /// </summary>
        private void btnShowPreview_Click(object sender, EventArgs e) => this.dew(base.Form.btnShowPreview.Checked);
        /// <summary>
        /// Passer l'aperçu des montage en mode partiel
        /// </summary>
        private void btnPreviewAssembliesPartialView_Click(object sender, EventArgs e)
        {
            // The setting is stored before the guard below, so it is kept even when no preview is
            // open or BReps display is on.
            LocalSettings.GraphicOptions.AssemblyPreviewUsePartialView = base.Form.btnPreviewAssembliesPartialView.Checked;
            // All preview handlers share this guard: nothing is refreshed when
            // Param.Display3DUseBReps is set, when there is no preview, or when it has no current
            // manager.
            if (!Param.Display3DUseBReps && this.preview != null && this.preview.GetCurrentManager() != null)
            {
                // Reloads the "Preview" options so the value just written to LocalSettings reaches
                // the preview.
                this.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
                // Only the assembly preview is affected; for any other manager type the options
                // are reloaded but no viewport is changed.
                if (this.preview.GetCurrentManager().ManagerType != ManagerType.AssemblyPreview)
                {
                    return;
                }
                // The fast assembly viewport must be selected before the activated viewport is
                // read below.
                this.preview.SelectViewport(this.preview.GetViewport(ViewportType.SinglePartAssemblyFastPreview));
                var viewport = this.preview.GetCurrentManager().GetActivatedViewport();
                if (viewport != null && viewport.DisplayType == DisplayType.ViewportFacade)
                {
                    // For a facade viewport the partial-view change goes through EnableTimer
                    // instead of an immediate refresh.
                    this.EnableTimer();
                }
            }
        }
        /// <summary>
        /// Passer l'aperçu des montage en mode scène
        /// </summary>
        private void btnPreviewAssembliesModelOriented_Click(object sender, EventArgs e)
        {
            // Written to LocalSettings before the guard, as in the partial-view handler.
            LocalSettings.GraphicOptions.AssemblyPreviewModelOriented = base.Form.btnPreviewAssembliesModelOriented.Checked;
            if (!Param.Display3DUseBReps && this.preview != null && this.preview.GetCurrentManager() != null)
            {
                this.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
                if (this.preview.GetCurrentManager().ManagerType != ManagerType.AssemblyPreview)
                {
                    return;
                }
                this.preview.SelectViewport(this.preview.GetViewport(ViewportType.SinglePartAssemblyFastPreview));
                var viewport = this.preview.GetCurrentManager().GetActivatedViewport();
                if (viewport != null && viewport.DisplayType == DisplayType.ViewportFacade)
                {
                    // Unlike the partial-view toggle, the model-oriented change refreshes the
                    // current viewport immediately.
                    this.preview.RefreshCurrentViewport(true, true);
                }
            }
        }
        /// <summary>
        /// Afficher les soudures des montage
        /// </summary>
        private void btnPreviewAssembliesShowWelds_Click(object sender, EventArgs e)
        {
            // Stored before the guard, so the weld setting is kept even when no preview is shown.
            LocalSettings.GraphicOptions.AssemblyPreviewShowWelds = base.Form.btnPreviewAssembliesShowWelds.Checked;
            if (!Param.Display3DUseBReps && this.preview != null && this.preview.GetCurrentManager() != null)
            {
                this.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
                if (this.preview.GetCurrentManager().ManagerType != ManagerType.AssemblyPreview)
                {
                    return;
                }
                this.preview.SelectViewport(this.preview.GetViewport(ViewportType.SinglePartAssemblyFastPreview));
                var viewport = this.preview.GetCurrentManager().GetActivatedViewport();
                if (viewport != null && viewport.DisplayType == DisplayType.ViewportFacade)
                {
                    // To show or hide welds, the assembly's graphics are rebuilt and given to the
                    // preview; when there is no assembly row, the preview keeps its graphics.
                    Assembly_Row row = this.currentAssemblyView.GetAssemblyRow();
                    if (row != null)
                    {
                        // UpdateGraphics runs before the Graphics property is read, so the preview
                        // gets the rebuilt graphics.
                        row.GetManager().UpdateGraphics(true);
                        this.preview.Graphics = row.GetManager().Graphics;
                    }
                }
            }
        }
        /// <summary>
        /// Passer l'aperçu des pièces en mode partiel
        /// </summary>
        private void btnPreviewPartsPartialView_Click(object sender, EventArgs e)
        {
            // The part version of the partial-view toggle: it checks for ManagerType.Part and uses
            // the SinglePartFastPreview viewport.
            LocalSettings.GraphicOptions.PartPreviewUsePartialView = base.Form.btnPreviewPartsPartialView.Checked;
            if (!Param.Display3DUseBReps && this.preview != null && this.preview.GetCurrentManager() != null)
            {
                this.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
                // For assembly or other managers the options are reloaded but the part viewport is
                // not touched.
                if (this.preview.GetCurrentManager().ManagerType != ManagerType.Part)
                {
                    return;
                }
                this.preview.SelectViewport(this.preview.GetViewport(ViewportType.SinglePartFastPreview));
                var viewport = this.preview.GetCurrentManager().GetActivatedViewport();
                if (viewport != null && viewport.DisplayType == DisplayType.ViewportFacade)
                {
                    // As for assemblies, a facade viewport picks up the change through
                    // EnableTimer.
                    this.EnableTimer();
                }
            }
        }
        /// <summary>
        /// Afficher les pièces déformés
        /// </summary>
        private void btnPreviewPartsShowDeformed_Click(object sender, EventArgs e)
        {
            // This option sits under Viewport3D in the "Preview" graphic options, not directly on
            // GraphicOptions like the assembly toggles.
            LocalSettings.GraphicOptions.GetGraphicOptions("Preview", true, true).Viewport3D.ShowDeformedSolids = base.Form.btnPreviewPartsShowDeformed.Checked;
            if (!Param.Display3DUseBReps && this.preview != null && this.preview.GetCurrentManager() != null)
            {
                this.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
                if (this.preview.GetCurrentManager().ManagerType != ManagerType.Part)
                {
                    return;
                }
                this.preview.SelectViewport(this.preview.GetViewport(ViewportType.SinglePartFastPreview));
                var viewport = this.preview.GetCurrentManager().GetActivatedViewport();
                if (viewport != null && viewport.DisplayType == DisplayType.ViewportFacade)
                {
                    // The current button state is applied straight to the preview instead of
                    // waiting for the timer.
                    this.preview.SetModelingDeformed(base.Form.btnPreviewPartsShowDeformed.Checked);
                }
            }
        }
        /// <summary>
        /// Afficher les pièces usiné
        /// </summary>
        private void btnPreviewPartsShowMachined_Click(object sender, EventArgs e)
        {
            // Stored under the same Viewport3D options as the deformed-solids flag.
            LocalSettings.GraphicOptions.GetGraphicOptions("Preview", true, true).Viewport3D.ShowMachinedSolids = base.Form.btnPreviewPartsShowMachined.Checked;
            if (!Param.Display3DUseBReps && this.preview != null && this.preview.GetCurrentManager() != null)
            {
                this.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
                if (this.preview.GetCurrentManager().ManagerType != ManagerType.Part)
                {
                    return;
                }
                this.preview.SelectViewport(this.preview.GetViewport(ViewportType.SinglePartFastPreview));
                var viewport = this.preview.GetCurrentManager().GetActivatedViewport();
                if (viewport != null && viewport.DisplayType == DisplayType.ViewportFacade)
                {
                    // Applied directly to a facade viewport; for any other display type only the
                    // stored option changes.
                    this.preview.SetModelingMachined(base.Form.btnPreviewPartsShowMachined.Checked);
                }
            }
        }
        #endregion
    }
}
