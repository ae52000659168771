/*
 * Decides whether one of the form's buttons or menu items should be enabled, by matching the item
 * by reference against the form's known buttons and evaluating a rule for that button. The rules
 * combine selection state from the contract, project, drawing, assembly and part elements, the
 * docking flag, whether the save button is enabled, grid rights (bCreation or bModification), lock
 * flags, the current level and global parameters. The method also writes the drawingWithoutName
 * field for drawing and assembly buttons. Any exception, including the one thrown for an
 * unrecognised item, is shown in a message box and the method returns false.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : Jalvavel.Forms.Data.FormStandardManager<FormGestionAffaire>,
        Jalvavel.Processes.Plm.PartAction.IPartActionContext,
        Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        /// <summary>
        /// Returns the enabled state for item from the first branch whose button matches it. Each
        /// branch is a chain of &amp;&amp; tests evaluated left to right, so the null checks placed
        /// earlier in a chain guard the member reads that follow them.
        /// </summary>
        private bool IsItemEnabled(object item)
        {
            // Writes a debug log entry on every call, before any rule is evaluated.
            ValvoNia.Base.Log.WriteLine(ValvoNia.Base.Enums.LogEventType.Debug, aps.aicm(282909/*Debug.Line =>*/));
            // Every rule runs inside this try, so a failure in any branch makes the item disabled
            // rather than propagating to the caller.
            try
            {
                // An element ID of -1 means nothing is selected at that level, so each has flag is
                // true only when its element holds a row.
                bool hasContract = contractElement.ID != -1;
                bool hasProject = projectElement.ID != -1;
                bool hasDrawing = drawingElement.ID != -1;
                bool hasAssembly = assemblyElement.ID != -1;
                bool hasPart = partElement.ID != -1;
                // Products have no element ID here, so a product counts as selected when the
                // product grid has at least one selected row.
                bool hasProduct = this.form.dgvProduct.SelectedRow.Count != 0;
                _ = phaseViewElement.ID;
                _ = jobViewElement.ID;
                _ = jobDetViewElement.ID;
                _ = toolingElement.ID;
                _ = statusViewElement.ID;
                // drawingWithoutName is reset on every call so a value computed for an earlier drawing or
                // assembly button cannot leak into another button's result.
                drawingWithoutName = false;

                // Items are compared by reference, so only the exact button instances on the form
                // match; an equal but different object falls through to the exception at the end.
                if (item == base.Form.btnEditerContract)
                {
                    // Editing is refused while the save button is enabled. The same test appears
                    // in most branches below.
                    return hasContract && !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerProject)
                {
                    return hasProject && !docking && !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerDrawing)
                {
                    // The drawing can only be edited when its DWG_NAM holds a non-blank value;
                    // DBNull, null and whitespace-only names all disable the button, and the null
                    // check on currentDrawing comes first so the field reads cannot throw.
                    return hasDrawing && !docking && !base.Form.tsBtnSave.Enabled && currentDrawing != null && currentDrawing.DWG_NAM != System.DBNull.Value && currentDrawing.DWG_NAM != null && currentDrawing.DWG_NAM.ToString().Trim() != "";
                }
                else if (item == base.Form.btnEditerAssembly)
                {
                    // Assembly editing is also refused when no assembly view row is loaded or when
                    // that row is a product assembly.
                    return hasAssembly && !docking && !base.Form.tsBtnSave.Enabled && currentAssemblyView != null && !currentAssemblyView.RowIsProductAssembly;
                }
                else if (item == base.Form.btnEditerPart)
                {
                    return hasPart && !docking && !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerPhaseContract)
                {
                    // The phase edit buttons, here and in the four branches below, depend only on
                    // the save button state and ignore selection, docking and rights.
                    return !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerPhaseProject)
                {
                    return !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerPhasePhase)
                {
                    return !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerPhaseJob)
                {
                    return !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnEditerPhaseJobDet)
                {
                    return !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnCopierProject || item == base.Form.btnProjectTools || item == base.Form.btnProjectRefresh3D || item == base.Form.btnProjectStatus || item == base.Form.btnProjectDraw)
                {
                    // Copy, tools, 3D refresh, status and draw on a project need creation rights
                    // on the project grid and an unlocked project. The Function null check comes
                    // first so reading bCreation cannot throw.
                    return base.Form.dgvProject.Function != null && base.Form.dgvProject.Function.bCreation && hasProject && !docking && !base.Form.tsBtnSave.Enabled && currentProject != null && !currentProject.Locked;
                }
                else if (item == base.Form.btnUnlockProject)
                {
                    // Mirror of the previous rule: unlock is offered only when the project is
                    // locked, so for a given project exactly one of these two sets of buttons can
                    // pass the lock test.
                    return base.Form.dgvProject.Function != null && base.Form.dgvProject.Function.bCreation && hasProject && !docking && !base.Form.tsBtnSave.Enabled && currentProject != null && currentProject.Locked;
                }
                else if (item == base.Form.btnUnlockDrawing)
                {
                    // Drawing unlock needs creation rights on the drawing grid and a loaded
                    // drawing that is locked.
                    return base.Form.dgvDrawing.Function != null && base.Form.dgvDrawing.Function.bCreation && hasDrawing && !docking && !base.Form.tsBtnSave.Enabled && currentDrawing != null && currentDrawing.Locked;
                }
                else if (item == base.Form.btnProjectContourAnalysis)
                {
                    // The debug-tech mode overrides the ContourAnalysis parameter. With debug-tech
                    // off and ContourAnalysis off the button is disabled; with debug-tech on it
                    // depends only on the other tests.
                    return base.Form.dgvProject.Function != null && base.Form.dgvProject.Function.bCreation && hasProject && !docking && !base.Form.tsBtnSave.Enabled && (ValvoNia.Base.Variables.IsModeDebugTech ? true : ValvoNia.Base.Param.ContourAnalysis);
                }
                else if (item == base.Form.btnCopierDrawing || item == base.Form.btnDrawingTools || item == base.Form.btnDrawingRefresh3D || item == base.Form.btnDrawingStatus || item == base.Form.btnDrawingDraw)
                {
                    // With product management on, a drawing that has a positive ID but an empty
                    // name still counts as valid through drawingWithoutName; without that option an unnamed
                    // drawing disables these actions.
                    if (ValvoNia.Base.Param.GestionProduit)
                        drawingWithoutName = drawingElement.Name == "" && drawingElement.ID > 0;

                    // Example with GestionProduit on: Name "" and ID 5 sets drawingWithoutName and
                    // enables the buttons. Name "" and ID 0 passes hasDrawing (0 is not -1) but
                    // not ID > 0, so the buttons stay disabled.
                    return base.Form.dgvDrawing.Function != null && base.Form.dgvDrawing.Function.bCreation && hasDrawing && !docking && !base.Form.tsBtnSave.Enabled && (drawingElement.Name != "" || drawingWithoutName);
                }
                else if (item == base.Form.btnDrawingContourAnalysis)
                {
                    // Contour analysis, unlike the other drawing actions, always needs a non-empty
                    // name; the drawingWithoutName exception does not apply.
                    return base.Form.dgvDrawing.Function != null && base.Form.dgvDrawing.Function.bCreation && hasDrawing && !docking && !base.Form.tsBtnSave.Enabled && drawingElement.Name != "" && (ValvoNia.Base.Variables.IsModeDebugTech ? true : ValvoNia.Base.Param.ContourAnalysis);
                }
                else if (item == base.Form.btnCopierAssembly || item == base.Form.btnAssemblyTools || item == base.Form.btnAssemblyRefresh3D || item == base.Form.btnAssemblyDraw)
                {
                    // Assembly buttons reuse the same drawingWithoutName field with the assembly
                    // element's name and ID, so after this call the field reflects the assembly,
                    // not the drawing.
                    if (ValvoNia.Base.Param.GestionProduit)
                        drawingWithoutName = assemblyElement.Name == "" && assemblyElement.ID > 0;

                    return base.Form.dgvAssembly.Function != null && base.Form.dgvAssembly.Function.bCreation && hasAssembly && !docking && !base.Form.tsBtnSave.Enabled && (assemblyElement.Name != "" || drawingWithoutName);
                }
                else if (item == base.Form.btnAssemblyContourAnalysis)
                {
                    // As with drawings, contour analysis on an assembly needs a non-empty assembly
                    // name, with the same debug-tech override.
                    return base.Form.dgvAssembly.Function != null && base.Form.dgvAssembly.Function.bCreation && hasAssembly && !docking && !base.Form.tsBtnSave.Enabled && assemblyElement.Name != "" && (ValvoNia.Base.Variables.IsModeDebugTech ? true : ValvoNia.Base.Param.ContourAnalysis);
                }
                else if (item == base.Form.btnPartDraw)
                {
                    // Drawing a part needs creation rights and a loaded part row that is not a
                    // product.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bCreation && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct;
                }
                else if (item == base.Form.btnPartDrafterDessin)
                {
                    // Drafting needs modification rather than creation rights, level 3, and a part
                    // that is neither a product nor a custom profile.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && !currentPartView.IsCustomProfile && currentLevel == ValvoNia.Base.Enums.Level.Level3;
                }

                else if (item == base.Form.btnPartDrafterLeadCut)
                {
                    // Lead cut adds one test to the drafting rule: the row must not be a
                    // sub-assembly.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && !currentPartView.IsCustomProfile && currentLevel == ValvoNia.Base.Enums.Level.Level3 && !currentPartView.RowIsSubAssembly;
                }
                else if (item == base.Form.btnPartDeleteInput)
                {
                    // Deleting input has the strictest part rule: it also excludes complex parts
                    // on top of the product, sub-assembly and custom-profile exclusions.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && currentLevel == ValvoNia.Base.Enums.Level.Level3 && !currentPartView.RowIsSubAssembly && !currentPartView.IsComplex && !currentPartView.IsCustomProfile;
                }
                else if (item == base.Form.btnPartRefresh3D)
                {
                    // 3D refresh of a part needs creation rights and level 3, but it accepts
                    // sub-assembly and custom-profile rows.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bCreation && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && currentLevel == ValvoNia.Base.Enums.Level.Level3;
                }

                else if (item == this.form.btnPartContourAnalysis)
                {
                    // The double negation equals (IsModeDebugTech || ContourAnalysis), the same
                    // override used by the other contour-analysis buttons.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && currentLevel == ValvoNia.Base.Enums.Level.Level3 && !(!ValvoNia.Base.Variables.IsModeDebugTech && !ValvoNia.Base.Param.ContourAnalysis) && !currentPartView.RowIsSubAssembly;
                }

                else if (item == this.form.btnPartExportCam3D || item == this.form.btnPartCam3DCopy || item == this.form.btnPartExportDDX)
                {
                    // The CAM 3D export, CAM 3D copy and DDX export buttons need PCE_ANL to be
                    // non-zero. The value is read as an integer with 0 passed as the default.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && currentLevel == ValvoNia.Base.Enums.Level.Level3 && currentPartView.PCE_ANL.ToInt32(0) != 0;
                }

                else if (item == base.Form.btnCopierPart)
                {
                    // Example: one selected row that belongs to a sub-assembly disables copy.
                    // Selecting two or more rows enables it again, and a row outside any
                    // sub-assembly is copyable alone.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bCreation && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && (!currentPartView.RowIsPartOfSubAssembly || base.Form.dgvPart.SelectedRow.Count > 1);
                }
                else if (item == base.Form.btnPartTools)
                {
                    // Tools need at least one selected part row and a non-zero PCE_ANL, in
                    // addition to creation rights.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bCreation && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && !currentPartView.RowIsProduct && base.Form.dgvPart.SelectedRow.Count >= 1 && currentPartView.PCE_ANL.ToInt32(0) != 0;
                }
                else if (item == base.Form.btnVentilationAssembly || item == base.Form.btnExpeditionVentilationAssembly)
                {
                    // Assembly ventilation and shipping ventilation ignore rights and the save
                    // button state; they need only a selected assembly and no docking.
                    return hasAssembly && !docking;
                }
                else if (item == base.Form.btnPartProduction)
                {
                    // Part production depends only on modification rights on the part grid.
                    // Function is read here without a null check.
                    return base.Form.dgvPart.Function.bModification;
                }
                else if (item == base.Form.btnProductionPartDetails)
                {
                    return base.Form.dgvPart.Function.bModification;
                }
                else if (item == base.Form.btnVentilationPart || item == base.Form.btnVentilationShippingPart)
                {
                    // Part ventilation and shipping ventilation need only a selected part and no
                    // docking.
                    return hasPart && !docking;
                }
                else if (item == base.Form.btnVentilationProduct || item == base.Form.btnVentilationProductShipping)
                {
                    // Product ventilation uses the grid selection count captured in hasProduct.
                    return hasProduct && !docking;
                }
                else if (item == base.Form.btnMasterPart)
                {
                    // The cheap permission and lock checks run first; the level and sub-assembly
                    // membership checks run only if those pass. currentProject is read without a null check
                    // here.
                    bool bok = base.Form.dgvAssembly.Function.bModification && hasAssembly && hasPart && !docking && !currentProject.Locked && !currentProject.ArcLocked;
                    // The second stage requires level 3, a loaded part row that belongs to a
                    // sub-assembly and is not a product, and a selected assembly; it repeats the
                    // ID tests from the first stage.
                    if (bok)
                        bok = currentLevel == ValvoNia.Base.Enums.Level.Level3 && partElement.ID != -1 && currentPartView != null && currentPartView.RowIsPartOfSubAssembly && assemblyElement.ID != -1 && !currentPartView.RowIsProduct;
                    return bok;
                }
                else if (item == base.Form.btnAddProductInPart || item == base.Form.diMajoration)
                {
                    // Adding a product, and the diMajoration item, need any one of a project,
                    // drawing or assembly to be selected; no part selection is needed.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bCreation && (hasProject || hasDrawing || hasAssembly) && !docking && !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnCutToLength)
                {
                    // Cut to length applies only to parts whose PCE_DORREVIK, read with default 0,
                    // is Profile or PlateCustom, and never to sub-assembly or product rows.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && currentPartView != null && !currentPartView.RowIsSubAssembly && !currentPartView.RowIsProduct && (currentPartView.PCE_DORREVIK.ToEnumType<ValvoNia.Base.Enums.PartDorrevik>(0) == ValvoNia.Base.Enums.PartDorrevik.Profile || currentPartView.PCE_DORREVIK.ToEnumType<ValvoNia.Base.Enums.PartDorrevik>(0) == ValvoNia.Base.Enums.PartDorrevik.PlateCustom);
                }
                else if (item == base.Form.btnBarInTwo)
                {
                    // Splitting a bar needs a non-plate Profile or Section part and an even
                    // KEYR_QTY. A quantity of 4 passes, 3 fails, and a quantity that converts to 0
                    // also passes the parity test.
                    return base.Form.dgvPart.Function != null && base.Form.dgvPart.Function.bModification && hasPart && !docking && currentPartView != null && !currentPartView.RowIsSubAssembly && !currentPartView.RowIsProduct && !currentPartView.IsPlate() && (currentPartView.PCE_DORREVIK.ToEnumType<ValvoNia.Base.Enums.PartDorrevik>(0) == ValvoNia.Base.Enums.PartDorrevik.Profile || currentPartView.PCE_DORREVIK.ToEnumType<ValvoNia.Base.Enums.PartDorrevik>(0) == ValvoNia.Base.Enums.PartDorrevik.Section) && currentPartView.KEYR_QTY.ToInt32(0) % 2 == 0;
                }
                else if (item == base.Form.btnCreationRevision)
                {
                    // Revision creation depends on rights from projectFunction rather than a grid function,
                    // and it is blocked only by an archive lock, not by the ordinary lock.
                    return ValvoNia.Base.Param.GestionRevision && projectFunction.bModification && hasProject && currentProject != null && !currentProject.ArcLocked;
                }
                else if (item == base.Form.btnBuildPartGuid)
                {
                    // The button must already be visible, and MEF_STATUS, read with default -1,
                    // must equal exactly 0.
                    return base.Form.btnBuildPartGuid.Visible && hasPart && !docking && !base.Form.tsBtnSave.Enabled && currentPartView != null && currentPartView.MEF_STATUS.ToInt32(-1) == 0;
                }
                else if (item == base.Form.btnProjectGoToContract)
                {
                    // Going to the contract from a project uses the same tests as editing the
                    // project.
                    return hasProject && !docking && !base.Form.tsBtnSave.Enabled;
                }
                else if (item == base.Form.btnPartPRS)
                {
                    // PRS is offered when pre-assembly is enabled and either the current part row
                    // is a PRS or a named assembly is selected. A selected assembly with an empty
                    // name does not qualify on its own.
                    return ValvoNia.Base.Param.bPreAssemblage && base.Form.dgvPart.Function.bCreation && ((currentPartView.IsNullOrDbNull() == false && currentPartView.RowIsPRS) || (assemblyElement.ID != -1 && assemblyElement.Name != ""));
                }
                else if (item == base.Form.btnPartCreatePRS)
                {
                    // Creating a PRS needs a selected assembly with a non-empty name and ignores
                    // the current part row.
                    return ValvoNia.Base.Param.bPreAssemblage && base.Form.dgvPart.Function.bCreation && assemblyElement.ID != -1 && assemblyElement.Name != "";
                }
                else if (item == base.Form.btnPartEditPRS)
                {
                    // Editing a PRS needs a loaded part row flagged as a PRS, regardless of the
                    // assembly selection.
                    return ValvoNia.Base.Param.bPreAssemblage && base.Form.dgvPart.Function.bCreation && currentPartView.IsNullOrDbNull() == false && currentPartView.RowIsPRS;
                }
                else if (item == base.Form.btnStatusPhaseJob)
                {
                    // The job status button depends only on the global default phase status
                    // parameter, not on any selection.
                    return ValvoNia.Base.Param.DefaultPhaseStatus.ToEnumType<ValvoNia.Base.Enums.DefaultPhaseStatus>() != ValvoNia.Base.Enums.DefaultPhaseStatus.GestionInterne;
                }
                else if (item == base.Form.btnPartTransform)
                {
                    // Transform checks only that a part row is loaded and is not a custom profile;
                    // rights, docking and the save button are not tested.
                    return (currentPartView.IsNullOrDbNull() == false) && currentPartView.IsCustomProfile == false;
                }
                else if (item == base.Form.btnPhaseJobAnalysis)
                {
                    // Phase job analysis is available only in production manager mode and only
                    // while the tooling element's state is not Terminer.
                    return (mode == ProjectManagerMode.ProductionManager && toolingElement.State != ValvoNia.Plm.GestionProduit.ProductionPhaseState.Terminer);
                }
                else
                    throw new System.InvalidOperationException();
            }
            catch (System.Exception ex)
            {
                // Both rule failures and the InvalidOperationException for an unmatched item land
                // here and are shown to the user.
                ElnoRa.MessageBox.Show(ex);
            }
            // Reached only after an exception, so any failure leaves the item disabled.
            return false;
        }
    }
}
