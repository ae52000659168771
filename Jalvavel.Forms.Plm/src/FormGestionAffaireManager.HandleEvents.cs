/*
 * Connects the manager's handlers to the controls of its FormGestionAffaire form: ribbon buttons,
 * data grids, background loaders, context menus, ventilation buttons, late-loading helpers, the
 * save button and the general tab strip. HandleEvents first lets the base class subscribe. It then
 * attaches every handler with +=, so it needs base.Form and the manager's own fields to exist
 * already, and running it a second time would attach a second copy of each handler. Many commands
 * are offered on several levels of the hierarchy (contract, project, drawing, assembly, part and
 * the phase levels), and each family of such buttons feeds one shared handler that receives the
 * clicked control as sender. Grids are wired one by one. The main grids share their drag,
 * double-click and Enter-key handlers, while the phase grids have their own.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, Jalvavel.Processes.Plm.PartAction.IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
		/// <summary>
		/// Each += appends a delegate, and nothing in this method removes one, so a second call
		/// would make every handler below run twice per event. Every statement dereferences
		/// base.Form, one of its controls or a manager field. If one of these is still null, the
		/// NullReferenceException stops the method at that statement. The handlers attached before
		/// it stay in place and none of the later ones are attached.
		/// </summary>
		protected override void HandleEvents()
		{
			// Lets the base class subscribe first. For events backed by ordinary multicast
			// delegates, handlers run in the order they were added. So on any event that the base
			// class also subscribes, its handler runs before the ones added here.
			base.HandleEvents();
            // The five numbered level handlers serve two button bars. On the main bar, btnContract
            // goes to 1, btnProject to 2, btnDrawing to 3, btnAssembly to 4 and btnPart to 5. On
            // the phase bar, btnPhaseContract goes to 1, btnPhaseProject to 2, btnPhasePhase to 3,
            // btnPhaseJob to 4 and btnPhaseJobDet to 5. A change to OnLevelButton5Click therefore
            // affects both this part button and the phase job detail button.
            base.Form.btnPart.Click += new EventHandler(this.OnLevelButton5Click);
            // Level down and level up use OnTabCommand1Click and OnTabCommand2Click.
            // btnPhaseLevelDown and btnPhaseLevelUp on the phase bar reuse the same two handlers,
            // so neither handler can tell which bar raised the click except through the sender or
            // other state.
            base.Form.btnLevelDown.Click += new EventHandler(this.OnTabCommand1Click);
            base.Form.btnLevelUp.Click += new EventHandler(this.OnTabCommand2Click);
            // Each of the five phase edit buttons has its own click handler. Each matching context
            // menu, cmBtnPhaseContract through cmBtnPhaseJobDet, also has its own PopupOpen
            // handler further down, so the phase levels do not share edit or menu logic with each
            // other.
            base.Form.btnEditerPhaseJobDet.Click += new EventHandler(this.btnEditerPhaseJobDet_Click);
            base.Form.btnEditerPhaseJob.Click += new EventHandler(this.btnEditerPhaseJob_Click);
            base.Form.btnEditerPhasePhase.Click += new EventHandler(this.btnEditerPhasePhase_Click);
            base.Form.btnEditerPhaseProject.Click += new EventHandler(this.btnEditerPhaseProject_Click);
            base.Form.btnEditerPhaseContract.Click += new EventHandler(this.btnEditerPhaseContract_Click);
            base.Form.btnPhaseContract.Click += new EventHandler(this.OnLevelButton1Click);
            // The phase contract button and the phase phase button also get a MouseDown handler
            // besides their level Click handler. MouseDown carries MouseEventArgs with the mouse
            // button and position, which Click does not. It is raised on the press itself, so the
            // reset handler can react to a press with another mouse button, or to one that never
            // completes a click.
            base.Form.btnPhaseContract.MouseDown += new MouseEventHandler(this.OnPlanningProjectResetMouseClick);
			base.Form.btnPhaseProject.Click += new EventHandler(this.OnLevelButton2Click);
			base.Form.btnPhasePhase.Click += new EventHandler(this.OnLevelButton3Click);
			base.Form.btnPhasePhase.MouseDown += new MouseEventHandler(this.OnPlanningPhaseResetMouseClick);
			base.Form.btnPhaseJob.Click += new EventHandler(this.OnLevelButton4Click);
			base.Form.btnPhaseJobDet.Click += new EventHandler(this.OnLevelButton5Click);
			base.Form.btnPhaseLevelDown.Click += new EventHandler(this.OnTabCommand1Click);
			base.Form.btnPhaseLevelUp.Click += new EventHandler(this.OnTabCommand2Click);
			base.Form.btnDessin.Click += new EventHandler(this.bar1Item1OpenDessin);
			base.Form.btnShowArbre.Click += new EventHandler(this.btnShowArbre_Click);
			// btnShowSelection listens to CheckedChanged here and to Click further down with btnShowSelection_Click.
			// A single user click can raise both events, so neither handler may undo the work of
			// the other.
			base.Form.btnShowSelection.CheckedChanged += new EventHandler(this.btnShowSelection_CheckedChanged);
            base.Form.btnProjectGoToContract.Click += new EventHandler(this.btnProjectGoToContract_Click);
			base.Form.btnProjectTransmittals.Click += new EventHandler(this.btnProjectTransmittals_Click);
			// The probing-assign command is offered at project, drawing, assembly and part level,
			// and all four buttons feed this one handler. The same pattern of one handler per
			// command shared across levels repeats below for auto processing, tooling by short
			// code, 3D cutting, tube and angle checks, drilling, chamfer, cutting, macros, marks
			// and contour analysis.
			base.Form.btnProjectProbingAssign.Click += new EventHandler(this.Button_Probing_Assign_Click);
			base.Form.btnDrawingProbingAssign.Click += new EventHandler(this.Button_Probing_Assign_Click);
			base.Form.btnAssemblyProbingAssign.Click += new EventHandler(this.Button_Probing_Assign_Click);
			base.Form.btnPartProbingAssign.Click += new EventHandler(this.Button_Probing_Assign_Click);
			base.Form.btnPartConvertToVariableChamfers.Click += new EventHandler(this.Button_Variable_Bevel_Offset_Part_Click);
			// The coping-macro conversion and the saw-macro conversion share
			// Button_Convert_Double_Cuts_Click. Both buttons pass plain EventArgs, so the handler
			// can only tell the two target macros apart through the sender or other state.
			base.Form.btnConvertDoubleCutsToCopingMacro.Click += new EventHandler(this.Button_Convert_Double_Cuts_Click);
			base.Form.btnConvertDoubleCutsToSawMacro.Click += new EventHandler(this.Button_Convert_Double_Cuts_Click);
			// Auto processing runs through one handler for the project, drawing, assembly and part
			// buttons.
			base.Form.btnProjectAutoProcessing.Click += new EventHandler(this.tsBtnAutoProcess_Click);
			base.Form.btnDrawingAutoProcessings.Click += new EventHandler(this.tsBtnAutoProcess_Click);
			base.Form.btnAssemblyAutoProcessing.Click += new EventHandler(this.tsBtnAutoProcess_Click);
			base.Form.btnPartAutoProcessing.Click += new EventHandler(this.tsBtnAutoProcess_Click);
			base.Form.btnProjectArcM.Click += new EventHandler(this.OnbtnArchiving);
			// btnGrpProfilsProject goes to bar2ItemCheckCurrentProjectProfil. btnGrpProfils, wired
			// further down, goes to bar2ItemCheckProjectProfil. The two buttons do not share a
			// handler, so a change to one check does not reach the other.
			base.Form.btnGrpProfilsProject.Click += new EventHandler(this.bar2ItemCheckCurrentProjectProfil);
			base.Form.btnAssemblyWelding.Click += new EventHandler(this.btnAssemblyWelding_Click);
			// btnAdditionalsInformations gets both a CheckedChanged and a Click handler.
			// btnShowSelection, btnNestingQuantity, btnArcdProjects and btnShowPhases use the same
			// two-event pattern. A change to either handler of such a pair has to allow for the
			// other one running on the same click.
			base.Form.btnAdditionalsInformations.CheckedChanged += new EventHandler(this.btnAdditionalsInformations_CheckedChanged);
			base.Form.btnAdditionalsInformations.Click += new EventHandler(this.bar1Item1AdditionalInformations);
			// Nine analysis buttons go to btnAnalysis_Click: the five main levels plus the phase
			// project, phase contract, phase phase and phase job levels. The phase job detail
			// level has no analysis button wired here.
			base.Form.btnProjectAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnContractAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnDrawingAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnAssemblyAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnPartAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnPhaseProjectAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnPhaseContractAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnPhasePhaseAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnPhaseJobAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
			base.Form.btnProjectSubcontracting.Click += new EventHandler(this.btnSubcontracting_Click);
			base.Form.btnProjectShipping.Click += new EventHandler(this.btnProjectShipping_Click);
			// The state filter handler is attached to the selector's ValueChanged event, so it
			// runs each time the selector raises that event.
			base.Form.ProjectManagerStateFilterSelector.ValueChanged += new EventHandler(this.ProjectManagerStateFilterSelector_SelectedIndexChanged);
			// The project and drawing preview buttons go to different handlers; they do not share
			// one.
			base.Form.btnProjectPreview.Click += new EventHandler(this.btnRibbonProjectManagerProphile_Click);
			base.Form.btnDrawingPreview.Click += new EventHandler(this.OpenProjectViewer_Click);
			// Category assignment without optimisation is wired at assembly, project and drawing
			// level only. There is no part-level button for it here.
			base.Form.btnAssemblyAssCatAssign.Click += new EventHandler(this.Button_Assign_Category_Without_Optimisation_NC_Click);
			base.Form.btnProjectAssCatAssign.Click += new EventHandler(this.Button_Assign_Category_Without_Optimisation_NC_Click);
			base.Form.btnDrawingAssCatAssign.Click += new EventHandler(this.Button_Assign_Category_Without_Optimisation_NC_Click);
			base.Form.btnPartCreatePRS.Click += new EventHandler(this.btnPartCreatePRS_Click);
			base.Form.btnPartEditPRS.Click += new EventHandler(this.btnPartEditPRS_Click);
			// Tooling assignment by short code uses one handler for the project, drawing, assembly
			// and part buttons.
			base.Form.btnProjectAffectToolingsByShortcode.Click += new EventHandler(this.OnAffectToolingsByShortCodeClick);
			base.Form.btnDrawingAffectToolingsByShortcode.Click += new EventHandler(this.OnAffectToolingsByShortCodeClick);
			base.Form.btnAssemblyAffectToolingsByShortcode.Click += new EventHandler(this.OnAffectToolingsByShortCodeClick);
			base.Form.btnPartAffectToolingsByShortcode.Click += new EventHandler(this.OnAffectToolingsByShortCodeClick);
			// 3D cutting add and 3D cutting remove are two separate handlers. Each is shared by
			// four buttons, one for each of the project, drawing, assembly and part levels.
			base.Form.btnProject3DCuttingAdd.Click += new EventHandler(this.btn3DCuttingAdd_Click);
			base.Form.btnProject3DCuttingRemove.Click += new EventHandler(this.btn3DCuttingRemove_Click);
			base.Form.btnDrawing3DCuttingAdd.Click += new EventHandler(this.btn3DCuttingAdd_Click);
			base.Form.btnDrawing3DCuttingRemove.Click += new EventHandler(this.btn3DCuttingRemove_Click);
			base.Form.btnAssembly3DCuttingAdd.Click += new EventHandler(this.btn3DCuttingAdd_Click);
			base.Form.btnAssembly3DCuttingRemove.Click += new EventHandler(this.btn3DCuttingRemove_Click);
			base.Form.btnPart3DCuttingAdd.Click += new EventHandler(this.btn3DCuttingAdd_Click);
			base.Form.btnPart3DCuttingRemove.Click += new EventHandler(this.btn3DCuttingRemove_Click);
			// The scheduling button reports only CheckedChanged, not Click.
			// btnDisplaySchedulingPeriod_CheckedChanged therefore runs on every change of the
			// checked state, whatever caused it.
			base.Form.btnScheduling.CheckedChanged += new EventHandler(this.btnDisplaySchedulingPeriod_CheckedChanged);
			// Seven part transformation buttons share btnTransformationIconButton_Click: rotate
			// 180, rotate 270, flip X, flip Y, flip Z, reverse angle and rotate 90. Their wiring
			// is spread through the method, so searching for the handler name is the sure way to
			// find all seven.
			base.Form.btnPartRotate180.Click += new EventHandler(this.btnTransformationIconButton_Click);
			// Add scribing and remove scribing use the two common handlers at project, drawing and
			// assembly level. The part level has edge scribing, convert to scribing and the mark
			// buttons, but no add or remove scribing button here.
			base.Form.btnProjectAddScribing.Click += new EventHandler(this.OnbtnAddScribingCommon);
			base.Form.btnProjectDeleteWeldingSymbols.Click += new EventHandler(this.OnRemoveWeldingSymbols);
			base.Form.btnCutToLength.Click += new EventHandler(this.btnCutToLength_Click);
			base.Form.btnValidateAssembly.Click += new EventHandler(this.btnValidateAssembly_Click);
			base.Form.btnProjectDeleteScribing.Click += new EventHandler(this.OnbtnRemoveScribingCommon);
			base.Form.btnPartRotate270.Click += new EventHandler(this.btnTransformationIconButton_Click);
			base.Form.btnFixPart.Click += new EventHandler(this.btnFixPart_Click);
			// Adding welding symbols and removing them are each shared by the project, drawing and
			// assembly buttons.
			base.Form.btnProjectAddWeldingSymbols.Click += new EventHandler(this.btnAddWeldingSymbols_Click);
			base.Form.btnAngleConvert.Click += new EventHandler(this.btnConvertAngle_Click);
			base.Form.btnPlateOffcutConvert.Click += new EventHandler(this.btnConvertPlateOffcut_Click);
			// Auto mark and mark removal are each shared by four buttons, for the project,
			// drawing, assembly and part levels. The two part buttons are attached near the end of
			// the method, next to the ventilation error wiring.
			base.Form.btnProjectAddMark.Click += new EventHandler(this.Button_Auto_Mark_Click);
			base.Form.btnProjectConvertToScribing.Click += new EventHandler(this.OnConvertToScribingClick);
			base.Form.btnFindComponent.Click += new EventHandler(this.OnComponentSearch);
			base.Form.btnRotationPossibilities.Click += new EventHandler(this.btnRotationPossibilities_Click);
			base.Form.btnProjectDeleteMark.Click += new EventHandler(this.btnRemoveAutoMark_Click);
			base.Form.btnValidatePart.Click += new EventHandler(this.btnValidatePart_Click);
			// The project, drawing and assembly checks arrive through a custom CheckParts event
			// with a CheckPartsEventHandler delegate, and each level has its own handler. The
			// project button's handler is OnCheckPart, used as named. The part check instead uses
			// a plain Click event with btnCheckPart_Click.
			base.Form.btnCheckProject.CheckParts += new CheckPartsEventHandler(this.OnCheckPart);
			base.Form.btnCheckDrawing.CheckParts += new CheckPartsEventHandler(this.OnCheckDrawing);
			base.Form.btnCheckAssembly.CheckParts += new CheckPartsEventHandler(this.OnCheckAssembly);
			base.Form.btnCheckPart.Click += new EventHandler(this.btnCheckPart_Click);
			// Edge scribing is shared by the project, drawing, assembly and part buttons.
			base.Form.btnProjectAddScribingToEdge.Click += new EventHandler(this.Button_Edge_Scribing_Click);
			base.Form.btnBarInTwo.Click += new EventHandler(this.btnBarInTwo_Click);
			// event_editTooling serves the part button here and the project, drawing and assembly
			// buttons further down.
			base.Form.btnPartProcessTooling.Click += new EventHandler(this.event_editTooling);
			// Tube rotation checks and angle checks each use one handler for all four levels:
			// part, assembly, drawing and project.
			base.Form.btnPartCheckTubes.Click += new EventHandler(this.TubesRotationEvent);
			base.Form.btnPartCheckAngles.Click += new EventHandler(this.AnglesCheckingEvent);
			base.Form.btnAssemblyCheckTubes.Click += new EventHandler(this.TubesRotationEvent);
			base.Form.btnDrawingCheckTubes.Click += new EventHandler(this.TubesRotationEvent);
			base.Form.btnProjectCheckTubes.Click += new EventHandler(this.TubesRotationEvent);
			base.Form.btnAssemblyCheckAngles.Click += new EventHandler(this.AnglesCheckingEvent);
			base.Form.btnDrawingCheckAngles.Click += new EventHandler(this.AnglesCheckingEvent);
			base.Form.btnProjectCheckAngles.Click += new EventHandler(this.AnglesCheckingEvent);
			base.Form.btnPartStartSimulation.Click += new EventHandler(this.btnPartStartSimulation_Click);
			// Drilling, chamfer and cutting changes each go through one handler for the project,
			// drawing, assembly and part buttons. The assembly and part cutting buttons are wired
			// further down.
			base.Form.btnProjectDrilling.Click += new EventHandler(this.OnChangeDrillingClick);
			base.Form.btnDrawingDrilling.Click += new EventHandler(this.OnChangeDrillingClick);
			base.Form.btnAssemblyDrilling.Click += new EventHandler(this.OnChangeDrillingClick);
			base.Form.btnPartDrilling.Click += new EventHandler(this.OnChangeDrillingClick);
			base.Form.btnProjectChamfer.Click += new EventHandler(this.OnChangeChamferClick);
			base.Form.btnDrawingChamfer.Click += new EventHandler(this.OnChangeChamferClick);
			base.Form.btnAssemblyChamfer.Click += new EventHandler(this.OnChangeChamferClick);
			base.Form.btnPartChamfer.Click += new EventHandler(this.OnChangeChamferClick);
			base.Form.btnProjectCutting.Click += new EventHandler(this.OnChangeCuttingClick);
			base.Form.btnDrawingCutting.Click += new EventHandler(this.OnChangeCuttingClick);
			base.Form.btnFlatStdConvert.Click += new EventHandler(this.btnFlatStdConvert_Click);
			base.Form.btnPlateConvert.Click += new EventHandler(this.btnPlateConvert_Click);
			base.Form.btnPartFlipX.Click += new EventHandler(this.btnTransformationIconButton_Click);
			base.Form.btnPartFlipY.Click += new EventHandler(this.btnTransformationIconButton_Click);
			base.Form.btnPartFlipZ.Click += new EventHandler(this.btnTransformationIconButton_Click);
			base.Form.btnPartReverseAngle.Click += new EventHandler(this.btnTransformationIconButton_Click);
			base.Form.btnPartRotate90.Click += new EventHandler(this.btnTransformationIconButton_Click);
			// Dimension updates share OnUpdateDimensionsAssembly at project, drawing and assembly
			// level. There is no part-level button for them.
			base.Form.btnProjectUpdateDimensions.Click += new EventHandler(this.OnUpdateDimensionsAssembly);
			base.Form.btnRecomputeProjectProgress.Click += new EventHandler(this.OncmdCalcProdProgress);
			base.Form.btnDrawingAddMark.Click += new EventHandler(this.Button_Auto_Mark_Click);
			base.Form.btnDrawingAddScribing.Click += new EventHandler(this.OnbtnAddScribingCommon);
			base.Form.btnDrawingAddScribingToEdge.Click += new EventHandler(this.Button_Edge_Scribing_Click);
			base.Form.btnDrawingConvertToScribing.Click += new EventHandler(this.OnConvertToScribingClick);
			base.Form.btnDrawingAddWeldingSymbols.Click += new EventHandler(this.btnAddWeldingSymbols_Click);
			base.Form.btnDrawingDeleteMark.Click += new EventHandler(this.btnRemoveAutoMark_Click);
			base.Form.btnDrawingDeleteScribing.Click += new EventHandler(this.OnbtnRemoveScribingCommon);
			base.Form.btnDrawingDeleteWeldingSymbols.Click += new EventHandler(this.OnRemoveWeldingSymbols);
			base.Form.btnDrawingUpdateDimensions.Click += new EventHandler(this.OnUpdateDimensionsAssembly);
			base.Form.btnAssemblyAddMark.Click += new EventHandler(this.Button_Auto_Mark_Click);
			base.Form.btnAssemblyAddScribing.Click += new EventHandler(this.OnbtnAddScribingCommon);
			base.Form.btnAssemblyAddScribingToEdge.Click += new EventHandler(this.Button_Edge_Scribing_Click);
			base.Form.btnAssemblyConvertToScribing.Click += new EventHandler(this.OnConvertToScribingClick);
			base.Form.btnAssemblyAddWeldingSymbols.Click += new EventHandler(this.btnAddWeldingSymbols_Click);
			base.Form.btnAssemblyDeleteMark.Click += new EventHandler(this.btnRemoveAutoMark_Click);
			base.Form.btnAssemblyDeleteScribing.Click += new EventHandler(this.OnbtnRemoveScribingCommon);
			base.Form.btnAssemblyDeleteWeldingSymbols.Click += new EventHandler(this.OnRemoveWeldingSymbols);
			base.Form.btnAssemblyUpdateDimensions.Click += new EventHandler(this.OnUpdateDimensionsAssembly);
			base.Form.btnGrpProfils.Click += new EventHandler(this.bar2ItemCheckProjectProfil);
			base.Form.btnPoidsSurface.Click += new EventHandler(this.bar2ItemPoidsSurfaceStart);
			// Adding a product goes through BtnAddProductInPart_Click whether it is started from
			// the part, project or drawing button.
			base.Form.btnAddProductInPart.Click += new EventHandler(this.BtnAddProductInPart_Click);
			base.Form.btnProductInProject.Click += new EventHandler(this.BtnAddProductInPart_Click);
			base.Form.btnProductInDrawing.Click += new EventHandler(this.BtnAddProductInPart_Click);
			// diMajoration is the only numeric input wired here. Every ValueChanged runs
			// ApplyMajorationToSelectedProducts again, so changing the value in several steps
			// applies it once per step to the products selected at that moment.
			base.Form.diMajoration.ValueChanged += new EventHandler(this.ApplyMajorationToSelectedProducts);
			base.Form.btnSubAssemblyIpe.Click += new EventHandler(this.btnSubAssemblyIpe_Click);
			base.Form.btnSubAssemblyUnfold.Click += new EventHandler(this.btnSubAssemblyUnfold_Click);
			// The project, drawing and assembly build-GUID buttons share btnBuildPartGuid_Click.
			// The part-level btnBuildPartGuid uses the separate method btnBuildPartGuid_Click_1,
			// so a change to one method does not reach the other.
			base.Form.btnBuildPartGuidProject.Click += new EventHandler(this.btnBuildPartGuid_Click);
			base.Form.btnBuildPartGuidDrawing.Click += new EventHandler(this.btnBuildPartGuid_Click);
			base.Form.btnBuildPartGuidAssembly.Click += new EventHandler(this.btnBuildPartGuid_Click);
			base.Form.btnBuildPartGuid.Click += new EventHandler(this.btnBuildPartGuid_Click_1);
			base.Form.btnDeletePartGuid.Click += new EventHandler(this.btnSupprimer_Click);
			base.Form.btnAssemblyExportCam3D.Click += new EventHandler(this.btnAssemblyExportCam3D_Click);
			base.Form.btnPartDefaultExportCam3D.Click += new EventHandler(this.btnPartDefaultExportCam3D_Click);
			base.Form.btnPartCncExportCam3D.Click += new EventHandler(this.btnPartCncExportCam3D_Click);
			base.Form.btnPartCam3DCopy.Click += new EventHandler(this.btnPartCam3DCopy_Click);
			base.Form.btnPartExportDDX.Click += new EventHandler(this.btnPartExportDDX_Click);
			base.Form.btnPartExportGxf.Click += new EventHandler(this.btnPartExportGxf_Click);
			// The contract, project, drawing, assembly and part edit buttons all go through
			// OpenSelectedElement. It receives plain EventArgs, so it can only work out which
			// level's element to open from the sender or other state.
			base.Form.btnEditerContract.Click += new EventHandler(this.OpenSelectedElement);
			base.Form.btnEditerProject.Click += new EventHandler(this.OpenSelectedElement);
			base.Form.btnCopierProject.Click += new EventHandler(this.btnCopierProject_Click);
			// Project unlocking and drawing unlocking use separate status handlers.
			base.Form.btnUnlockProject.Click += new EventHandler(this.ChangeProjectsStatus_Click);
			base.Form.btnUnlockDrawing.Click += new EventHandler(this.ChangeDrawingsStatus_Click);
			base.Form.btnCreationRevision.Click += new EventHandler(this.fnRevision_Click);
			base.Form.btnEditerDrawing.Click += new EventHandler(this.OpenSelectedElement);
			base.Form.btnCopierDrawing.Click += new EventHandler(this.BtnCopierDrawing_Click);
			base.Form.btnEditerAssembly.Click += new EventHandler(this.OpenSelectedElement);
			base.Form.btnCopierAssembly.Click += new EventHandler(this.BtnCopierAssembly_Click);
			base.Form.btnEditerPart.Click += new EventHandler(this.OpenSelectedElement);
			base.Form.btnPartDrafterDessin.Click += new EventHandler(this.BtnPartDrafterDessin_Click);
			base.Form.btnCopierPart.Click += new EventHandler(this.BtnCopierPart_Click);
			base.Form.btnMasterPart.Click += new EventHandler(this.BtnMasterPart_Click);
			base.Form.btnDeleteSubAssemblyComponents.Click += new EventHandler(this.btnDeleteSubAssemblyComponents_Click);
			// On the main bar, only the contract, drawing and assembly buttons get a MouseDown
			// reset handler; btnProject and btnPart have only Click. The contract button's reset
			// handler is OnProjectResetMouseClick, used as named.
			base.Form.btnContract.Click += new EventHandler(this.OnLevelButton1Click);
			base.Form.btnContract.MouseDown += new MouseEventHandler(this.OnProjectResetMouseClick);
			base.Form.btnProject.Click += new EventHandler(this.OnLevelButton2Click);
			base.Form.btnDrawing.Click += new EventHandler(this.OnLevelButton3Click);
			base.Form.btnDrawing.MouseDown += new MouseEventHandler(this.OnDrawingResetMouseClick);
			base.Form.btnAssembly.Click += new EventHandler(this.OnLevelButton4Click);
			base.Form.btnAssembly.MouseDown += new MouseEventHandler(this.OnAssemblyResetMouseClick);
			// The part-level select and filter buttons each have their own handler. Each level
			// wires its own select, filter and refresh-3D handlers, so none of these is shared
			// across levels, unlike the contour-analysis handlers.
			base.Form.btnPartTeklaSelect.Click += new EventHandler(this.OnFilterSelectedPartsClick);
			base.Form.btnPartTeklaFilter.Click += new EventHandler(this.FilterPartsInTekla_Click);
			base.Form.btnPartRefresh3D.Click += new EventHandler(this.RefreshPart3D_Click);
			base.Form.btnPartDrafterLeadCut.Click += new EventHandler(this.btnRibbonPlanManager_Click);
			base.Form.btnPartDimensioning.Click += new EventHandler(this.OpenAssembly_Click);
			// ContourAnalysis_Click, ContourAnalysisAnalyseClick, ContourAnalysisRepairClick and
			// ContourAnalysisSimplifyClick are each shared by the part, assembly, drawing and
			// project buttons. The buttons map to them as follows: convert macros to leadcuts goes
			// to the Analyse handler, convert leadcuts to macros to Repair, and remove analysis to
			// Simplify.
			base.Form.btnPartRunAnalysis.Click += new EventHandler(this.ContourAnalysis_Click);
			base.Form.btnPartConvertMacrosToLeadcuts.Click += new EventHandler(this.ContourAnalysisAnalyseClick);
			base.Form.btnPartConvertLeadcutsToMacros.Click += new EventHandler(this.ContourAnalysisRepairClick);
			base.Form.btnPartRemoveAnalysis.Click += new EventHandler(this.ContourAnalysisSimplifyClick);
			// Custom contour analysis exists only at part level.
			base.Form.btnPartCustomAnalysis.Click += new EventHandler(this.ContourAnalysisSelection_Click);
			// DeleteInput_Click is shared by the part, assembly, drawing and project buttons.
			base.Form.btnPartDeleteInput.Click += new EventHandler(this.DeleteInput_Click);
			base.Form.btnAssemblyTeklaSelect.Click += new EventHandler(this.OnFilterAndSelectAssembliesClick);
			base.Form.btnAssemblyTeklaFilter.Click += new EventHandler(this.OnFilterAssembliesClick);
			base.Form.btnAssemblyRunAnalysis.Click += new EventHandler(this.ContourAnalysis_Click);
			base.Form.btnAssemblyConvertMacrosToLeadcuts.Click += new EventHandler(this.ContourAnalysisAnalyseClick);
			base.Form.btnAssemblyConvertLeadcutsToMacros.Click += new EventHandler(this.ContourAnalysisRepairClick);
			base.Form.btnAssemblyRemoveAnalysis.Click += new EventHandler(this.ContourAnalysisSimplifyClick);
			base.Form.btnAssemblyRefresh3D.Click += new EventHandler(this.RefreshAssembly3D_Click);
			base.Form.btnAssemblyDeleteInput.Click += new EventHandler(this.DeleteInput_Click);
			// The assembly PRS button goes to WeldedBeamClick. The part-level PRS create and edit
			// buttons use their own handlers.
			base.Form.btnAssemblyPRS.Click += new EventHandler(this.WeldedBeamClick);
			base.Form.btnDrawingTeklaSelect.Click += new EventHandler(this.btnDrawingTeklaSelect_Click);
			base.Form.btnDrawingTeklaFilter.Click += new EventHandler(this.OnFilterPartsClick);
			base.Form.btnDrawingRefresh3D.Click += new EventHandler(this.RefreshDrawing3D_Click);
			base.Form.btnDrawingRunAnalysis.Click += new EventHandler(this.ContourAnalysis_Click);
			base.Form.btnDrawingConvertMacrosToLeadcuts.Click += new EventHandler(this.ContourAnalysisAnalyseClick);
			base.Form.btnDrawingConvertLeadcutsToMacros.Click += new EventHandler(this.ContourAnalysisRepairClick);
			base.Form.btnDrawingRemoveAnalysis.Click += new EventHandler(this.ContourAnalysisSimplifyClick);
			base.Form.btnDrawingDeleteInput.Click += new EventHandler(this.DeleteInput_Click);
			base.Form.btnProjectTeklaSelect.Click += new EventHandler(this.btnProjectTeklaSelect_Click);
			base.Form.btnProjectTeklaFilter.Click += new EventHandler(this.btnProjectTeklaFilter_Click);
			base.Form.btnProjectRefresh3D.Click += new EventHandler(this.RefreshProject3D_Click);
			base.Form.btnProjectRunAnalysis.Click += new EventHandler(this.ContourAnalysis_Click);
			base.Form.btnProjectConvertMacrosToLeadcuts.Click += new EventHandler(this.ContourAnalysisAnalyseClick);
			base.Form.btnProjectConvertLeadcutsToMacros.Click += new EventHandler(this.ContourAnalysisRepairClick);
			base.Form.btnProjectRemoveAnalysis.Click += new EventHandler(this.ContourAnalysisSimplifyClick);
			base.Form.btnProjectDeleteInput.Click += new EventHandler(this.DeleteInput_Click);
			base.Form.btnProjectAffectToolings.Click += new EventHandler(this.event_ProjectAffectToolings);
			base.Form.btnProjectProcessTooling.Click += new EventHandler(this.event_editTooling);
			base.Form.btnDrawingProcessTooling.Click += new EventHandler(this.event_editTooling);
			base.Form.btnAssemblyProcessTooling.Click += new EventHandler(this.event_editTooling);
			base.Form.btnShowSelection.Click += new EventHandler(this.btnShowSelection_Click);
			// Each preview toggle for assemblies and parts has its own handler; none is shared.
			base.Form.btnShowPreview.Click += new EventHandler(this.btnShowPreview_Click);
			base.Form.btnEdition.Click += new EventHandler(this.BtnEditionClick);
			base.Form.btnPreviewAssembliesPartialView.Click += new EventHandler(this.btnPreviewAssembliesPartialView_Click);
			base.Form.btnPreviewAssembliesModelOriented.Click += new EventHandler(this.btnPreviewAssembliesModelOriented_Click);
			base.Form.btnPreviewAssembliesShowWelds.Click += new EventHandler(this.btnPreviewAssembliesShowWelds_Click);
			base.Form.btnPreviewPartsPartialView.Click += new EventHandler(this.btnPreviewPartsPartialView_Click);
			base.Form.btnPreviewPartsShowDeformed.Click += new EventHandler(this.btnPreviewPartsShowDeformed_Click);
			base.Form.btnPreviewPartsShowMachined.Click += new EventHandler(this.btnPreviewPartsShowMachined_Click);
			base.Form.btnNestingQuantity.CheckedChanged += new EventHandler(this.btnNestingQuantity_CheckedChanged);
			base.Form.btnNestingQuantity.Click += new EventHandler(this.BtnNestingQuantityClick);
			base.Form.btnArcdProjects.CheckedChanged += new EventHandler(this.btnArcdProjects_CheckedChanged);
			base.Form.btnArcdProjects.Click += new EventHandler(this.BtnArcdProjectsClick);
			base.Form.btnShowPhases.CheckedChanged += new EventHandler(this.BtnShowPhases_CheckedChanged);
			base.Form.btnShowPhases.Click += new EventHandler(this.BtnShowPhasesClick);
			base.Form.btnCopie.Click += new EventHandler(this.BtnContractClick);
			base.Form.btnSelectElements.Click += new EventHandler(this.BtnExplorerCoratClick);
			base.Form.btnPhaseBuilder.Click += new EventHandler(this.BtnPhaseComposerClick);
			base.Form.btnProjectBuilder.Click += new EventHandler(this.bar2ItemResourcesStart);
			base.Form.btnActualiser.Click += new EventHandler(this.bar2ItemRefresh);
			base.Form.btnAssemblyCutting.Click += new EventHandler(this.OnChangeCuttingClick);
			base.Form.btnPartCutting.Click += new EventHandler(this.OnChangeCuttingClick);
			// eventPhaseMacro is shared by the project, drawing, assembly and part macro buttons.
			base.Form.btnProjectMacro.Click += new EventHandler(this.eventPhaseMacro);
			base.Form.btnDrawingMacro.Click += new EventHandler(this.eventPhaseMacro);
			base.Form.btnAssemblyMacro.Click += new EventHandler(this.eventPhaseMacro);
			base.Form.btnPartMacro.Click += new EventHandler(this.eventPhaseMacro);
			// Each production button has its own handler per level, unlike most of the commands
			// above.
			base.Form.btnProjectProduction.Click += new EventHandler(this.btnProjectProduction_Click);
			base.Form.btnDrawingProduction.Click += new EventHandler(this.btnDrawingProduction_Click);
			base.Form.btnAssemblyProduction.Click += new EventHandler(this.btnAssemblyProduction_Click);
			base.Form.btnPartProduction.Click += new EventHandler(this.btnPartProduction_Click);
			base.Form.btnProductionPartDetails.Click += new EventHandler(this.btnProductionPartDetails_Click);
			base.Form.btnPartProductionTooling.Click += new EventHandler(this.btnPartProductionTooling_Click);
			// Adding and removing erection marks use one handler each, shared by the assembly,
			// drawing and project buttons.
			base.Form.btnAssemblyAddErectionMark.Click += new EventHandler(this.AddErectionMarksClick);
			base.Form.btnAssemblyDeleteErectionMark.Click += new EventHandler(this.RemoveErectionMarksClick);
			base.Form.btnDrawingAddErectionMark.Click += new EventHandler(this.AddErectionMarksClick);
			base.Form.btnDrawingDeleteErectionMark.Click += new EventHandler(this.RemoveErectionMarksClick);
			base.Form.btnProjectAddErectionMark.Click += new EventHandler(this.AddErectionMarksClick);
			base.Form.btnProjectDeleteErectionMark.Click += new EventHandler(this.RemoveErectionMarksClick);
			base.Form.btnPartSynch.Click += new EventHandler(this.PartSynchClick);
			base.Form.btnTransmittalBuilder.Click += new EventHandler(this.btnTransmittalBuilder_Click);
			// Every grid shares the dfi DragEnter handler and the OnGridKeyPressEnter Enter-key handler. The five
			// main grids also share OnGridClickBtnNew for new rows, dje for double-click, OnGridDragStart for drag start,
			// and dkz/dky for drop and drag-over. Deletion, row-change and row-added handlers are
			// separate for each grid.
			base.Form.dgvContract.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			// UserDeletingRow passes a DataGridViewRowCancelEventArgs. Setting Cancel to true
			// keeps the row, so each grid's handler is the place where a user deletion can be
			// refused. Each grid wired here, the product grid included, has a handler of its own
			// for this event.
			base.Form.dgvContract.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvContract_UserDeletingRow);
			// The Enter key on the five main grids goes to OnGridKeyPressEnter. The phase grids
			// send Enter to their own EditClick handlers, and the product grid has no Enter
			// handler here.
			base.Form.dgvContract.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.OnGridKeyPressEnter);
			// ClickBtnNew goes to OnGridClickBtnNew on the five main grids and on the product
			// grid, while each phase grid uses its own AddClick handler. ClickBtnNewInDataBase
			// always gets a handler specific to its grid. Among the phase grids, only
			// dgvPhaseJobDet handles it.
			base.Form.dgvContract.ClickBtnNew += new BtnNewClickEventHandler(this.OnGridClickBtnNew);
			base.Form.dgvContract.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dgvContract_ClickBtnNewInDataBase);
			base.Form.dgvContract.CurrentRowChanged += new EventHandler(this.dgvContract_CurrentRowChanged);
			// GridOnCellDoubleClick serves all five main grids. The phase grids and the product
			// grid have their own double-click handlers.
			base.Form.dgvContract.CellDoubleClick += new DataGridViewCellEventHandler(this.GridOnCellDoubleClick);
			base.Form.dgvContract.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvContract_RowsAdded);
			base.Form.dgvContract.DragDrop += new DragEventHandler(this.IgnoreDrop);
			// In WinForms, DragDrop is raised only when the effect set during DragEnter or
			// DragOver is not None. So the effect chosen here by RejectDrag, together with
			// ContractElements_DragEnter, decides whether IgnoreDrop ever runs on a main grid.
			base.Form.dgvContract.DragOver += new DragEventHandler(this.RejectDrag);
			// Drags start through OnGridDragStart on the main grids and the product grid, and
			// through PhaseGrid_StartDrag on the five phase grids.
			base.Form.dgvContract.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.OnGridDragStart);
			base.Form.dgvContract.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvContract_EndRowsRemoved);
			// The contract grid has no CellFormatting or GridKeyDown handler, unlike the project,
			// drawing, assembly and part grids.
			base.Form.dgvContract.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dgvContract_DataGridViewClic);
			base.Form.dgvProject.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvProject.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvProject_UserDeletingRow);
			base.Form.dgvProject.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.OnGridKeyPressEnter);
			base.Form.dgvProject.ClickBtnNew += new BtnNewClickEventHandler(this.OnGridClickBtnNew);
			base.Form.dgvProject.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dgvProject_ClickBtnNewInDataBase);
			// The project grid's CurrentRowChanged goes to dgvProject_RowEnter, which has the
			// signature of a plain EventHandler.
			base.Form.dgvProject.CurrentRowChanged += new EventHandler(this.dgvProject_RowEnter);
			base.Form.dgvProject.CellDoubleClick += new DataGridViewCellEventHandler(this.GridOnCellDoubleClick);
			base.Form.dgvProject.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvProject_RowsAdded);
			base.Form.dgvProject.DragDrop += new DragEventHandler(this.IgnoreDrop);
			base.Form.dgvProject.DragOver += new DragEventHandler(this.RejectDrag);
			base.Form.dgvProject.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.OnGridDragStart);
			base.Form.dgvProject.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvProject_EndRowsRemoved);
			base.Form.dgvProject.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dgvProject_DataGridViewClic);
			// GridKeyDown is wired to the same OnGridKeyDown handler on the project, drawing, assembly and
			// part grids.
			base.Form.dgvProject.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dgvProject_CellFormatting);
			base.Form.dgvProject.GridKeyDown += new KeyEventHandler(this.OnGridKeyDown);
			base.Form.dgvDrawing.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvDrawing.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvDrawing_UserDeletingRow);
			base.Form.dgvDrawing.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.OnGridKeyPressEnter);
			base.Form.dgvDrawing.ClickBtnNew += new BtnNewClickEventHandler(this.OnGridClickBtnNew);
			base.Form.dgvDrawing.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dgvDrawing_EditGridChanged);
			base.Form.dgvDrawing.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dgvDrawing_CellFormatting);
			base.Form.dgvDrawing.CurrentRowChanged += new EventHandler(this.dgvDrawing_RowEnter);
			base.Form.dgvDrawing.CellDoubleClick += new DataGridViewCellEventHandler(this.GridOnCellDoubleClick);
			// The drawing grid's RowsAdded, EndRowsRemoved and DataGridViewClic go to handlers
			// whose names mention the assembly grid. dgvAssembly itself uses
			// AssemblyOnRowsUserAdded, AssemblyOnRowsUserDeleted and HandleGridClic, so
			// dgvAssembly does not call these three handlers.
			base.Form.dgvDrawing.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvAssembly_UserAddedRow);
			base.Form.dgvDrawing.DragDrop += new DragEventHandler(this.IgnoreDrop);
			base.Form.dgvDrawing.DragOver += new DragEventHandler(this.RejectDrag);
			base.Form.dgvDrawing.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.OnGridDragStart);
			base.Form.dgvDrawing.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvAssembly_UserDeletedRow);
			base.Form.dgvDrawing.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dgvAssembly_ClearFilterClick);
			base.Form.dgvDrawing.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dgvDrawing_CellFormatting);
			base.Form.dgvDrawing.GridKeyDown += new KeyEventHandler(this.OnGridKeyDown);
			base.Form.dgvAssembly.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			// The assembly grid's UserDeletingRow handler is AssemblyOnRowValidating, used as
			// named. It receives the same cancellable row arguments as the other grids' deletion
			// handlers.
			base.Form.dgvAssembly.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.AssemblyOnRowValidating);
			base.Form.dgvAssembly.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.OnGridKeyPressEnter);
			base.Form.dgvAssembly.ClickBtnNew += new BtnNewClickEventHandler(this.OnGridClickBtnNew);
			base.Form.dgvAssembly.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dgvAssembly_EditGridChanged);
			base.Form.dgvAssembly.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.AssemblyOnCellFormatting);
			// NewRowReadOnlyCellState is handled only on the assembly, part and product grids.
			base.Form.dgvAssembly.NewRowReadOnlyCellState += new NewRowReadOnlyCellStateEventHandler(this.AssemblyOnNewRowReadOnlyCellState);
			base.Form.dgvAssembly.CurrentRowChanged += new EventHandler(this.HandleSelectionChanged);
			base.Form.dgvAssembly.CellDoubleClick += new DataGridViewCellEventHandler(this.GridOnCellDoubleClick);
			// CellBeginEdit passes a DataGridViewCellCancelEventArgs, and setting Cancel keeps the
			// cell out of edit mode. It is wired on the assembly, part and product grids, each
			// paired with a CellEndEdit handler whose name refers to a click.
			base.Form.dgvAssembly.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvAssembly_CellBeginEdit);
			base.Form.dgvAssembly.CellEndEdit += new DataGridViewCellEventHandler(this.dgvAssembly_CellClick);
			base.Form.dgvAssembly.RowsAdded += new DataGridViewRowsAddedEventHandler(this.AssemblyOnRowsUserAdded);
			base.Form.dgvAssembly.DragDrop += new DragEventHandler(this.IgnoreDrop);
			base.Form.dgvAssembly.DragOver += new DragEventHandler(this.RejectDrag);
			base.Form.dgvAssembly.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.OnGridDragStart);
			base.Form.dgvAssembly.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.AssemblyOnRowsUserDeleted);
			base.Form.dgvAssembly.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.HandleGridClic);
			// ProcessEnded is a custom grid event, subscribed only on the assembly and part grids.
			base.Form.dgvAssembly.ProcessEnded += new EventHandler(this.dgvAssembly_ProcessEnded);
			base.Form.dgvAssembly.GridKeyDown += new KeyEventHandler(this.OnGridKeyDown);
			base.Form.dgvPart.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvPart.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPart_UserDeletingRow);
			base.Form.dgvPart.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.OnGridKeyPressEnter);
			base.Form.dgvPart.ClickBtnNew += new BtnNewClickEventHandler(this.OnGridClickBtnNew);
			base.Form.dgvPart.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.PartOnRowLeave);
			base.Form.dgvPart.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.PartOnCellFormatting);
			base.Form.dgvPart.NewRowReadOnlyCellState += new NewRowReadOnlyCellStateEventHandler(this.dgvPart_NewRowReadOnlyCellState);
			base.Form.dgvPart.CurrentRowChanged += new EventHandler(this.dgvPart_CurrentRowChanged);
			base.Form.dgvPart.CellDoubleClick += new DataGridViewCellEventHandler(this.GridOnCellDoubleClick);
			base.Form.dgvPart.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvPart_CellBeginEdit);
			base.Form.dgvPart.CellEndEdit += new DataGridViewCellEventHandler(this.HandlePartResultCellClick);
			base.Form.dgvPart.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvPart_RowsAdded);
			base.Form.dgvPart.DragDrop += new DragEventHandler(this.IgnoreDrop);
			base.Form.dgvPart.DragOver += new DragEventHandler(this.RejectDrag);
			base.Form.dgvPart.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.OnGridDragStart);
			base.Form.dgvPart.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.OnPartGridsEndRowsRemoved);
			base.Form.dgvPart.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dgvPart_DataGridViewClic);
			base.Form.dgvPart.ProcessEnded += new EventHandler(this.dgvPart_ProcessEnded);
			// dgvPart_BeforeSuperTooltipShow runs before the part grid shows its super tooltip, so it can still change or
			// suppress that tooltip.
			base.Form.dgvPart.BeforeSuperTooltipShow += new BeforeSuperTooltipShowEventHandler(this.dgvPart_BeforeSuperTooltipShow);
			base.Form.dgvPart.GridKeyDown += new KeyEventHandler(this.OnGridKeyDown);
			// The phase grids have no DataGridViewClic, CellFormatting or GridKeyDown handlers.
			// Apart from the shared DragEnter and drag-start handlers, every handler on them is
			// specific to its grid.
			base.Form.dgvPhaseContract.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvPhaseContract.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPhaseContract_UserDeletingRow);
			base.Form.dgvPhaseContract.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dgvPhaseContract_EditClick);
			base.Form.dgvPhaseContract.ClickBtnNew += new BtnNewClickEventHandler(this.dgvPhaseContract_AddClick);
			base.Form.dgvPhaseContract.CurrentRowChanged += new EventHandler(this.dgvPhaseContract_CurrentSelectionChanged);
			base.Form.dgvPhaseContract.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPhaseContract_CellDoubleClick);
			base.Form.dgvPhaseContract.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvPhaseContract_RowsAdded);
			base.Form.dgvPhaseContract.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.PhaseGrid_StartDrag);
			base.Form.dgvPhaseContract.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvPhaseContract_EndRemoved);
			base.Form.dgvPhaseProject.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvPhaseProject.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPhaseProject_UserDeletingRow);
			base.Form.dgvPhaseProject.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dgvPhaseProject_EditClick);
			base.Form.dgvPhaseProject.ClickBtnNew += new BtnNewClickEventHandler(this.dgvPhaseProject_AddClick);
			base.Form.dgvPhaseProject.CurrentRowChanged += new EventHandler(this.dgvPhaseProject_CurrentSelectionChanged);
			base.Form.dgvPhaseProject.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPhaseProject_CellDoubleClick);
			base.Form.dgvPhaseProject.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvPhaseProject_RowsAdded);
			base.Form.dgvPhaseProject.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.PhaseGrid_StartDrag);
			base.Form.dgvPhaseProject.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvPhaseProject_EndRemoved);
			base.Form.dgvPhasePhase.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvPhasePhase.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPhasePhase_UserDeletingRow);
			base.Form.dgvPhasePhase.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dgvPhasePhase_EditClick);
			base.Form.dgvPhasePhase.ClickBtnNew += new BtnNewClickEventHandler(this.dgvPhasePhase_AddClick);
			base.Form.dgvPhasePhase.CurrentRowChanged += new EventHandler(this.dgvPhasePhase_CurrentSelectionChanged);
			base.Form.dgvPhasePhase.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPhasePhase_CellDoubleClick);
			base.Form.dgvPhasePhase.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvPhasePhase_RowsAdded);
			base.Form.dgvPhasePhase.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.PhaseGrid_StartDrag);
			base.Form.dgvPhasePhase.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvPhasePhase_EndRemoved);
			base.Form.dgvPhaseJob.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvPhaseJob.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPhaseJob_UserDeletingRow);
			base.Form.dgvPhaseJob.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dgvPhaseJob_EditClick);
			base.Form.dgvPhaseJob.ClickBtnNew += new BtnNewClickEventHandler(this.dgvPhaseJob_AddClick);
			base.Form.dgvPhaseJob.CurrentRowChanged += new EventHandler(this.dgvPhaseJob_CurrentSelectionChanged);
			base.Form.dgvPhaseJob.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPhaseJob_CellDoubleClick);
			base.Form.dgvPhaseJob.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvPhaseJob_RowsAdded);
			base.Form.dgvPhaseJob.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.PhaseGrid_StartDrag);
			base.Form.dgvPhaseJob.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvPhaseJob_EndRemoved);
			base.Form.dgvPhaseJobDet.DragEnter += new DragEventHandler(this.ContractElements_DragEnter);
			base.Form.dgvPhaseJobDet.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvPhaseJobDet_UserDeletingRow);
			base.Form.dgvPhaseJobDet.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dgvPhaseJobDet_EditClick);
			base.Form.dgvPhaseJobDet.ClickBtnNew += new BtnNewClickEventHandler(this.dgvPhaseJobDet_AddClick);
			base.Form.dgvPhaseJobDet.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dgvPhaseJobDet_EditGridClick);
			base.Form.dgvPhaseJobDet.CurrentRowChanged += new EventHandler(this.dgvPhaseJobDet_CurrentSelectionChanged);
			base.Form.dgvPhaseJobDet.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvPhaseJobDet_CellDoubleClick);
			base.Form.dgvPhaseJobDet.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvPhaseJobDet_RowsAdded);
			// dgvPhaseJobDet_DragOver sets the drop effect for drags over dgvPhaseJobDet. WinForms
			// raises DragDrop only when that effect is not None, so this handler decides which
			// drags ever reach dgvPhaseJobDet_DragDrop.
			base.Form.dgvPhaseJobDet.DragDrop += new DragEventHandler(this.dgvPhaseJobDet_DragDrop);
			base.Form.dgvPhaseJobDet.DragOver += new DragEventHandler(this.dgvPhaseJobDet_DragOver);
			base.Form.dgvPhaseJobDet.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.PhaseGrid_StartDrag);
			base.Form.dgvPhaseJobDet.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dgvPhaseJobDet_EndRemoved);
			// dgvProduct can start a drag through OnGridDragStart, but it has no DragEnter or DragDrop
			// handler, so it serves only as a drag source.
			base.Form.dgvProduct.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dgvProduct_UserDeletingRow);
			base.Form.dgvProduct.ClickBtnNew += new BtnNewClickEventHandler(this.OnGridClickBtnNew);
			base.Form.dgvProduct.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.ProductOnRowLeave);
			base.Form.dgvProduct.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.ProductOnCellFormatting);
			base.Form.dgvProduct.NewRowReadOnlyCellState += new NewRowReadOnlyCellStateEventHandler(this.dgvProduct_NewRowReadOnlyCellState);
			base.Form.dgvProduct.CurrentRowChanged += new EventHandler(this.dgvProduct_SelectionChanged);
			base.Form.dgvProduct.CellDoubleClick += new DataGridViewCellEventHandler(this.ProductOnCellDoubleClick);
			base.Form.dgvProduct.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dgvProduct_CellBeginEdit);
			base.Form.dgvProduct.CellEndEdit += new DataGridViewCellEventHandler(this.HandleProductResultCellDoubleClick);
			base.Form.dgvProduct.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dgvProduct_RowsAdded);
			base.Form.dgvProduct.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.OnGridDragStart);
			// OnPartGridsEndRowsRemoved handles EndRowsRemoved for both dgvProduct and dgvPart, above, so it must cope
			// with either grid as its sender.
			base.Form.dgvProduct.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.OnPartGridsEndRowsRemoved);
			// OnProductSelectionChanged handles both a click and SelectionChanged on the product grid, so it can run
			// more than once for a single user action.
			base.Form.dgvProduct.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.OnProductSelectionChanged);
			base.Form.dgvProduct.SelectionChanged += new DataGridViewSelectionChangedEventHandler(this.OnProductSelectionChanged);
			// Each of the ten loaders, for part, assembly, drawing, project, contract and the five
			// phase levels, pairs a DoWork handler with a RunWorkerCompleted handler. DoWork runs
			// on a thread-pool thread, so those handlers must not touch the grids directly.
			// RunWorkerCompleted is raised back on the UI thread when RunWorkerAsync was called
			// from it. An exception thrown in DoWork arrives there in e.Error and is not thrown
			// again.
			base.Form.bgwLoadPart.DoWork += new DoWorkEventHandler(this.pmmPartAssembliesGridProgress_DoWork);
			base.Form.bgwLoadPart.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwLoadPart_RunWorkerCompleted);
			base.Form.bgwLoadAssembly.DoWork += new DoWorkEventHandler(this.pmmAssemblyGridProgress_DoWork);
			base.Form.bgwLoadAssembly.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.pmmAssemblyGridProgress_RunWorkerCompleted);
			base.Form.bgwLoadDrawing.DoWork += new DoWorkEventHandler(this.pmmDrawingGridProgress_DoWork);
			base.Form.bgwLoadDrawing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.pmmDrawingGridProgress_RunWorkerCompleted);
			base.Form.bgwLoadProject.DoWork += new DoWorkEventHandler(this.pmmProjectGridProgress_DoWork);
			base.Form.bgwLoadProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.pmmProjectGridProgress_RunWorkerCompleted);
			base.Form.bgwLoadContract.DoWork += new DoWorkEventHandler(this.LoadContractsDoWork);
			base.Form.bgwLoadContract.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.pmmContractGridProgress_RunWorkerCompleted);
			base.Form.bgwLoadPhaseContract.DoWork += new DoWorkEventHandler(this.OnBgwLoadPhaseContractDoWork);
			base.Form.bgwLoadPhaseContract.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBgwLoadPhaseContractRunWorkerCompleted);
			base.Form.bgwLoadPhaseProject.DoWork += new DoWorkEventHandler(this.OnBgwLoadPhaseProjectDoWork);
			base.Form.bgwLoadPhaseProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBgwLoadPhaseProjectRunWorkerCompleted);
			base.Form.bgwLoadPhasePhase.DoWork += new DoWorkEventHandler(this.OnBgwLoadPhasePhaseDoWork);
			base.Form.bgwLoadPhasePhase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBgwLoadPhasePhaseRunWorkerCompleted);
			base.Form.bgwLoadPhaseJob.DoWork += new DoWorkEventHandler(this.OnBgwLoadPhaseJobDoWork);
			base.Form.bgwLoadPhaseJob.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBgwLoadPhaseJobRunWorkerCompleted);
			base.Form.bgwLoadPhaseJobDet.DoWork += new DoWorkEventHandler(this.OnBgwLoadPhaseJobDetDoWork);
			base.Form.bgwLoadPhaseJobDet.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwLoadPhaseJobDet_RunWorkerCompleted);
			// Eleven context menus get a PopupOpen handler, which runs each time the menu opens.
			// Only the project and drawing menus also get a PopupClose handler.
			base.Form.cmBtnContract.PopupOpen += new DotNetBarPopupEventHandler(this.OnContractMenuPopupOpen);
			base.Form.cmBtnProject.PopupOpen += new DotNetBarPopupEventHandler(this.ProjectActionsPopupOpen);
			base.Form.cmBtnProject.PopupClose += new EventHandler(this.ProjectActionsPopupClose);
			base.Form.cmBtnDrawing.PopupOpen += new DotNetBarPopupEventHandler(this.DrawingActionsPopupOpen);
			base.Form.cmBtnDrawing.PopupClose += new EventHandler(this.DrawingActionsPopupClose);
			base.Form.cmBtnAssembly.PopupOpen += new DotNetBarPopupEventHandler(this.onPopUpOpenEditionMenu);
			base.Form.cmBtnPart.PopupOpen += new DotNetBarPopupEventHandler(this.btnPartPopup_BeforePopupOpen);
			// The product menu uses btnAssemblyPopup_BeforePopupOpen, while the assembly menu uses
			// onPopUpOpenEditionMenu. The two menus do not share a handler.
			base.Form.cmBtnProduct.PopupOpen += new DotNetBarPopupEventHandler(this.btnAssemblyPopup_BeforePopupOpen);
			base.Form.cmBtnPhaseContract.PopupOpen += new DotNetBarPopupEventHandler(this.btnEditerPhaseContract_BeforePopupOpen);
			base.Form.cmBtnPhaseProject.PopupOpen += new DotNetBarPopupEventHandler(this.btnEditerPhaseProject_BeforePopupOpen);
			base.Form.cmBtnPhasePhase.PopupOpen += new DotNetBarPopupEventHandler(this.btnEditerPhasePhase_BeforePopupOpen);
			base.Form.cmBtnPhaseJob.PopupOpen += new DotNetBarPopupEventHandler(this.btnEditerPhaseJob_BeforePopupOpen);
			base.Form.cmBtnPhaseJobDet.PopupOpen += new DotNetBarPopupEventHandler(this.btnEditerPhaseJobDet_BeforePopupOpen);
			// CamChanged on sP_Dessin1 uses a delegate type nested in SP_Dessin.
			base.Form.sP_Dessin1.CamChanged += new SP_Dessin.CamChangedEventHandler(this.sP_Dessin1_CamChanged);
			base.Form.btnPartAddMark.Click += new EventHandler(this.Button_Auto_Mark_Click);
			base.Form.btnShortenProject.Click += new EventHandler(this.btnModeShortenLength_Click);
			// The project, assembly and drawing ventilation-error controls each raise LoadData to
			// a handler of their own. The Click of the inner Button on all three goes to one
			// shared handler.
			base.Form.btnProjectVentilationError.LoadData += new EventHandler(this.BtnProjectVentilationErrorClick);
			base.Form.btnProjectVentilationError.Button.Click += new EventHandler(this.BtnFixMissingDataClick);
			base.Form.btnPartAddScribingToEdge.Click += new EventHandler(this.Button_Edge_Scribing_Click);
			base.Form.btnPartDeleteMark.Click += new EventHandler(this.btnRemoveAutoMark_Click);
			base.Form.btnAssemblyVentilationError.LoadData += new EventHandler(this.BtnAssemblyVentilationErrorClick);
			base.Form.btnDrawingVentilationError.LoadData += new EventHandler(this.BtnDrawingVentilationErrorClick);
			base.Form.btnAssemblyVentilationError.Button.Click += new EventHandler(this.BtnFixMissingDataClick);
			base.Form.btnDrawingVentilationError.Button.Click += new EventHandler(this.BtnFixMissingDataClick);
			base.Form.btnMEFBuilder.Click += new EventHandler(this.BtnMaterialTreatmentFamilyManagerClick);
			base.Form.btnShortenPart.Click += new EventHandler(this.btnShortenPart_Click);
			base.Form.btnSubAssemblySplit.Click += new EventHandler(this.btnSplitPart_Click);
			base.Form.btnShortenDrawing.Click += new EventHandler(this.btnModeShorten_Click);
			base.Form.btnStretchPart.Click += new EventHandler(this.btnStretchPart_Click);
			base.Form.btnStartManFeedback.Click += new EventHandler(this.BtnAjustementClick);
			base.Form.btnShortenAssembly.Click += new EventHandler(this.btnShortenAssembly_Click);
			base.Form.btnEditerPriorites.Click += new EventHandler(this.bar1Item4UnitEditor);
			base.Form.btnPartConvertToScribing.Click += new EventHandler(this.OnConvertToScribingClick);
			base.Form.btnRenamePartForAssembly.Click += new EventHandler(this.OnRenamePartForAssemblyClick);
			// The ventilation buttons use two row-click handlers. The two assembly-level buttons
			// use the level-one handler, while the part, product-shipping, shipping-part and
			// product buttons use the level-two handler. PopupLoading goes to the Contrat search
			// handler for the assembly buttons, the Emplacement one for part and shipping part,
			// and the Site one for product and product shipping.
			base.Form.btnVentilationPart.VentilationRowClic += new VentilationRowClicEventHandler(this.HandleVentilationPartLevelTwoRowClicDgv);
			base.Form.btnVentilationPart.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dgvEtat_SearchControl_Emplacement_PopupLoading);
			base.Form.btnVentilationProductShipping.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dgvEtat_SearchControl_Site_PopupLoading);
			base.Form.btnVentilationProductShipping.VentilationRowClic += new VentilationRowClicEventHandler(this.HandleVentilationPartLevelTwoRowClicDgv);
			base.Form.btnVentilationShippingPart.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dgvEtat_SearchControl_Emplacement_PopupLoading);
			base.Form.btnVentilationShippingPart.VentilationRowClic += new VentilationRowClicEventHandler(this.HandleVentilationPartLevelTwoRowClicDgv);
			base.Form.btnExpeditionVentilationAssembly.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dgvEtat_SearchControl_Contrat_PopupLoading);
			base.Form.btnExpeditionVentilationAssembly.VentilationRowClic += new VentilationRowClicEventHandler(this.HandleVentilationPartLevelOneRowClicDgv);
			base.Form.btnVentilationAssembly.VentilationRowClic += new VentilationRowClicEventHandler(this.HandleVentilationPartLevelOneRowClicDgv);
			base.Form.btnVentilationAssembly.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dgvEtat_SearchControl_Contrat_PopupLoading);
			base.Form.btnVentilationProduct.VentilationRowClic += new VentilationRowClicEventHandler(this.HandleVentilationPartLevelTwoRowClicDgv);
			base.Form.btnVentilationProduct.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dgvEtat_SearchControl_Site_PopupLoading);
			// drawingLateLoading, assemblyLateLoading, partLateLoading and searchColumn are fields
			// of the manager, not controls of base.Form. They must therefore be created before
			// HandleEvents runs, because subscribing to an event through a null reference throws.
			this.drawingLateLoading.DataRequired += new LateLoadingDataRequiredEventHandler(this.lateLoadingManager_OnLateLoadingDataRequired);
			this.drawingLateLoading.EndLoad += new LateLoadingDataRequiredEventHandler(this.lateLoadingManager_OnLateLoadingDataLoaded);
			this.assemblyLateLoading.DataRequired += new LateLoadingDataRequiredEventHandler(this.lateLoadingManager_AssemblyAdditionalsInformationsRequired);
			this.assemblyLateLoading.EndLoad += new LateLoadingDataRequiredEventHandler(this.lateLoadingManager_AssemblyAdditionalsInformationsLoaded);
			// partLateLoading gets only DataRequired. Unlike the drawing and assembly loaders, it
			// has no EndLoad handler attached here.
			this.partLateLoading.DataRequired += new LateLoadingDataRequiredEventHandler(this.lateLoadingManager_AdditionalsInformationsRequired);
			this.searchColumn.Enter += new EventHandler(this.HandleGrpFabColumnSearching);
			// tsBtnSave_EnabledChanged runs whenever the save button's Enabled value changes,
			// whatever code changed it.
			base.Form.tsBtnSave.EnabledChanged += new EventHandler(this.tsBtnSave_EnabledChanged);
			// SelectedTabChanged on tabStripGeneral is subscribed with the DotNetBar TabStrip
			// delegate, written with its full namespace.
			base.Form.tabStripGeneral.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.TabStripGeneral_SelectedTabChanged);
		}
    }
}
