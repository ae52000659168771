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
		/// Every subscription here uses +=, so calling this method a second time would attach each
		/// handler again and every event would run its handler twice. Removing a handler later
		/// needs -= with the same method on the same control.
		/// </summary>
		protected override void HandleEvents()
		{
			// The base wiring runs first, so its handlers run before the ones attached below
			// whenever both listen to the same event.
			base.HandleEvents();
            // btnPart and btnPhaseJobDet both use cvm, and the level-down/level-up buttons of the
            // two views share cwc and cwd. The regular and phase views therefore share one
            // navigation path, and changes to those handlers affect both.
            base.Form.btnPart.Click += new EventHandler(this.cvm);
            base.Form.btnLevelDown.Click += new EventHandler(this.cwc);
            base.Form.btnLevelUp.Click += new EventHandler(this.cwd);
            base.Form.btnEditerPhaseJobDet.Click += new EventHandler(this.cwv);
            base.Form.btnEditerPhaseJob.Click += new EventHandler(this.cww);
            base.Form.btnEditerPhasePhase.Click += new EventHandler(this.cwx);
            base.Form.btnEditerPhaseProject.Click += new EventHandler(this.cwy);
            base.Form.btnEditerPhaseContract.Click += new EventHandler(this.cwz);
            base.Form.btnPhaseContract.Click += new EventHandler(this.cvi);
            // Both Click and MouseDown are wired on this button. MouseDown fires on any mouse
            // button, before Click, and Click follows only for a completed primary click. The same
            // pairing is used on btnPhasePhase, btnContract, btnDrawing and btnAssembly.
            base.Form.btnPhaseContract.MouseDown += new MouseEventHandler(this.cwa);
			base.Form.btnPhaseProject.Click += new EventHandler(this.cvj);
			base.Form.btnPhasePhase.Click += new EventHandler(this.cvk);
			base.Form.btnPhasePhase.MouseDown += new MouseEventHandler(this.cwb);
			base.Form.btnPhaseJob.Click += new EventHandler(this.cvl);
			base.Form.btnPhaseJobDet.Click += new EventHandler(this.cvm);
			base.Form.btnPhaseLevelDown.Click += new EventHandler(this.cwc);
			base.Form.btnPhaseLevelUp.Click += new EventHandler(this.cwd);
			base.Form.btnDessin.Click += new EventHandler(this.ddj);
			base.Form.btnShowArbre.Click += new EventHandler(this.dcg);
			// btnShowSelection listens to CheckedChanged here and to Click further down with dch.
			// A single user click can raise both events, so neither handler may undo the work of
			// the other.
			base.Form.btnShowSelection.CheckedChanged += new EventHandler(this.dsa);
            base.Form.btnProjectGoToContract.Click += new EventHandler(this.daz);
			base.Form.btnProjectTransmittals.Click += new EventHandler(this.dax);
			// The four probing-assign buttons share one handler, as do most
			// "Project/Drawing/Assembly/Part" action families below. Such a handler gets no other
			// hint of the level it was called from, so it must work out the level from its sender
			// argument. A new button added to a family must be a control that handler recognises.
			base.Form.btnProjectProbingAssign.Click += new EventHandler(this.cyr);
			base.Form.btnDrawingProbingAssign.Click += new EventHandler(this.cyr);
			base.Form.btnAssemblyProbingAssign.Click += new EventHandler(this.cyr);
			base.Form.btnPartProbingAssign.Click += new EventHandler(this.cyr);
			base.Form.btnPartConvertToVariableChamfers.Click += new EventHandler(this.cys);
			base.Form.btnConvertDoubleCutsToCopingMacro.Click += new EventHandler(this.cyt);
			// Both double-cut conversion buttons go to cyt, so cyt must tell coping and saw apart
			// through its sender.
			base.Form.btnConvertDoubleCutsToSawMacro.Click += new EventHandler(this.cyt);
			base.Form.btnProjectAutoProcessing.Click += new EventHandler(this.cxn);
			base.Form.btnDrawingAutoProcessings.Click += new EventHandler(this.cxn);
			base.Form.btnAssemblyAutoProcessing.Click += new EventHandler(this.cxn);
			base.Form.btnPartAutoProcessing.Click += new EventHandler(this.cxn);
			base.Form.btnProjectArcM.Click += new EventHandler(this.czu);
			base.Form.btnGrpProfilsProject.Click += new EventHandler(this.ddh);
			base.Form.btnAssemblyWelding.Click += new EventHandler(this.czs);
			base.Form.btnAdditionalsInformations.CheckedChanged += new EventHandler(this.ddm);
			base.Form.btnAdditionalsInformations.Click += new EventHandler(this.ddl);
			base.Form.btnProjectAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnContractAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnDrawingAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnAssemblyAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnPartAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnPhaseProjectAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnPhaseContractAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnPhasePhaseAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnPhaseJobAnalysis.Click += new EventHandler(this.czi);
			base.Form.btnProjectSubcontracting.Click += new EventHandler(this.czj);
			base.Form.btnProjectShipping.Click += new EventHandler(this.czk);
			base.Form.ProjectManagerStateFilterSelector.ValueChanged += new EventHandler(this.daf);
			base.Form.btnProjectPreview.Click += new EventHandler(this.dah);
			base.Form.btnDrawingPreview.Click += new EventHandler(this.dai);
			base.Form.btnAssemblyAssCatAssign.Click += new EventHandler(this.cyu);
			base.Form.btnProjectAssCatAssign.Click += new EventHandler(this.cyu);
			base.Form.btnDrawingAssCatAssign.Click += new EventHandler(this.cyu);
			base.Form.btnPartCreatePRS.Click += new EventHandler(this.czl);
			base.Form.btnPartEditPRS.Click += new EventHandler(this.czm);
			base.Form.btnProjectAffectToolingsByShortcode.Click += new EventHandler(this.cyx);
			base.Form.btnDrawingAffectToolingsByShortcode.Click += new EventHandler(this.cyx);
			base.Form.btnAssemblyAffectToolingsByShortcode.Click += new EventHandler(this.cyx);
			base.Form.btnPartAffectToolingsByShortcode.Click += new EventHandler(this.cyx);
			base.Form.btnProject3DCuttingAdd.Click += new EventHandler(this.dcf);
			base.Form.btnProject3DCuttingRemove.Click += new EventHandler(this.dce);
			base.Form.btnDrawing3DCuttingAdd.Click += new EventHandler(this.dcf);
			base.Form.btnDrawing3DCuttingRemove.Click += new EventHandler(this.dce);
			base.Form.btnAssembly3DCuttingAdd.Click += new EventHandler(this.dcf);
			base.Form.btnAssembly3DCuttingRemove.Click += new EventHandler(this.dce);
			base.Form.btnPart3DCuttingAdd.Click += new EventHandler(this.dcf);
			base.Form.btnPart3DCuttingRemove.Click += new EventHandler(this.dce);
			base.Form.btnScheduling.CheckedChanged += new EventHandler(this.ddn);
			// All rotate and flip buttons share cxt (Rotate90/180/270, FlipX/Y/Z, ReverseAngle).
			// The transform chosen depends entirely on which sender raised the event.
			base.Form.btnPartRotate180.Click += new EventHandler(this.cxt);
			base.Form.btnProjectAddScribing.Click += new EventHandler(this.czx);
			base.Form.btnProjectDeleteWeldingSymbols.Click += new EventHandler(this.dab);
			base.Form.btnCutToLength.Click += new EventHandler(this.cyg);
			base.Form.btnValidateAssembly.Click += new EventHandler(this.cyd);
			base.Form.btnProjectDeleteScribing.Click += new EventHandler(this.czw);
			base.Form.btnPartRotate270.Click += new EventHandler(this.cxt);
			base.Form.btnFixPart.Click += new EventHandler(this.cyb);
			base.Form.btnProjectAddWeldingSymbols.Click += new EventHandler(this.dac);
			base.Form.btnAngleConvert.Click += new EventHandler(this.cxv);
			base.Form.btnPlateOffcutConvert.Click += new EventHandler(this.cxu);
			base.Form.btnProjectAddMark.Click += new EventHandler(this.cyq);
			base.Form.btnProjectConvertToScribing.Click += new EventHandler(this.cyw);
			base.Form.btnFindComponent.Click += new EventHandler(this.cyf);
			base.Form.btnRotationPossibilities.Click += new EventHandler(this.cxr);
			base.Form.btnProjectDeleteMark.Click += new EventHandler(this.cyi);
			base.Form.btnValidatePart.Click += new EventHandler(this.cye);
			// The check buttons of the project, drawing and assembly levels raise a custom
			// CheckParts event rather than Click. The part-level button, btnCheckPart, uses a
			// plain Click.
			base.Form.btnCheckProject.CheckParts += new CheckPartsEventHandler(this.cxx);
			base.Form.btnCheckDrawing.CheckParts += new CheckPartsEventHandler(this.cxy);
			base.Form.btnCheckAssembly.CheckParts += new CheckPartsEventHandler(this.cya);
			base.Form.btnCheckPart.Click += new EventHandler(this.cyc);
			base.Form.btnProjectAddScribingToEdge.Click += new EventHandler(this.cyv);
			base.Form.btnBarInTwo.Click += new EventHandler(this.cyh);
			base.Form.btnPartProcessTooling.Click += new EventHandler(this.cze);
			base.Form.btnPartCheckTubes.Click += new EventHandler(this.czf);
			base.Form.btnPartCheckAngles.Click += new EventHandler(this.czg);
			base.Form.btnAssemblyCheckTubes.Click += new EventHandler(this.czf);
			base.Form.btnDrawingCheckTubes.Click += new EventHandler(this.czf);
			base.Form.btnProjectCheckTubes.Click += new EventHandler(this.czf);
			base.Form.btnAssemblyCheckAngles.Click += new EventHandler(this.czg);
			base.Form.btnDrawingCheckAngles.Click += new EventHandler(this.czg);
			base.Form.btnProjectCheckAngles.Click += new EventHandler(this.czg);
			base.Form.btnPartStartSimulation.Click += new EventHandler(this.czv);
			base.Form.btnProjectDrilling.Click += new EventHandler(this.cyz);
			base.Form.btnDrawingDrilling.Click += new EventHandler(this.cyz);
			base.Form.btnAssemblyDrilling.Click += new EventHandler(this.cyz);
			base.Form.btnPartDrilling.Click += new EventHandler(this.cyz);
			base.Form.btnProjectChamfer.Click += new EventHandler(this.cza);
			base.Form.btnDrawingChamfer.Click += new EventHandler(this.cza);
			base.Form.btnAssemblyChamfer.Click += new EventHandler(this.cza);
			base.Form.btnPartChamfer.Click += new EventHandler(this.cza);
			base.Form.btnProjectCutting.Click += new EventHandler(this.czb);
			base.Form.btnDrawingCutting.Click += new EventHandler(this.czb);
			base.Form.btnFlatStdConvert.Click += new EventHandler(this.cxq);
			base.Form.btnPlateConvert.Click += new EventHandler(this.cxs);
			base.Form.btnPartFlipX.Click += new EventHandler(this.cxt);
			base.Form.btnPartFlipY.Click += new EventHandler(this.cxt);
			base.Form.btnPartFlipZ.Click += new EventHandler(this.cxt);
			base.Form.btnPartReverseAngle.Click += new EventHandler(this.cxt);
			base.Form.btnPartRotate90.Click += new EventHandler(this.cxt);
			base.Form.btnProjectUpdateDimensions.Click += new EventHandler(this.czz);
			base.Form.btnRecomputeProjectProgress.Click += new EventHandler(this.daa);
			base.Form.btnDrawingAddMark.Click += new EventHandler(this.cyq);
			base.Form.btnDrawingAddScribing.Click += new EventHandler(this.czx);
			base.Form.btnDrawingAddScribingToEdge.Click += new EventHandler(this.cyv);
			base.Form.btnDrawingConvertToScribing.Click += new EventHandler(this.cyw);
			base.Form.btnDrawingAddWeldingSymbols.Click += new EventHandler(this.dac);
			base.Form.btnDrawingDeleteMark.Click += new EventHandler(this.cyi);
			base.Form.btnDrawingDeleteScribing.Click += new EventHandler(this.czw);
			base.Form.btnDrawingDeleteWeldingSymbols.Click += new EventHandler(this.dab);
			base.Form.btnDrawingUpdateDimensions.Click += new EventHandler(this.czz);
			base.Form.btnAssemblyAddMark.Click += new EventHandler(this.cyq);
			base.Form.btnAssemblyAddScribing.Click += new EventHandler(this.czx);
			base.Form.btnAssemblyAddScribingToEdge.Click += new EventHandler(this.cyv);
			base.Form.btnAssemblyConvertToScribing.Click += new EventHandler(this.cyw);
			base.Form.btnAssemblyAddWeldingSymbols.Click += new EventHandler(this.dac);
			base.Form.btnAssemblyDeleteMark.Click += new EventHandler(this.cyi);
			base.Form.btnAssemblyDeleteScribing.Click += new EventHandler(this.czw);
			base.Form.btnAssemblyDeleteWeldingSymbols.Click += new EventHandler(this.dab);
			base.Form.btnAssemblyUpdateDimensions.Click += new EventHandler(this.czz);
			base.Form.btnGrpProfils.Click += new EventHandler(this.ddg);
			base.Form.btnPoidsSurface.Click += new EventHandler(this.ddi);
			// The three add-product buttons at the part, project and drawing levels share cxg.
			base.Form.btnAddProductInPart.Click += new EventHandler(this.cxg);
			base.Form.btnProductInProject.Click += new EventHandler(this.cxg);
			base.Form.btnProductInDrawing.Click += new EventHandler(this.cxg);
			// This handler runs on every ValueChanged of the numeric input, including changes made
			// from code, and not only on user edits.
			base.Form.diMajoration.ValueChanged += new EventHandler(this.cxi);
			base.Form.btnSubAssemblyIpe.Click += new EventHandler(this.cxj);
			base.Form.btnSubAssemblyUnfold.Click += new EventHandler(this.cxl);
			base.Form.btnBuildPartGuidProject.Click += new EventHandler(this.cxm);
			base.Form.btnBuildPartGuidDrawing.Click += new EventHandler(this.cxm);
			base.Form.btnBuildPartGuidAssembly.Click += new EventHandler(this.cxm);
			base.Form.btnBuildPartGuid.Click += new EventHandler(this.cxo);
			base.Form.btnDeletePartGuid.Click += new EventHandler(this.cxp);
			base.Form.btnAssemblyExportCam3D.Click += new EventHandler(this.cwr);
			base.Form.btnPartDefaultExportCam3D.Click += new EventHandler(this.cwm);
			base.Form.btnPartCncExportCam3D.Click += new EventHandler(this.cwn);
			base.Form.btnPartCam3DCopy.Click += new EventHandler(this.cwo);
			base.Form.btnPartExportDDX.Click += new EventHandler(this.cwp);
			base.Form.btnPartExportGxf.Click += new EventHandler(this.cwq);
			// One edit handler, cws, serves the contract, project, drawing, assembly and part
			// levels. Each copy button has its own handler.
			base.Form.btnEditerContract.Click += new EventHandler(this.cws);
			base.Form.btnEditerProject.Click += new EventHandler(this.cws);
			base.Form.btnCopierProject.Click += new EventHandler(this.cxa);
			base.Form.btnUnlockProject.Click += new EventHandler(this.cwt);
			base.Form.btnUnlockDrawing.Click += new EventHandler(this.cwu);
			base.Form.btnCreationRevision.Click += new EventHandler(this.cxw);
			base.Form.btnEditerDrawing.Click += new EventHandler(this.cws);
			base.Form.btnCopierDrawing.Click += new EventHandler(this.cxb);
			base.Form.btnEditerAssembly.Click += new EventHandler(this.cws);
			base.Form.btnCopierAssembly.Click += new EventHandler(this.cxc);
			base.Form.btnEditerPart.Click += new EventHandler(this.cws);
			base.Form.btnPartDrafterDessin.Click += new EventHandler(this.cxf);
			base.Form.btnCopierPart.Click += new EventHandler(this.cxd);
			base.Form.btnMasterPart.Click += new EventHandler(this.cxe);
			base.Form.btnDeleteSubAssemblyComponents.Click += new EventHandler(this.cxk);
			base.Form.btnContract.Click += new EventHandler(this.cvi);
			base.Form.btnContract.MouseDown += new MouseEventHandler(this.cvx);
			base.Form.btnProject.Click += new EventHandler(this.cvj);
			base.Form.btnDrawing.Click += new EventHandler(this.cvk);
			base.Form.btnDrawing.MouseDown += new MouseEventHandler(this.cvy);
			base.Form.btnAssembly.Click += new EventHandler(this.cvl);
			base.Form.btnAssembly.MouseDown += new MouseEventHandler(this.cvz);
			base.Form.btnPartTeklaSelect.Click += new EventHandler(this.dbm);
			base.Form.btnPartTeklaFilter.Click += new EventHandler(this.dbo);
			base.Form.btnPartRefresh3D.Click += new EventHandler(this.dbu);
			base.Form.btnPartDrafterLeadCut.Click += new EventHandler(this.dag);
			base.Form.btnPartDimensioning.Click += new EventHandler(this.daj);
			base.Form.btnPartRunAnalysis.Click += new EventHandler(this.dao);
			base.Form.btnPartConvertMacrosToLeadcuts.Click += new EventHandler(this.dap);
			base.Form.btnPartConvertLeadcutsToMacros.Click += new EventHandler(this.daq);
			base.Form.btnPartRemoveAnalysis.Click += new EventHandler(this.dar);
			base.Form.btnPartCustomAnalysis.Click += new EventHandler(this.dan);
			base.Form.btnPartDeleteInput.Click += new EventHandler(this.dam);
			base.Form.btnAssemblyTeklaSelect.Click += new EventHandler(this.dbi);
			base.Form.btnAssemblyTeklaFilter.Click += new EventHandler(this.dbk);
			base.Form.btnAssemblyRunAnalysis.Click += new EventHandler(this.dao);
			base.Form.btnAssemblyConvertMacrosToLeadcuts.Click += new EventHandler(this.dap);
			base.Form.btnAssemblyConvertLeadcutsToMacros.Click += new EventHandler(this.daq);
			base.Form.btnAssemblyRemoveAnalysis.Click += new EventHandler(this.dar);
			base.Form.btnAssemblyRefresh3D.Click += new EventHandler(this.dbt);
			base.Form.btnAssemblyDeleteInput.Click += new EventHandler(this.dam);
			base.Form.btnAssemblyPRS.Click += new EventHandler(this.das);
			base.Form.btnDrawingTeklaSelect.Click += new EventHandler(this.dbe);
			base.Form.btnDrawingTeklaFilter.Click += new EventHandler(this.dbg);
			base.Form.btnDrawingRefresh3D.Click += new EventHandler(this.dbs);
			base.Form.btnDrawingRunAnalysis.Click += new EventHandler(this.dao);
			base.Form.btnDrawingConvertMacrosToLeadcuts.Click += new EventHandler(this.dap);
			base.Form.btnDrawingConvertLeadcutsToMacros.Click += new EventHandler(this.daq);
			base.Form.btnDrawingRemoveAnalysis.Click += new EventHandler(this.dar);
			base.Form.btnDrawingDeleteInput.Click += new EventHandler(this.dam);
			base.Form.btnProjectTeklaSelect.Click += new EventHandler(this.dba);
			base.Form.btnProjectTeklaFilter.Click += new EventHandler(this.dbc);
			base.Form.btnProjectRefresh3D.Click += new EventHandler(this.dbr);
			base.Form.btnProjectRunAnalysis.Click += new EventHandler(this.dao);
			base.Form.btnProjectConvertMacrosToLeadcuts.Click += new EventHandler(this.dap);
			base.Form.btnProjectConvertLeadcutsToMacros.Click += new EventHandler(this.daq);
			base.Form.btnProjectRemoveAnalysis.Click += new EventHandler(this.dar);
			base.Form.btnProjectDeleteInput.Click += new EventHandler(this.dam);
			base.Form.btnProjectAffectToolings.Click += new EventHandler(this.czd);
			base.Form.btnProjectProcessTooling.Click += new EventHandler(this.cze);
			base.Form.btnDrawingProcessTooling.Click += new EventHandler(this.cze);
			base.Form.btnAssemblyProcessTooling.Click += new EventHandler(this.cze);
			base.Form.btnShowSelection.Click += new EventHandler(this.dch);
			base.Form.btnShowPreview.Click += new EventHandler(this.dci);
			base.Form.btnEdition.Click += new EventHandler(this.ddb);
			base.Form.btnPreviewAssembliesPartialView.Click += new EventHandler(this.dcj);
			base.Form.btnPreviewAssembliesModelOriented.Click += new EventHandler(this.dck);
			base.Form.btnPreviewAssembliesShowWelds.Click += new EventHandler(this.dcl);
			base.Form.btnPreviewPartsPartialView.Click += new EventHandler(this.dcm);
			base.Form.btnPreviewPartsShowDeformed.Click += new EventHandler(this.dcn);
			base.Form.btnPreviewPartsShowMachined.Click += new EventHandler(this.dco);
			// btnNestingQuantity, btnArcdProjects and btnShowPhases each have separate
			// CheckedChanged and Click handlers. Both can fire for the same user action.
			base.Form.btnNestingQuantity.CheckedChanged += new EventHandler(this.dsb);
			base.Form.btnNestingQuantity.Click += new EventHandler(this.dcq);
			base.Form.btnArcdProjects.CheckedChanged += new EventHandler(this.dsc);
			base.Form.btnArcdProjects.Click += new EventHandler(this.dcr);
			base.Form.btnShowPhases.CheckedChanged += new EventHandler(this.drx);
			base.Form.btnShowPhases.Click += new EventHandler(this.dcp);
			base.Form.btnCopie.Click += new EventHandler(this.dcx);
			base.Form.btnSelectElements.Click += new EventHandler(this.dcy);
			base.Form.btnPhaseBuilder.Click += new EventHandler(this.dcz);
			base.Form.btnProjectBuilder.Click += new EventHandler(this.ddd);
			base.Form.btnActualiser.Click += new EventHandler(this.dde);
			base.Form.btnAssemblyCutting.Click += new EventHandler(this.czb);
			base.Form.btnPartCutting.Click += new EventHandler(this.czb);
			base.Form.btnProjectMacro.Click += new EventHandler(this.czc);
			base.Form.btnDrawingMacro.Click += new EventHandler(this.czc);
			base.Form.btnAssemblyMacro.Click += new EventHandler(this.czc);
			base.Form.btnPartMacro.Click += new EventHandler(this.czc);
			base.Form.btnProjectProduction.Click += new EventHandler(this.czh);
			base.Form.btnDrawingProduction.Click += new EventHandler(this.czo);
			base.Form.btnAssemblyProduction.Click += new EventHandler(this.czp);
			base.Form.btnPartProduction.Click += new EventHandler(this.czq);
			base.Form.btnProductionPartDetails.Click += new EventHandler(this.czr);
			base.Form.btnPartProductionTooling.Click += new EventHandler(this.czt);
			base.Form.btnAssemblyAddErectionMark.Click += new EventHandler(this.dau);
			base.Form.btnAssemblyDeleteErectionMark.Click += new EventHandler(this.dat);
			base.Form.btnDrawingAddErectionMark.Click += new EventHandler(this.dau);
			base.Form.btnDrawingDeleteErectionMark.Click += new EventHandler(this.dat);
			base.Form.btnProjectAddErectionMark.Click += new EventHandler(this.dau);
			base.Form.btnProjectDeleteErectionMark.Click += new EventHandler(this.dat);
			base.Form.btnPartSynch.Click += new EventHandler(this.dav);
			base.Form.btnTransmittalBuilder.Click += new EventHandler(this.daw);
			// Every grid shares the dfi DragEnter handler and the dhw Enter-key handler. The five
			// main grids also share dhv for new rows, dje for double-click, dhu for drag start,
			// and dkz/dky for drop and drag-over. Deletion, row-change and row-added handlers are
			// separate for each grid.
			base.Form.dgvContract.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvContract.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dhy);
			base.Form.dgvContract.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dhw);
			base.Form.dgvContract.ClickBtnNew += new BtnNewClickEventHandler(this.dhv);
			base.Form.dgvContract.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dhx);
			base.Form.dgvContract.CurrentRowChanged += new EventHandler(this.dic);
			base.Form.dgvContract.CellDoubleClick += new DataGridViewCellEventHandler(this.dje);
			base.Form.dgvContract.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dhz);
			base.Form.dgvContract.DragDrop += new DragEventHandler(this.dkz);
			base.Form.dgvContract.DragOver += new DragEventHandler(this.dky);
			base.Form.dgvContract.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dhu);
			base.Form.dgvContract.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dia);
			base.Form.dgvContract.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dib);
			base.Form.dgvProject.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvProject.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.die);
			base.Form.dgvProject.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dhw);
			base.Form.dgvProject.ClickBtnNew += new BtnNewClickEventHandler(this.dhv);
			base.Form.dgvProject.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.did);
			base.Form.dgvProject.CurrentRowChanged += new EventHandler(this.dii);
			base.Form.dgvProject.CellDoubleClick += new DataGridViewCellEventHandler(this.dje);
			base.Form.dgvProject.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dif);
			base.Form.dgvProject.DragDrop += new DragEventHandler(this.dkz);
			base.Form.dgvProject.DragOver += new DragEventHandler(this.dky);
			base.Form.dgvProject.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dhu);
			base.Form.dgvProject.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dig);
			base.Form.dgvProject.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dih);
			// GridKeyDown is wired to the same cwk handler on the project, drawing, assembly and
			// part grids.
			base.Form.dgvProject.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dij);
			base.Form.dgvProject.GridKeyDown += new KeyEventHandler(this.cwk);
			base.Form.dgvDrawing.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvDrawing.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dim);
			base.Form.dgvDrawing.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dhw);
			base.Form.dgvDrawing.ClickBtnNew += new BtnNewClickEventHandler(this.dhv);
			base.Form.dgvDrawing.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dil);
			// dik is subscribed to CellFormatting here and again below. Each subscription is a
			// separate invocation, so dik runs twice per formatted cell of dgvDrawing.
			base.Form.dgvDrawing.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dik);
			base.Form.dgvDrawing.CurrentRowChanged += new EventHandler(this.diq);
			base.Form.dgvDrawing.CellDoubleClick += new DataGridViewCellEventHandler(this.dje);
			base.Form.dgvDrawing.RowsAdded += new DataGridViewRowsAddedEventHandler(this.din);
			base.Form.dgvDrawing.DragDrop += new DragEventHandler(this.dkz);
			base.Form.dgvDrawing.DragOver += new DragEventHandler(this.dky);
			base.Form.dgvDrawing.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dhu);
			base.Form.dgvDrawing.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dio);
			base.Form.dgvDrawing.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.dip);
			base.Form.dgvDrawing.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.dik);
			base.Form.dgvDrawing.GridKeyDown += new KeyEventHandler(this.cwk);
			base.Form.dgvAssembly.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvAssembly.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.div);
			base.Form.dgvAssembly.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dhw);
			base.Form.dgvAssembly.ClickBtnNew += new BtnNewClickEventHandler(this.dhv);
			base.Form.dgvAssembly.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dit);
			base.Form.dgvAssembly.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.diu);
			// Only the assembly, part and product grids handle NewRowReadOnlyCellState,
			// CellBeginEdit and CellEndEdit. These grids are the only ones on this screen that are
			// wired for in-grid editing.
			base.Form.dgvAssembly.NewRowReadOnlyCellState += new NewRowReadOnlyCellStateEventHandler(this.diy);
			base.Form.dgvAssembly.CurrentRowChanged += new EventHandler(this.dja);
			base.Form.dgvAssembly.CellDoubleClick += new DataGridViewCellEventHandler(this.dje);
			base.Form.dgvAssembly.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.dis);
			base.Form.dgvAssembly.CellEndEdit += new DataGridViewCellEventHandler(this.dir);
			base.Form.dgvAssembly.RowsAdded += new DataGridViewRowsAddedEventHandler(this.diw);
			base.Form.dgvAssembly.DragDrop += new DragEventHandler(this.dkz);
			base.Form.dgvAssembly.DragOver += new DragEventHandler(this.dky);
			base.Form.dgvAssembly.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dhu);
			base.Form.dgvAssembly.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dix);
			base.Form.dgvAssembly.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.diz);
			// ProcessEnded is handled only on the assembly and part grids.
			base.Form.dgvAssembly.ProcessEnded += new EventHandler(this.ddu);
			base.Form.dgvAssembly.GridKeyDown += new KeyEventHandler(this.cwk);
			base.Form.dgvPart.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvPart.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.djm);
			base.Form.dgvPart.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dhw);
			base.Form.dgvPart.ClickBtnNew += new BtnNewClickEventHandler(this.dhv);
			base.Form.dgvPart.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.djc);
			base.Form.dgvPart.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.djh);
			base.Form.dgvPart.NewRowReadOnlyCellState += new NewRowReadOnlyCellStateEventHandler(this.djr);
			base.Form.dgvPart.CurrentRowChanged += new EventHandler(this.djv);
			base.Form.dgvPart.CellDoubleClick += new DataGridViewCellEventHandler(this.dje);
			base.Form.dgvPart.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.djk);
			base.Form.dgvPart.CellEndEdit += new DataGridViewCellEventHandler(this.dji);
			base.Form.dgvPart.RowsAdded += new DataGridViewRowsAddedEventHandler(this.djo);
			base.Form.dgvPart.DragDrop += new DragEventHandler(this.dkz);
			base.Form.dgvPart.DragOver += new DragEventHandler(this.dky);
			base.Form.dgvPart.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dhu);
			base.Form.dgvPart.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.djq);
			base.Form.dgvPart.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.djt);
			base.Form.dgvPart.ProcessEnded += new EventHandler(this.dds);
			// dju runs before the part grid shows its super tooltip, so it can still change or
			// suppress that tooltip.
			base.Form.dgvPart.BeforeSuperTooltipShow += new BeforeSuperTooltipShowEventHandler(this.dju);
			base.Form.dgvPart.GridKeyDown += new KeyEventHandler(this.cwk);
			// The phase grids have their own handler for each event, except drag start, which all
			// of them share through dov. Only dgvPhaseJobDet accepts drops, through dpz and dpy.
			// The other phase grids handle DragEnter but not DragDrop, so a drop on them does
			// nothing here.
			base.Form.dgvPhaseContract.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvPhaseContract.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dpa);
			base.Form.dgvPhaseContract.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.doz);
			base.Form.dgvPhaseContract.ClickBtnNew += new BtnNewClickEventHandler(this.doy);
			base.Form.dgvPhaseContract.CurrentRowChanged += new EventHandler(this.doa);
			base.Form.dgvPhaseContract.CellDoubleClick += new DataGridViewCellEventHandler(this.dox);
			base.Form.dgvPhaseContract.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dow);
			base.Form.dgvPhaseContract.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dov);
			base.Form.dgvPhaseContract.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dpb);
			base.Form.dgvPhaseProject.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvPhaseProject.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dpg);
			base.Form.dgvPhaseProject.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dpe);
			base.Form.dgvPhaseProject.ClickBtnNew += new BtnNewClickEventHandler(this.dpd);
			base.Form.dgvPhaseProject.CurrentRowChanged += new EventHandler(this.dob);
			base.Form.dgvPhaseProject.CellDoubleClick += new DataGridViewCellEventHandler(this.dpf);
			base.Form.dgvPhaseProject.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dpc);
			base.Form.dgvPhaseProject.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dov);
			base.Form.dgvPhaseProject.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dph);
			base.Form.dgvPhasePhase.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvPhasePhase.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dpm);
			base.Form.dgvPhasePhase.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dpk);
			base.Form.dgvPhasePhase.ClickBtnNew += new BtnNewClickEventHandler(this.dpl);
			base.Form.dgvPhasePhase.CurrentRowChanged += new EventHandler(this.dod);
			base.Form.dgvPhasePhase.CellDoubleClick += new DataGridViewCellEventHandler(this.dpj);
			base.Form.dgvPhasePhase.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dpi);
			base.Form.dgvPhasePhase.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dov);
			base.Form.dgvPhasePhase.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dpn);
			base.Form.dgvPhaseJob.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvPhaseJob.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dps);
			base.Form.dgvPhaseJob.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dpp);
			base.Form.dgvPhaseJob.ClickBtnNew += new BtnNewClickEventHandler(this.dpq);
			base.Form.dgvPhaseJob.CurrentRowChanged += new EventHandler(this.doe);
			base.Form.dgvPhaseJob.CellDoubleClick += new DataGridViewCellEventHandler(this.dpr);
			base.Form.dgvPhaseJob.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dpo);
			base.Form.dgvPhaseJob.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dov);
			base.Form.dgvPhaseJob.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dpt);
			base.Form.dgvPhaseJobDet.DragEnter += new DragEventHandler(this.dfi);
			base.Form.dgvPhaseJobDet.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.dqa);
			base.Form.dgvPhaseJobDet.DataGridViewKeyPressEnter += new DataGridViewKeyPressEnterEventHandler(this.dpw);
			base.Form.dgvPhaseJobDet.ClickBtnNew += new BtnNewClickEventHandler(this.dpv);
			base.Form.dgvPhaseJobDet.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.dqb);
			base.Form.dgvPhaseJobDet.CurrentRowChanged += new EventHandler(this.dof);
			base.Form.dgvPhaseJobDet.CellDoubleClick += new DataGridViewCellEventHandler(this.dpu);
			base.Form.dgvPhaseJobDet.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dpx);
			base.Form.dgvPhaseJobDet.DragDrop += new DragEventHandler(this.dpz);
			base.Form.dgvPhaseJobDet.DragOver += new DragEventHandler(this.dpy);
			base.Form.dgvPhaseJobDet.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dov);
			base.Form.dgvPhaseJobDet.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.dqc);
			// dgvProduct can start a drag through dhu, but it has no DragEnter or DragDrop
			// handler, so it serves only as a drag source.
			base.Form.dgvProduct.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.djn);
			base.Form.dgvProduct.ClickBtnNew += new BtnNewClickEventHandler(this.dhv);
			base.Form.dgvProduct.ClickBtnNewInDataBase += new BtnNewInDataBaseClickEventHandler(this.djd);
			base.Form.dgvProduct.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(this.djg);
			base.Form.dgvProduct.NewRowReadOnlyCellState += new NewRowReadOnlyCellStateEventHandler(this.djs);
			base.Form.dgvProduct.CurrentRowChanged += new EventHandler(this.djw);
			base.Form.dgvProduct.CellDoubleClick += new DataGridViewCellEventHandler(this.djf);
			base.Form.dgvProduct.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.djl);
			base.Form.dgvProduct.CellEndEdit += new DataGridViewCellEventHandler(this.djj);
			base.Form.dgvProduct.RowsAdded += new DataGridViewRowsAddedEventHandler(this.djp);
			base.Form.dgvProduct.DataGridViewDragStart += new DataGridViewDragStartEventHandler(this.dhu);
			// djq handles EndRowsRemoved for both dgvProduct and dgvPart, above, so it must cope
			// with either grid as its sender.
			base.Form.dgvProduct.EndRowsRemoved += new NormeLinGridViewEndRemovedEventHandler(this.djq);
			// ddt handles both a click and SelectionChanged on the product grid, so it can run
			// more than once for a single user action.
			base.Form.dgvProduct.DataGridViewClic += new NormeLinGridViewClicEventHandler(this.ddt);
			base.Form.dgvProduct.SelectionChanged += new DataGridViewSelectionChangedEventHandler(this.ddt);
			// DoWork runs on a thread-pool thread, so these handlers must not touch form controls.
			// RunWorkerCompleted is raised on the UI thread when the worker was started from it,
			// which is where grid updates belong. Each grid level has its own worker pair.
			base.Form.bgwLoadPart.DoWork += new DoWorkEventHandler(this.dlo);
			base.Form.bgwLoadPart.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dlp);
			base.Form.bgwLoadAssembly.DoWork += new DoWorkEventHandler(this.dlm);
			base.Form.bgwLoadAssembly.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dln);
			base.Form.bgwLoadDrawing.DoWork += new DoWorkEventHandler(this.dlk);
			base.Form.bgwLoadDrawing.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dll);
			base.Form.bgwLoadProject.DoWork += new DoWorkEventHandler(this.dli);
			base.Form.bgwLoadProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dlj);
			base.Form.bgwLoadContract.DoWork += new DoWorkEventHandler(this.dlg);
			base.Form.bgwLoadContract.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dlh);
			base.Form.bgwLoadPhaseContract.DoWork += new DoWorkEventHandler(this.dqg);
			base.Form.bgwLoadPhaseContract.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dqh);
			base.Form.bgwLoadPhaseProject.DoWork += new DoWorkEventHandler(this.dqi);
			base.Form.bgwLoadPhaseProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dqj);
			base.Form.bgwLoadPhasePhase.DoWork += new DoWorkEventHandler(this.dqk);
			base.Form.bgwLoadPhasePhase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dql);
			base.Form.bgwLoadPhaseJob.DoWork += new DoWorkEventHandler(this.dqm);
			base.Form.bgwLoadPhaseJob.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dqn);
			base.Form.bgwLoadPhaseJobDet.DoWork += new DoWorkEventHandler(this.dqo);
			base.Form.bgwLoadPhaseJobDet.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.dqp);
			// The project and drawing context menus also handle PopupClose. The other menus handle
			// only PopupOpen.
			base.Form.cmBtnContract.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dgz);
			base.Form.cmBtnProject.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dha);
			base.Form.cmBtnProject.PopupClose += new EventHandler(this.dhb);
			base.Form.cmBtnDrawing.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhc);
			base.Form.cmBtnDrawing.PopupClose += new EventHandler(this.dhd);
			base.Form.cmBtnAssembly.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhe);
			base.Form.cmBtnPart.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhf);
			base.Form.cmBtnProduct.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhg);
			base.Form.cmBtnPhaseContract.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhh);
			base.Form.cmBtnPhaseProject.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhi);
			base.Form.cmBtnPhasePhase.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhj);
			base.Form.cmBtnPhaseJob.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhk);
			base.Form.cmBtnPhaseJobDet.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(this.dhl);
			base.Form.sP_Dessin1.CamChanged += new SP_Dessin.CamChangedEventHandler(this.dqw);
			base.Form.btnPartAddMark.Click += new EventHandler(this.cyq);
			base.Form.btnShortenProject.Click += new EventHandler(this.cyl);
			// The ventilation-error buttons load their data through LoadData, with a separate
			// handler for each level. Their inner Button click is shared through dcv.
			base.Form.btnProjectVentilationError.LoadData += new EventHandler(this.dcu);
			base.Form.btnProjectVentilationError.Button.Click += new EventHandler(this.dcv);
			base.Form.btnPartAddScribingToEdge.Click += new EventHandler(this.cyv);
			base.Form.btnPartDeleteMark.Click += new EventHandler(this.cyi);
			base.Form.btnAssemblyVentilationError.LoadData += new EventHandler(this.dcs);
			base.Form.btnDrawingVentilationError.LoadData += new EventHandler(this.dct);
			base.Form.btnAssemblyVentilationError.Button.Click += new EventHandler(this.dcv);
			base.Form.btnDrawingVentilationError.Button.Click += new EventHandler(this.dcv);
			base.Form.btnMEFBuilder.Click += new EventHandler(this.ddc);
			base.Form.btnShortenPart.Click += new EventHandler(this.cyo);
			base.Form.btnSubAssemblySplit.Click += new EventHandler(this.cyp);
			base.Form.btnShortenDrawing.Click += new EventHandler(this.cyk);
			base.Form.btnStretchPart.Click += new EventHandler(this.cyj);
			base.Form.btnStartManFeedback.Click += new EventHandler(this.dda);
			base.Form.btnShortenAssembly.Click += new EventHandler(this.cym);
			base.Form.btnEditerPriorites.Click += new EventHandler(this.ddk);
			base.Form.btnPartConvertToScribing.Click += new EventHandler(this.cyw);
			base.Form.btnRenamePartForAssembly.Click += new EventHandler(this.cyy);
			// Part, product and shipping ventilation rows share dry, and both assembly ventilation
			// buttons share drz. The part and shipping-part buttons load through djy, the product
			// and product-shipping buttons through djz, and the two assembly buttons through dka.
			base.Form.btnVentilationPart.VentilationRowClic += new VentilationRowClicEventHandler(this.dry);
			base.Form.btnVentilationPart.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.djy);
			base.Form.btnVentilationProductShipping.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.djz);
			base.Form.btnVentilationProductShipping.VentilationRowClic += new VentilationRowClicEventHandler(this.dry);
			base.Form.btnVentilationShippingPart.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.djy);
			base.Form.btnVentilationShippingPart.VentilationRowClic += new VentilationRowClicEventHandler(this.dry);
			base.Form.btnExpeditionVentilationAssembly.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dka);
			base.Form.btnExpeditionVentilationAssembly.VentilationRowClic += new VentilationRowClicEventHandler(this.drz);
			base.Form.btnVentilationAssembly.VentilationRowClic += new VentilationRowClicEventHandler(this.drz);
			base.Form.btnVentilationAssembly.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.dka);
			base.Form.btnVentilationProduct.VentilationRowClic += new VentilationRowClicEventHandler(this.dry);
			base.Form.btnVentilationProduct.PopupLoading += new VentilationButton.PopupLoadingEventHandler(this.djz);
			// cuc and cud handle both DataRequired and EndLoad. cue handles only DataRequired.
			this.cuc.DataRequired += new LateLoadingDataRequiredEventHandler(this.dma);
			this.cuc.EndLoad += new LateLoadingDataRequiredEventHandler(this.dmb);
			this.cud.DataRequired += new LateLoadingDataRequiredEventHandler(this.dmd);
			this.cud.EndLoad += new LateLoadingDataRequiredEventHandler(this.dme);
			this.cue.DataRequired += new LateLoadingDataRequiredEventHandler(this.dmc);
			this.cra.Enter += new EventHandler(this.djb);
			// This handler reacts to the save button being enabled or disabled, not to a save
			// being performed.
			base.Form.tsBtnSave.EnabledChanged += new EventHandler(this.dnl);
			base.Form.tabStripGeneral.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.dru);
		}
    }
}
