/*
 * Refreshes the items of several grid context menus each time one of their popups is about to
 * open, so enabled state, visibility and labels follow the current selection, project and mode
 * rather than a state fixed once. The part-grid handler does most of the work. It asks
 * IsItemEnabled for most items' Enabled flag and Checker for most Visible flags, mixes in
 * ProjectManagerMode and the debug variables, then adjusts the majoration controls and the probing
 * item from values read at that moment. The assembly and phase handlers apply the same pattern to
 * fewer items. The handlers read the shared currentProject and mode fields and write only to
 * controls reached through the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using ValueType = ElnoRa.ValueType;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Represent a react form manager.
    /// </summary>
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Active the contextual menu for the art grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPartPopup_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Enabled is computed first because the label below is only rewritten for an enabled
            // item; a disabled item keeps whatever text it last had.
            this.Form.btnEditerPart.Enabled = this.IsItemEnabled(this.Form.btnEditerPart);

            // When currentProject is non-null and ArcLocked is true, the item gets the "Consulter
            // la pièce" text, otherwise "Editer la pièce", both passed through
            // Traduction.TradWord; a null currentProject falls to the second text.
            if (this.Form.btnEditerPart.Enabled)
                this.Form.btnEditerPart.Text = Traduction.TradWord(currentProject != null && currentProject.ArcLocked ? "Consulter la pièce" : "Editer la pièce");

            this.Form.btnCopierPart.Enabled = this.IsItemEnabled(this.Form.btnCopierPart);
            this.Form.btnPartTools.Enabled = this.IsItemEnabled(this.Form.btnPartTools);
            this.Form.btnVentilationPart.Enabled = this.IsItemEnabled(this.Form.btnVentilationPart);
            this.Form.btnPartRefresh3D.Enabled = this.IsItemEnabled(this.Form.btnPartRefresh3D);
            this.Form.btnPartDraw.Enabled = this.IsItemEnabled(this.Form.btnPartDraw);
            this.Form.btnVentilationProduct.Enabled = this.IsItemEnabled(this.Form.btnVentilationProduct);
            // FromArchive is copied from ArcMoved only when the item ended up enabled and a
            // project is loaded; otherwise this handler leaves FromArchive untouched.
            if (this.Form.btnVentilationPart.Enabled && currentProject != null)
                this.Form.btnVentilationPart.FromArchive = currentProject.ArcMoved;

            this.Form.btnMasterPart.Enabled = this.IsItemEnabled(this.Form.btnMasterPart);

            this.Form.btnBarInTwo.Enabled = this.IsItemEnabled(this.Form.btnBarInTwo);
            this.Form.btnCutToLength.Enabled = this.IsItemEnabled(this.Form.btnCutToLength);
            this.Form.btnPartDeleteInput.Enabled = this.IsItemEnabled(this.Form.btnPartDeleteInput);
            this.Form.btnPartDrafterDessin.Enabled = this.IsItemEnabled(this.Form.btnPartDrafterDessin);
            this.Form.btnPartDrafterLeadCut.Enabled = this.IsItemEnabled(this.Form.btnPartDrafterLeadCut);
            // The two export items are shown only when both IsModeDebug and IsModeDebugTech are
            // true, but their Enabled flag is still computed on its own, so a hidden item can be
            // enabled.
            this.Form.btnPartExportCam3D.Visible = Variables.IsModeDebug && Variables.IsModeDebugTech;
            this.Form.btnPartExportCam3D.Enabled = this.IsItemEnabled(this.Form.btnPartExportCam3D);
            this.Form.btnPartCam3DCopy.Visible = this.Checker(this.form.btnPartCam3DCopy);
            this.Form.btnPartCam3DCopy.Enabled = this.IsItemEnabled(this.Form.btnPartCam3DCopy);
            this.Form.btnPartExportDDX.Visible = Variables.IsModeDebug && Variables.IsModeDebugTech;
            this.Form.btnPartExportDDX.Enabled = this.IsItemEnabled(this.Form.btnPartExportDDX);
            this.Form.btnPartContourAnalysis.Enabled = this.IsItemEnabled(this.Form.btnPartContourAnalysis);
            // This item uses the mode and Checker for Enabled instead of IsItemEnabled; its
            // Visible flag, set further down, depends on the mode alone.
            this.Form.btnPartAnalysis.Enabled = mode == ProjectManagerMode.ProductionManager && this.Checker(this.Form.btnPartAnalysis);
            this.Form.btnAddProductInPart.Visible = this.Checker(this.Form.btnAddProductInPart);
            this.Form.btnAddProductInPart.Enabled = this.IsItemEnabled(this.Form.btnAddProductInPart);

            this.Form.btnPartTeklaFilter.Visible = this.Checker(this.Form.btnPartTeklaFilter);

            // The majoration label and editor both take visibility from Checker on diMajoration
            // and their enabled state from IsItemEnabled on diMajoration, so the pair follows the
            // same source item.
            this.Form.cciMajoration.Visible = this.Checker(this.Form.diMajoration);
            this.Form.lblCmMaj.Visible = this.Checker(this.Form.diMajoration);
            this.Form.lblCmMaj.Enabled = this.IsItemEnabled(this.Form.diMajoration);
            this.Form.btnPartRefresh3D.Visible = this.Checker(this.Form.btnPartRefresh3D);
            this.Form.btnPartDraw.Visible = this.Checker(this.Form.btnPartDraw);
            this.Form.btnPartTekla.Visible = this.Checker(this.Form.btnPartTekla);
            // These two items use Checker for Enabled rather than IsItemEnabled, and their Visible
            // flag is not set here.
            this.Form.btnPartProduction.Enabled = this.Checker(this.Form.btnPartProduction);
            this.Form.btnProductionPartDetails.Enabled = this.Checker(this.Form.btnProductionPartDetails);
            this.Form.cciMajoration.Enabled = this.IsItemEnabled(this.Form.diMajoration);
            this.Form.btnPartProcessTooling.Visible = this.Checker(this.Form.btnPartProcessTooling);
            this.Form.btnPartAddMark.Visible = this.Checker(this.Form.btnPartAddMark);
            this.Form.btnRenamePartForAssembly.Visible = this.Checker(this.Form.btnRenamePartForAssembly);
            this.Form.btnPartCheckAngles.Visible = this.Checker(this.Form.btnPartCheckAngles);
            this.Form.btnDeleteSubAssemblyComponents.Visible = this.Checker(this.Form.btnDeleteSubAssemblyComponents);
            this.Form.btnSubAssemblyIpe.Visible = this.Checker(this.Form.btnSubAssemblyIpe);
            this.Form.btnPartCutting.Visible = this.Checker(this.Form.btnPartCutting);
            this.Form.btnPartMacro.Visible = this.Checker(this.Form.btnPartMacro);
            this.Form.btnPartStartSimulation.Visible = this.Checker(this.Form.btnPartStartSimulation);
            this.Form.btnPartCreatePRS.Enabled = this.IsItemEnabled(this.Form.btnPartCreatePRS);
            this.Form.btnPartCreatePRS.Visible = this.Checker(this.Form.btnPartCreatePRS);
            this.Form.btnPartEditPRS.Enabled = this.IsItemEnabled(this.Form.btnPartEditPRS);
            this.Form.btnPartEditPRS.Visible = this.Checker(this.Form.btnPartEditPRS);
            this.Form.btnPartTransform.Enabled = this.IsItemEnabled(this.Form.btnPartTransform);
            this.Form.btnPartTransform.Visible = this.Checker(this.Form.btnPartTransform);
            this.Form.btnPartFlip.Visible = this.Checker(this.Form.btnPartFlip);
            this.Form.btnPartFlipX.Visible = this.Checker(this.Form.btnPartFlipX);
            this.Form.btnPartFlipY.Visible = this.Checker(this.Form.btnPartFlipY);
            this.Form.btnPartFlipZ.Visible = this.Checker(this.Form.btnPartFlipZ);
            this.Form.btnPartRotate90.Visible = this.Checker(this.Form.btnPartRotate90);
            this.Form.btnPartRotate180.Visible = this.Checker(this.Form.btnPartRotate180);
            this.Form.btnPartRotate270.Visible = this.Checker(this.Form.btnPartRotate270);
            this.Form.btnPartConvertToScribing.Visible = this.Checker(this.Form.btnPartConvertToScribing);
            this.Form.btnPartAddScribingToEdge.Visible = this.Checker(this.Form.btnPartAddScribingToEdge);
            this.Form.btnPartReverseAngle.Visible = this.Checker(this.Form.btnPartReverseAngle);
            this.Form.btnBarInTwo.Visible = this.Checker(this.Form.btnBarInTwo);
            this.Form.btnPartDeleteMark.Visible = this.Checker(this.Form.btnPartDeleteMark);
            this.Form.btnPartDrilling.Visible = this.Checker(this.Form.btnPartDrilling);
            this.Form.btnPartChamfer.Visible = this.Checker(this.Form.btnPartChamfer);
            this.Form.btnPartCheckTubes.Visible = this.Checker(this.Form.btnPartCheckTubes);
            this.Form.btnPartProbingAssign.Visible = this.Checker(this.Form.btnPartProbingAssign);
            this.Form.btnPartAffectToolingsByShortcode.Visible = this.Checker(this.Form.btnPartAffectToolingsByShortcode);
            this.Form.btnConvertDoubleCuts.Visible = this.Checker(this.Form.btnConvertDoubleCuts);
            this.Form.btnSubAssemblyUnfold.Visible = this.Checker(this.Form.btnSubAssemblyUnfold);
            this.Form.btnSubAssemblySplit.Visible = this.Checker(this.Form.btnSubAssemblySplit);
            this.Form.btnStretchPart.Visible = this.Checker(this.Form.btnStretchPart);
            this.Form.btnCheckPart.Visible = this.Checker(this.Form.btnCheckPart);
            this.Form.btnFixPart.Visible = this.Checker(this.Form.btnFixPart);
            this.Form.btnValidatePart.Visible = this.Checker(this.Form.btnValidatePart);
            this.Form.btnConvertDoubleCutsToCopingMacro.Visible = this.Checker(this.Form.btnConvertDoubleCutsToCopingMacro);
            this.Form.btnConvertDoubleCutsToSawMacro.Visible = this.Checker(this.Form.btnConvertDoubleCutsToSawMacro);
            this.Form.btnDeletePartGuid.Visible = this.Checker(this.Form.btnDeletePartGuid);
            this.Form.btnFlatStdConvert.Visible = this.Checker(this.Form.btnFlatStdConvert);
            this.Form.btnPlateConvert.Visible = this.Checker(this.Form.btnPlateConvert);
            this.Form.btnPartPRS.Enabled = this.IsItemEnabled(this.Form.btnPartPRS);
            this.Form.btnPartPRS.Visible = this.Checker(this.Form.btnPartPRS);
            this.Form.btnPartAnalysis.Visible = mode == ProjectManagerMode.ProductionManager;
            this.Form.btnRotationPossibilities.Visible = this.Checker(this.Form.btnRotationPossibilities);
            this.Form.btnPlateOffcutConvert.Visible = this.Checker(this.Form.btnPlateOffcutConvert);
            this.Form.btnAngleConvert.Visible = this.Checker(this.Form.btnAngleConvert);
            this.Form.btnShortenPart.Visible = this.Checker(this.Form.btnShortenPart);
            this.Form.btnBuildPartGuid.Visible = this.Checker(this.Form.btnBuildPartGuid);
            this.Form.btnBuildPartGuid.Enabled = this.IsItemEnabled(this.Form.btnBuildPartGuid);
            // Evaluated after the Visible assignments above, so VisibleSubItems is read once they
            // are done; the tools entry is hidden when that count is zero.
            this.Form.btnPartTools.Visible = this.Form.btnPartTools.VisibleSubItems > 0;

            // The majoration block runs only when the Enabled and Visible flags set above are both
            // true, so isCheckMaj is not called for a hidden or disabled editor.
            if (this.Form.cciMajoration.Enabled && this.Form.cciMajoration.Visible)
            {
                // The int result picks the outcome: 1 or more writes o into diMajoration, exactly
                // 0 hides the label and editor for this opening, and a negative result leaves both
                // the value and the visibility as set above.
                int checkMaj = this.isCheckMaj(out object o);
                if (checkMaj >= 1)
                    this.Form.diMajoration.ValueObject = o;

                if (checkMaj == 0)
                {
                    this.Form.lblCmMaj.Visible = false;
                    this.Form.cciMajoration.Visible = false;
                }
            }


            // Only selected rows whose DataBoundItem is a PartView_Row are collected; rows bound
            // to any other type or to null are dropped by the as-cast and the null check.
            var parts = new List<PartView_Row>();
            foreach (DataGridViewRow a in this.Form.dgvPart.SelectedRow)
            {
                var partVRow = a.DataBoundItem as PartView_Row;

                if (partVRow != null)
                    parts.Add(partVRow);
            }

            // Probing assignment is disabled when at least one selected part has IsComplex; with
            // no usable selection Any returns false and the item is enabled. Only its Visible flag
            // was set earlier, so this is its sole Enabled assignment.
            if (parts.Any(partVRow => partVRow.IsComplex))
            {
                this.Form.btnPartProbingAssign.Enabled = false;
            }
            else
            {
                this.Form.btnPartProbingAssign.Enabled = true;
            }

            // The shipping item needs ShowShipping, HaveShippingLicence and IsItemEnabled
            // together; because && short-circuits, IsItemEnabled is not called when either flag is
            // false.
            this.Form.btnVentilationShippingPart.Enabled = this.Form.btnVentilationShippingPart.ShowShipping && this.Form.btnVentilationShippingPart.HaveShippingLicence
                && this.IsItemEnabled(this.Form.btnVentilationShippingPart);
        }

        /// <summary>
        /// Active the contextual menu for the product grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAssemblyPopup_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The same rule as in the part popup, evaluated again here so the product-grid menu
            // reflects the state at its own opening.
            this.Form.btnVentilationProduct.Enabled = this.IsItemEnabled(this.Form.btnVentilationProduct);
        }

        private void btnEditerPhaseContract_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Each phase popup refreshes its edit item through IsItemEnabled when it opens.
            this.Form.btnEditerPhaseContract.Enabled = this.IsItemEnabled(this.Form.btnEditerPhaseContract);
            // The analysis entry is visible only in ProductionManager mode; unlike the job popup,
            // its Enabled state is not set here.
            this.Form.btnPhaseContractAnalysis.Visible = this.mode == ProjectManagerMode.ProductionManager;
        }

        private void btnEditerPhaseProject_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            this.Form.btnEditerPhaseProject.Enabled = this.IsItemEnabled(this.Form.btnEditerPhaseProject);
            // Same mode rule as the contract popup, for the project-level analysis entry.
            this.Form.btnPhaseProjectAnalysis.Visible = this.mode == ProjectManagerMode.ProductionManager;
        }

        private void btnEditerPhasePhase_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            this.Form.btnEditerPhasePhase.Enabled = this.IsItemEnabled(this.Form.btnEditerPhasePhase);
            // Same mode rule again, for the phase-level analysis entry.
            this.Form.btnPhasePhaseAnalysis.Visible = this.mode == ProjectManagerMode.ProductionManager;
        }
        private void btnEditerPhaseJob_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            this.Form.btnEditerPhaseJob.Enabled = this.IsItemEnabled(this.Form.btnEditerPhaseJob);
            // Visible follows the mode while Enabled, set two lines below, comes from
            // IsItemEnabled, so outside ProductionManager mode the entry can be enabled but
            // hidden.
            this.Form.btnPhaseJobAnalysis.Visible = this.mode == ProjectManagerMode.ProductionManager;
            this.Form.btnStatusPhaseJob.Enabled = this.IsItemEnabled(this.Form.btnStatusPhaseJob);
            this.Form.btnPhaseJobAnalysis.Enabled = this.IsItemEnabled(this.Form.btnPhaseJobAnalysis);

            // updateButtonJobStatus runs only after the status item was found enabled, so a
            // disabled status item is not refreshed.
            if (this.Form.btnStatusPhaseJob.Enabled)
                this.updateButtonJobStatus();
        }

        private void btnEditerPhaseJobDet_BeforePopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Only the edit item is refreshed for this popup; no other item of this menu is
            // changed here.
            this.Form.btnEditerPhaseJobDet.Enabled = this.IsItemEnabled(this.Form.btnEditerPhaseJobDet);
        }
    }
}
