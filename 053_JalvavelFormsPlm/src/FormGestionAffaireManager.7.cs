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
        /// Detaches every handler this manager attached to the form, its grids, its background
        /// loaders, its late loaders and the drawing control, so that no event reaches this manager
        /// once the window is closed. Each removal builds a new delegate from the same method on
        /// this instance. Delegates with the same target and method compare equal, so the new
        /// delegate matches the one that was attached. A removal for a handler that is not attached
        /// does nothing and does not throw, so this method can run even if only part of the wiring
        /// was done. If the same handler was attached twice to one event, one removal takes off
        /// only one copy, so every attach must be paired with exactly one removal here.
        /// </summary>
        protected override void UnhandleEvents()
        {
            // The base class detaches its own handlers before this manager detaches its own.
            // Anything the base class attached stays its job to remove; removing it again here
            // would do nothing, and leaving one out here would not detach it either.
            base.UnhandleEvents();

            ((BaseItem)base.Form.btnAssemblyExportCam3D).Click -= new EventHandler(OnAssemblyExportCam3DClick);
            ((BaseItem)base.Form.btnPartDefaultExportCam3D).Click -= new EventHandler(OnPartDefaultExportCam3DClick);
            ((BaseItem)base.Form.btnPartCncExportCam3D).Click -= new EventHandler(OnPartCncExportCam3DClick);
            ((BaseItem)base.Form.btnPartExportDDX).Click -= new EventHandler(OnPartExportDdxClick);
            ((BaseItem)base.Form.btnPartExportGxf).Click -= new EventHandler(OnPartExportGxfClick);
            ((BaseItem)base.Form.btnPartCam3DCopy).Click -= new EventHandler(OnPartCam3DCopyClick);
            ((BaseItem)base.Form.btnEditerContract).Click -= new EventHandler(OnEditClick);
            ((BaseItem)base.Form.btnUnlockProject).Click -= new EventHandler(OnUnlockProjectClick);
            ((BaseItem)base.Form.btnUnlockDrawing).Click -= new EventHandler(OnUnlockDrawingClick);
            ((BaseItem)base.Form.btnEditerProject).Click -= new EventHandler(OnEditClick);
            ((BaseItem)base.Form.btnCopierProject).Click -= new EventHandler(OnCopyProjectClick);
            ((BaseItem)base.Form.btnCreationRevision).Click -= new EventHandler(OnCreateRevisionClick);
            ((BaseItem)base.Form.btnEditerDrawing).Click -= new EventHandler(OnEditClick);
            ((BaseItem)base.Form.btnCopierDrawing).Click -= new EventHandler(OnCopyDrawingClick);
            ((BaseItem)base.Form.btnEditerAssembly).Click -= new EventHandler(OnEditClick);
            ((BaseItem)base.Form.btnCopierAssembly).Click -= new EventHandler(OnCopyAssemblyClick);
            // The assembly and the shipping assembly ventilation buttons share
            // OnAssemblyVentilationRowClic and OnAssemblyVentilationPopupLoading. Shared handlers
            // must be removed from each button one by one, because removing from one source leaves
            // every other source still calling this manager.
            base.Form.btnVentilationAssembly.VentilationRowClic -= new VentilationRowClicEventHandler(OnAssemblyVentilationRowClic);
            // Detaches the handler that fills the assembly ventilation popup. While it stays
            // attached, an open popup keeps a reference to this manager and calls into it.
            base.Form.btnVentilationAssembly.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnAssemblyVentilationPopupLoading);
            // Same row click handler as the assembly ventilation button above, removed here from
            // the shipping button.
            base.Form.btnExpeditionVentilationAssembly.VentilationRowClic -= new VentilationRowClicEventHandler(OnAssemblyVentilationRowClic);
            // Same popup loading handler as above, removed from the shipping assembly button.
            base.Form.btnExpeditionVentilationAssembly.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnAssemblyVentilationPopupLoading);

            ((BaseItem)base.Form.btnEditerPart).Click -= new EventHandler(OnEditClick);
            ((BaseItem)base.Form.btnPartDrafterDessin).Click -= new EventHandler(OnPartDrafterDrawingClick);
            ((BaseItem)base.Form.btnCopierPart).Click -= new EventHandler(OnCopyPartClick);
            ((BaseItem)base.Form.btnMasterPart).Click -= new EventHandler(OnMasterPartClick);
            ((BaseItem)base.Form.btnDeleteSubAssemblyComponents).Click -= new EventHandler(OnDeleteSubAssemblyComponentsClick);
            // The part, shipping part and product shipping ventilation buttons all share
            // OnPartVentilationRowClic, so it is removed from each of them in turn.
            base.Form.btnVentilationPart.VentilationRowClic -= new VentilationRowClicEventHandler(OnPartVentilationRowClic);
            // OnPartVentilationPopupLoading serves the part, shipping part and product ventilation
            // buttons, so it is removed from each of them.
            base.Form.btnVentilationPart.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnPartVentilationPopupLoading);
            // The popup and row click removals for this button come in the reverse order from the
            // part button above. The order of removals does not matter, because each one only
            // touches its own event.
            base.Form.btnVentilationShippingPart.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnPartVentilationPopupLoading);
            // Row click handler shared with the part ventilation button.
            base.Form.btnVentilationShippingPart.VentilationRowClic -= new VentilationRowClicEventHandler(OnPartVentilationRowClic);
            // Only the popup loading handler is removed from the product ventilation button.
            base.Form.btnVentilationProduct.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnPartVentilationPopupLoading);
            // The product shipping button uses its own popup loading handler but the shared part
            // row click handler.
            base.Form.btnVentilationProductShipping.PopupLoading -= new VentilationButton.PopupLoadingEventHandler(OnProductShippingVentilationPopupLoading);
            // Shared part row click handler, removed here from the product shipping ventilation
            // button.
            base.Form.btnVentilationProductShipping.VentilationRowClic -= new VentilationRowClicEventHandler(OnPartVentilationRowClic);
            ((BaseItem)base.Form.btnContract).Click -= new EventHandler(OnContractLevelClick);
            ((BaseItem)base.Form.btnContract).MouseDown -= new MouseEventHandler(OnContractMouseDown);
            ((BaseItem)base.Form.btnProject).Click -= new EventHandler(OnProjectLevelClick);
            ((BaseItem)base.Form.btnDrawing).Click -= new EventHandler(OnDrawingLevelClick);
            ((BaseItem)base.Form.btnDrawing).MouseDown -= new MouseEventHandler(OnDrawingMouseDown);
            ((BaseItem)base.Form.btnAssembly).Click -= new EventHandler(OnAssemblyLevelClick);

            ((BaseItem)base.Form.btnAssembly).MouseDown -= new MouseEventHandler(OnAssemblyMouseDown);
            ((BaseItem)base.Form.btnPart).Click -= new EventHandler(OnPartLevelClick);
            ((BaseItem)base.Form.btnLevelDown).Click -= new EventHandler(OnLevelDownClick);
            ((BaseItem)base.Form.btnLevelUp).Click -= new EventHandler(OnLevelUpClick);
            ((BaseItem)base.Form.btnEditerPhaseJobDet).Click -= new EventHandler(OnEditPhaseJobDetClick);
            ((BaseItem)base.Form.btnEditerPhaseJob).Click -= new EventHandler(OnEditPhaseJobClick);
            ((BaseItem)base.Form.btnEditerPhasePhase).Click -= new EventHandler(OnEditPhasePhaseClick);
            ((BaseItem)base.Form.btnEditerPhaseProject).Click -= new EventHandler(OnEditPhaseProjectClick);
            ((BaseItem)base.Form.btnEditerPhaseContract).Click -= new EventHandler(OnEditPhaseContractClick);
            ((BaseItem)base.Form.btnPhaseContract).Click -= new EventHandler(OnContractLevelClick);
            ((BaseItem)base.Form.btnPhaseContract).MouseDown -= new MouseEventHandler(OnPhaseContractMouseDown);
            ((BaseItem)base.Form.btnPhaseProject).Click -= new EventHandler(OnProjectLevelClick);
            ((BaseItem)base.Form.btnPhasePhase).Click -= new EventHandler(OnDrawingLevelClick);
            ((BaseItem)base.Form.btnPhasePhase).MouseDown -= new MouseEventHandler(OnPhasePhaseMouseDown);
            ((BaseItem)base.Form.btnPhaseJob).Click -= new EventHandler(OnAssemblyLevelClick);
            ((BaseItem)base.Form.btnPhaseJobDet).Click -= new EventHandler(OnPartLevelClick);
            ((BaseItem)base.Form.btnPhaseLevelDown).Click -= new EventHandler(OnLevelDownClick);
            ((BaseItem)base.Form.btnPhaseLevelUp).Click -= new EventHandler(OnLevelUpClick);
            ((BaseItem)base.Form.btnDessin).Click -= new EventHandler(OnDessinClick);

            ((BaseItem)base.Form.btnShowArbre).Click -= new EventHandler(OnShowTreeClick);
            // CheckedChanged and Click are separate events on the same button. Each one was
            // attached on its own, so each must be removed on its own; removing Click leaves
            // CheckedChanged still calling this manager.
            base.Form.btnShowSelection.CheckedChanged -= new EventHandler(OnShowSelectionCheckedChanged);
            ((BaseItem)base.Form.btnShowSelection).Click -= new EventHandler(OnShowSelectionClick);
            ((BaseItem)base.Form.btnShowPreview).Click -= new EventHandler(OnShowPreviewClick);
            ((BaseItem)base.Form.btnEdition).Click -= new EventHandler(OnEditionClick);
            ((BaseItem)base.Form.btnPreviewAssembliesPartialView).Click -= new EventHandler(OnPreviewAssembliesPartialViewClick);
            ((BaseItem)base.Form.btnPreviewAssembliesModelOriented).Click -= new EventHandler(OnPreviewAssembliesModelOrientedClick);
            ((BaseItem)base.Form.btnPreviewAssembliesShowWelds).Click -= new EventHandler(OnPreviewAssembliesShowWeldsClick);
            ((BaseItem)base.Form.btnPreviewPartsPartialView).Click -= new EventHandler(OnPreviewPartsPartialViewClick);
            ((BaseItem)base.Form.btnPreviewPartsShowDeformed).Click -= new EventHandler(OnPreviewPartsShowDeformedClick);
            ((BaseItem)base.Form.btnPreviewPartsShowMachined).Click -= new EventHandler(OnPreviewPartsShowMachinedClick);
            ((BaseItem)base.Form.btnNestingQuantity).Click -= new EventHandler(OnNestingQuantityClick);
            // Like the selection button, the nesting quantity button has both a Click handler and
            // a CheckedChanged handler to detach.
            base.Form.btnNestingQuantity.CheckedChanged -= new EventHandler(OnNestingQuantityCheckedChanged);
            // The archived projects toggle has both CheckedChanged and Click handlers, and both
            // must be removed.
            base.Form.btnArcdProjects.CheckedChanged -= new EventHandler(OnArchivedProjectsCheckedChanged);
            ((BaseItem)base.Form.btnArcdProjects).Click -= new EventHandler(OnArchivedProjectsClick);
            // The phases toggle has both CheckedChanged and Click handlers, and both are removed.
            base.Form.btnShowPhases.CheckedChanged -= new EventHandler(OnShowPhasesCheckedChanged);
            ((BaseItem)base.Form.btnShowPhases).Click -= new EventHandler(OnShowPhasesClick);
            ((BaseItem)base.Form.btnCopie).Click -= new EventHandler(OnCopyClick);
            ((BaseItem)base.Form.btnSelectElements).Click -= new EventHandler(OnSelectElementsClick);

            ((BaseItem)base.Form.btnPhaseBuilder).Click -= new EventHandler(OnPhaseBuilderClick);
            ((BaseItem)base.Form.btnProjectBuilder).Click -= new EventHandler(OnProjectBuilderClick);
            ((BaseItem)base.Form.btnActualiser).Click -= new EventHandler(OnRefreshClick);
            ((BaseItem)base.Form.btnGrpProfils).Click -= new EventHandler(OnGroupProfilesClick);
            ((BaseItem)base.Form.btnPoidsSurface).Click -= new EventHandler(OnWeightSurfaceClick);
            ((BaseItem)base.Form.btnAddProductInPart).Click -= new EventHandler(OnAddProductClick);
            ((BaseItem)base.Form.btnProductInProject).Click -= new EventHandler(OnAddProductClick);
            ((BaseItem)base.Form.btnProductInDrawing).Click -= new EventHandler(OnAddProductClick);
            ((NumericInputBase)base.Form.diMajoration).ValueChanged -= new EventHandler(OnMajorationValueChanged);
            ((BaseItem)base.Form.btnSubAssemblyIpe).Click -= new EventHandler(OnSubAssemblyIpeClick);
            ((BaseItem)base.Form.btnSubAssemblyUnfold).Click -= new EventHandler(OnSubAssemblyUnfoldClick);
            ((BaseItem)base.Form.btnBuildPartGuidProject).Click -= new EventHandler(OnBuildPartGuidSelectionClick);
            ((BaseItem)base.Form.btnBuildPartGuidDrawing).Click -= new EventHandler(OnBuildPartGuidSelectionClick);
            ((BaseItem)base.Form.btnBuildPartGuidAssembly).Click -= new EventHandler(OnBuildPartGuidSelectionClick);
            ((BaseItem)base.Form.btnBuildPartGuid).Click -= new EventHandler(OnBuildPartGuidClick);
            ((BaseItem)base.Form.btnDeletePartGuid).Click -= new EventHandler(OnDeletePartGuidClick);
            ((BaseItem)base.Form.btnFlatStdConvert).Click -= new EventHandler(OnFlatStdConvertClick);
            ((BaseItem)base.Form.btnPlateConvert).Click -= new EventHandler(OnPlateConvertClick);
            ((BaseItem)base.Form.btnPartFlipX).Click -= new EventHandler(OnPartTransformClick);

            ((BaseItem)base.Form.btnPartFlipY).Click -= new EventHandler(OnPartTransformClick);
            ((BaseItem)base.Form.btnPartFlipZ).Click -= new EventHandler(OnPartTransformClick);
            ((BaseItem)base.Form.btnPartReverseAngle).Click -= new EventHandler(OnPartTransformClick);
            ((BaseItem)base.Form.btnPartRotate90).Click -= new EventHandler(OnPartTransformClick);
            ((BaseItem)base.Form.btnPartRotate180).Click -= new EventHandler(OnPartTransformClick);
            ((BaseItem)base.Form.btnPartRotate270).Click -= new EventHandler(OnPartTransformClick);
            ((BaseItem)base.Form.btnRotationPossibilities).Click -= new EventHandler(OnRotationPossibilitiesClick);
            ((BaseItem)base.Form.btnPlateOffcutConvert).Click -= new EventHandler(OnPlateOffcutConvertClick);
            ((BaseItem)base.Form.btnAngleConvert).Click -= new EventHandler(OnAngleConvertClick);
            // The check buttons raise a CheckParts event rather than Click, so they need their own
            // delegate type. Each level (project, drawing, assembly) has its own handler.
            base.Form.btnCheckProject.CheckParts -= new CheckPartsEventHandler(OnCheckProjectParts);
            // Drawing level CheckParts handler.
            base.Form.btnCheckDrawing.CheckParts -= new CheckPartsEventHandler(OnCheckDrawingParts);
            // Assembly level CheckParts handler.
            base.Form.btnCheckAssembly.CheckParts -= new CheckPartsEventHandler(OnCheckAssemblyParts);
            ((BaseItem)base.Form.btnCheckPart).Click -= new EventHandler(OnCheckPartClick);
            ((BaseItem)base.Form.btnFixPart).Click -= new EventHandler(OnFixPartClick);
            ((BaseItem)base.Form.btnValidatePart).Click -= new EventHandler(OnValidatePartClick);
            ((BaseItem)base.Form.btnValidateAssembly).Click -= new EventHandler(OnValidateAssemblyClick);
            ((BaseItem)base.Form.btnFindComponent).Click -= new EventHandler(OnFindComponentClick);
            ((BaseItem)base.Form.btnCutToLength).Click -= new EventHandler(OnCutToLengthClick);
            ((BaseItem)base.Form.btnBarInTwo).Click -= new EventHandler(OnBarInTwoClick);
            ((BaseItem)base.Form.btnProjectAddMark).Click -= new EventHandler(OnAddMarkClick);
            ((BaseItem)base.Form.btnProjectAddScribing).Click -= new EventHandler(OnAddScribingClick);
            ((BaseItem)base.Form.btnProjectConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);

            ((BaseItem)base.Form.btnProjectAddScribingToEdge).Click -= new EventHandler(OnAddScribingToEdgeClick);
            ((BaseItem)base.Form.btnProjectAddWeldingSymbols).Click -= new EventHandler(OnAddWeldingSymbolsClick);
            ((BaseItem)base.Form.btnProjectDeleteMark).Click -= new EventHandler(OnDeleteMarkClick);
            ((BaseItem)base.Form.btnProjectDeleteScribing).Click -= new EventHandler(OnDeleteScribingClick);
            ((BaseItem)base.Form.btnProjectDeleteWeldingSymbols).Click -= new EventHandler(OnDeleteWeldingSymbolsClick);
            ((BaseItem)base.Form.btnProjectUpdateDimensions).Click -= new EventHandler(OnUpdateDimensionsClick);
            ((BaseItem)base.Form.btnRecomputeProjectProgress).Click -= new EventHandler(OnRecomputeProjectProgressClick);
            ((BaseItem)base.Form.btnDrawingAddMark).Click -= new EventHandler(OnAddMarkClick);
            ((BaseItem)base.Form.btnDrawingAddScribing).Click -= new EventHandler(OnAddScribingClick);
            ((BaseItem)base.Form.btnDrawingConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);
            ((BaseItem)base.Form.btnDrawingAddScribingToEdge).Click -= new EventHandler(OnAddScribingToEdgeClick);
            ((BaseItem)base.Form.btnDrawingAddWeldingSymbols).Click -= new EventHandler(OnAddWeldingSymbolsClick);
            ((BaseItem)base.Form.btnDrawingDeleteMark).Click -= new EventHandler(OnDeleteMarkClick);
            ((BaseItem)base.Form.btnDrawingDeleteScribing).Click -= new EventHandler(OnDeleteScribingClick);
            ((BaseItem)base.Form.btnDrawingDeleteWeldingSymbols).Click -= new EventHandler(OnDeleteWeldingSymbolsClick);
            ((BaseItem)base.Form.btnDrawingUpdateDimensions).Click -= new EventHandler(OnUpdateDimensionsClick);
            ((BaseItem)base.Form.btnAssemblyAddMark).Click -= new EventHandler(OnAddMarkClick);
            ((BaseItem)base.Form.btnAssemblyAddScribing).Click -= new EventHandler(OnAddScribingClick);
            ((BaseItem)base.Form.btnAssemblyConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);

            ((BaseItem)base.Form.btnAssemblyAddScribingToEdge).Click -= new EventHandler(OnAddScribingToEdgeClick);
            ((BaseItem)base.Form.btnAssemblyAddWeldingSymbols).Click -= new EventHandler(OnAddWeldingSymbolsClick);
            ((BaseItem)base.Form.btnAssemblyDeleteMark).Click -= new EventHandler(OnDeleteMarkClick);
            ((BaseItem)base.Form.btnAssemblyDeleteScribing).Click -= new EventHandler(OnDeleteScribingClick);
            ((BaseItem)base.Form.btnAssemblyDeleteWeldingSymbols).Click -= new EventHandler(OnDeleteWeldingSymbolsClick);
            ((BaseItem)base.Form.btnAssemblyUpdateDimensions).Click -= new EventHandler(OnUpdateDimensionsClick);
            ((BaseItem)base.Form.btnPartAddMark).Click -= new EventHandler(OnAddMarkClick);
            ((BaseItem)base.Form.btnPartConvertToScribing).Click -= new EventHandler(OnConvertToScribingClick);
            ((BaseItem)base.Form.btnPartAddScribingToEdge).Click -= new EventHandler(OnAddScribingToEdgeClick);
            ((BaseItem)base.Form.btnPartDeleteMark).Click -= new EventHandler(OnDeleteMarkClick);
            ((BaseItem)base.Form.btnSubAssemblySplit).Click -= new EventHandler(OnSubAssemblySplitClick);
            ((BaseItem)base.Form.btnStretchPart).Click -= new EventHandler(OnStretchPartClick);
            ((BaseItem)base.Form.btnShortenPart).Click -= new EventHandler(OnShortenPartClick);
            ((BaseItem)base.Form.btnShortenAssembly).Click -= new EventHandler(OnShortenAssemblyClick);
            ((BaseItem)base.Form.btnShortenDrawing).Click -= new EventHandler(OnShortenDrawingClick);
            ((BaseItem)base.Form.btnShortenProject).Click -= new EventHandler(OnShortenProjectClick);
            ((BaseItem)base.Form.btnRenamePartForAssembly).Click -= new EventHandler(OnRenamePartForAssemblyClick);
            ((BaseItem)base.Form.btnMEFBuilder).Click -= new EventHandler(OnMefBuilderClick);
            ((BaseItem)base.Form.btnStartManFeedback).Click -= new EventHandler(OnStartManFeedbackClick);

            ((BaseItem)base.Form.btnEditerPriorites).Click -= new EventHandler(OnEditPrioritiesClick);
            // The ventilation error controls raise LoadData, while their inner Button raises
            // Click. Both must be detached, because the control and its button are separate event
            // sources.
            base.Form.btnProjectVentilationError.LoadData -= new EventHandler(OnProjectVentilationErrorLoadData);
            ((BaseItem)base.Form.btnProjectVentilationError.Button).Click -= new EventHandler(OnVentilationErrorClick);
            // Drawing ventilation error: LoadData on the control, then Click on its inner button.
            base.Form.btnDrawingVentilationError.LoadData -= new EventHandler(OnDrawingVentilationErrorLoadData);
            ((BaseItem)base.Form.btnDrawingVentilationError.Button).Click -= new EventHandler(OnVentilationErrorClick);
            // Assembly ventilation error: LoadData on the control, then Click on its inner button.
            base.Form.btnAssemblyVentilationError.LoadData -= new EventHandler(OnAssemblyVentilationErrorLoadData);
            ((BaseItem)base.Form.btnAssemblyVentilationError.Button).Click -= new EventHandler(OnVentilationErrorClick);
            ((BaseItem)base.Form.btnPartTeklaSelect).Click -= new EventHandler(OnPartTeklaSelectClick);
            ((BaseItem)base.Form.btnPartTeklaFilter).Click -= new EventHandler(OnPartTeklaFilterClick);
            ((BaseItem)base.Form.btnAssemblyTeklaSelect).Click -= new EventHandler(OnAssemblyTeklaSelectClick);
            ((BaseItem)base.Form.btnAssemblyTeklaFilter).Click -= new EventHandler(OnAssemblyTeklaFilterClick);
            ((BaseItem)base.Form.btnDrawingTeklaSelect).Click -= new EventHandler(OnDrawingTeklaSelectClick);
            ((BaseItem)base.Form.btnDrawingTeklaFilter).Click -= new EventHandler(OnDrawingTeklaFilterClick);
            ((BaseItem)base.Form.btnProjectTeklaSelect).Click -= new EventHandler(OnProjectTeklaSelectClick);
            ((BaseItem)base.Form.btnProjectTeklaFilter).Click -= new EventHandler(OnProjectTeklaFilterClick);
            ((BaseItem)base.Form.btnPartRefresh3D).Click -= new EventHandler(OnPartRefresh3DClick);
            ((BaseItem)base.Form.btnAssemblyRefresh3D).Click -= new EventHandler(OnAssemblyRefresh3DClick);
            ((BaseItem)base.Form.btnDrawingRefresh3D).Click -= new EventHandler(OnDrawingRefresh3DClick);
            ((BaseItem)base.Form.btnProjectRefresh3D).Click -= new EventHandler(OnProjectRefresh3DClick);

            ((BaseItem)base.Form.btnPartDrafterLeadCut).Click -= new EventHandler(OnPartDrafterLeadCutClick);
            ((BaseItem)base.Form.btnPartDimensioning).Click -= new EventHandler(OnPartDimensioningClick);
            ((BaseItem)base.Form.btnPartRunAnalysis).Click -= new EventHandler(OnRunAnalysisClick);
            ((BaseItem)base.Form.btnPartConvertMacrosToLeadcuts).Click -= new EventHandler(OnConvertMacrosToLeadcutsClick);
            ((BaseItem)base.Form.btnPartConvertLeadcutsToMacros).Click -= new EventHandler(OnConvertLeadcutsToMacrosClick);
            ((BaseItem)base.Form.btnPartRemoveAnalysis).Click -= new EventHandler(OnRemoveAnalysisClick);
            ((BaseItem)base.Form.btnPartCustomAnalysis).Click -= new EventHandler(OnPartCustomAnalysisClick);
            ((BaseItem)base.Form.btnPartDeleteInput).Click -= new EventHandler(OnDeleteInputClick);
            ((BaseItem)base.Form.btnAssemblyRunAnalysis).Click -= new EventHandler(OnRunAnalysisClick);
            ((BaseItem)base.Form.btnAssemblyConvertMacrosToLeadcuts).Click -= new EventHandler(OnConvertMacrosToLeadcutsClick);
            ((BaseItem)base.Form.btnAssemblyConvertLeadcutsToMacros).Click -= new EventHandler(OnConvertLeadcutsToMacrosClick);
            ((BaseItem)base.Form.btnAssemblyRemoveAnalysis).Click -= new EventHandler(OnRemoveAnalysisClick);
            ((BaseItem)base.Form.btnAssemblyDeleteInput).Click -= new EventHandler(OnDeleteInputClick);
            ((BaseItem)base.Form.btnAssemblyPRS).Click -= new EventHandler(OnAssemblyPrsClick);
            ((BaseItem)base.Form.btnDrawingRunAnalysis).Click -= new EventHandler(OnRunAnalysisClick);
            ((BaseItem)base.Form.btnDrawingConvertMacrosToLeadcuts).Click -= new EventHandler(OnConvertMacrosToLeadcutsClick);
            ((BaseItem)base.Form.btnDrawingConvertLeadcutsToMacros).Click -= new EventHandler(OnConvertLeadcutsToMacrosClick);
            ((BaseItem)base.Form.btnDrawingRemoveAnalysis).Click -= new EventHandler(OnRemoveAnalysisClick);
            ((BaseItem)base.Form.btnDrawingDeleteInput).Click -= new EventHandler(OnDeleteInputClick);

            ((BaseItem)base.Form.btnProjectRunAnalysis).Click -= new EventHandler(OnRunAnalysisClick);
            ((BaseItem)base.Form.btnProjectConvertMacrosToLeadcuts).Click -= new EventHandler(OnConvertMacrosToLeadcutsClick);
            ((BaseItem)base.Form.btnProjectConvertLeadcutsToMacros).Click -= new EventHandler(OnConvertLeadcutsToMacrosClick);
            ((BaseItem)base.Form.btnProjectRemoveAnalysis).Click -= new EventHandler(OnRemoveAnalysisClick);
            ((BaseItem)base.Form.btnProjectDeleteInput).Click -= new EventHandler(OnDeleteInputClick);
            ((BaseItem)base.Form.btnProjectAffectToolings).Click -= new EventHandler(OnProjectAffectToolingsClick);
            ((BaseItem)base.Form.btnProjectProcessTooling).Click -= new EventHandler(OnProcessToolingClick);
            ((BaseItem)base.Form.btnPartCheckTubes).Click -= new EventHandler(OnCheckTubesClick);
            ((BaseItem)base.Form.btnPartCheckAngles).Click -= new EventHandler(OnCheckAnglesClick);
            ((BaseItem)base.Form.btnAssemblyCheckTubes).Click -= new EventHandler(OnCheckTubesClick);
            ((BaseItem)base.Form.btnDrawingCheckTubes).Click -= new EventHandler(OnCheckTubesClick);
            ((BaseItem)base.Form.btnProjectCheckTubes).Click -= new EventHandler(OnCheckTubesClick);
            ((BaseItem)base.Form.btnAssemblyCheckAngles).Click -= new EventHandler(OnCheckAnglesClick);
            ((BaseItem)base.Form.btnDrawingCheckAngles).Click -= new EventHandler(OnCheckAnglesClick);
            ((BaseItem)base.Form.btnProjectCheckAngles).Click -= new EventHandler(OnCheckAnglesClick);
            ((BaseItem)base.Form.btnDrawingProcessTooling).Click -= new EventHandler(OnProcessToolingClick);
            ((BaseItem)base.Form.btnAssemblyProcessTooling).Click -= new EventHandler(OnProcessToolingClick);
            ((BaseItem)base.Form.btnPartProcessTooling).Click -= new EventHandler(OnProcessToolingClick);
            ((BaseItem)base.Form.btnPartStartSimulation).Click -= new EventHandler(OnPartStartSimulationClick);

            ((BaseItem)base.Form.btnProjectDrilling).Click -= new EventHandler(OnDrillingClick);
            ((BaseItem)base.Form.btnDrawingDrilling).Click -= new EventHandler(OnDrillingClick);
            ((BaseItem)base.Form.btnAssemblyDrilling).Click -= new EventHandler(OnDrillingClick);
            ((BaseItem)base.Form.btnPartDrilling).Click -= new EventHandler(OnDrillingClick);
            ((BaseItem)base.Form.btnProjectChamfer).Click -= new EventHandler(OnChamferClick);
            ((BaseItem)base.Form.btnDrawingChamfer).Click -= new EventHandler(OnChamferClick);
            ((BaseItem)base.Form.btnAssemblyChamfer).Click -= new EventHandler(OnChamferClick);
            ((BaseItem)base.Form.btnPartChamfer).Click -= new EventHandler(OnChamferClick);
            ((BaseItem)base.Form.btnProjectCutting).Click -= new EventHandler(OnCuttingClick);
            ((BaseItem)base.Form.btnDrawingCutting).Click -= new EventHandler(OnCuttingClick);
            ((BaseItem)base.Form.btnAssemblyCutting).Click -= new EventHandler(OnCuttingClick);
            ((BaseItem)base.Form.btnPartCutting).Click -= new EventHandler(OnCuttingClick);
            ((BaseItem)base.Form.btnProjectMacro).Click -= new EventHandler(OnMacroClick);
            ((BaseItem)base.Form.btnDrawingMacro).Click -= new EventHandler(OnMacroClick);
            ((BaseItem)base.Form.btnAssemblyMacro).Click -= new EventHandler(OnMacroClick);
            ((BaseItem)base.Form.btnPartMacro).Click -= new EventHandler(OnMacroClick);
            ((BaseItem)base.Form.btnProjectProduction).Click -= new EventHandler(OnProjectProductionClick);
            ((BaseItem)base.Form.btnDrawingProduction).Click -= new EventHandler(OnDrawingProductionClick);
            ((BaseItem)base.Form.btnAssemblyProduction).Click -= new EventHandler(OnAssemblyProductionClick);

            ((BaseItem)base.Form.btnPartProduction).Click -= new EventHandler(OnPartProductionClick);
            ((BaseItem)base.Form.btnProductionPartDetails).Click -= new EventHandler(OnProductionPartDetailsClick);
            ((BaseItem)base.Form.btnPartProductionTooling).Click -= new EventHandler(OnPartProductionToolingClick);
            ((BaseItem)base.Form.btnAssemblyAddErectionMark).Click -= new EventHandler(OnAddErectionMarkClick);
            ((BaseItem)base.Form.btnAssemblyDeleteErectionMark).Click -= new EventHandler(OnDeleteErectionMarkClick);
            ((BaseItem)base.Form.btnDrawingAddErectionMark).Click -= new EventHandler(OnAddErectionMarkClick);
            ((BaseItem)base.Form.btnDrawingDeleteErectionMark).Click -= new EventHandler(OnDeleteErectionMarkClick);
            ((BaseItem)base.Form.btnProjectAddErectionMark).Click -= new EventHandler(OnAddErectionMarkClick);
            ((BaseItem)base.Form.btnProjectDeleteErectionMark).Click -= new EventHandler(OnDeleteErectionMarkClick);
            ((BaseItem)base.Form.btnPartSynch).Click -= new EventHandler(OnPartSynchClick);
            ((BaseItem)base.Form.btnTransmittalBuilder).Click -= new EventHandler(OnTransmittalBuilderClick);
            ((BaseItem)base.Form.btnProjectGoToContract).Click -= new EventHandler(OnProjectGoToContractClick);
            ((BaseItem)base.Form.btnProjectTransmittals).Click -= new EventHandler(OnProjectTransmittalsClick);
            ((BaseItem)base.Form.btnProjectProbingAssign).Click -= new EventHandler(OnProbingAssignClick);
            ((BaseItem)base.Form.btnPartConvertToVariableChamfers).Click -= new EventHandler(OnPartConvertToVariableChamfersClick);
            ((BaseItem)base.Form.btnDrawingProbingAssign).Click -= new EventHandler(OnProbingAssignClick);
            ((BaseItem)base.Form.btnAssemblyProbingAssign).Click -= new EventHandler(OnProbingAssignClick);
            ((BaseItem)base.Form.btnPartProbingAssign).Click -= new EventHandler(OnProbingAssignClick);
            ((BaseItem)base.Form.btnConvertDoubleCutsToCopingMacro).Click -= new EventHandler(OnConvertDoubleCutsToMacroClick);

            ((BaseItem)base.Form.btnConvertDoubleCutsToSawMacro).Click -= new EventHandler(OnConvertDoubleCutsToMacroClick);
            ((BaseItem)base.Form.btnProjectAutoProcessing).Click -= new EventHandler(OnAutoProcessingClick);
            ((BaseItem)base.Form.btnDrawingAutoProcessings).Click -= new EventHandler(OnAutoProcessingClick);
            ((BaseItem)base.Form.btnAssemblyAutoProcessing).Click -= new EventHandler(OnAutoProcessingClick);
            ((BaseItem)base.Form.btnPartAutoProcessing).Click -= new EventHandler(OnAutoProcessingClick);
            ((BaseItem)base.Form.btnProjectArcM).Click -= new EventHandler(OnProjectArcMClick);
            ((BaseItem)base.Form.btnGrpProfilsProject).Click -= new EventHandler(OnGroupProfilesProjectClick);
            ((BaseItem)base.Form.btnAssemblyWelding).Click -= new EventHandler(OnAssemblyWeldingClick);
            // The additional informations toggle has both CheckedChanged and Click handlers
            // attached.
            base.Form.btnAdditionalsInformations.CheckedChanged -= new EventHandler(OnAdditionalInformationsCheckedChanged);
            ((BaseItem)base.Form.btnAdditionalsInformations).Click -= new EventHandler(OnAdditionalInformationsClick);
            ((BaseItem)base.Form.btnProjectAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnContractAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnDrawingAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnAssemblyAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnPartAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnPhaseProjectAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnPhaseContractAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnPhasePhaseAnalysis).Click -= new EventHandler(OnAnalysisClick);
            ((BaseItem)base.Form.btnPhaseJobAnalysis).Click -= new EventHandler(OnAnalysisClick);

            ((BaseItem)base.Form.btnProjectSubcontracting).Click -= new EventHandler(OnProjectSubcontractingClick);
            ((BaseItem)base.Form.btnProjectShipping).Click -= new EventHandler(OnProjectShippingClick);
            ((EnumSelectorItem<DrawingStatus>)base.Form.ProjectManagerStateFilterSelector).ValueChanged -= new EventHandler(OnProjectStateFilterValueChanged);
            ((BaseItem)base.Form.btnProjectPreview).Click -= new EventHandler(OnProjectPreviewClick);
            ((BaseItem)base.Form.btnDrawingPreview).Click -= new EventHandler(OnDrawingPreviewClick);
            ((BaseItem)base.Form.btnAssemblyAssCatAssign).Click -= new EventHandler(OnAssemblyCategoryAssignClick);
            ((BaseItem)base.Form.btnProjectAssCatAssign).Click -= new EventHandler(OnAssemblyCategoryAssignClick);
            ((BaseItem)base.Form.btnDrawingAssCatAssign).Click -= new EventHandler(OnAssemblyCategoryAssignClick);
            ((BaseItem)base.Form.btnPartCreatePRS).Click -= new EventHandler(OnPartCreatePrsClick);
            ((BaseItem)base.Form.btnPartEditPRS).Click -= new EventHandler(OnPartEditPrsClick);
            ((BaseItem)base.Form.btnProjectAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortcodeClick);
            ((BaseItem)base.Form.btnDrawingAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortcodeClick);
            ((BaseItem)base.Form.btnAssemblyAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortcodeClick);
            ((BaseItem)base.Form.btnPartAffectToolingsByShortcode).Click -= new EventHandler(OnAffectToolingsByShortcodeClick);
            ((BaseItem)base.Form.btnProject3DCuttingAdd).Click -= new EventHandler(On3DCuttingAddClick);
            ((BaseItem)base.Form.btnProject3DCuttingRemove).Click -= new EventHandler(On3DCuttingRemoveClick);
            ((BaseItem)base.Form.btnDrawing3DCuttingAdd).Click -= new EventHandler(On3DCuttingAddClick);
            ((BaseItem)base.Form.btnDrawing3DCuttingRemove).Click -= new EventHandler(On3DCuttingRemoveClick);
            ((BaseItem)base.Form.btnAssembly3DCuttingAdd).Click -= new EventHandler(On3DCuttingAddClick);

            ((BaseItem)base.Form.btnAssembly3DCuttingRemove).Click -= new EventHandler(On3DCuttingRemoveClick);
            ((BaseItem)base.Form.btnPart3DCuttingAdd).Click -= new EventHandler(On3DCuttingAddClick);
            ((BaseItem)base.Form.btnPart3DCuttingRemove).Click -= new EventHandler(On3DCuttingRemoveClick);
            // The scheduling toggle has only CheckedChanged detached here.
            base.Form.btnScheduling.CheckedChanged -= new EventHandler(OnSchedulingCheckedChanged);
            // The grid handlers start here. OnGridDragEnter, OnGridDragDrop, OnGridDragOver,
            // OnGridDragStart, OnGridKeyPressEnter, OnGridClickBtnNew, OnGridCellDoubleClick and
            // OnGridKeyDown are shared by several grids. Each grid holds its own reference to
            // them, so each one is removed grid by grid.
            base.Form.dgvContract.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handlers are specific to each grid.
            base.Form.dgvContract.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnContractUserDeletingRow);
            // Shared Enter key handler.
            base.Form.dgvContract.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            // Shared handler for the new row button.
            base.Form.dgvContract.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // The "new in database" handler is specific to each grid.
            base.Form.dgvContract.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(OnContractClickBtnNewInDataBase);
            // Detaching CurrentRowChanged keeps row changes during teardown from triggering
            // selection work in this manager.
            base.Form.dgvContract.CurrentRowChanged -= new EventHandler(OnContractCurrentRowChanged);
            // Shared double click handler.
            base.Form.dgvContract.CellDoubleClick -= new DataGridViewCellEventHandler(OnGridCellDoubleClick);
            // RowsAdded handler specific to the contract grid.
            base.Form.dgvContract.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnContractRowsAdded);
            // Drag and drop handlers are shared by all the grids.
            base.Form.dgvContract.DragDrop -= new DragEventHandler(OnGridDragDrop);
            // Shared DragOver handler.
            base.Form.dgvContract.DragOver -= new DragEventHandler(OnGridDragOver);
            // Shared drag start handler.
            base.Form.dgvContract.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved handler specific to the contract grid.
            base.Form.dgvContract.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnContractEndRowsRemoved);
            // Click handler specific to the contract grid.
            base.Form.dgvContract.DataGridViewClic -= new NormeLinGridViewClicEventHandler(OnContractGridClic);
            // The project grid repeats the contract grid wiring and adds CellFormatting and
            // GridKeyDown.
            base.Form.dgvProject.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the project grid.
            base.Form.dgvProject.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnProjectUserDeletingRow);

            // Shared Enter key handler, removed from the project grid.
            base.Form.dgvProject.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            // Shared handler for the new row button on the project grid.
            base.Form.dgvProject.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // "New in database" handler for the project grid.
            base.Form.dgvProject.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(OnProjectClickBtnNewInDataBase);
            // Row change handler for the project grid.
            base.Form.dgvProject.CurrentRowChanged -= new EventHandler(OnProjectCurrentRowChanged);
            // Shared double click handler on the project grid.
            base.Form.dgvProject.CellDoubleClick -= new DataGridViewCellEventHandler(OnGridCellDoubleClick);
            // RowsAdded handler for the project grid.
            base.Form.dgvProject.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnProjectRowsAdded);
            // Shared drag drop handler on the project grid.
            base.Form.dgvProject.DragDrop -= new DragEventHandler(OnGridDragDrop);
            // Shared DragOver handler on the project grid.
            base.Form.dgvProject.DragOver -= new DragEventHandler(OnGridDragOver);
            // Shared drag start handler on the project grid.
            base.Form.dgvProject.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved handler for the project grid.
            base.Form.dgvProject.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnProjectEndRowsRemoved);
            // Click handler for the project grid.
            base.Form.dgvProject.DataGridViewClic -= new NormeLinGridViewClicEventHandler(OnProjectGridClic);
            // CellFormatting runs on every cell paint, so leaving it attached would keep calling
            // this manager whenever the grid repaints.
            base.Form.dgvProject.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(OnProjectCellFormatting);
            // Shared key down handler. The contract grid has no GridKeyDown removal here.
            base.Form.dgvProject.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // The drawing grid has the same wiring as the project grid.
            base.Form.dgvDrawing.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the drawing grid.
            base.Form.dgvDrawing.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnDrawingUserDeletingRow);
            // Shared Enter key handler on the drawing grid.
            base.Form.dgvDrawing.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            // Shared handler for the new row button on the drawing grid.
            base.Form.dgvDrawing.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // "New in database" handler for the drawing grid.
            base.Form.dgvDrawing.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(OnDrawingClickBtnNewInDataBase);
            // Cell formatting handler for the drawing grid.
            base.Form.dgvDrawing.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(OnDrawingCellFormatting);

            // Row change handler for the drawing grid.
            base.Form.dgvDrawing.CurrentRowChanged -= new EventHandler(OnDrawingCurrentRowChanged);
            // Shared double click handler on the drawing grid.
            base.Form.dgvDrawing.CellDoubleClick -= new DataGridViewCellEventHandler(OnGridCellDoubleClick);
            // RowsAdded handler for the drawing grid.
            base.Form.dgvDrawing.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnDrawingRowsAdded);
            // Shared drag drop handler on the drawing grid.
            base.Form.dgvDrawing.DragDrop -= new DragEventHandler(OnGridDragDrop);
            // Shared DragOver handler on the drawing grid.
            base.Form.dgvDrawing.DragOver -= new DragEventHandler(OnGridDragOver);
            // Shared drag start handler on the drawing grid.
            base.Form.dgvDrawing.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved handler for the drawing grid.
            base.Form.dgvDrawing.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnDrawingEndRowsRemoved);
            // Click handler for the drawing grid.
            base.Form.dgvDrawing.DataGridViewClic -= new NormeLinGridViewClicEventHandler(OnDrawingGridClic);
            // Shared key down handler on the drawing grid.
            base.Form.dgvDrawing.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // The assembly grid adds cell editing, read-only state for the new row and
            // ProcessEnded on top of the drawing grid wiring.
            base.Form.dgvAssembly.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the assembly grid.
            base.Form.dgvAssembly.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnAssemblyUserDeletingRow);
            // Shared Enter key handler on the assembly grid.
            base.Form.dgvAssembly.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            // Shared handler for the new row button on the assembly grid.
            base.Form.dgvAssembly.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // "New in database" handler for the assembly grid.
            base.Form.dgvAssembly.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(OnAssemblyClickBtnNewInDataBase);
            // Cell formatting handler for the assembly grid.
            base.Form.dgvAssembly.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(OnAssemblyCellFormatting);
            // Sets which cells are read-only on the new row of the assembly grid.
            base.Form.dgvAssembly.NewRowReadOnlyCellState -= new NewRowReadOnlyCellStateEventHandler(OnAssemblyNewRowReadOnlyCellState);
            // Row change handler for the assembly grid.
            base.Form.dgvAssembly.CurrentRowChanged -= new EventHandler(OnAssemblyCurrentRowChanged);
            // Shared double click handler on the assembly grid.
            base.Form.dgvAssembly.CellDoubleClick -= new DataGridViewCellEventHandler(OnGridCellDoubleClick);
            // CellBeginEdit and CellEndEdit are removed as a pair, so no edit started before
            // closing calls back into this manager on either side.
            base.Form.dgvAssembly.CellBeginEdit -= new DataGridViewCellCancelEventHandler(OnAssemblyCellBeginEdit);

            // End of edit handler for the assembly grid.
            base.Form.dgvAssembly.CellEndEdit -= new DataGridViewCellEventHandler(OnAssemblyCellEndEdit);
            // RowsAdded handler for the assembly grid.
            base.Form.dgvAssembly.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnAssemblyRowsAdded);
            // Shared drag drop handler on the assembly grid.
            base.Form.dgvAssembly.DragDrop -= new DragEventHandler(OnGridDragDrop);
            // Shared DragOver handler on the assembly grid.
            base.Form.dgvAssembly.DragOver -= new DragEventHandler(OnGridDragOver);
            // Shared drag start handler on the assembly grid.
            base.Form.dgvAssembly.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved handler for the assembly grid.
            base.Form.dgvAssembly.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnAssemblyEndRowsRemoved);
            // Click handler for the assembly grid.
            base.Form.dgvAssembly.DataGridViewClic -= new NormeLinGridViewClicEventHandler(OnAssemblyGridClic);
            // ProcessEnded is raised by the grid itself. Once this handler is detached, a process
            // that ends after closing no longer reaches this manager.
            base.Form.dgvAssembly.ProcessEnded -= new EventHandler(OnAssemblyProcessEnded);
            // Shared key down handler on the assembly grid.
            base.Form.dgvAssembly.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // The part grid has the assembly grid wiring plus a super tooltip hook.
            base.Form.dgvPart.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the part grid.
            base.Form.dgvPart.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnPartUserDeletingRow);
            // Shared Enter key handler on the part grid.
            base.Form.dgvPart.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnGridKeyPressEnter);
            // Shared handler for the new row button on the part grid.
            base.Form.dgvPart.ClickBtnNew -= new BtnNewClickEventHandler(OnGridClickBtnNew);
            // "New in database" handler for the part grid.
            base.Form.dgvPart.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(OnPartClickBtnNewInDataBase);
            // Cell formatting handler for the part grid.
            base.Form.dgvPart.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(OnPartCellFormatting);
            // Sets which cells are read-only on the new row of the part grid.
            base.Form.dgvPart.NewRowReadOnlyCellState -= new NewRowReadOnlyCellStateEventHandler(OnPartNewRowReadOnlyCellState);
            // Row change handler for the part grid.
            base.Form.dgvPart.CurrentRowChanged -= new EventHandler(OnPartCurrentRowChanged);
            // Shared double click handler on the part grid.
            base.Form.dgvPart.CellDoubleClick -= new DataGridViewCellEventHandler(OnGridCellDoubleClick);
            // Begin and end edit handlers for the part grid, removed as a pair.
            base.Form.dgvPart.CellBeginEdit -= new DataGridViewCellCancelEventHandler(OnPartCellBeginEdit);

            // End of edit handler for the part grid.
            base.Form.dgvPart.CellEndEdit -= new DataGridViewCellEventHandler(OnPartCellEndEdit);
            // RowsAdded handler for the part grid.
            base.Form.dgvPart.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnPartRowsAdded);
            // Shared drag drop handler on the part grid.
            base.Form.dgvPart.DragDrop -= new DragEventHandler(OnGridDragDrop);
            // Shared DragOver handler on the part grid.
            base.Form.dgvPart.DragOver -= new DragEventHandler(OnGridDragOver);
            // Shared drag start handler on the part grid.
            base.Form.dgvPart.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnGridDragStart);
            // EndRowsRemoved handler for the part grid.
            base.Form.dgvPart.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPartEndRowsRemoved);
            // Click handler for the part grid.
            base.Form.dgvPart.DataGridViewClic -= new NormeLinGridViewClicEventHandler(OnPartGridClic);
            // ProcessEnded handler for the part grid.
            base.Form.dgvPart.ProcessEnded -= new EventHandler(OnPartProcessEnded);
            // The delegate type is fully qualified to ElnoRa so it binds to that
            // BeforeSuperTooltipShowEventHandler, since both ElnoRa and
            // DevComponents.DotNetBar are imported.
            base.Form.dgvPart.BeforeSuperTooltipShow -= new ElnoRa.BeforeSuperTooltipShowEventHandler(OnPartBeforeSuperTooltipShow);
            // Shared key down handler on the part grid.
            base.Form.dgvPart.GridKeyDown -= new KeyEventHandler(OnGridKeyDown);
            // The phase grids use their own Enter key, new row and double click handlers, and
            // share OnPhaseGridDragStart. Only DragEnter is shared with the other grids.
            base.Form.dgvPhaseContract.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the phase contract grid.
            base.Form.dgvPhaseContract.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnPhaseContractUserDeletingRow);
            // Enter key handler for the phase contract grid.
            base.Form.dgvPhaseContract.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnPhaseContractKeyPressEnter);
            // New row button handler for the phase contract grid.
            base.Form.dgvPhaseContract.ClickBtnNew -= new BtnNewClickEventHandler(OnPhaseContractClickBtnNew);
            // Row change handler for the phase contract grid.
            base.Form.dgvPhaseContract.CurrentRowChanged -= new EventHandler(OnPhaseContractCurrentRowChanged);
            // Double click handler for the phase contract grid.
            base.Form.dgvPhaseContract.CellDoubleClick -= new DataGridViewCellEventHandler(OnPhaseContractCellDoubleClick);
            // RowsAdded handler for the phase contract grid.
            base.Form.dgvPhaseContract.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnPhaseContractRowsAdded);
            // Drag start handler shared by all the phase grids.
            base.Form.dgvPhaseContract.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnPhaseGridDragStart);
            // EndRowsRemoved handler for the phase contract grid.
            base.Form.dgvPhaseContract.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPhaseContractEndRowsRemoved);

            // The phase project grid has the same wiring as the phase contract grid.
            base.Form.dgvPhaseProject.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the phase project grid.
            base.Form.dgvPhaseProject.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnPhaseProjectUserDeletingRow);
            // Enter key handler for the phase project grid.
            base.Form.dgvPhaseProject.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnPhaseProjectKeyPressEnter);
            // New row button handler for the phase project grid.
            base.Form.dgvPhaseProject.ClickBtnNew -= new BtnNewClickEventHandler(OnPhaseProjectClickBtnNew);
            // Row change handler for the phase project grid.
            base.Form.dgvPhaseProject.CurrentRowChanged -= new EventHandler(OnPhaseProjectCurrentRowChanged);
            // Double click handler for the phase project grid.
            base.Form.dgvPhaseProject.CellDoubleClick -= new DataGridViewCellEventHandler(OnPhaseProjectCellDoubleClick);
            // RowsAdded handler for the phase project grid.
            base.Form.dgvPhaseProject.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnPhaseProjectRowsAdded);
            // Shared phase drag start handler on the phase project grid.
            base.Form.dgvPhaseProject.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnPhaseGridDragStart);
            // EndRowsRemoved handler for the phase project grid.
            base.Form.dgvPhaseProject.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPhaseProjectEndRowsRemoved);
            // The phase phase grid has the same wiring as the phase contract grid.
            base.Form.dgvPhasePhase.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the phase phase grid.
            base.Form.dgvPhasePhase.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnPhasePhaseUserDeletingRow);
            // Enter key handler for the phase phase grid.
            base.Form.dgvPhasePhase.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnPhasePhaseKeyPressEnter);
            // New row button handler for the phase phase grid.
            base.Form.dgvPhasePhase.ClickBtnNew -= new BtnNewClickEventHandler(OnPhasePhaseClickBtnNew);
            // Row change handler for the phase phase grid.
            base.Form.dgvPhasePhase.CurrentRowChanged -= new EventHandler(OnPhasePhaseCurrentRowChanged);
            // Double click handler for the phase phase grid.
            base.Form.dgvPhasePhase.CellDoubleClick -= new DataGridViewCellEventHandler(OnPhasePhaseCellDoubleClick);
            // RowsAdded handler for the phase phase grid.
            base.Form.dgvPhasePhase.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnPhasePhaseRowsAdded);
            // Shared phase drag start handler on the phase phase grid.
            base.Form.dgvPhasePhase.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnPhaseGridDragStart);
            // EndRowsRemoved handler for the phase phase grid.
            base.Form.dgvPhasePhase.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPhasePhaseEndRowsRemoved);
            // The phase job grid has the same wiring as the phase contract grid.
            base.Form.dgvPhaseJob.DragEnter -= new DragEventHandler(OnGridDragEnter);

            // Row deletion handler for the phase job grid.
            base.Form.dgvPhaseJob.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnPhaseJobUserDeletingRow);
            // Enter key handler for the phase job grid.
            base.Form.dgvPhaseJob.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnPhaseJobKeyPressEnter);
            // New row button handler for the phase job grid.
            base.Form.dgvPhaseJob.ClickBtnNew -= new BtnNewClickEventHandler(OnPhaseJobClickBtnNew);
            // Row change handler for the phase job grid.
            base.Form.dgvPhaseJob.CurrentRowChanged -= new EventHandler(OnPhaseJobCurrentRowChanged);
            // Double click handler for the phase job grid.
            base.Form.dgvPhaseJob.CellDoubleClick -= new DataGridViewCellEventHandler(OnPhaseJobCellDoubleClick);
            // RowsAdded handler for the phase job grid.
            base.Form.dgvPhaseJob.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnPhaseJobRowsAdded);
            // Shared phase drag start handler on the phase job grid.
            base.Form.dgvPhaseJob.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnPhaseGridDragStart);
            // EndRowsRemoved handler for the phase job grid.
            base.Form.dgvPhaseJob.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPhaseJobEndRowsRemoved);
            // The phase job detail grid is the only phase grid with "new in database", DragDrop
            // and DragOver handlers, and those handlers are its own.
            base.Form.dgvPhaseJobDet.DragEnter -= new DragEventHandler(OnGridDragEnter);
            // Row deletion handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.UserDeletingRow -= new DataGridViewRowCancelEventHandler(OnPhaseJobDetUserDeletingRow);
            // Enter key handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.DataGridViewKeyPressEnter -= new DataGridViewKeyPressEnterEventHandler(OnPhaseJobDetKeyPressEnter);
            // New row button handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.ClickBtnNew -= new BtnNewClickEventHandler(OnPhaseJobDetClickBtnNew);
            // "New in database" handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.ClickBtnNewInDataBase -= new BtnNewInDataBaseClickEventHandler(OnPhaseJobDetClickBtnNewInDataBase);
            // Row change handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.CurrentRowChanged -= new EventHandler(OnPhaseJobDetCurrentRowChanged);
            // Double click handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.CellDoubleClick -= new DataGridViewCellEventHandler(OnPhaseJobDetCellDoubleClick);
            // RowsAdded handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnPhaseJobDetRowsAdded);
            // Drag drop handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.DragDrop -= new DragEventHandler(OnPhaseJobDetDragDrop);
            // DragOver handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.DragOver -= new DragEventHandler(OnPhaseJobDetDragOver);
            // Shared phase drag start handler on the phase job detail grid.
            base.Form.dgvPhaseJobDet.DataGridViewDragStart -= new DataGridViewDragStartEventHandler(OnPhaseGridDragStart);

            // EndRowsRemoved handler for the phase job detail grid.
            base.Form.dgvPhaseJobDet.EndRowsRemoved -= new NormeLinGridViewEndRemovedEventHandler(OnPhaseJobDetEndRowsRemoved);
            // Removing DoWork does not stop a BackgroundWorker that is already running; the work
            // already started runs to its end. Removing RunWorkerCompleted means that when such
            // work finishes, it no longer calls back into this manager to fill a closed window.
            base.Form.bgwLoadPart.DoWork -= new DoWorkEventHandler(OnLoadPartDoWork);
            // Completion handler for the part loader.
            base.Form.bgwLoadPart.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadPartCompleted);
            // DoWork and RunWorkerCompleted are removed as a pair for each loader.
            base.Form.bgwLoadAssembly.DoWork -= new DoWorkEventHandler(OnLoadAssemblyDoWork);
            // Completion handler for the assembly loader.
            base.Form.bgwLoadAssembly.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadAssemblyCompleted);
            // Work handler for the drawing loader.
            base.Form.bgwLoadDrawing.DoWork -= new DoWorkEventHandler(OnLoadDrawingDoWork);
            // Completion handler for the drawing loader.
            base.Form.bgwLoadDrawing.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadDrawingCompleted);
            // Work handler for the project loader.
            base.Form.bgwLoadProject.DoWork -= new DoWorkEventHandler(OnLoadProjectDoWork);
            // Completion handler for the project loader.
            base.Form.bgwLoadProject.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadProjectCompleted);
            // Work handler for the contract loader.
            base.Form.bgwLoadContract.DoWork -= new DoWorkEventHandler(OnLoadContractDoWork);
            // Completion handler for the contract loader.
            base.Form.bgwLoadContract.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadContractCompleted);
            // Work handler for the phase contract loader.
            base.Form.bgwLoadPhaseContract.DoWork -= new DoWorkEventHandler(OnLoadPhaseContractDoWork);
            // Completion handler for the phase contract loader.
            base.Form.bgwLoadPhaseContract.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadPhaseContractCompleted);
            // Work handler for the phase project loader.
            base.Form.bgwLoadPhaseProject.DoWork -= new DoWorkEventHandler(OnLoadPhaseProjectDoWork);
            // Completion handler for the phase project loader.
            base.Form.bgwLoadPhaseProject.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadPhaseProjectCompleted);
            // Work handler for the phase phase loader.
            base.Form.bgwLoadPhasePhase.DoWork -= new DoWorkEventHandler(OnLoadPhasePhaseDoWork);
            // Completion handler for the phase phase loader.
            base.Form.bgwLoadPhasePhase.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadPhasePhaseCompleted);
            // Work handler for the phase job loader.
            base.Form.bgwLoadPhaseJob.DoWork -= new DoWorkEventHandler(OnLoadPhaseJobDoWork);
            // Completion handler for the phase job loader.
            base.Form.bgwLoadPhaseJob.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadPhaseJobCompleted);

            // Work handler for the phase job detail loader.
            base.Form.bgwLoadPhaseJobDet.DoWork -= new DoWorkEventHandler(OnLoadPhaseJobDetDoWork);
            // Completion handler for the phase job detail loader.
            base.Form.bgwLoadPhaseJobDet.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnLoadPhaseJobDetCompleted);
            ((PopupItem)base.Form.cmBtnContract).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnContractMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnProject).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnProjectMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnProject).PopupClose -= new EventHandler(OnProjectMenuPopupClose);
            ((PopupItem)base.Form.cmBtnDrawing).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnDrawingMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnDrawing).PopupClose -= new EventHandler(OnDrawingMenuPopupClose);
            ((PopupItem)base.Form.cmBtnAssembly).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnAssemblyMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnPart).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnPartMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnProduct).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnProductMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnPhaseContract).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnPhaseContractMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnPhaseProject).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnPhaseProjectMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnPhasePhase).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnPhasePhaseMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnPhaseJob).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnPhaseJobMenuPopupOpen);
            ((PopupItem)base.Form.cmBtnPhaseJobDet).PopupOpen -= new DotNetBarManager.PopupOpenEventHandler(OnPhaseJobDetMenuPopupOpen);
            ((BaseItem)base.Form.tsBtnSave).EnabledChanged -= new EventHandler(OnSaveEnabledChanged);
            // Detaching the tab change handler keeps tab switches that happen while the form is
            // torn down from running this manager's tab logic.
            base.Form.tabStripGeneral.SelectedTabChanged -= new TabStrip.SelectedTabChangedEventHandler(OnGeneralTabChanged);
            // focusTrackedControl is a field of this manager, not a member of base.Form. It must
            // hold the same control instance that got the Enter handler, or this removal finds
            // nothing to remove.
            focusTrackedControl.Enter -= new EventHandler(OnFocusTrackedControlEnter);
            // The drawing control's camera change event is detached so camera updates no longer
            // reach this manager.
            base.Form.sP_Dessin1.CamChanged -= new SP_Dessin.CamChangedEventHandler(OnDrawingCamChanged);

            // Each late loader has its handlers removed here, on the same instances as they were
            // attached to. Removing DataRequired stops further requests for data from reaching
            // this manager.
            primaryLateLoader.DataRequired -= new LateLoadingDataRequiredEventHandler(OnPrimaryLateLoaderDataRequired);
            // EndLoad uses the same delegate type as DataRequired.
            primaryLateLoader.EndLoad -= new LateLoadingDataRequiredEventHandler(OnPrimaryLateLoaderEndLoad);
            // DataRequired and EndLoad handlers for the secondary late loader.
            secondaryLateLoader.DataRequired -= new LateLoadingDataRequiredEventHandler(OnSecondaryLateLoaderDataRequired);
            // EndLoad handler for the secondary late loader.
            secondaryLateLoader.EndLoad -= new LateLoadingDataRequiredEventHandler(OnSecondaryLateLoaderEndLoad);
            // Only DataRequired is removed from the tertiary late loader.
            tertiaryLateLoader.DataRequired -= new LateLoadingDataRequiredEventHandler(OnTertiaryLateLoaderDataRequired);
        }
    }
}
