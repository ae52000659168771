/*
 * Sets up the project and drawing context menus of FormGestionAffaireManager's form each time they
 * open, and tidies them when they close. For each entry, the open handler asks IsItemEnabled and
 * Checker and writes the answers into Enabled or Visible. It then adjusts captions, icons and sub
 * menus from currentProject, currentDrawing, mode, Param and the modules present. The status sub
 * menu is filled on open through showBtnStatusProject or showBtnStatusDrawing and emptied by the
 * matching close handler.
 */
using System;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// This handler sets up the project menu each time it opens. IsItemEnabled drives the Enabled state
        /// and dhm the Visible state, except where a line uses one for the other.
        /// </summary>
        private void ProjectActionsPopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The edit entry gets its state first, and its caption is chosen only when it is
            // enabled, so a disabled entry keeps whatever caption it had from an earlier opening.
            Form.btnEditerProject.Enabled = IsItemEnabled(Form.btnEditerProject);
            if (Form.btnEditerProject.Enabled)
            {
                // When currentProject is null, the second caption is used, the same as for an
                // unlocked project.
                if (currentProject != null && currentProject.ArcLocked)
                    Form.btnEditerProject.Text = Traduction.TradWord(global::aps.aicm(162831));
                else
                    Form.btnEditerProject.Text = Traduction.TradWord(global::aps.aicm(162838));
            }
            // The unlock entry is shown or hidden rather than greyed out, using the IsItemEnabled
            // answer as its Visible state.
            Form.btnUnlockProject.Visible = IsItemEnabled(Form.btnUnlockProject);
            Form.btnCopierProject.Enabled = IsItemEnabled(Form.btnCopierProject);
            Form.btnProjectTools.Enabled = IsItemEnabled(Form.btnProjectTools);
            Form.btnProjectStatus.Enabled = IsItemEnabled(Form.btnProjectStatus);
            Form.btnCreationRevision.Enabled = IsItemEnabled(Form.btnCreationRevision);
            // From here most entries take Visible from Checker, while a few also get Enabled from
            // IsItemEnabled, so such an entry can be shown but greyed out.
            Form.btnCheckProject.Visible = Checker(Form.btnCheckProject);
            Form.btnProjectVentilationError.Visible = Checker(Form.btnProjectVentilationError);
            Form.btnProjectTekla.Visible = Checker(Form.btnProjectTekla);
            Form.btnProjectRefresh3D.Visible = Checker(Form.btnProjectRefresh3D);
            Form.btnProjectRefresh3D.Enabled = IsItemEnabled(Form.btnProjectRefresh3D);
            Form.btnProjectDraw.Visible = Checker(Form.btnProjectDraw);
            Form.btnProjectDraw.Enabled = IsItemEnabled(Form.btnProjectDraw);
            Form.btnProjectTransmittals.Visible = Checker(Form.btnProjectTransmittals);
            Form.btnProjectArcM.Visible = Checker(Form.btnProjectArcM);
            // Production takes its Enabled state from Checker instead of IsItemEnabled, and its
            // Visible state is not set by this handler.
            Form.btnProjectProduction.Enabled = Checker(Form.btnProjectProduction);
            // In modes other than ProductionManager this starts false. The subcontracting block below
            // hides the entry when the parameter is off.
            Form.btnProjectSubcontracting.Visible = mode == ProjectManagerMode.ProductionManager && Checker(Form.btnProjectSubcontracting);
            Form.btnProjectShipping.Visible = Checker(Form.btnProjectShipping);
            // Outside ProductionManager mode the && short-circuits, so Checker is not called and
            // Enabled and Visible both come out false; in that mode Visible is true and Enabled
            // follows Checker.
            Form.btnProjectAnalysis.Enabled = mode == ProjectManagerMode.ProductionManager && Checker(Form.btnProjectAnalysis);
            Form.btnProjectAnalysis.Visible = mode == ProjectManagerMode.ProductionManager;
            // Recompute-progress visibility depends on mode alone, with no Checker call.
            Form.btnRecomputeProjectProgress.Visible = mode == ProjectManagerMode.ProductionManager;
            Form.btnProjectContourAnalysis.Enabled = IsItemEnabled(Form.btnProjectContourAnalysis);
            Form.btnProjectGoToContract.Enabled = IsItemEnabled(Form.btnProjectGoToContract);
            // GoToContract needs both checks to be usable: IsItemEnabled for Enabled and Checker
            // for Visible.
            Form.btnProjectGoToContract.Visible = Checker(Form.btnProjectGoToContract);
            Form.btnBuildPartGuidProject.Visible = Checker(Form.btnBuildPartGuidProject);
            Form.btnProjectCheckTubes.Visible = Checker(Form.btnProjectCheckTubes);
            Form.btnProjectCheckAngles.Visible = Checker(Form.btnProjectCheckAngles);
            Form.btnProjectProcessTooling.Visible = Checker(Form.btnProjectProcessTooling);
            Form.btnProjectAffectToolings.Visible = Checker(Form.btnProjectAffectToolings);
            Form.btnProjectAddMark.Visible = Checker(Form.btnProjectAddMark);
            Form.btnProjectDeleteMark.Visible = Checker(Form.btnProjectDeleteMark);
            Form.btnProjectAddScribing.Visible = Checker(Form.btnProjectAddScribing);
            Form.btnProjectDeleteScribing.Visible = Checker(Form.btnProjectDeleteScribing);
            Form.btnProjectDrilling.Visible = Checker(Form.btnProjectDrilling);
            Form.btnProjectChamfer.Visible = Checker(Form.btnProjectChamfer);
            Form.btnProjectCutting.Visible = Checker(Form.btnProjectCutting);
            Form.btnProjectMacro.Visible = Checker(Form.btnProjectMacro);
            Form.btnProjectConvertToScribing.Visible = Checker(Form.btnProjectConvertToScribing);
            Form.btnProjectAddScribingToEdge.Visible = Checker(Form.btnProjectAddScribingToEdge);
            Form.btnProjectAddWeldingSymbols.Visible = Checker(Form.btnProjectAddWeldingSymbols);
            Form.btnProjectDeleteWeldingSymbols.Visible = Checker(Form.btnProjectDeleteWeldingSymbols);
            Form.btnProjectAddErectionMark.Visible = Checker(Form.btnProjectAddErectionMark);
            Form.btnProjectDeleteErectionMark.Visible = Checker(Form.btnProjectDeleteErectionMark);
            Form.btnProjectProbingAssign.Visible = Checker(Form.btnProjectProbingAssign);
            Form.btnProductInProject.Visible = Checker(Form.btnProductInProject);
            // VisibleSubItems is read after all the visibility lines above, so any of those
            // entries that sit under the tools item are counted with their new state. With zero
            // visible children, the tools item is hidden.
            Form.btnProjectTools.Visible = Form.btnProjectTools.VisibleSubItems > 0;
            // The status sub menu is built only for an enabled entry; a disabled one is left with
            // whatever the close handler left, which is an empty list.
            if (Form.btnProjectStatus.Enabled)
                showBtnStatusProject();

            if (Form.btnProjectVentilationError.Visible)
            {
                // currentProject is not null-checked here, unlike lines 26 and 101. Visibility from dhm is
                // the only guard before PCE_ERR_IMP is read. A missing or unparsable value counts
                // as 0 and shows the check entry.
                if (currentProject.PCE_ERR_IMP.ToInt32(0) == 1)
                {
                    // A value of 1 swaps in the import-error caption and icon and turns
                    // ButtonEnable off, so the entry reports the error instead of offering the
                    // check.
                    Form.btnProjectVentilationError.Text = Traduction.TradWord(global::aps.aicm(162845));
                    Form.btnProjectVentilationError.Icon = Jalvavel.Forms.Plm.Properties.Resources.Error_Import;
                    Form.btnProjectVentilationError.ButtonEnable = false;
                }
                else
                {
                    // Any other value, for example 0 or 2, restores the check caption and icon and
                    // turns ButtonEnable back on, undoing an error state set by an earlier
                    // opening.
                    Form.btnProjectVentilationError.Text = Traduction.TradWord(global::aps.aicm(162921));
                    Form.btnProjectVentilationError.Icon = Jalvavel.Forms.Plm.Properties.Resources.Check_Error;
                    Form.btnProjectVentilationError.ButtonEnable = true;
                }
                // Column 0's title is copied from Text after either branch, so the column shows
                // the caption just chosen.
                Form.btnProjectVentilationError.Columns[0].Titre = Form.btnProjectVentilationError.Text;
            }
            // With subcontracting on, the entry keeps the production-mode and dhm check set above.
            // With it off, the entry is hidden.
            if (!Param.SubContracting)
                Form.btnProjectSubcontracting.Visible = false;
            // Shipping's Enabled state is decided only when the ShippingManagement module is
            // present; without it, this handler leaves Enabled as it was.
            if (ModuleManager.Manager.HaveModule(Features.ShippingManagement))
            {
                if (currentProject != null)
                {
                    if (currentProject.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Project || currentProject.COM_STD.ToEnumType<ProjectTypeStd>() == ProjectTypeStd.Supervision)
                    {
                        Form.btnProjectShipping.Enabled = true;
                        // Nothing else follows in the handler, so this return only skips the
                        // disable below.
                        return;
                    }
                }
                Form.btnProjectShipping.Enabled = false;
            }
        }

        /// <summary>
        /// Clearing SubItems on close leaves the status entry empty until the next opening calls
        /// showBtnStatusProject again, if the entry is enabled.
        /// </summary>
        private void ProjectActionsPopupClose(object sender, EventArgs e)
        {
            Form.btnProjectStatus.SubItems.Clear();
        }

        /// <summary>
        /// This handler sets up the drawing menu each time it opens, in the same way as the project
        /// menu but keyed on the current drawing currentDrawing.
        /// </summary>
        private void DrawingActionsPopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The drawing menu follows the same order as the project menu: edit state and caption
            // first, then the per-entry checks, then tools, status and error entries.
            Form.btnEditerDrawing.Enabled = IsItemEnabled(Form.btnEditerDrawing);
            if (Form.btnEditerDrawing.Enabled)
            {
                // The caption here also depends on currentProject.ArcLocked rather than on
                // currentDrawing, with the same fallback to the second caption when currentProject
                // is null.
                if (currentProject != null && currentProject.ArcLocked)
                    Form.btnEditerDrawing.Text = Traduction.TradWord(global::aps.aicm(162309));
                else
                    Form.btnEditerDrawing.Text = Traduction.TradWord(global::aps.aicm(162229));
            }
            Form.btnUnlockDrawing.Visible = IsItemEnabled(Form.btnUnlockDrawing);
            Form.btnCopierDrawing.Enabled = IsItemEnabled(Form.btnCopierDrawing);
            Form.btnCheckDrawing.Visible = Checker(Form.btnCheckDrawing);
            Form.btnDrawingVentilationError.Visible = Checker(Form.btnDrawingVentilationError);
            Form.btnDrawingTekla.Visible = Checker(Form.btnDrawingTekla);
            Form.btnDrawingTeklaFilter.Visible = Checker(Form.btnDrawingTeklaFilter);
            Form.btnDrawingRefresh3D.Visible = Checker(Form.btnDrawingRefresh3D);
            Form.btnDrawingDraw.Visible = Checker(Form.btnDrawingDraw);
            // As in the project menu, Production's Enabled state comes from Checker, and its
            // visibility is not touched.
            Form.btnDrawingProduction.Enabled = Checker(Form.btnDrawingProduction);
            // Refresh3D and Draw get Visible from Checker above and Enabled here, so both checks
            // must pass for a usable entry.
            Form.btnDrawingRefresh3D.Enabled = IsItemEnabled(Form.btnDrawingRefresh3D);
            Form.btnDrawingDraw.Enabled = IsItemEnabled(Form.btnDrawingDraw);
            Form.btnDrawingTools.Enabled = IsItemEnabled(Form.btnDrawingTools);
            Form.btnDrawingStatus.Enabled = IsItemEnabled(Form.btnDrawingStatus);
            Form.btnDrawingContourAnalysis.Enabled = IsItemEnabled(Form.btnDrawingContourAnalysis);
            // Drawing analysis follows the same mode rule as project analysis: it is hidden and
            // disabled outside ProductionManager, and in that mode it is enabled by Checker.
            Form.btnDrawingAnalysis.Enabled = mode == ProjectManagerMode.ProductionManager && Checker(Form.btnDrawingAnalysis);
            Form.btnDrawingAnalysis.Visible = mode == ProjectManagerMode.ProductionManager;
            Form.btnBuildPartGuidDrawing.Visible = Checker(Form.btnBuildPartGuidDrawing);
            Form.btnDrawingCheckTubes.Visible = Checker(Form.btnDrawingCheckTubes);
            Form.btnDrawingCheckAngles.Visible = Checker(Form.btnDrawingCheckAngles);
            Form.btnDrawingAddMark.Visible = Checker(Form.btnDrawingAddMark);
            Form.btnDrawingDeleteMark.Visible = Checker(Form.btnDrawingDeleteMark);
            Form.btnDrawingAddScribing.Visible = Checker(Form.btnDrawingAddScribing);
            Form.btnDrawingDeleteScribing.Visible = Checker(Form.btnDrawingDeleteScribing);
            Form.btnDrawingProcessTooling.Visible = Checker(Form.btnDrawingProcessTooling);
            Form.btnDrawingDrilling.Visible = Checker(Form.btnDrawingDrilling);
            Form.btnDrawingChamfer.Visible = Checker(Form.btnDrawingChamfer);
            Form.btnDrawingCutting.Visible = Checker(Form.btnDrawingCutting);
            Form.btnDrawingMacro.Visible = Checker(Form.btnDrawingMacro);
            Form.btnDrawingConvertToScribing.Visible = Checker(Form.btnDrawingConvertToScribing);
            Form.btnDrawingAddScribingToEdge.Visible = Checker(Form.btnDrawingAddScribingToEdge);
            Form.btnDrawingAddWeldingSymbols.Visible = Checker(Form.btnDrawingAddWeldingSymbols);
            Form.btnDrawingDeleteWeldingSymbols.Visible = Checker(Form.btnDrawingDeleteWeldingSymbols);
            Form.btnDrawingAddErectionMark.Visible = Checker(Form.btnDrawingAddErectionMark);
            Form.btnDrawingDeleteErectionMark.Visible = Checker(Form.btnDrawingDeleteErectionMark);
            Form.btnDrawingProbingAssign.Visible = Checker(Form.btnDrawingProbingAssign);
            Form.btnProductInDrawing.Visible = Checker(Form.btnProductInDrawing);
            // This must stay after the sub-entry visibility lines, because VisibleSubItems counts
            // their state at this moment.
            Form.btnDrawingTools.Visible = Form.btnDrawingTools.VisibleSubItems > 0;
            // The status list is filled only when the entry is enabled, and
            // DrawingActionsPopupClose empties it again.
            if (Form.btnDrawingStatus.Enabled)
                showBtnStatusDrawing();

            if (Form.btnDrawingVentilationError.Visible)
            {
                // currentDrawing is dereferenced without the null check used on line 188. A PCE_ERR_IMP of 1
                // marks an import error on the drawing. Any other value, including an unparsable
                // one read as 0, offers the check action.
                if (currentDrawing.PCE_ERR_IMP.ToInt32(0) == 1)
                {
                    // Where the project menu turns ButtonEnable off, the drawing menu instead
                    // hides the entry's Button when the value is 1.
                    Form.btnDrawingVentilationError.Text = Traduction.TradWord(global::aps.aicm(162236));
                    Form.btnDrawingVentilationError.Icon = Jalvavel.Forms.Plm.Properties.Resources.Error_Import;
                    Form.btnDrawingVentilationError.Button.Visible = false;
                }
                else
                {
                    // For any other value the Button is made visible again, reversing a hidden
                    // state left by an earlier opening.
                    Form.btnDrawingVentilationError.Text = Traduction.TradWord(global::aps.aicm(162191));
                    Form.btnDrawingVentilationError.Icon = Jalvavel.Forms.Plm.Properties.Resources.Check_Error;
                    Form.btnDrawingVentilationError.Button.Visible = true;
                }
                // Column 0's title is synced with whichever caption was just set.
                Form.btnDrawingVentilationError.Columns[0].Titre = Form.btnDrawingVentilationError.Text;
            }
            // The debug button is created or updated only when the user flag,
            // Variables.ProtectUserNameIsSelbeRel() and a non-null currentDrawing all hold.
            // Otherwise this handler does nothing with it and leaves any earlier button as it was.
            if (CurrentUser.IsUserSelbeRel)
            {
                if (Variables.ProtectUserNameIsSelbeRel())
                {
                    if (currentDrawing != null)
                    {
                        // The format string from aps.aicm receives the PLM connection's database
                        // name and the drawing's DWG_ID in three argument slots. The result is
                        // passed with the popup sender to
                        // SP_DataGridView.CreateOrUpdateDebugInfoButton.
                        var sHookText = string.Format(global::aps.aicm(162198), ConnexionManager.PlmMain.Connection.Database, currentDrawing.DWG_ID, currentDrawing.DWG_ID, currentDrawing.DWG_ID);
                        SP_DataGridView.CreateOrUpdateDebugInfoButton(sender, sHookText);
                    }
                }
            }
        }

        /// <summary>
        /// This is the drawing counterpart of ProjectActionsPopupClose.
        /// </summary>
        private void DrawingActionsPopupClose(object sender, EventArgs e)
        {
            // Emptying the status sub items on close means the next opening starts from an empty
            // list before showBtnStatusDrawing runs.
            Form.btnDrawingStatus.SubItems.Clear();
        }
    }
}
