/*
 * Detaches this manager's handlers from the controls of its FormGestionAffaire form and from some
 * objects it holds itself. The controls are the ribbon buttons for each level of the contract,
 * project, drawing, assembly and part hierarchy and of the phase hierarchy, the ten data grids,
 * the ten background loaders, the popup menus, the tab strip and sP_Dessin1. The one override
 * first lets the base class detach its own handlers, then makes one removal for each subscription.
 * Many methods serve several controls, such as the per-level copies of the marking, analysis,
 * tooling and drilling buttons, so the same method is removed from each control separately.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        /// <summary>
        /// Each statement undoes one subscription by building a new delegate over the same instance
        /// method. C# delegate equality compares target and method, so this matches the delegate
        /// attached earlier even though it is a different object. If the same delegate was added
        /// twice, one removal takes away only one copy. When a subscription is added elsewhere in
        /// the manager, add a removal here with the same event and method. Otherwise the control
        /// keeps a delegate whose target is this manager and keeps invoking it.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The base class detaches its own handlers before any of the manager's. That way they
            // are gone even if one of the many member accesses below throws and ends the method
            // early.
            base.UnhandleEvents();

            ((BaseItem)base.Form.btnAssemblyExportCam3D).Click -= new EventHandler(btnAssemblyExportCam3D_Click);
            ((BaseItem)base.Form.btnPartDefaultExportCam3D).Click -= new EventHandler(btnPartDefaultExportCam3D_Click);
            ((BaseItem)base.Form.btnPartCncExportCam3D).Click -= new EventHandler(btnPartCncExportCam3D_Click);
            ((BaseItem)base.Form.btnPartExportDDX).Click -= new EventHandler(btnPartExportDDX_Click);
            ((BaseItem)base.Form.btnPartExportGxf).Click -= new EventHandler(btnPartExportGxf_Click);
            ((BaseItem)base.Form.btnPartCam3DCopy).Click -= new EventHandler(btnPartCam3DCopy_Click);
            ((BaseItem)base.Form.btnEditerContract).Click -= new EventHandler(OpenSelectedElement);
            ((BaseItem)base.Form.btnUnlockProject).Click -= new EventHandler(ChangeProjectsStatus_Click);
            ((BaseItem)base.Form.btnUnlockDrawing).Click -= new EventHandler(ChangeDrawingsStatus_Click);
            ((BaseItem)base.Form.btnEditerProject).Click -= new EventHandler(OpenSelectedElement);
            ((BaseItem)base.Form.btnCopierProject).Click -= new EventHandler(btnCopierProject_Click);
            ((BaseItem)base.Form.btnCreationRevision).Click -= new EventHandler(fnRevision_Click);
            ((BaseItem)base.Form.btnEditerDrawing).Click -= new EventHandler(OpenSelectedElement);
            ((BaseItem)base.Form.btnCopierDrawing).Click -= new EventHandler(BtnCopierDrawing_Click);
            ((BaseItem)base.Form.btnEditerAssembly).Click -= new EventHandler(OpenSelectedElement);
            ((BaseItem)base.Form.btnCopierAssembly).Click -= new EventHandler(BtnCopierAssembly_Click);
            // Both assembly ventilation buttons share the level-one row-click handler and the
            // contract popup loader: this one and btnExpeditionVentilationAssembly two lines
            // below. Each button therefore needs its own pair of removals, and removing the pair
            // from one leaves the other still calling into the manager.
            base.Form.btnVentilationAssembly.VentilationRowClic -= new VentilationRowClicEventHandler(HandleVentilationPartLevelOneRowClicDgv);
            // The assembly buttons use the contract variant of the popup loader. The part buttons
            // below use the Emplacement variant and the product buttons the Site variant, so pair
            // each button family with its own loader when changing these subscriptions.
            base.Form.btnVentilationAssembly.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(dgvEtat_SearchControl_Contrat_PopupLoading);
            // Shipping counterpart of btnVentilationAssembly, wired to the same two methods. Both
            // of its delegates are removed here, just as for the first button.
            base.Form.btnExpeditionVentilationAssembly.VentilationRowClic -= new VentilationRowClicEventHandler(HandleVentilationPartLevelOneRowClicDgv);
            // Second removal of dgvEtat_SearchControl_Contrat_PopupLoading. After it, neither
            // assembly ventilation button refers to that method.
            base.Form.btnExpeditionVentilationAssembly.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(dgvEtat_SearchControl_Contrat_PopupLoading);

            ((BaseItem)base.Form.btnEditerPart).Click -= new EventHandler(OpenSelectedElement);
            ((BaseItem)base.Form.btnPartDrafterDessin).Click -= new EventHandler(BtnPartDrafterDessin_Click);
            ((BaseItem)base.Form.btnCopierPart).Click -= new EventHandler(BtnCopierPart_Click);
            ((BaseItem)base.Form.btnMasterPart).Click -= new EventHandler(BtnMasterPart_Click);
            ((BaseItem)base.Form.btnDeleteSubAssemblyComponents).Click -= new EventHandler(btnDeleteSubAssemblyComponents_Click);
            // The part-level ventilation buttons use the level-two row-click handler. That one
            // method is fed by three sources: btnVentilationPart, btnVentilationShippingPart and
            // btnVentilationProductShipping.
            base.Form.btnVentilationPart.VentilationRowClic -= new VentilationRowClicEventHandler(HandleVentilationPartLevelTwoRowClicDgv);
            // The Emplacement popup loader is attached to both part ventilation buttons, this one
            // and btnVentilationShippingPart on the next line.
            base.Form.btnVentilationPart.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(dgvEtat_SearchControl_Emplacement_PopupLoading);
            // For this button, PopupLoading is removed before VentilationRowClic, the reverse of
            // btnVentilationPart. The two events are independent, so the order makes no
            // difference.
            base.Form.btnVentilationShippingPart.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(dgvEtat_SearchControl_Emplacement_PopupLoading);
            base.Form.btnVentilationShippingPart.VentilationRowClic -= new VentilationRowClicEventHandler(HandleVentilationPartLevelTwoRowClicDgv);
            // btnVentilationProduct and btnVentilationProductShipping share the Site popup loader,
            // so it is removed twice, once per button.
            base.Form.btnVentilationProduct.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(dgvEtat_SearchControl_Site_PopupLoading);
            base.Form.btnVentilationProductShipping.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(dgvEtat_SearchControl_Site_PopupLoading);
            // Third and last removal of HandleVentilationPartLevelTwoRowClicDgv, this time from
            // the product shipping button.
            base.Form.btnVentilationProductShipping.VentilationRowClic -= new VentilationRowClicEventHandler(HandleVentilationPartLevelTwoRowClicDgv);
            ((BaseItem)base.Form.btnContract).Click -= new EventHandler(OnLevelButton1Click);
            ((BaseItem)base.Form.btnContract).MouseDown -= new MouseEventHandler(OnProjectResetMouseClick);
            ((BaseItem)base.Form.btnProject).Click -= new EventHandler(OnLevelButton2Click);
            ((BaseItem)base.Form.btnDrawing).Click -= new EventHandler(OnLevelButton3Click);
            ((BaseItem)base.Form.btnDrawing).MouseDown -= new MouseEventHandler(OnDrawingResetMouseClick);
            ((BaseItem)base.Form.btnAssembly).Click -= new EventHandler(OnLevelButton4Click);

            ((BaseItem)base.Form.btnAssembly).MouseDown -= new MouseEventHandler(OnAssemblyResetMouseClick);
            ((BaseItem)base.Form.btnPart).Click -= new EventHandler(OnLevelButton5Click);
            ((BaseItem)base.Form.btnLevelDown).Click -= new EventHandler(OnTabCommand1Click);
            ((BaseItem)base.Form.btnLevelUp).Click -= new EventHandler(OnTabCommand2Click);
            ((BaseItem)base.Form.btnEditerPhaseJobDet).Click -= new EventHandler(btnEditerPhaseJobDet_Click);
            ((BaseItem)base.Form.btnEditerPhaseJob).Click -= new EventHandler(btnEditerPhaseJob_Click);
            ((BaseItem)base.Form.btnEditerPhasePhase).Click -= new EventHandler(btnEditerPhasePhase_Click);
            ((BaseItem)base.Form.btnEditerPhaseProject).Click -= new EventHandler(btnEditerPhaseProject_Click);
            ((BaseItem)base.Form.btnEditerPhaseContract).Click -= new EventHandler(btnEditerPhaseContract_Click);
            ((BaseItem)base.Form.btnPhaseContract).Click -= new EventHandler(OnLevelButton1Click);
            ((BaseItem)base.Form.btnPhaseContract).MouseDown -= new MouseEventHandler(OnPlanningProjectResetMouseClick);
            ((BaseItem)base.Form.btnPhaseProject).Click -= new EventHandler(OnLevelButton2Click);
            ((BaseItem)base.Form.btnPhasePhase).Click -= new EventHandler(OnLevelButton3Click);
            ((BaseItem)base.Form.btnPhasePhase).MouseDown -= new MouseEventHandler(OnPlanningPhaseResetMouseClick);
            ((BaseItem)base.Form.btnPhaseJob).Click -= new EventHandler(OnLevelButton4Click);
            ((BaseItem)base.Form.btnPhaseJobDet).Click -= new EventHandler(OnLevelButton5Click);
            ((BaseItem)base.Form.btnPhaseLevelDown).Click -= new EventHandler(OnTabCommand1Click);
            ((BaseItem)base.Form.btnPhaseLevelUp).Click -= new EventHandler(OnTabCommand2Click);
            ((BaseItem)base.Form.btnDessin).Click -= new EventHandler(bar1Item1OpenDessin);

            ((BaseItem)base.Form.btnShowArbre).Click -= new EventHandler(btnShowArbre_Click);
            // btnShowSelection is detached from two distinct events, CheckedChanged and Click,
            // each with its own handler. CheckedChanged is reached without the BaseItem cast used
            // for Click, so it binds to the member on the button's own declared type. The Click
            // removal binds to the event as BaseItem declares it.
            base.Form.btnShowSelection.CheckedChanged -= new EventHandler(btnShowSelection_CheckedChanged);
            ((BaseItem)base.Form.btnShowSelection).Click -= new EventHandler(btnShowSelection_Click);
            ((BaseItem)base.Form.btnShowPreview).Click -= new EventHandler(btnShowPreview_Click);
            ((BaseItem)base.Form.btnEdition).Click -= new EventHandler(BtnEditionClick);
            ((BaseItem)base.Form.btnPreviewAssembliesPartialView).Click -= new EventHandler(btnPreviewAssembliesPartialView_Click);
            ((BaseItem)base.Form.btnPreviewAssembliesModelOriented).Click -= new EventHandler(btnPreviewAssembliesModelOriented_Click);
            ((BaseItem)base.Form.btnPreviewAssembliesShowWelds).Click -= new EventHandler(btnPreviewAssembliesShowWelds_Click);
            ((BaseItem)base.Form.btnPreviewPartsPartialView).Click -= new EventHandler(btnPreviewPartsPartialView_Click);
            ((BaseItem)base.Form.btnPreviewPartsShowDeformed).Click -= new EventHandler(btnPreviewPartsShowDeformed_Click);
            ((BaseItem)base.Form.btnPreviewPartsShowMachined).Click -= new EventHandler(btnPreviewPartsShowMachined_Click);
            ((BaseItem)base.Form.btnNestingQuantity).Click -= new EventHandler(BtnNestingQuantityClick);
            // Same two-event pattern as btnShowSelection. The Click delegate was removed on the
            // previous line and the CheckedChanged delegate is removed here; one removal does not
            // cover the other.
            base.Form.btnNestingQuantity.CheckedChanged -= new EventHandler(btnNestingQuantity_CheckedChanged);
            // For btnArcdProjects, CheckedChanged is removed before Click, the opposite order to
            // btnNestingQuantity. Each touches a separate event, so either order gives the same
            // result.
            base.Form.btnArcdProjects.CheckedChanged -= new EventHandler(btnArcdProjects_CheckedChanged);
            ((BaseItem)base.Form.btnArcdProjects).Click -= new EventHandler(BtnArcdProjectsClick);
            // btnShowPhases follows the same pairing: the CheckedChanged handler here and
            // BtnShowPhasesClick on the next line.
            base.Form.btnShowPhases.CheckedChanged -= new EventHandler(BtnShowPhases_CheckedChanged);
            ((BaseItem)base.Form.btnShowPhases).Click -= new EventHandler(BtnShowPhasesClick);
            ((BaseItem)base.Form.btnCopie).Click -= new EventHandler(BtnContractClick);
            ((BaseItem)base.Form.btnSelectElements).Click -= new EventHandler(BtnExplorerCoratClick);

            ((BaseItem)base.Form.btnPhaseBuilder).Click -= new EventHandler(BtnPhaseComposerClick);
            ((BaseItem)base.Form.btnProjectBuilder).Click -= new EventHandler(bar2ItemResourcesStart);
            ((BaseItem)base.Form.btnActualiser).Click -= new EventHandler(bar2ItemRefresh);
            ((BaseItem)base.Form.btnGrpProfils).Click -= new EventHandler(bar2ItemCheckProjectProfil);
            ((BaseItem)base.Form.btnPoidsSurface).Click -= new EventHandler(bar2ItemPoidsSurfaceStart);
            ((BaseItem)base.Form.btnAddProductInPart).Click -= new EventHandler(BtnAddProductInPart_Click);
            ((BaseItem)base.Form.btnProductInProject).Click -= new EventHandler(BtnAddProductInPart_Click);
            ((BaseItem)base.Form.btnProductInDrawing).Click -= new EventHandler(BtnAddProductInPart_Click);
            // diMajoration is a value editor, not a button. Its ValueChanged goes to
            // ApplyMajorationToSelectedProducts, so after this line changes to that editor no
            // longer reach that method.
            base.Form.diMajoration.ValueChanged -= new EventHandler(ApplyMajorationToSelectedProducts);
            ((BaseItem)base.Form.btnSubAssemblyIpe).Click -= new EventHandler(btnSubAssemblyIpe_Click);
            ((BaseItem)base.Form.btnSubAssemblyUnfold).Click -= new EventHandler(btnSubAssemblyUnfold_Click);
            ((BaseItem)base.Form.btnBuildPartGuidProject).Click -= new EventHandler(btnBuildPartGuid_Click);
            ((BaseItem)base.Form.btnBuildPartGuidDrawing).Click -= new EventHandler(btnBuildPartGuid_Click);
            ((BaseItem)base.Form.btnBuildPartGuidAssembly).Click -= new EventHandler(btnBuildPartGuid_Click);
            ((BaseItem)base.Form.btnBuildPartGuid).Click -= new EventHandler(btnBuildPartGuid_Click_1);
            ((BaseItem)base.Form.btnDeletePartGuid).Click -= new EventHandler(btnSupprimer_Click);
            ((BaseItem)base.Form.btnFlatStdConvert).Click -= new EventHandler(btnFlatStdConvert_Click);
            ((BaseItem)base.Form.btnPlateConvert).Click -= new EventHandler(btnPlateConvert_Click);
            ((BaseItem)base.Form.btnPartFlipX).Click -= new EventHandler(btnTransformationIconButton_Click);

            ((BaseItem)base.Form.btnPartFlipY).Click -= new EventHandler(btnTransformationIconButton_Click);
            ((BaseItem)base.Form.btnPartFlipZ).Click -= new EventHandler(btnTransformationIconButton_Click);
            ((BaseItem)base.Form.btnPartReverseAngle).Click -= new EventHandler(btnTransformationIconButton_Click);
            ((BaseItem)base.Form.btnPartRotate90).Click -= new EventHandler(btnTransformationIconButton_Click);
            ((BaseItem)base.Form.btnPartRotate180).Click -= new EventHandler(btnTransformationIconButton_Click);
            ((BaseItem)base.Form.btnPartRotate270).Click -= new EventHandler(btnTransformationIconButton_Click);
            ((BaseItem)base.Form.btnRotationPossibilities).Click -= new EventHandler(btnRotationPossibilities_Click);
            ((BaseItem)base.Form.btnPlateOffcutConvert).Click -= new EventHandler(btnConvertPlateOffcut_Click);
            ((BaseItem)base.Form.btnAngleConvert).Click -= new EventHandler(btnConvertAngle_Click);
            // The three check buttons raise a custom CheckParts event rather than Click, each
            // wired to its own handler. The project-level button is mapped to OnCheckPart, so
            // match handler to button by this mapping and not by the handler's name.
            base.Form.btnCheckProject.CheckParts -= new CheckPartsEventHandler(OnCheckPart);
            // Drawing-level check button, removed through its CheckParts event with
            // OnCheckDrawing.
            base.Form.btnCheckDrawing.CheckParts -= new CheckPartsEventHandler(OnCheckDrawing);
            // Assembly-level check button. The part-level check on the next line is a plain Click
            // subscription instead of CheckParts.
            base.Form.btnCheckAssembly.CheckParts -= new CheckPartsEventHandler(OnCheckAssembly);
            ((BaseItem)base.Form.btnCheckPart).Click -= new EventHandler(btnCheckPart_Click);
            ((BaseItem)base.Form.btnFixPart).Click -= new EventHandler(btnFixPart_Click);
            ((BaseItem)base.Form.btnValidatePart).Click -= new EventHandler(btnValidatePart_Click);
            ((BaseItem)base.Form.btnValidateAssembly).Click -= new EventHandler(btnValidateAssembly_Click);
            ((BaseItem)base.Form.btnFindComponent).Click -= new EventHandler(OnComponentSearch);
            ((BaseItem)base.Form.btnCutToLength).Click -= new EventHandler(btnCutToLength_Click);
            ((BaseItem)base.Form.btnBarInTwo).Click -= new EventHandler(btnBarInTwo_Click);
            ((BaseItem)base.Form.btnProjectAddMark).Click -= new EventHandler(Button_Auto_Mark_Click);
            ((BaseItem)base.Form.btnProjectAddScribing).Click -= new EventHandler(OnbtnAddScribingCommon);
            ((BaseItem)base.Form.btnProjectConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);

            ((BaseItem)base.Form.btnProjectAddScribingToEdge).Click -= new EventHandler(Button_Edge_Scribing_Click);
            ((BaseItem)base.Form.btnProjectAddWeldingSymbols).Click -= new EventHandler(btnAddWeldingSymbols_Click);
            ((BaseItem)base.Form.btnProjectDeleteMark).Click -= new EventHandler(btnRemoveAutoMark_Click);
            ((BaseItem)base.Form.btnProjectDeleteScribing).Click -= new EventHandler(OnbtnRemoveScribingCommon);
            ((BaseItem)base.Form.btnProjectDeleteWeldingSymbols).Click -= new EventHandler(OnRemoveWeldingSymbols);
            ((BaseItem)base.Form.btnProjectUpdateDimensions).Click -= new EventHandler(OnUpdateDimensionsAssembly);
            ((BaseItem)base.Form.btnRecomputeProjectProgress).Click -= new EventHandler(OncmdCalcProdProgress);
            ((BaseItem)base.Form.btnDrawingAddMark).Click -= new EventHandler(Button_Auto_Mark_Click);
            ((BaseItem)base.Form.btnDrawingAddScribing).Click -= new EventHandler(OnbtnAddScribingCommon);
            ((BaseItem)base.Form.btnDrawingConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);
            ((BaseItem)base.Form.btnDrawingAddScribingToEdge).Click -= new EventHandler(Button_Edge_Scribing_Click);
            ((BaseItem)base.Form.btnDrawingAddWeldingSymbols).Click -= new EventHandler(btnAddWeldingSymbols_Click);
            ((BaseItem)base.Form.btnDrawingDeleteMark).Click -= new EventHandler(btnRemoveAutoMark_Click);
            ((BaseItem)base.Form.btnDrawingDeleteScribing).Click -= new EventHandler(OnbtnRemoveScribingCommon);
            ((BaseItem)base.Form.btnDrawingDeleteWeldingSymbols).Click -= new EventHandler(OnRemoveWeldingSymbols);
            ((BaseItem)base.Form.btnDrawingUpdateDimensions).Click -= new EventHandler(OnUpdateDimensionsAssembly);
            ((BaseItem)base.Form.btnAssemblyAddMark).Click -= new EventHandler(Button_Auto_Mark_Click);
            ((BaseItem)base.Form.btnAssemblyAddScribing).Click -= new EventHandler(OnbtnAddScribingCommon);
            ((BaseItem)base.Form.btnAssemblyConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);

            ((BaseItem)base.Form.btnAssemblyAddScribingToEdge).Click -= new EventHandler(Button_Edge_Scribing_Click);
            ((BaseItem)base.Form.btnAssemblyAddWeldingSymbols).Click -= new EventHandler(btnAddWeldingSymbols_Click);
            ((BaseItem)base.Form.btnAssemblyDeleteMark).Click -= new EventHandler(btnRemoveAutoMark_Click);
            ((BaseItem)base.Form.btnAssemblyDeleteScribing).Click -= new EventHandler(OnbtnRemoveScribingCommon);
            ((BaseItem)base.Form.btnAssemblyDeleteWeldingSymbols).Click -= new EventHandler(OnRemoveWeldingSymbols);
            ((BaseItem)base.Form.btnAssemblyUpdateDimensions).Click -= new EventHandler(OnUpdateDimensionsAssembly);
            ((BaseItem)base.Form.btnPartAddMark).Click -= new EventHandler(Button_Auto_Mark_Click);
            ((BaseItem)base.Form.btnPartConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);
            ((BaseItem)base.Form.btnPartAddScribingToEdge).Click -= new EventHandler(Button_Edge_Scribing_Click);
            ((BaseItem)base.Form.btnPartDeleteMark).Click -= new EventHandler(btnRemoveAutoMark_Click);
            ((BaseItem)base.Form.btnSubAssemblySplit).Click -= new EventHandler(btnSplitPart_Click);
            ((BaseItem)base.Form.btnStretchPart).Click -= new EventHandler(btnStretchPart_Click);
            ((BaseItem)base.Form.btnShortenPart).Click -= new EventHandler(btnShortenPart_Click);
            ((BaseItem)base.Form.btnShortenAssembly).Click -= new EventHandler(btnShortenAssembly_Click);
            ((BaseItem)base.Form.btnShortenDrawing).Click -= new EventHandler(btnModeShorten_Click);
            ((BaseItem)base.Form.btnShortenProject).Click -= new EventHandler(btnModeShortenLength_Click);
            ((BaseItem)base.Form.btnRenamePartForAssembly).Click -= new EventHandler(OnRenamePartForAssemblyClick);
            ((BaseItem)base.Form.btnMEFBuilder).Click -= new EventHandler(BtnMaterialTreatmentFamilyManagerClick);
            ((BaseItem)base.Form.btnStartManFeedback).Click -= new EventHandler(BtnAjustementClick);

            ((BaseItem)base.Form.btnEditerPriorites).Click -= new EventHandler(bar1Item4UnitEditor);
            // Each ventilation-error control exposes two hooks: LoadData on the control itself,
            // handled here by BtnProjectVentilationErrorClick, and Click on its inner Button item.
            // LoadData has a handler per level. The inner Click goes to BtnFixMissingDataClick for
            // all three levels.
            base.Form.btnProjectVentilationError.LoadData -= new EventHandler(BtnProjectVentilationErrorClick);
            ((BaseItem)base.Form.btnProjectVentilationError.Button).Click -= new EventHandler(BtnFixMissingDataClick);
            // Drawing-level error control: its own LoadData handler, then the shared
            // BtnFixMissingDataClick on its inner button.
            base.Form.btnDrawingVentilationError.LoadData -= new EventHandler(BtnDrawingVentilationErrorClick);
            ((BaseItem)base.Form.btnDrawingVentilationError.Button).Click -= new EventHandler(BtnFixMissingDataClick);
            // Assembly-level error control, the third source of BtnFixMissingDataClick. All three
            // inner buttons must be detached for that method to stop receiving clicks.
            base.Form.btnAssemblyVentilationError.LoadData -= new EventHandler(BtnAssemblyVentilationErrorClick);
            ((BaseItem)base.Form.btnAssemblyVentilationError.Button).Click -= new EventHandler(BtnFixMissingDataClick);
            ((BaseItem)base.Form.btnPartTeklaSelect).Click -= new EventHandler(OnFilterSelectedPartsClick);
            ((BaseItem)base.Form.btnPartTeklaFilter).Click -= new EventHandler(FilterPartsInTekla_Click);
            ((BaseItem)base.Form.btnAssemblyTeklaSelect).Click -= new EventHandler(OnFilterAndSelectAssembliesClick);
            ((BaseItem)base.Form.btnAssemblyTeklaFilter).Click -= new EventHandler(OnFilterAssembliesClick);
            ((BaseItem)base.Form.btnDrawingTeklaSelect).Click -= new EventHandler(btnDrawingTeklaSelect_Click);
            ((BaseItem)base.Form.btnDrawingTeklaFilter).Click -= new EventHandler(OnFilterPartsClick);
            ((BaseItem)base.Form.btnProjectTeklaSelect).Click -= new EventHandler(btnProjectTeklaSelect_Click);
            ((BaseItem)base.Form.btnProjectTeklaFilter).Click -= new EventHandler(btnProjectTeklaFilter_Click);
            ((BaseItem)base.Form.btnPartRefresh3D).Click -= new EventHandler(RefreshPart3D_Click);
            ((BaseItem)base.Form.btnAssemblyRefresh3D).Click -= new EventHandler(RefreshAssembly3D_Click);
            ((BaseItem)base.Form.btnDrawingRefresh3D).Click -= new EventHandler(RefreshDrawing3D_Click);
            ((BaseItem)base.Form.btnProjectRefresh3D).Click -= new EventHandler(RefreshProject3D_Click);

            ((BaseItem)base.Form.btnPartDrafterLeadCut).Click -= new EventHandler(btnRibbonPlanManager_Click);
            ((BaseItem)base.Form.btnPartDimensioning).Click -= new EventHandler(OpenAssembly_Click);
            ((BaseItem)base.Form.btnPartRunAnalysis).Click -= new EventHandler(ContourAnalysis_Click);
            ((BaseItem)base.Form.btnPartConvertMacrosToLeadcuts).Click -= new EventHandler(ContourAnalysisAnalyseClick);
            ((BaseItem)base.Form.btnPartConvertLeadcutsToMacros).Click -= new EventHandler(ContourAnalysisRepairClick);
            ((BaseItem)base.Form.btnPartRemoveAnalysis).Click -= new EventHandler(ContourAnalysisSimplifyClick);
            ((BaseItem)base.Form.btnPartCustomAnalysis).Click -= new EventHandler(ContourAnalysisSelection_Click);
            ((BaseItem)base.Form.btnPartDeleteInput).Click -= new EventHandler(DeleteInput_Click);
            ((BaseItem)base.Form.btnAssemblyRunAnalysis).Click -= new EventHandler(ContourAnalysis_Click);
            ((BaseItem)base.Form.btnAssemblyConvertMacrosToLeadcuts).Click -= new EventHandler(ContourAnalysisAnalyseClick);
            ((BaseItem)base.Form.btnAssemblyConvertLeadcutsToMacros).Click -= new EventHandler(ContourAnalysisRepairClick);
            ((BaseItem)base.Form.btnAssemblyRemoveAnalysis).Click -= new EventHandler(ContourAnalysisSimplifyClick);
            ((BaseItem)base.Form.btnAssemblyDeleteInput).Click -= new EventHandler(DeleteInput_Click);
            ((BaseItem)base.Form.btnAssemblyPRS).Click -= new EventHandler(WeldedBeamClick);
            ((BaseItem)base.Form.btnDrawingRunAnalysis).Click -= new EventHandler(ContourAnalysis_Click);
            ((BaseItem)base.Form.btnDrawingConvertMacrosToLeadcuts).Click -= new EventHandler(ContourAnalysisAnalyseClick);
            ((BaseItem)base.Form.btnDrawingConvertLeadcutsToMacros).Click -= new EventHandler(ContourAnalysisRepairClick);
            ((BaseItem)base.Form.btnDrawingRemoveAnalysis).Click -= new EventHandler(ContourAnalysisSimplifyClick);
            ((BaseItem)base.Form.btnDrawingDeleteInput).Click -= new EventHandler(DeleteInput_Click);

            ((BaseItem)base.Form.btnProjectRunAnalysis).Click -= new EventHandler(ContourAnalysis_Click);
            ((BaseItem)base.Form.btnProjectConvertMacrosToLeadcuts).Click -= new EventHandler(ContourAnalysisAnalyseClick);
            ((BaseItem)base.Form.btnProjectConvertLeadcutsToMacros).Click -= new EventHandler(ContourAnalysisRepairClick);
            ((BaseItem)base.Form.btnProjectRemoveAnalysis).Click -= new EventHandler(ContourAnalysisSimplifyClick);
            ((BaseItem)base.Form.btnProjectDeleteInput).Click -= new EventHandler(DeleteInput_Click);
            ((BaseItem)base.Form.btnProjectAffectToolings).Click -= new EventHandler(event_ProjectAffectToolings);
            ((BaseItem)base.Form.btnProjectProcessTooling).Click -= new EventHandler(event_editTooling);
            ((BaseItem)base.Form.btnPartCheckTubes).Click -= new EventHandler(TubesRotationEvent);
            ((BaseItem)base.Form.btnPartCheckAngles).Click -= new EventHandler(AnglesCheckingEvent);
            ((BaseItem)base.Form.btnAssemblyCheckTubes).Click -= new EventHandler(TubesRotationEvent);
            ((BaseItem)base.Form.btnDrawingCheckTubes).Click -= new EventHandler(TubesRotationEvent);
            ((BaseItem)base.Form.btnProjectCheckTubes).Click -= new EventHandler(TubesRotationEvent);
            ((BaseItem)base.Form.btnAssemblyCheckAngles).Click -= new EventHandler(AnglesCheckingEvent);
            ((BaseItem)base.Form.btnDrawingCheckAngles).Click -= new EventHandler(AnglesCheckingEvent);
            ((BaseItem)base.Form.btnProjectCheckAngles).Click -= new EventHandler(AnglesCheckingEvent);
            ((BaseItem)base.Form.btnDrawingProcessTooling).Click -= new EventHandler(event_editTooling);
            ((BaseItem)base.Form.btnAssemblyProcessTooling).Click -= new EventHandler(event_editTooling);
            ((BaseItem)base.Form.btnPartProcessTooling).Click -= new EventHandler(event_editTooling);
            ((BaseItem)base.Form.btnPartStartSimulation).Click -= new EventHandler(btnPartStartSimulation_Click);

            ((BaseItem)base.Form.btnProjectDrilling).Click -= new EventHandler(OnChangeDrillingClick);
            ((BaseItem)base.Form.btnDrawingDrilling).Click -= new EventHandler(OnChangeDrillingClick);
            ((BaseItem)base.Form.btnAssemblyDrilling).Click -= new EventHandler(OnChangeDrillingClick);
            ((BaseItem)base.Form.btnPartDrilling).Click -= new EventHandler(OnChangeDrillingClick);
            ((BaseItem)base.Form.btnProjectChamfer).Click -= new EventHandler(OnChangeChamferClick);
            ((BaseItem)base.Form.btnDrawingChamfer).Click -= new EventHandler(OnChangeChamferClick);
            ((BaseItem)base.Form.btnAssemblyChamfer).Click -= new EventHandler(OnChangeChamferClick);
            ((BaseItem)base.Form.btnPartChamfer).Click -= new EventHandler(OnChangeChamferClick);
            ((BaseItem)base.Form.btnProjectCutting).Click -= new EventHandler(OnChangeCuttingClick);
            ((BaseItem)base.Form.btnDrawingCutting).Click -= new EventHandler(OnChangeCuttingClick);
            ((BaseItem)base.Form.btnAssemblyCutting).Click -= new EventHandler(OnChangeCuttingClick);
            ((BaseItem)base.Form.btnPartCutting).Click -= new EventHandler(OnChangeCuttingClick);
            ((BaseItem)base.Form.btnProjectMacro).Click -= new EventHandler(eventPhaseMacro);
            ((BaseItem)base.Form.btnDrawingMacro).Click -= new EventHandler(eventPhaseMacro);
            ((BaseItem)base.Form.btnAssemblyMacro).Click -= new EventHandler(eventPhaseMacro);
            ((BaseItem)base.Form.btnPartMacro).Click -= new EventHandler(eventPhaseMacro);
            ((BaseItem)base.Form.btnProjectProduction).Click -= new EventHandler(btnProjectProduction_Click);
            ((BaseItem)base.Form.btnDrawingProduction).Click -= new EventHandler(btnDrawingProduction_Click);
            ((BaseItem)base.Form.btnAssemblyProduction).Click -= new EventHandler(btnAssemblyProduction_Click);

            ((BaseItem)base.Form.btnPartProduction).Click -= new EventHandler(btnPartProduction_Click);
            ((BaseItem)base.Form.btnProductionPartDetails).Click -= new EventHandler(btnProductionPartDetails_Click);
            ((BaseItem)base.Form.btnPartProductionTooling).Click -= new EventHandler(btnPartProductionTooling_Click);
            ((BaseItem)base.Form.btnAssemblyAddErectionMark).Click -= new EventHandler(AddErectionMarksClick);
            ((BaseItem)base.Form.btnAssemblyDeleteErectionMark).Click -= new EventHandler(RemoveErectionMarksClick);
            ((BaseItem)base.Form.btnDrawingAddErectionMark).Click -= new EventHandler(AddErectionMarksClick);
            ((BaseItem)base.Form.btnDrawingDeleteErectionMark).Click -= new EventHandler(RemoveErectionMarksClick);
            ((BaseItem)base.Form.btnProjectAddErectionMark).Click -= new EventHandler(AddErectionMarksClick);
            ((BaseItem)base.Form.btnProjectDeleteErectionMark).Click -= new EventHandler(RemoveErectionMarksClick);
            ((BaseItem)base.Form.btnPartSynch).Click -= new EventHandler(PartSynchClick);
            ((BaseItem)base.Form.btnTransmittalBuilder).Click -= new EventHandler(btnTransmittalBuilder_Click);
            ((BaseItem)base.Form.btnProjectGoToContract).Click -= new EventHandler(btnProjectGoToContract_Click);
            ((BaseItem)base.Form.btnProjectTransmittals).Click -= new EventHandler(btnProjectTransmittals_Click);
            ((BaseItem)base.Form.btnProjectProbingAssign).Click -= new EventHandler(Button_Probing_Assign_Click);
            ((BaseItem)base.Form.btnPartConvertToVariableChamfers).Click -= new EventHandler(Button_Variable_Bevel_Offset_Part_Click);
            ((BaseItem)base.Form.btnDrawingProbingAssign).Click -= new EventHandler(Button_Probing_Assign_Click);
            ((BaseItem)base.Form.btnAssemblyProbingAssign).Click -= new EventHandler(Button_Probing_Assign_Click);
            ((BaseItem)base.Form.btnPartProbingAssign).Click -= new EventHandler(Button_Probing_Assign_Click);
            ((BaseItem)base.Form.btnConvertDoubleCutsToCopingMacro).Click -= new EventHandler(Button_Convert_Double_Cuts_Click);

            ((BaseItem)base.Form.btnConvertDoubleCutsToSawMacro).Click -= new EventHandler(Button_Convert_Double_Cuts_Click);
            ((BaseItem)base.Form.btnProjectAutoProcessing).Click -= new EventHandler(tsBtnAutoProcess_Click);
            ((BaseItem)base.Form.btnDrawingAutoProcessings).Click -= new EventHandler(tsBtnAutoProcess_Click);
            ((BaseItem)base.Form.btnAssemblyAutoProcessing).Click -= new EventHandler(tsBtnAutoProcess_Click);
            ((BaseItem)base.Form.btnPartAutoProcessing).Click -= new EventHandler(tsBtnAutoProcess_Click);
            ((BaseItem)base.Form.btnProjectArcM).Click -= new EventHandler(OnbtnArchiving);
            ((BaseItem)base.Form.btnGrpProfilsProject).Click -= new EventHandler(bar2ItemCheckCurrentProjectProfil);
            ((BaseItem)base.Form.btnAssemblyWelding).Click -= new EventHandler(btnAssemblyWelding_Click);
            // The additional-information toggle has two separate subscriptions: CheckedChanged
            // here and Click on the next line, each needing its own removal.
            base.Form.btnAdditionalsInformations.CheckedChanged -= new EventHandler(btnAdditionalsInformations_CheckedChanged);
            ((BaseItem)base.Form.btnAdditionalsInformations).Click -= new EventHandler(bar1Item1AdditionalInformations);
            ((BaseItem)base.Form.btnProjectAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnContractAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnDrawingAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnAssemblyAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnPartAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnPhaseProjectAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnPhaseContractAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnPhasePhaseAnalysis).Click -= new EventHandler(btnAnalysis_Click);
            ((BaseItem)base.Form.btnPhaseJobAnalysis).Click -= new EventHandler(btnAnalysis_Click);

            ((BaseItem)base.Form.btnProjectSubcontracting).Click -= new EventHandler(btnSubcontracting_Click);
            ((BaseItem)base.Form.btnProjectShipping).Click -= new EventHandler(btnProjectShipping_Click);
            ((EnumSelectorItem<DrawingStatus>)base.Form.ProjectManagerStateFilterSelector).ValueChanged -= new EventHandler(ProjectManagerStateFilterSelector_SelectedIndexChanged);
            ((BaseItem)base.Form.btnProjectPreview).Click -= new EventHandler(btnRibbonProjectManagerProphile_Click);
            ((BaseItem)base.Form.btnDrawingPreview).Click -= new EventHandler(OpenProjectViewer_Click);
            ((BaseItem)base.Form.btnAssemblyAssCatAssign).Click -= new EventHandler(Button_Assign_Category_Without_Optimisation_NC_Click);
            ((BaseItem)base.Form.btnProjectAssCatAssign).Click -= new EventHandler(Button_Assign_Category_Without_Optimisation_NC_Click);
            ((BaseItem)base.Form.btnDrawingAssCatAssign).Click -= new EventHandler(Button_Assign_Category_Without_Optimisation_NC_Click);
            ((BaseItem)base.Form.btnPartCreatePRS).Click -= new EventHandler(btnPartCreatePRS_Click);
            ((BaseItem)base.Form.btnPartEditPRS).Click -= new EventHandler(btnPartEditPRS_Click);
            ((BaseItem)base.Form.btnProjectAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortCodeClick);
            ((BaseItem)base.Form.btnDrawingAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortCodeClick);
            ((BaseItem)base.Form.btnAssemblyAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortCodeClick);
            ((BaseItem)base.Form.btnPartAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortCodeClick);
            ((BaseItem)base.Form.btnProject3DCuttingAdd).Click -= new EventHandler(btn3DCuttingAdd_Click);
            ((BaseItem)base.Form.btnProject3DCuttingRemove).Click -= new EventHandler(btn3DCuttingRemove_Click);
            ((BaseItem)base.Form.btnDrawing3DCuttingAdd).Click -= new EventHandler(btn3DCuttingAdd_Click);
            ((BaseItem)base.Form.btnDrawing3DCuttingRemove).Click -= new EventHandler(btn3DCuttingRemove_Click);
            ((BaseItem)base.Form.btnAssembly3DCuttingAdd).Click -= new EventHandler(btn3DCuttingAdd_Click);

            ((BaseItem)base.Form.btnAssembly3DCuttingRemove).Click -= new EventHandler(btn3DCuttingRemove_Click);
            ((BaseItem)base.Form.btnPart3DCuttingAdd).Click -= new EventHandler(btn3DCuttingAdd_Click);
            ((BaseItem)base.Form.btnPart3DCuttingRemove).Click -= new EventHandler(btn3DCuttingRemove_Click);
            // btnScheduling is detached through CheckedChanged alone. No Click removal for it
            // appears in this method.
            base.Form.btnScheduling.CheckedChanged -= new EventHandler(btnDisplaySchedulingPeriod_CheckedChanged);
            // dgvContract starts the block of grid removals. DragEnter on each of the ten grids
            // goes to ContractElements_DragEnter, so that one method can receive drag-enter events
            // from any grid and is removed ten times.
            base.Form.dgvContract.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            // UserDeletingRow uses DataGridViewRowCancelEventHandler, whose arguments carry a
            // Cancel flag. While attached, dgvContract_UserDeletingRow can veto a row deletion.
            // After this removal, the manager no longer takes part in that decision for this grid.
            base.Form.dgvContract.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvContract_UserDeletingRow);
            // The Enter key on the five data grids (contract, project, drawing, assembly, part) is
            // handled by the one OnGridKeyPressEnter method. The phase grids route it to their own
            // EditClick handlers instead.
            base.Form.dgvContract.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            // OnGridClickBtnNew is shared by the same five data grids. ClickBtnNewInDataBase on
            // the next line has a handler specific to this grid.
            base.Form.dgvContract.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // dgvContract_ClickBtnNewInDataBase uses the grid's own
            // BtnNewInDataBaseClickEventHandler delegate type, not EventHandler.
            base.Form.dgvContract.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(dgvContract_ClickBtnNewInDataBase);
            // CurrentRowChanged is a plain EventHandler whose handler differs by grid. Contract
            // uses dgvContract_CurrentRowChanged, project and drawing use methods named RowEnter,
            // and assembly uses HandleSelectionChanged. Pair subscriptions by grid, not by name
            // pattern.
            base.Form.dgvContract.CurrentRowChanged -= new EventHandler(dgvContract_CurrentRowChanged);
            // GridOnCellDoubleClick serves all five data grids, while each of the five phase grids
            // has its own CellDoubleClick handler.
            base.Form.dgvContract.CellDoubleClick -= new DataGridViewCellEventHandler(GridOnCellDoubleClick);
            // RowsAdded receives DataGridViewRowsAddedEventArgs, which give the index of the first
            // added row and a count. One event can therefore stand for several rows at once.
            base.Form.dgvContract.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvContract_RowsAdded);
            // IgnoreDrop and RejectDrag are the DragDrop and DragOver pair on all five data grids.
            // Of the phase grids, only dgvPhaseJobDet subscribes to these two events, and it uses
            // handlers of its own.
            base.Form.dgvContract.DragDrop -= new DragEventHandler(IgnoreDrop);
            base.Form.dgvContract.DragOver -= new DragEventHandler(RejectDrag);
            // OnGridDragStart is the drag-start handler for the five data grids. The phase grids
            // use PhaseGrid_StartDrag.
            base.Form.dgvContract.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved is separate from the cancelable UserDeletingRow above. The contract
            // grid has a handler on each, so both must be removed.
            base.Form.dgvContract.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvContract_EndRowsRemoved);
            // DataGridViewClic uses the grid's own NormeLinGridViewClicEventHandler type. For this
            // grid it goes to dgvContract_DataGridViewClic.
            base.Form.dgvContract.DataGridViewClic -= new NormeLinGridViewClicEventHandler(dgvContract_DataGridViewClic);
            // dgvProject repeats the contract grid's set with project-specific handlers where they
            // differ. It adds CellFormatting and GridKeyDown, which the contract grid block does
            // not contain.
            base.Form.dgvProject.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            // Cancelable deletion on the project grid goes to dgvProject_UserDeletingRow.
            base.Form.dgvProject.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvProject_UserDeletingRow);

            // Second of five removals of the shared OnGridKeyPressEnter.
            base.Form.dgvProject.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            base.Form.dgvProject.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // Handler specific to the project grid for the grid's new-in-database button.
            base.Form.dgvProject.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(dgvProject_ClickBtnNewInDataBase);
            // The project grid's CurrentRowChanged goes to dgvProject_RowEnter. The delegate is a
            // plain EventHandler even though the method name refers to row entry.
            base.Form.dgvProject.CurrentRowChanged -= new EventHandler(dgvProject_RowEnter);
            base.Form.dgvProject.CellDoubleClick -= new DataGridViewCellEventHandler(GridOnCellDoubleClick);
            // dgvProject_RowsAdded is this grid's own RowsAdded handler, unlike the drawing grid,
            // which borrows a method named for the assembly grid.
            base.Form.dgvProject.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvProject_RowsAdded);
            base.Form.dgvProject.DragDrop -= new DragEventHandler(IgnoreDrop);
            base.Form.dgvProject.DragOver -= new DragEventHandler(RejectDrag);
            base.Form.dgvProject.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved on the project grid goes to dgvProject_EndRowsRemoved.
            base.Form.dgvProject.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvProject_EndRowsRemoved);
            base.Form.dgvProject.DataGridViewClic -= new NormeLinGridViewClicEventHandler(dgvProject_DataGridViewClic);
            // CellFormatting uses NormeLinGridViewCellFormattingEventHandler. The project,
            // drawing, assembly and part grids each have their own handler for it.
            base.Form.dgvProject.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(dgvProject_CellFormatting);
            // OnGridKeyDown is shared by the project, drawing, assembly and part grids, four
            // subscriptions in total. This is the first of them.
            base.Form.dgvProject.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // dgvDrawing block: the shared handlers plus drawing-specific ones, and three
            // subscriptions that point at methods named for the assembly grid.
            base.Form.dgvDrawing.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            // Cancelable deletion on the drawing grid goes to dgvDrawing_UserDeletingRow.
            base.Form.dgvDrawing.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvDrawing_UserDeletingRow);
            base.Form.dgvDrawing.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            base.Form.dgvDrawing.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // The drawing grid's new-in-database button goes to dgvDrawing_EditGridChanged. The
            // removal must name that method, whatever the event name suggests.
            base.Form.dgvDrawing.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(dgvDrawing_EditGridChanged);
            // dgvDrawing_CellFormatting is removed before CurrentRowChanged here. The order is
            // different from the project grid but has no effect.
            base.Form.dgvDrawing.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(dgvDrawing_CellFormatting);

            // dgvDrawing_RowEnter receives current-row changes for the drawing grid.
            base.Form.dgvDrawing.CurrentRowChanged -= new EventHandler(dgvDrawing_RowEnter);
            base.Form.dgvDrawing.CellDoubleClick -= new DataGridViewCellEventHandler(GridOnCellDoubleClick);
            // The drawing grid's RowsAdded, EndRowsRemoved and DataGridViewClic subscriptions go
            // to dgvAssembly_UserAddedRow, dgvAssembly_UserDeletedRow and
            // dgvAssembly_ClearFilterClick. Those are the delegates to remove here. The assembly
            // grid itself uses AssemblyOnRowsUserAdded, AssemblyOnRowsUserDeleted and
            // HandleGridClic.
            base.Form.dgvDrawing.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvAssembly_UserAddedRow);
            base.Form.dgvDrawing.DragDrop -= new DragEventHandler(IgnoreDrop);
            base.Form.dgvDrawing.DragOver -= new DragEventHandler(RejectDrag);
            base.Form.dgvDrawing.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved on dgvDrawing, paired with dgvAssembly_UserDeletedRow as noted above.
            base.Form.dgvDrawing.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvAssembly_UserDeletedRow);
            // DataGridViewClic on dgvDrawing, paired with dgvAssembly_ClearFilterClick.
            base.Form.dgvDrawing.DataGridViewClic -= new NormeLinGridViewClicEventHandler(dgvAssembly_ClearFilterClick);
            // Second of four removals of the shared OnGridKeyDown.
            base.Form.dgvDrawing.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // dgvAssembly block. Besides the shared handlers, it has NewRowReadOnlyCellState,
            // CellBeginEdit, CellEndEdit and ProcessEnded subscriptions.
            base.Form.dgvAssembly.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            // Deletion on the assembly grid goes through the cancelable UserDeletingRow event to
            // AssemblyOnRowValidating.
            base.Form.dgvAssembly.UserDeletingRow -= new DataGridViewRowCancelEventHandler(AssemblyOnRowValidating);
            base.Form.dgvAssembly.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            base.Form.dgvAssembly.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // dgvAssembly_EditGridChanged handles the new-in-database button here, the assembly
            // counterpart of the drawing grid's handler.
            base.Form.dgvAssembly.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(dgvAssembly_EditGridChanged);
            // AssemblyOnCellFormatting is the assembly grid's own CellFormatting handler.
            base.Form.dgvAssembly.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(AssemblyOnCellFormatting);
            // NewRowReadOnlyCellState is subscribed on the assembly and part grids only, each with
            // its own handler and the grid's own delegate type.
            base.Form.dgvAssembly.NewRowReadOnlyCellState -= new NewRowReadOnlyCellStateEventHandler(AssemblyOnNewRowReadOnlyCellState);
            // HandleSelectionChanged receives current-row changes on the assembly grid.
            base.Form.dgvAssembly.CurrentRowChanged -= new EventHandler(HandleSelectionChanged);
            base.Form.dgvAssembly.CellDoubleClick -= new DataGridViewCellEventHandler(GridOnCellDoubleClick);
            // CellBeginEdit carries DataGridViewCellCancelEventArgs, so dgvAssembly_CellBeginEdit
            // can cancel an edit before it starts. CellEndEdit on the next line goes to
            // dgvAssembly_CellClick.
            base.Form.dgvAssembly.CellBeginEdit -= new DataGridViewCellCancelEventHandler(dgvAssembly_CellBeginEdit);

            base.Form.dgvAssembly.CellEndEdit -= new DataGridViewCellEventHandler(dgvAssembly_CellClick);
            // AssemblyOnRowsUserAdded handles RowsAdded on this grid. dgvAssembly_UserAddedRow
            // belongs to the drawing grid's subscription.
            base.Form.dgvAssembly.RowsAdded -= new DataGridViewRowsAddedEventHandler(AssemblyOnRowsUserAdded);
            base.Form.dgvAssembly.DragDrop -= new DragEventHandler(IgnoreDrop);
            base.Form.dgvAssembly.DragOver -= new DragEventHandler(RejectDrag);
            base.Form.dgvAssembly.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // AssemblyOnRowsUserDeleted handles EndRowsRemoved here. Do not confuse it with
            // dgvAssembly_UserDeletedRow, which was removed from dgvDrawing.
            base.Form.dgvAssembly.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(AssemblyOnRowsUserDeleted);
            // HandleGridClic is the assembly grid's DataGridViewClic handler.
            base.Form.dgvAssembly.DataGridViewClic -= new NormeLinGridViewClicEventHandler(HandleGridClic);
            // ProcessEnded is a grid event subscribed on the assembly and part grids only, each
            // with its own handler.
            base.Form.dgvAssembly.ProcessEnded -= new EventHandler(dgvAssembly_ProcessEnded);
            // Third of four removals of OnGridKeyDown.
            base.Form.dgvAssembly.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // dgvPart block, the widest of the grid blocks. It also removes
            // BeforeSuperTooltipShow.
            base.Form.dgvPart.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            // Cancelable deletion on the part grid goes to dgvPart_UserDeletingRow.
            base.Form.dgvPart.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvPart_UserDeletingRow);
            base.Form.dgvPart.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            base.Form.dgvPart.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // The part grid's new-in-database button goes to PartOnRowLeave. Remove it under that
            // name, not a name built from the event.
            base.Form.dgvPart.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(PartOnRowLeave);
            // PartOnCellFormatting is the part grid's CellFormatting handler.
            base.Form.dgvPart.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(PartOnCellFormatting);
            // Part-grid counterpart of AssemblyOnNewRowReadOnlyCellState.
            base.Form.dgvPart.NewRowReadOnlyCellState -= new NewRowReadOnlyCellStateEventHandler(dgvPart_NewRowReadOnlyCellState);
            // dgvPart_CurrentRowChanged receives current-row changes on the part grid.
            base.Form.dgvPart.CurrentRowChanged -= new EventHandler(dgvPart_CurrentRowChanged);
            base.Form.dgvPart.CellDoubleClick -= new DataGridViewCellEventHandler(GridOnCellDoubleClick);
            // dgvPart_CellBeginEdit can cancel edits through the cancel arguments. CellEndEdit on
            // this grid goes to HandlePartResultCellClick.
            base.Form.dgvPart.CellBeginEdit -= new DataGridViewCellCancelEventHandler(dgvPart_CellBeginEdit);

            base.Form.dgvPart.CellEndEdit -= new DataGridViewCellEventHandler(HandlePartResultCellClick);
            // dgvPart_RowsAdded is the part grid's own RowsAdded handler.
            base.Form.dgvPart.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvPart_RowsAdded);
            base.Form.dgvPart.DragDrop -= new DragEventHandler(IgnoreDrop);
            base.Form.dgvPart.DragOver -= new DragEventHandler(RejectDrag);
            base.Form.dgvPart.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // OnPartGridsEndRowsRemoved handles EndRowsRemoved on dgvPart.
            base.Form.dgvPart.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPartGridsEndRowsRemoved);
            base.Form.dgvPart.DataGridViewClic -= new NormeLinGridViewClicEventHandler(dgvPart_DataGridViewClic);
            // dgvPart_ProcessEnded, the second and last ProcessEnded removal.
            base.Form.dgvPart.ProcessEnded -= new EventHandler(dgvPart_ProcessEnded);
            // The delegate type is fully qualified to ElnoRa so it binds to that
            // BeforeSuperTooltipShowEventHandler, since both ElnoRa and
            // DevComponents.DotNetBar are imported.
            base.Form.dgvPart.BeforeSuperTooltipShow -= new ElnoRa.BeforeSuperTooltipShowEventHandler(dgvPart_BeforeSuperTooltipShow);
            // Fourth and last removal of OnGridKeyDown.
            base.Form.dgvPart.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // The phase grids have a narrower set of events. Each has drag enter, cancelable
            // deletion, the Enter key, the new-row button, row change, double click, rows added,
            // drag start and rows removed. Every handler is specific to its grid, except
            // ContractElements_DragEnter and PhaseGrid_StartDrag.
            base.Form.dgvPhaseContract.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            // Cancelable deletion on the phase contract grid goes to
            // dgvPhaseContract_UserDeletingRow.
            base.Form.dgvPhaseContract.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvPhaseContract_UserDeletingRow);
            // Enter on the phase contract grid goes to dgvPhaseContract_EditClick, not to the
            // shared OnGridKeyPressEnter used by the data grids.
            base.Form.dgvPhaseContract.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvPhaseContract_EditClick);
            // ClickBtnNew goes to dgvPhaseContract_AddClick. Of the phase grids, only
            // dgvPhaseJobDet also has a ClickBtnNewInDataBase removal.
            base.Form.dgvPhaseContract.ClickBtnNew -= new BtnNewClickEventHandler(dgvPhaseContract_AddClick);
            // Phase grids report row changes through CurrentSelectionChanged-named handlers, one
            // per grid.
            base.Form.dgvPhaseContract.CurrentRowChanged -= new EventHandler(dgvPhaseContract_CurrentSelectionChanged);
            // Double click has its own handler on every phase grid, unlike the shared
            // GridOnCellDoubleClick of the data grids.
            base.Form.dgvPhaseContract.CellDoubleClick -= new DataGridViewCellEventHandler(dgvPhaseContract_CellDoubleClick);
            base.Form.dgvPhaseContract.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvPhaseContract_RowsAdded);
            // PhaseGrid_StartDrag is the one drag-start handler for all five phase grids. This is
            // the first of its five removals.
            base.Form.dgvPhaseContract.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(PhaseGrid_StartDrag);
            // EndRowsRemoved on phase grids goes to methods ending in EndRemoved.
            base.Form.dgvPhaseContract.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvPhaseContract_EndRemoved);

            // dgvPhaseProject block, with the same nine events as the phase contract grid.
            base.Form.dgvPhaseProject.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            base.Form.dgvPhaseProject.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvPhaseProject_UserDeletingRow);
            // Enter goes to dgvPhaseProject_EditClick.
            base.Form.dgvPhaseProject.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvPhaseProject_EditClick);
            // dgvPhaseProject_AddClick handles the new-row button.
            base.Form.dgvPhaseProject.ClickBtnNew -= new BtnNewClickEventHandler(dgvPhaseProject_AddClick);
            base.Form.dgvPhaseProject.CurrentRowChanged -= new EventHandler(dgvPhaseProject_CurrentSelectionChanged);
            base.Form.dgvPhaseProject.CellDoubleClick -= new DataGridViewCellEventHandler(dgvPhaseProject_CellDoubleClick);
            base.Form.dgvPhaseProject.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvPhaseProject_RowsAdded);
            // Second removal of PhaseGrid_StartDrag.
            base.Form.dgvPhaseProject.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(PhaseGrid_StartDrag);
            base.Form.dgvPhaseProject.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvPhaseProject_EndRemoved);
            // dgvPhasePhase block, again with the same nine events.
            base.Form.dgvPhasePhase.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            base.Form.dgvPhasePhase.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvPhasePhase_UserDeletingRow);
            // Enter on the phase grid goes to dgvPhasePhase_EditClick.
            base.Form.dgvPhasePhase.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvPhasePhase_EditClick);
            base.Form.dgvPhasePhase.ClickBtnNew -= new BtnNewClickEventHandler(dgvPhasePhase_AddClick);
            base.Form.dgvPhasePhase.CurrentRowChanged -= new EventHandler(dgvPhasePhase_CurrentSelectionChanged);
            base.Form.dgvPhasePhase.CellDoubleClick -= new DataGridViewCellEventHandler(dgvPhasePhase_CellDoubleClick);
            base.Form.dgvPhasePhase.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvPhasePhase_RowsAdded);
            // Third removal of PhaseGrid_StartDrag.
            base.Form.dgvPhasePhase.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(PhaseGrid_StartDrag);
            base.Form.dgvPhasePhase.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvPhasePhase_EndRemoved);
            // dgvPhaseJob block. ContractElements_DragEnter is removed here for the ninth time.
            base.Form.dgvPhaseJob.DragEnter -= new DragEventHandler(ContractElements_DragEnter);

            base.Form.dgvPhaseJob.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvPhaseJob_UserDeletingRow);
            // Enter on the phase job grid goes to dgvPhaseJob_EditClick.
            base.Form.dgvPhaseJob.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvPhaseJob_EditClick);
            base.Form.dgvPhaseJob.ClickBtnNew -= new BtnNewClickEventHandler(dgvPhaseJob_AddClick);
            base.Form.dgvPhaseJob.CurrentRowChanged -= new EventHandler(dgvPhaseJob_CurrentSelectionChanged);
            base.Form.dgvPhaseJob.CellDoubleClick -= new DataGridViewCellEventHandler(dgvPhaseJob_CellDoubleClick);
            base.Form.dgvPhaseJob.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvPhaseJob_RowsAdded);
            // Fourth removal of PhaseGrid_StartDrag.
            base.Form.dgvPhaseJob.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(PhaseGrid_StartDrag);
            base.Form.dgvPhaseJob.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvPhaseJob_EndRemoved);
            // dgvPhaseJobDet is the last grid and the widest phase grid. Besides the common phase
            // events, it has ClickBtnNewInDataBase and its own DragDrop and DragOver handlers.
            // This is also the tenth and last ContractElements_DragEnter removal.
            base.Form.dgvPhaseJobDet.DragEnter -= new DragEventHandler(ContractElements_DragEnter);
            base.Form.dgvPhaseJobDet.UserDeletingRow -= new DataGridViewRowCancelEventHandler(dgvPhaseJobDet_UserDeletingRow);
            base.Form.dgvPhaseJobDet.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(dgvPhaseJobDet_EditClick);
            base.Form.dgvPhaseJobDet.ClickBtnNew -= new BtnNewClickEventHandler(dgvPhaseJobDet_AddClick);
            // dgvPhaseJobDet_EditGridClick handles the new-in-database button, the only such
            // subscription among the phase grids.
            base.Form.dgvPhaseJobDet.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(dgvPhaseJobDet_EditGridClick);
            base.Form.dgvPhaseJobDet.CurrentRowChanged -= new EventHandler(dgvPhaseJobDet_CurrentSelectionChanged);
            base.Form.dgvPhaseJobDet.CellDoubleClick -= new DataGridViewCellEventHandler(dgvPhaseJobDet_CellDoubleClick);
            base.Form.dgvPhaseJobDet.RowsAdded -= new DataGridViewRowsAddedEventHandler(dgvPhaseJobDet_RowsAdded);
            // DragDrop and DragOver on this grid go to dgvPhaseJobDet_DragDrop and
            // dgvPhaseJobDet_DragOver, not to the IgnoreDrop and RejectDrag pair of the data
            // grids.
            base.Form.dgvPhaseJobDet.DragDrop -= new DragEventHandler(dgvPhaseJobDet_DragDrop);
            base.Form.dgvPhaseJobDet.DragOver -= new DragEventHandler(dgvPhaseJobDet_DragOver);
            // Fifth and last removal of PhaseGrid_StartDrag.
            base.Form.dgvPhaseJobDet.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(PhaseGrid_StartDrag);

            // dgvPhaseJobDet_EndRemoved closes the grid removals. The background loaders follow.
            base.Form.dgvPhaseJobDet.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(dgvPhaseJobDet_EndRemoved);
            // Each of the ten loaders is a BackgroundWorker with one DoWork and one
            // RunWorkerCompleted subscription. Removing them does not stop a worker that is
            // already busy. Its completion is raised to whatever handlers remain when it finishes.
            base.Form.bgwLoadPart.DoWork -= new DoWorkEventHandler(pmmPartAssembliesGridProgress_DoWork);
            // bgwLoadPart pairs pmmPartAssembliesGridProgress_DoWork with
            // bgwLoadPart_RunWorkerCompleted. The two halves follow different naming schemes, so
            // pair them by worker, not by name.
            base.Form.bgwLoadPart.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwLoadPart_RunWorkerCompleted);
            // The assembly loader's two handlers both use the pmmAssemblyGridProgress prefix.
            base.Form.bgwLoadAssembly.DoWork -= new DoWorkEventHandler(pmmAssemblyGridProgress_DoWork);
            base.Form.bgwLoadAssembly.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(pmmAssemblyGridProgress_RunWorkerCompleted);
            // The drawing loader follows the same prefix scheme, pmmDrawingGridProgress.
            base.Form.bgwLoadDrawing.DoWork -= new DoWorkEventHandler(pmmDrawingGridProgress_DoWork);
            base.Form.bgwLoadDrawing.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(pmmDrawingGridProgress_RunWorkerCompleted);
            // Project loader, prefix pmmProjectGridProgress for both halves.
            base.Form.bgwLoadProject.DoWork -= new DoWorkEventHandler(pmmProjectGridProgress_DoWork);
            base.Form.bgwLoadProject.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(pmmProjectGridProgress_RunWorkerCompleted);
            // The contract loader's DoWork method is LoadContractsDoWork, while its completion
            // handler is pmmContractGridProgress_RunWorkerCompleted.
            base.Form.bgwLoadContract.DoWork -= new DoWorkEventHandler(LoadContractsDoWork);
            base.Form.bgwLoadContract.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(pmmContractGridProgress_RunWorkerCompleted);
            // The phase loaders use OnBgwLoad-prefixed methods for both halves. The one exception
            // is the phase job detail completion handler.
            base.Form.bgwLoadPhaseContract.DoWork -= new DoWorkEventHandler(OnBgwLoadPhaseContractDoWork);
            base.Form.bgwLoadPhaseContract.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBgwLoadPhaseContractRunWorkerCompleted);
            // Phase project loader, removed as a DoWork and RunWorkerCompleted pair like the
            // others.
            base.Form.bgwLoadPhaseProject.DoWork -= new DoWorkEventHandler(OnBgwLoadPhaseProjectDoWork);
            base.Form.bgwLoadPhaseProject.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBgwLoadPhaseProjectRunWorkerCompleted);
            // Phase phase loader.
            base.Form.bgwLoadPhasePhase.DoWork -= new DoWorkEventHandler(OnBgwLoadPhasePhaseDoWork);
            base.Form.bgwLoadPhasePhase.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBgwLoadPhasePhaseRunWorkerCompleted);
            // Phase job loader.
            base.Form.bgwLoadPhaseJob.DoWork -= new DoWorkEventHandler(OnBgwLoadPhaseJobDoWork);
            base.Form.bgwLoadPhaseJob.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBgwLoadPhaseJobRunWorkerCompleted);

            // Phase job detail loader. Its DoWork keeps the OnBgwLoad prefix.
            base.Form.bgwLoadPhaseJobDet.DoWork -= new DoWorkEventHandler(OnBgwLoadPhaseJobDetDoWork);
            // The completion handler here is bgwLoadPhaseJobDet_RunWorkerCompleted, the naming
            // exception among the phase loaders.
            base.Form.bgwLoadPhaseJobDet.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwLoadPhaseJobDet_RunWorkerCompleted);
            ((ButtonItem)base.Form.cmBtnContract).PopupOpen -= new DotNetBarPopupEventHandler(OnContractMenuPopupOpen);
            ((ButtonItem)base.Form.cmBtnProject).PopupOpen -= new DotNetBarPopupEventHandler(ProjectActionsPopupOpen);
            ((PopupItem)base.Form.cmBtnProject).PopupClose -= new EventHandler(ProjectActionsPopupClose);
            ((ButtonItem)base.Form.cmBtnDrawing).PopupOpen -= new DotNetBarPopupEventHandler(DrawingActionsPopupOpen);
            ((PopupItem)base.Form.cmBtnDrawing).PopupClose -= new EventHandler(DrawingActionsPopupClose);
            ((ButtonItem)base.Form.cmBtnAssembly).PopupOpen -= new DotNetBarPopupEventHandler(onPopUpOpenEditionMenu);
            ((ButtonItem)base.Form.cmBtnPart).PopupOpen -= new DotNetBarPopupEventHandler(btnPartPopup_BeforePopupOpen);
            ((ButtonItem)base.Form.cmBtnProduct).PopupOpen -= new DotNetBarPopupEventHandler(btnAssemblyPopup_BeforePopupOpen);
            ((ButtonItem)base.Form.cmBtnPhaseContract).PopupOpen -= new DotNetBarPopupEventHandler(btnEditerPhaseContract_BeforePopupOpen);
            ((ButtonItem)base.Form.cmBtnPhaseProject).PopupOpen -= new DotNetBarPopupEventHandler(btnEditerPhaseProject_BeforePopupOpen);
            ((ButtonItem)base.Form.cmBtnPhasePhase).PopupOpen -= new DotNetBarPopupEventHandler(btnEditerPhasePhase_BeforePopupOpen);
            ((ButtonItem)base.Form.cmBtnPhaseJob).PopupOpen -= new DotNetBarPopupEventHandler(btnEditerPhaseJob_BeforePopupOpen);
            ((ButtonItem)base.Form.cmBtnPhaseJobDet).PopupOpen -= new DotNetBarPopupEventHandler(btnEditerPhaseJobDet_BeforePopupOpen);
            ((BaseItem)base.Form.tsBtnSave).EnabledChanged -= new EventHandler(tsBtnSave_EnabledChanged);
            // SelectedTabChanged on the main tab strip uses the strip's nested
            // TabStrip.SelectedTabChangedEventHandler type. After this removal, switching tabs no
            // longer calls TabStripGeneral_SelectedTabChanged.
            base.Form.tabStripGeneral.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(TabStripGeneral_SelectedTabChanged);
            // searchColumn is reached without base.Form, so it belongs to the manager or its base
            // class, not to the form. Its Enter event goes to HandleGrpFabColumnSearching.
            searchColumn.Enter -= new EventHandler(HandleGrpFabColumnSearching);
            // sP_Dessin1 is a form member raising CamChanged with its own nested
            // SP_Dessin.CamChangedEventHandler type, handled by sP_Dessin1_CamChanged.
            base.Form.sP_Dessin1.CamChanged -= new SP_Dessin.CamChangedEventHandler(sP_Dessin1_CamChanged);

            // The late-loading objects are also reached without base.Form. DataRequired and
            // EndLoad share the LateLoadingDataRequiredEventHandler type, so the compiler accepts
            // a method on either event. Check that each removal names the event its method was
            // attached to.
            drawingLateLoading.DataRequired -= new LateLoadingDataRequiredEventHandler(lateLoadingManager_OnLateLoadingDataRequired);
            // EndLoad on the drawing late loader goes to
            // lateLoadingManager_OnLateLoadingDataLoaded, the counterpart of the DataRequired
            // handler above.
            drawingLateLoading.EndLoad -= new LateLoadingDataRequiredEventHandler(lateLoadingManager_OnLateLoadingDataLoaded);
            // The assembly late loader uses its own pair of methods,
            // AdditionalsInformationsRequired and AdditionalsInformationsLoaded.
            assemblyLateLoading.DataRequired -= new LateLoadingDataRequiredEventHandler(lateLoadingManager_AssemblyAdditionalsInformationsRequired);
            // EndLoad removal for the assembly late loader.
            assemblyLateLoading.EndLoad -= new LateLoadingDataRequiredEventHandler(lateLoadingManager_AssemblyAdditionalsInformationsLoaded);
            // The part late loader's DataRequired goes to
            // lateLoadingManager_AdditionalsInformationsRequired, a method distinct from the
            // assembly loader's one.
            partLateLoading.DataRequired -= new LateLoadingDataRequiredEventHandler(lateLoadingManager_AdditionalsInformationsRequired);
        }
    }
}
