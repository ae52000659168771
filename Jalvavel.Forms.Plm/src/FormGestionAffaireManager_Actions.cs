/*
 * Decides whether one element of the contract, project, drawing, assembly and part management form
 * may currently run its action, returning true to allow it and false otherwise. Checker compares
 * the element it receives by reference against each known button on base.Form and returns that
 * button's rule. The rules combine modules reported by ModuleManager.Manager, Param settings, grid
 * selection counts and grid Function rights, the save button state, and the form's current
 * project, drawing, assembly and part fields. A set of shared flags is computed once at the top of
 * every call, before the element is examined. Any exception, including the one thrown for an
 * element that no rule matches, is shown through MessageBox.Show and turns into false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.AssemblyAction.Actions;
using Jalvavel.Processes.Plm.Minosse;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager
    {


        #region checker

        /// <summary>
        /// Return true if the action is allowed else false
        /// </summary>
        /// <param name="pObject"></param>
        /// <returns></returns>
        private bool Checker(object pObject)
        {
            // Every call writes this log entry before any check. The three filter buttons near the
            // end call Checker again for their matching button, so each of them logs twice per
            // evaluation.
            Log.WriteLine(ValvoNia.Base.Enums.LogEventType.IncludeActionName,(aps.aicm(0x20134)));
            // Everything below runs inside this try. Exceptions from the flag computations, from
            // any property read in a rule, or from the deliberate throws all reach the catch and
            // produce false instead of propagating to the caller.
            try
            {
                // The manager is checked first because IsPartFunction, ProductionManager and
                // several rules call HaveModule on this instance. With no manager the
                // InvalidOperationException is caught below and the element is reported as
                // disabled.
                if (ModuleManager.Manager == null) throw new InvalidOperationException(aps.aicm(0x20171));
                //-------------------------------------------------------//
                var ProjectSelected = projectElement.ID != -1;
                var DrawingSelected = drawingElement.ID != -1;
                var AssemblySelected = assemblyElement.ID != -1;
                var ModeDebug = Variables.IsModeDebug;
                // True in debug mode, or when HaveModule reports that the PartManager feature is
                // absent. For example, outside debug mode with that module present the flag is
                // false, and every rule that begins with the IsPartFunction gate returns false,
                // whatever the rights or selection.
                var IsPartFunction = ModeDebug || ModuleManager.Manager.HaveModule(Features.PartManager) == false;
                // Needed by every welding symbol add and delete rule at the project, drawing and
                // assembly levels. When the module is absent, those buttons are disabled even if
                // Param.Welds is on.
                var ProductionManager = ModuleManager.Manager.HaveModule(Features.ProductionManager);
                // False when there is no current project. Otherwise COM_STD is converted to
                // ProjectTypeStd and must equal NationalShipbuilding. The flag gates the shorten,
                // sub-assembly, stretch and GUID building rules.
                var Standard = currentProject is null ? false : currentProject.COM_STD.ToEnumType<ProjectTypeStd>()== ProjectTypeStd.NationalShipbuilding;
                // True only when both currentPartView and partViewTable are non-null. Because &&
                // short-circuits, rules that test ProjectEnabled before touching currentPartView
                // or partViewTable never read members of a null part view or table.
                var ProjectEnabled = currentPartView is null || partViewTable is null ? false : true;
                // Holds standardFunction.bModification, or false when standardFunction is null.
                // The drawing, assembly and part rules that use this flag read standardFunction
                // only and never consult nationalFunction or IsNational.
                bool DrawingLocked = standardFunction == null ? false : standardFunction.bModification;

                // This null test comes after the flags, so they are computed even for a null
                // argument. The ArgumentNullException is caught below, so a null element shows an
                // error and returns false.
                if (pObject == null) throw new ArgumentNullException();

                // Blocks on Locked rather than ArcLocked. Part checking must be on, the save
                // button must be disabled, and the right then comes from nationalFunction or
                // standardFunction depending on IsNational.
                if (pObject == base.Form.btnCheckProject)
                {
                    if (currentProject != null && currentProject.Locked) return false;
                    if (Param.PartChecking == false  || base.Form.tsBtnSave.Enabled) return false;

                    // A national project takes its modification right from nationalFunction and
                    // any other from standardFunction. A missing function object disables the
                    // button.
                    var project = IsNational() ? nationalFunction : standardFunction;
                    if (project == null) return false;
                    return project.bModification;
                }
                // The shape used by most project-level rules: a non-null project with ArcLocked
                // blocks, while a null project does not. National projects then take the right
                // from nationalFunction and others from standardFunction. This button also needs
                // the save button disabled.
                if (pObject == base.Form.btnProjectAddScribing)
                {
                    if (IsPartFunction == false) return false;
                    if (base.Form.tsBtnSave.Enabled) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // Unlike the common shape, a null project fails here, the Standard flag must hold,
                // and the right is read from standardFunction without consulting IsNational.
                if (pObject == base.Form.btnShortenProject)
                {
                    if (IsPartFunction == false) return false;
                    if (Standard == false) return false;
                    return currentProject != null && !currentProject.ArcLocked && standardFunction != null && standardFunction.bModification;
                }

                // Gives the same result as the add scribing rule, written with the save button
                // test as an enclosing condition. An enabled save button reaches the false at the
                // end of the block.
                if (pObject == base.Form.btnProjectDeleteScribing)
                {
                    if (IsPartFunction == false) return false;
                    if (base.Form.tsBtnSave.Enabled == false)
                    {
                        if (currentProject != null && currentProject.ArcLocked) return false;
                        if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                        if (standardFunction == null) return false;
                        return standardFunction.bModification;
                    }
                    return false;
                }
                // Welds, a disabled save button and the ProductionManager module must all hold
                // before the archive and rights checks. For example, with Welds on but the module
                // absent, the result is false regardless of rights.
                if (pObject == base.Form.btnProjectAddWeldingSymbols)
                {
                    if (IsPartFunction == false) return false;
                    if (!(Param.Welds &&
                        base.Form.tsBtnSave.Enabled == false 
                        && ProductionManager)) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // Identical to the add welding symbols rule, so both buttons are always enabled or
                // disabled together.
                if (pObject == base.Form.btnProjectDeleteWeldingSymbols)
                {
                    if (IsPartFunction == false) return false;
                    if (!(Param.Welds &&
                        base.Form.tsBtnSave.Enabled == false && ProductionManager)) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }

                // Mark buttons skip the IsPartFunction gate and the save button test. They depend
                // only on the archive lock and the national or standard right.
                if (pObject == base.Form.btnProjectAddMark)
                {
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // Same rule as the add mark button above.
                if (pObject == base.Form.btnProjectDeleteMark)
                {
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // From here down to btnProjectCheckAngles, the tooling, drilling, chamfer,
                // cutting, macro and check rules are identical: the part-function gate, then the
                // archive and rights shape, with no save button condition.
                if (pObject == base.Form.btnProjectProcessTooling)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectAffectToolings)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectDrilling)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectChamfer)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectCutting)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectMacro)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectCheckTubes)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectCheckAngles)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // Unlike the common shape, a null project disables this button, so the current
                // project's error fields can be read safely below.
                if (pObject == base.Form.btnProjectVentilationError)
                {
                    if (currentProject == null || currentProject.ArcLocked) return false;
                    // && binds tighter than ||, so PartChecking gates only the second term. For
                    // example, PCE_ERR_IMP equal to 1 enables the button even with part checking
                    // off. With PCE_ERR_IMP equal to 0, PartChecking must be on and PCE_CHK must
                    // convert to CheckedAndError; NotChecked is the argument passed to ToEnumType.
                    return currentProject.PCE_ERR_IMP.ToInt32() == 1 ||
                           Param.PartChecking &&
                           currentProject.PCE_CHK.ToEnumType(PartCheckState.NotChecked) == PartCheckState.CheckedAndError;
                }
                // Needs a current project, modification rights on the project grid and exactly one
                // selected project row. Because of the earlier tests, ArcLocked is read only on a
                // non-null project.
                if (pObject == base.Form.btnProjectProduction)
                {
                    if (currentProject != null && base.Form.dgvProject.Function.bModification && base.Form.dgvProject.SelectedRow.Count == 1)
                        return currentProject.ArcLocked == false;

                    return false;
                }
                // Only a non-national, non-archive-locked project qualifies, and then only when
                // archive management is set to PartArchiving.
                if (pObject == base.Form.btnProjectArcM)
                {
                    if(currentProject != null&&currentProject.ArcLocked==false&&IsNational()==false)
                        return Param.ArcManagement == ArchiveManagement.PartArchiving;

                    return false;                   
                }
                // Follows the common shape: part-function gate, archive lock, then the national or
                // standard right.
                if (pObject == base.Form.btnProjectConvertToScribing)
                {
                    if (IsPartFunction == false)return false
;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }

                // Same rule as the convert-to-scribing button above.
                if (pObject == base.Form.btnProjectAddScribingToEdge)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return  nationalFunction != null&& nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return  standardFunction.bModification;
                }
             
                // The project level must be active and at least one project row selected.
                // Subcontracting below narrows this to exactly one row.
                if (pObject == base.Form.btnProjectAnalysis)
                    return currentLevel == Level.Project && currentProject != null &&
                           base.Form.dgvProject.SelectedRow.Count > 0;

                if (pObject == base.Form.btnProjectSubcontracting)
                    return currentLevel == Level.Project && currentProject != null &&
                           base.Form.dgvProject.SelectedRow.Count == 1;

                // Depends only on the ShippingManagement module, with no selection, archive or
                // rights condition.
                if (pObject == base.Form.btnProjectShipping)
                {
                    return ModuleManager.Manager.HaveModule(Features.ShippingManagement);
                }
                // canGoToContract is a form field set elsewhere. It is combined with the project
                // level and a single selected row.
                if (pObject == base.Form.btnProjectGoToContract)
                    return canGoToContract && currentLevel == Level.Project && currentProject != null &&
                           base.Form.dgvProject.SelectedRow.Count == 1;


                // Follows the common shape used by the project machining rules.
                if (pObject == base.Form.btnProjectDraw)
                {
                    if (IsPartFunction == false) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // Erection mark add and delete also need the save button disabled, like the
                // scribing add rule.
                if (pObject == base.Form.btnProjectAddErectionMark)
                {
                    if (IsPartFunction == false) return false;
                    if (base.Form.tsBtnSave.Enabled) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                if (pObject == base.Form.btnProjectDeleteErectionMark)
                {
                    if (IsPartFunction == false) return false;
                    if (base.Form.tsBtnSave.Enabled) return false;
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }
                // No archive check. It needs grid modification rights, one selected row and
                // Param.BlueprintManagement.
                if (pObject == base.Form.btnProjectTransmittals)
                    return currentProject != null && base.Form.dgvProject.Function.bModification &&
                           base.Form.dgvProject.SelectedRow.Count == 1 && Param.BlueprintManagement;

                // Common archive and rights shape without the IsPartFunction gate.
                if (pObject == base.Form.btnProjectProbingAssign)
                {
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    if (IsNational()) return nationalFunction != null && nationalFunction.bModification;
                    if (standardFunction == null) return false;
                    return standardFunction.bModification;
                }

                // Product management buttons depend on Param.GestionProduit alone.
                if (pObject == base.Form.btnProductInProject)
                    return Param.GestionProduit;

                // Contract analysis applies while currentLevel is Level.None, with at least one
                // contract row selected.
                if (pObject == base.Form.btnContractAnalysis)
                    return currentLevel == Level.None &&
                           currentContract != null && base.Form.dgvContract.SelectedRow.Count > 0;

                // Several selected drawings are enough. With exactly one, that drawing's
                // BOO_PRODUCT must be 0. For example, 3 selected rows allow the check, and 1
                // selected row with BOO_PRODUCT equal to 1 does not. currentDrawing is read only
                // in the single-row case.
                if (pObject == base.Form.btnCheckDrawing)
                    return
                        Param.PartChecking &&
                        base.Form.tsBtnSave.Enabled == false &&
                        base.Form.dgvPart.Function.bModification &&
                        (base.Form.dgvDrawing.SelectedRow.Count > 1
                         || (base.Form.dgvDrawing.SelectedRow.Count == 1 && currentDrawing.BOO_PRODUCT.ToInt32() == 0));


                // Drawing-level mark buttons depend on the part grid's modification right, not on
                // the drawing grid's.
                if (pObject == base.Form.btnDrawingAddMark)
                    return base.Form.dgvPart.Function.bModification;


                if (pObject == base.Form.btnDrawingDeleteMark)
                    return base.Form.dgvPart.Function.bModification;


                // The drawing scribing add and delete rules need the part-function gate, a
                // disabled save button and the part grid right.
                if (pObject == base.Form.btnDrawingAddScribing)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.tsBtnSave.Enabled == false && base.Form.dgvPart.Function.bModification;
                }

                // Same rule as btnShortenProject: Standard, a non-archive-locked project and
                // standardFunction's right.
                if (pObject == base.Form.btnShortenDrawing)
                {
                    if (IsPartFunction == false) return false;
                    if (Standard == false) return false;
                    return currentProject != null && !currentProject.ArcLocked && standardFunction != null && standardFunction.bModification;
                }

                if (pObject == base.Form.btnDrawingDeleteScribing)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.tsBtnSave.Enabled == false && base.Form.dgvPart.Function.bModification;
                }

                // The module and part-function gates come first, then Welds with a disabled save
                // button. Only then does the part grid right decide the result.
                if (pObject == base.Form.btnDrawingAddWeldingSymbols)
                {
                    if (IsPartFunction == false || ProductionManager == false) return false;
                    if (Param.Welds &&
                        base.Form.tsBtnSave.Enabled == false)
                        return base.Form.dgvPart.Function.bModification;

                    return false;
                }


                if (pObject == base.Form.btnDrawingDeleteWeldingSymbols)
                {
                    if (IsPartFunction == false || ProductionManager == false) return false;
                    if (Param.Welds &&
                        base.Form.tsBtnSave.Enabled == false)
                        return base.Form.dgvPart.Function.bModification;

                    return false;
                }

                // Only the part-function gate and the part grid right apply; there is no archive
                // check at this level.
                if (pObject == base.Form.btnDrawingProcessTooling)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                // Same error rule as at the project level, applied to the current drawing row. A
                // missing drawing or an archive-locked project disables it.
                if (pObject == base.Form.btnDrawingVentilationError)
                {
                    if (currentDrawing == null || currentProject.ArcLocked) return false;
                    return currentDrawing.PCE_ERR_IMP.ToInt32() == 1 ||
                           Param.PartChecking &&
                           currentDrawing.PCE_CHK.ToEnumType(PartCheckState.NotChecked) == PartCheckState.CheckedAndError;
                }

                // Needs a current drawing, a non-null drawing grid Function with modification
                // rights, and exactly one selected drawing.
                if (pObject == base.Form.btnDrawingProduction)
                {
                    if (currentDrawing != null && base.Form.dgvDrawing.Function != null && base.Form.dgvDrawing.Function.bModification &&
                        base.Form.dgvDrawing.SelectedRow.Count == 1) return true;
                    return false;
                }

                // From here down to btnDrawingCheckAngles, the rules are identical: the
                // part-function gate, a non-null project without archive lock, and DrawingLocked,
                // which is standardFunction's right.
                if (pObject == base.Form.btnDrawingDrilling)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnDrawingChamfer)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnDrawingCutting)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnDrawingMacro)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }

                if (pObject == base.Form.btnDrawingCheckTubes)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnDrawingCheckAngles)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                // Convert-to-scribing, scribing-to-edge and draw at drawing level need only the
                // part-function gate and the part grid right.
                if (pObject == base.Form.btnDrawingConvertToScribing)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                if (pObject == base.Form.btnDrawingAddScribingToEdge)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                if (pObject == base.Form.btnDrawingDraw)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                // Drawing erection mark add and delete also require the save button to be
                // disabled.
                if (pObject == base.Form.btnDrawingAddErectionMark)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.tsBtnSave.Enabled == false && base.Form.dgvPart.Function.bModification;
                }

                if (pObject == base.Form.btnDrawingDeleteErectionMark)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.tsBtnSave.Enabled == false && base.Form.dgvPart.Function.bModification;
                }
                // The drawing level must be active with at least one drawing row selected.
                if (pObject == base.Form.btnDrawingAnalysis)
                    return currentLevel == Level.Drawing && currentDrawing != null &&
                           base.Form.dgvDrawing.SelectedRow.Count > 0;

                // Only the part grid right matters here.
                if (pObject == base.Form.btnDrawingProbingAssign)
                    return  base.Form.dgvPart.Function.bModification;

                // Same product management setting as the project-level product button.
                if (pObject == base.Form.btnProductInDrawing)
                    return Param.GestionProduit;

                // Same shape as btnCheckDrawing, using the assembly grid selection and BOO_PRODUCT
                // from currentAssemblyView.
                if (pObject == base.Form.btnCheckAssembly)
                    return
                        Param.PartChecking &&
                        base.Form.tsBtnSave.Enabled == false &&
                        base.Form.dgvPart.Function.bModification &&
                        (base.Form.dgvAssembly.SelectedRow.Count > 1
                         || (base.Form.dgvAssembly.SelectedRow.Count == 1 && currentAssemblyView.BOO_PRODUCT.ToInt32() == 0));


                // Assembly mark add and delete depend only on the part grid right.
                if (pObject == base.Form.btnAssemblyAddMark)
                    return base.Form.dgvPart.Function.bModification;


                if (pObject == base.Form.btnAssemblyDeleteMark)
                    return base.Form.dgvPart.Function.bModification;


                // Several selected assemblies enable the button without any per-row check. With
                // exactly one, AddScribingAssemblyAction.CheckAssemblyRow must accept that
                // assembly's row.
                if (pObject == base.Form.btnAssemblyAddScribing)
                {
                    if (IsPartFunction == false) return false;
                    var enable = false;

                    // enable stays false without a current assembly view, so a single selection
                    // with no view disables the button.
                    if (currentAssemblyView != null)
                    {
                        // With GUID management on, the row or its parent is checked; otherwise the
                        // assembly row itself is checked.
                        if (Param.GestionGuid)
                            enable = AddScribingAssemblyAction.CheckAssemblyRow(currentAssemblyView.GetAssemblyRowOrParent());
                        else
                            enable = AddScribingAssemblyAction.CheckAssemblyRow(currentAssemblyView.GetAssemblyRow());
                    }

                    // Example: 2 selected rows with enable false give true; 1 selected row with
                    // enable false gives false.
                    return base.Form.dgvPart.Function.bModification  &&
                           (base.Form.dgvAssembly.SelectedRow.Count > 1 || (base.Form.dgvAssembly.SelectedRow.Count == 1 && enable));
                }

                // No selection or row check applies; only the part-function gate and the part grid
                // right.
                if (pObject == base.Form.btnAssemblyDeleteScribing)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                // Same selection logic as the assembly scribing add, with
                // AddWeldingSymbolsAssemblyAction checking the single row. The part-function and
                // production module gates come first.
                if (pObject == base.Form.btnAssemblyAddWeldingSymbols)
                {
                    if (IsPartFunction == false || ProductionManager == false) return false;
                    var enable = false;
                    if (currentAssemblyView != null)
                    {
                        if (Param.GestionGuid)
                            enable = AddWeldingSymbolsAssemblyAction.CheckAssemblyRow(currentAssemblyView.GetAssemblyRowOrParent());
                        else
                            enable = AddWeldingSymbolsAssemblyAction.CheckAssemblyRow(currentAssemblyView.GetAssemblyRow());
                    }

                    // Welds, a disabled save button and the part grid right must hold. The
                    // single-row case also requires the row check result.
                    return Param.Welds &&
                           base.Form.tsBtnSave.Enabled == false &&
                           base.Form.dgvPart.Function.bModification
                           && (base.Form.dgvAssembly.SelectedRow.Count > 1 || (base.Form.dgvAssembly.SelectedRow.Count == 1 & enable)) ;
                }


                // Deletion has no per-row check and no selection count, unlike adding.
                if (pObject == base.Form.btnAssemblyDeleteWeldingSymbols)
                {
                    if (IsPartFunction == false || ProductionManager == false) return false;
                    return Param.Welds &&
                           base.Form.tsBtnSave.Enabled == false &&
                           base.Form.dgvPart.Function.bModification;
                }

                // Only the part-function gate and the part grid right apply.
                if (pObject == base.Form.btnAssemblyProcessTooling)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                // Same error rule as the drawing and project levels, applied to
                // currentAssemblyView. A missing view or an archive-locked project disables it.
                if (pObject == base.Form.btnAssemblyVentilationError)
                {
                    if (currentAssemblyView == null || currentProject.ArcLocked) return false;
                    return currentAssemblyView.PCE_ERR_IMP.ToInt32() == 1 ||
                           Param.PartChecking &&
                           currentAssemblyView.PCE_CHK.ToEnumType(PartCheckState.NotChecked) == PartCheckState.CheckedAndError;
                }

                // Uses the assembly grid right and needs assemblyContextRow. With exactly one
                // selected row the assembly must report IsInvalidAssembly; with several rows no
                // per-row test is made.
                if (pObject == base.Form.btnValidateAssembly)
                {
                    if (base.Form.tsBtnSave.Enabled == false &&
                        base.Form.dgvAssembly.Function.bModification
                        && currentAssemblyView != null
                        && assemblyContextRow != null
                        && (base.Form.dgvAssembly.SelectedRow.Count > 1 || (base.Form.dgvAssembly.SelectedRow.Count == 1 && currentAssemblyView.IsInvalidAssembly())))
                        return true;

                    return false;
                }

                // Needs a current assembly view, an assembly context row, the assembly grid right
                // and exactly one selected assembly.
                if (pObject == base.Form.btnAssemblyProduction)
                {
                    if (currentAssemblyView != null && assemblyContextRow != null && base.Form.dgvAssembly.Function.bModification && base.Form.dgvAssembly.SelectedRow.Count == 1)
                        return  true ;

                    return false;
                }

                // From here down to btnAssemblyCheckAngles, the rules match the drawing-level
                // machining rules: the part-function gate, an unlocked project and DrawingLocked.
                if (pObject == base.Form.btnAssemblyDrilling)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnAssemblyChamfer)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnAssemblyCutting)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnAssemblyMacro)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }

                if (pObject == base.Form.btnAssemblyCheckTubes)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                if (pObject == base.Form.btnAssemblyCheckAngles)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }
                // Convert-to-scribing and scribing-to-edge need only the part-function gate and
                // the part grid right.
                if (pObject == base.Form.btnAssemblyConvertToScribing)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                if (pObject == base.Form.btnAssemblyAddScribingToEdge)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }


                // Same rule as btnShortenProject and btnShortenDrawing.
                if (pObject == base.Form.btnShortenAssembly)
                {
                    if (IsPartFunction == false) return false;
                    if (Standard == false) return false;
                    return currentProject != null && !currentProject.ArcLocked && standardFunction != null && standardFunction.bModification;
                }

                // Only the part-function gate and the part grid right apply.
                if (pObject == base.Form.btnAssemblyDraw)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                // Needs Welds and a current assembly view; no rights or archive condition is
                // tested.
                if (pObject == base.Form.btnAssemblyWelding)
                {
                    if (IsPartFunction == false) return false;
                    return Param.Welds && currentAssemblyView != null;
                }

                // Requires the WeldingExport module and selected project and drawing IDs. An
                // assembly selection is not required.
                if (pObject == base.Form.btnAssemblyPRS)
                {
                    if (IsPartFunction == false || ModuleManager.Manager.HaveModule(Features.WeldingExport) == false) return false;
                    return ProjectSelected && DrawingSelected;
                }

                // Same selection logic as the assembly scribing add, with
                // AddErectionMarksAssemblyAction deciding for a single selected row.
                if (pObject == base.Form.btnAssemblyAddErectionMark)
                {
                    if (IsPartFunction == false) return false;
                    var enable = false;

                    if (currentAssemblyView != null)
                    {
                        if (Param.GestionGuid)
                            enable = AddErectionMarksAssemblyAction.CheckAssemblyRow(currentAssemblyView.GetAssemblyRowOrParent());
                        else
                            enable = AddErectionMarksAssemblyAction.CheckAssemblyRow(currentAssemblyView.GetAssemblyRow());
                    }

                    return base.Form.dgvPart.Function.bModification &&
                           (base.Form.dgvAssembly.SelectedRow.Count > 1 || (base.Form.dgvAssembly.SelectedRow.Count == 1 & enable));
                }

                // Deletion needs no per-row check, unlike adding.
                if (pObject == base.Form.btnAssemblyDeleteErectionMark)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.Function.bModification;
                }

                // The assembly level must be active with at least one assembly row selected.
                if (pObject == base.Form.btnAssemblyAnalysis)
                    return currentLevel == Level.Assembly && currentAssemblyView != null &&
                           base.Form.dgvAssembly.SelectedRow.Count > 0;

                // Only the part grid right matters here.
                if (pObject == base.Form.btnAssemblyProbingAssign)
                    return  base.Form.dgvPart.Function.bModification;

                // Two elements share this rule. It tests the part grid's creation right,
                // bCreation, rather than bModification.
                if (pObject == base.Form.btnAddProductInPart || pObject == base.Form.diMajoration)
                    return Param.GestionProduit && base.Form.dgvPart.Function.bCreation;

                // A sub-assembly needs the part-function gate, pre-assembly, the part grid right,
                // Standard and ProjectEnabled. Because ProjectEnabled is tested before the
                // selection clause, partViewTable and currentPartView are non-null when
                // CanBuildPlateSubAssembly is called for a single row.
                if (pObject == base.Form.btnSubAssemblyIpe)
                {
                    var dgvPartfunction = IsPartFunction && Param.bPreAssemblage && base.Form.dgvPart.Function.bModification;

                    return dgvPartfunction && 
                            Standard && 
                            ProjectEnabled && 
                            (base.Form.dgvPart.SelectedRow.Count > 1 || 
                             (base.Form.dgvPart.SelectedRow.Count == 1 && partViewTable.CanBuildPlateSubAssembly(currentPartView) && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false));
                }

                // Same as the plate sub-assembly rule, with CanUnfoldSubAssembly deciding for a
                // single selected row.
                if (pObject == base.Form.btnSubAssemblyUnfold)
                {
                    var dgvPartfunction = IsPartFunction && Param.bPreAssemblage && base.Form.dgvPart.Function.bModification;

                    return dgvPartfunction &&
                            Standard &&
                            ProjectEnabled && 
                            (base.Form.dgvPart.SelectedRow.Count > 1 || 
                             (base.Form.dgvPart.SelectedRow.Count == 1 && partViewTable.CanUnfoldSubAssembly(currentPartView) && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false));
                }

                // Unlike the two rules above, there is no multi-selection branch. Exactly one row
                // must be selected and CanBuildSplittedProfileSubAssembly must accept it.
                if (pObject == base.Form.btnSubAssemblySplit)
                {
                    var dgvPartfunction = IsPartFunction && Param.bPreAssemblage && base.Form.dgvPart.Function.bModification ;
                    return dgvPartfunction &&
                           Standard &&
                           ProjectEnabled &&
                           (base.Form.dgvPart.SelectedRow.Count == 1 && partViewTable.CanBuildSplittedProfileSubAssembly(currentPartView) && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false);
                }

                // Products, complex parts and custom profiles are excluded whatever the selection
                // count. For a single row, categories TjH, IpeA and IpnA and parts in or forming a
                // sub-assembly are also excluded. Example: one IpeA row gives false, while two
                // rows give true if the earlier tests pass.
                if (pObject == base.Form.btnStretchPart)
                {
                    return base.Form.dgvPart.Function.bModification 
                           && IsPartFunction 
                           && Standard 
                           && ProjectEnabled
                           && currentPartView.RowIsProduct == false
                           && currentPartView.IsComplex == false
                           && currentPartView.IsCustomProfile == false
                           &&(base.Form.dgvPart.SelectedRow.Count > 1|| 
                              (base.Form.dgvPart.SelectedRow.Count == 1 
                               && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.TjH 
                               && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.IpeA 
                               && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.IpnA 
                               && currentPartView.RowIsPartOfSubAssemblyOrSubAssembly == false));
                }
                // Same as the stretch rule except that product rows are not excluded.
                if (pObject == base.Form.btnShortenPart)
                {
                    return base.Form.dgvPart.Function.bModification 
                           && IsPartFunction 
                           && Standard
                           && ProjectEnabled 
                           && currentPartView.IsComplex == false 
                           && currentPartView.IsCustomProfile == false
                           && (base.Form.dgvPart.SelectedRow.Count > 1 
                               || (base.Form.dgvPart.SelectedRow.Count == 1 
                                   && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.TjH 
                                   && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.IpeA
                                   && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.IpnA
                                   && currentPartView.RowIsPartOfSubAssemblyOrSubAssembly == false));
                }

                // Needs the part level, a selected part ID and pre-assembly. With one row the part
                // must be a sub-assembly; with several, only the complex and custom profile
                // exclusions apply.
                if (pObject == base.Form.btnDeleteSubAssemblyComponents)
                    return base.Form.dgvPart.Function.bModification && 
                           IsPartFunction && 
                           Param.bPreAssemblage && 
                           currentLevel == Level.Part &&
                           partElement.ID != -1 &&
                           (currentPartView != null && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false && 
                            (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.RowIsSubAssembly)));

                // The three GUID building buttons for project, drawing and assembly share one rule
                // with no per-row condition.
                if (pObject == base.Form.btnBuildPartGuidProject || pObject == base.Form.btnBuildPartGuidDrawing || pObject == base.Form.btnBuildPartGuidAssembly)
                    return IsPartFunction && base.Form.tsBtnSave.Enabled == false &&
                           Param.GestionGuid && base.Form.dgvPart.Function.bModification && Standard;

                // A single part qualifies only when it is outside any sub-assembly, is not a
                // product and has no GUID yet. Its BOO_GUID, compared as a string, must also
                // differ from ProjectGuid.Null.
                if (pObject == base.Form.btnBuildPartGuid)
                    return IsPartFunction && base.Form.tsBtnSave.Enabled == false &&
                           Param.GestionGuid && base.Form.dgvPart.Function.bModification && currentPartView != null && currentPartView.RowIsPartOfSubAssembly == false &&
                           currentPartView.RowIsProduct == false && currentPartView.RowHaveGUID == false && currentPartView.BOO_GUID.ToString() != ValvoNia.Base.ProjectGuid.Null.ToString()
                           && Standard;

                // Deletion compares BOO_GUID as a string against Guid.KDeleted, and unlike
                // building it tests neither RowHaveGUID nor Standard.
                if (pObject == base.Form.btnDeletePartGuid)
                    return IsPartFunction && base.Form.tsBtnSave.Enabled == false &&
                           Param.GestionGuid && base.Form.dgvPart.Function.bModification && currentPartView != null && currentPartView.RowIsPartOfSubAssembly == false &&
                           currentPartView.RowIsProduct == false && currentPartView.BOO_GUID.ToString() != NormeLin.Base.Enum.Guid.KDeleted.ToString();

                // Several rows are enough. A single row must pass partViewTable.CanBuildFlatStd;
                // ProjectEnabled ensures the table and view exist.
                if (pObject == base.Form.btnFlatStdConvert)
                    return IsPartFunction && ProjectEnabled && base.Form.dgvPart.Function.bModification 
                                          && (base.Form.dgvPart.SelectedRow.Count > 1 || 
                                              (base.Form.dgvPart.SelectedRow.Count == 1 && partViewTable.CanBuildFlatStd(currentPartView)));

                // Same shape as the flat standard conversion, using CanBuildPlate.
                if (pObject == base.Form.btnPlateConvert)
                    return IsPartFunction && ProjectEnabled && base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && partViewTable.CanBuildPlate(currentPartView)));

                // plateOffcutEnabled is a form field. A single selected row must be a plate.
                if (pObject == base.Form.btnPlateOffcutConvert)
                    return IsPartFunction && ProjectEnabled && base.Form.dgvPart.Function.bModification && plateOffcutEnabled
                           && (base.Form.dgvPart.SelectedRow.Count > 1 ||
                               (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.IsPlate()));

                // Same shape as the plate conversion, with CanBuildAngle and pre-assembly also
                // required.
                if (pObject == base.Form.btnAngleConvert)
                    return IsPartFunction && ProjectEnabled && base.Form.dgvPart.Function.bModification && Param.bPreAssemblage &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && partViewTable.CanBuildAngle(currentPartView)));


                // A single row must not be a product, must not have PCE_ERR_IMP equal to 1, and
                // its category must not be in ExcludedCategoryForPartChecking. Several rows skip
                // those tests.
                if (pObject == base.Form.btnCheckPart)
                {
                    if (IsPartFunction == false) return false;
                    return Param.PartChecking && base.Form.tsBtnSave.Enabled == false && base.Form.dgvPart.Function.bModification && ProjectEnabled
                           && (base.Form.dgvPart.SelectedRow.Count > 1 ||
                               (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.RowIsProduct == false &&
                                currentPartView.PCE_ERR_IMP.ToInt32() != 1 && !Project_Row.ExcludedCategoryForPartChecking.Contains(currentPartView.PRF_CAT.ToProfileCategory())));
                }
                // A single row needs PCE_ERR_IMP different from 1 and IsInvalidPart true. Several
                // rows skip those tests.
                if (pObject == base.Form.btnFixPart)
                {
                    if (IsPartFunction == false) return false;
                    return Param.PartChecking && base.Form.tsBtnSave.Enabled == false &&
                           base.Form.dgvPart.Function.bModification && ProjectEnabled
                           && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 &&
                               currentPartView.PCE_ERR_IMP.ToInt32() != 1 && currentPartView.IsInvalidPart()));
                }


                // Unlike fixing, validation needs neither part checking nor the part-function
                // gate, and it does not test PCE_ERR_IMP.
                if (pObject == base.Form.btnValidatePart)
                {
                    if (base.Form.tsBtnSave.Enabled == false
                        && base.Form.dgvPart.Function.bModification
                        && ProjectEnabled
                        && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.IsInvalidPart()))) return true;

                    return false;
                }
                // For a single row, adding requires no auto mark and deletion below requires one,
                // so exactly one of the two is enabled. With several rows both can be enabled.
                if (pObject == base.Form.btnPartAddMark)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification &&
                           currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && !currentPartView.HasAutoMark()));
                }
                if (pObject == base.Form.btnPartDeleteMark)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.HasAutoMark()));
                }
                // PCE_ANL must be neither NotValid nor Valid. A product row disables the button
                // only when it is the single selection.
                if (pObject == base.Form.btnPartProcessTooling)
                {
                    if (IsPartFunction == false) return false;
                    return ProjectEnabled && currentPartView.PCE_ANL.ToInt32() != (int)PartAnalysis.NotValid &&
                           currentPartView.PCE_ANL.ToInt32() != (int)PartAnalysis.Valid && base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.RowIsProduct == false));
                }
                // productionMode is a form field. It is combined with a non-product row and
                // exactly one selection.
                if (pObject == base.Form.btnPartProduction)
                {
                    if (ProjectEnabled == false) return false;
                    if (currentPartView.RowIsProduct == false && productionMode && base.Form.dgvPart.SelectedRow.Count == 1)
                        return true;

                    return false;
                }

                // Same as part production with pre-assembly also required.
                if (pObject == base.Form.btnProductionPartDetails)
                {
                    if (ProjectEnabled == false) return false;
                    if (Param.bPreAssemblage && currentPartView.RowIsProduct == false && productionMode && base.Form.dgvPart.SelectedRow.Count == 1)
                        return true;

                    return false;
                }

                // && binds tighter than ||, so the second clause is true for a non-complex part
                // view or for no part view at all. Example: no current part view with an unlocked
                // project and DrawingLocked true gives true.
                if (pObject == base.Form.btnPartDrilling)
                {
                    if (IsPartFunction == false) return false;
                    return (currentProject != null && currentProject.ArcLocked == false && DrawingLocked) &&
                           (currentPartView != null && currentPartView.IsComplex == false || currentPartView == null);
                }
                // The second clause reads as a non-complex, non-custom IPE section view, or no
                // view. For example, a plain tube row gives false.
                if (pObject == base.Form.btnPartChamfer)
                {
                    if (IsPartFunction == false) return false;
                    return (currentProject != null && currentProject.ArcLocked == false && DrawingLocked) &&
                           (currentPartView != null && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false &&
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE || currentPartView == null);
                }
                // Same grouping as drilling, also excluding custom profiles.
                if (pObject == base.Form.btnPartCutting)
                {
                    if (IsPartFunction == false) return false;
                    return (currentProject != null && currentProject.ArcLocked == false && DrawingLocked) &&
                           (currentPartView != null && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false || currentPartView == null);
                }
                // Same condition as cutting.
                if (pObject == base.Form.btnPartMacro)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                           (currentPartView != null && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false || currentPartView == null);
                }
                // No part-function gate or part view condition applies; only an unlocked project
                // and DrawingLocked.
                if (pObject == base.Form.btnPartDraw)
                {
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked;
                }

                // A single row must be a non-product TUBE category. Several rows skip that test.
                if (pObject == base.Form.btnPartCheckTubes)
                {
                    if (IsPartFunction == false) return false;
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 &&
                       currentPartView != null && currentPartView.RowIsProduct == false && currentPartView.PRF_CAT.ToProfileCategory() == Profile_Category.TUBE));
                }
                // The set lists the angle categories L and LI accepted for a single selected row.
                // It is built anew on each evaluation.
                if (pObject == base.Form.btnPartCheckAngles)
                {
                    if (IsPartFunction == false) return false;
                    var categories = new HashSet<Profile_Category> { Profile_Category.L, Profile_Category.LI };

                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                               (base.Form.dgvPart.SelectedRow.Count > 1 ||
                   (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null && currentPartView.RowIsProduct == false &&
                    currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false && categories.Contains(currentPartView.PRF_CAT.ToProfileCategory())));

                }
                // Needs a current part view that is neither complex nor a custom profile; the
                // selection count is not tested.
                if (pObject == base.Form.btnPartTransform)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification
                           && currentPartView != null && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false;
                }
                // No selection count is tested. The current view's section must not be Angle and
                // its category not IpeA or IpnA.
                if (pObject == base.Form.btnPartFlip)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification && currentPartView != null
                            && currentPartView.PRF_CAT.ToProfileSection() != SectionType.Angle
                            && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.IpeA
                            && currentPartView.PRF_CAT.ToProfileCategory() != Profile_Category.IpnA;
                }
                // For a single row, the X flip accepts round interior, IPE and round exterior
                // sections.
                if (pObject == base.Form.btnPartFlipX)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null &&
                (currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieur
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondExterieur)));
                }
                // The Y flip accepts the X flip sections plus Plate, TJ and Profile.
                if (pObject == base.Form.btnPartFlipY)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null &&
                   (currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieur
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondExterieur
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.Plate
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ
                || currentPartView.PRF_CAT.ToProfileSection() == SectionType.Profile)));

                }
                // The Z flip works by exclusion: any section except IPE, Angle and Plate.
                if (pObject == base.Form.btnPartFlipZ)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null &&
                                           currentPartView.PRF_CAT.ToProfileSection() != SectionType.IPE
                                        && currentPartView.PRF_CAT.ToProfileSection() != SectionType.Angle
                                        && currentPartView.PRF_CAT.ToProfileSection() != SectionType.Plate));
                }
                // For a single row, only Angle sections can be reversed.
                if (pObject == base.Form.btnPartReverseAngle)
                {
                    if (ProjectEnabled == false) return false;
                    return base.Form.dgvPart.Function.bModification &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null && currentPartView.PRF_CAT.ToProfileSection() == SectionType.Angle));
                }
                // The three rotations share one rule with no part-function gate. A single row must
                // be a non-product TJ, Profile or IPE section.
                if (pObject == base.Form.btnPartRotate90)
                {
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                        (base.Form.dgvPart.SelectedRow.Count > 1 ||
                    (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null && currentPartView.RowIsProduct == false &&
                    (currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ ||
                    currentPartView.PRF_CAT.ToProfileSection() == SectionType.Profile ||
                    currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE)));
                }
                if (pObject == base.Form.btnPartRotate180)
                {
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null && currentPartView.RowIsProduct == false &&
                (currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ ||
                currentPartView.PRF_CAT.ToProfileSection() == SectionType.Profile ||
                currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE)));

                }
                if (pObject == base.Form.btnPartRotate270)
                {
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null && currentPartView.RowIsProduct == false &&
                (currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ ||
                currentPartView.PRF_CAT.ToProfileSection() == SectionType.Profile ||
                currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE)));

                }
                // Narrower than the rotations: a single row must be an IPE section.
                if (pObject == base.Form.btnRotationPossibilities)
                {
                    return currentProject != null && currentProject.ArcLocked == false && DrawingLocked &&
                               (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView != null && currentPartView.RowIsProduct == false &&
                    currentPartView.PRF_CAT.ToProfileSection() == SectionType.IPE));
                }
                // Needs one selected row and the 3D robot simulation option. The part row's
                // PCE_ID, converted with -1 as its argument, is passed to
                // MinosseRobotSimulation.CanUseForPart, and its out value is discarded.
                if (pObject == base.Form.btnPartStartSimulation)
                {
                    if (IsPartFunction == false) return false;
                    return base.Form.dgvPart.SelectedRow.Count == 1 && Variables.LocalSettings.GlobalOptions.UseSimulationRobot3D &&  
                           currentPartView != null &&
                           MinosseRobotSimulation.CanUseForPart(currentPartView.GetPartRow().PCE_ID.ToInt32(-1), out _);
                }
                // ProjectEnabled comes first, so the view is non-null where its product, complex
                // and custom profile flags are read.
                if (pObject == base.Form.btnPartConvertToScribing)
                {
                    if (IsPartFunction == false) return false;
                    return ProjectEnabled && base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.RowIsProduct == false)) &&
                           currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false;
                }

                // Same rule as the part convert-to-scribing button.
                if (pObject == base.Form.btnPartAddScribingToEdge)
                {
                    if (IsPartFunction == false) return false;
                    return ProjectEnabled && base.Form.dgvPart.Function.bModification && (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.RowIsProduct == false)) &&
                           currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false;
                }

                // Needs an assembly element other than Element.Null and exactly one non-product
                // part outside any sub-assembly.
                if (pObject == base.Form.btnRenamePartForAssembly)
                    return IsPartFunction && ProjectEnabled && assemblyElement != Element.Null &&
                           base.Form.dgvPart.Function.bModification &&
                           base.Form.dgvPart.SelectedRow.Count == 1 && currentPartView.RowIsProduct == false &&
                           currentPartView.RowIsPartOfSubAssembly == false;

                // Available only in technical debug mode, with project, drawing and assembly all
                // selected and a part that is not in a sub-assembly.
                if (pObject == base.Form.btnPartCam3DCopy)
                {
                    return currentPartView != null && Variables.IsModeDebugTech && currentPartView.RowIsPartOfSubAssembly == false && ProjectSelected && DrawingSelected && AssemblySelected;
                }
                // The part level must be active with at least one row selected and a non-complex,
                // non-custom view.
                if (pObject == base.Form.btnPartAnalysis)
                    return currentLevel == Level.Part && currentPartView != null &&
                           base.Form.dgvPart.SelectedRow.Count > 0 && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false;

                // Param.DeltaMebBarInTwo must be positive. Example: a value of 0 disables the
                // button for every part.
                if (pObject == base.Form.btnBarInTwo)
                    return Param.DeltaMebBarInTwo > 0 && base.Form.dgvPart.Function.bModification && currentPartView != null && currentPartView.RowIsPartOfSubAssembly == false &&
                           currentPartView.RowIsProduct == false && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false;

                // Needs ProjectEnabled, the part grid right and at least one selected row with a
                // non-complex, non-custom current view.
                if (pObject == base.Form.btnPartProbingAssign)
                    return  ProjectEnabled && base.Form.dgvPart.Function.bModification &&
                           base.Form.dgvPart.SelectedRow.Count > 0 && currentPartView.IsComplex == false &&
                           currentPartView.IsCustomProfile == false;

                // This and the two conversions below share one section test. A single row must be
                // round interior, hollow round interior or TJ.
                if (pObject == base.Form.btnConvertDoubleCuts)
                    return ProjectEnabled && base.Form.dgvPart.Function.bModification &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 &&
                           currentPartView != null &&
                           (currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieur ||
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieurCreux ||
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ)));

                // Same rule as the double-cut conversion above.
                if (pObject == base.Form.btnConvertDoubleCutsToCopingMacro)
                    return ProjectEnabled && base.Form.dgvPart.Function.bModification &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 &&
                           currentPartView != null &&
                           (currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieur ||
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieurCreux ||
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ)));

                // Same rule as the two double-cut conversions above.
                if (pObject == base.Form.btnConvertDoubleCutsToSawMacro)
                    return  ProjectEnabled && base.Form.dgvPart.Function.bModification &&
                           (base.Form.dgvPart.SelectedRow.Count > 1 || (base.Form.dgvPart.SelectedRow.Count == 1 &&
                           currentPartView != null &&
                           (currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieur ||
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.ProfileRondInterieurCreux ||
                            currentPartView.PRF_CAT.ToProfileSection() == SectionType.TJ)));

                // Enabled for an existing PRS row, or when an assembly is selected with a
                // non-empty name. The second clause admits a non-complex, non-custom view or no
                // view at all.
                if (pObject == base.Form.btnPartPRS)
                    return Param.bPreAssemblage && base.Form.dgvPart.Function.bCreation &&
                           (currentPartView.IsNullOrDbNull() == false && currentPartView.RowIsPRS || assemblyElement.ID!=-1&&assemblyElement.Name!="") &&
                           (currentPartView != null && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false || currentPartView == null);

                // Creation depends only on pre-assembly, the part grid's creation right and a
                // named, selected assembly.
                if (pObject == base.Form.btnPartCreatePRS)
                    return Param.bPreAssemblage && base.Form.dgvPart.Function.bCreation &&
                           assemblyElement.ID != -1 && assemblyElement.Name != "";

                // Editing requires the current view to be a PRS row.
                if (pObject == base.Form.btnPartEditPRS)
                    return Param.bPreAssemblage && base.Form.dgvPart.Function.bCreation &&
                           currentPartView.IsNullOrDbNull() == false && currentPartView.RowIsPRS;

                // Depends only on the current view not being complex or a custom profile.
                if (pObject == base.Form.btnPartAffectToolingsByShortcode)
                    return currentPartView != null && 
                           currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false;

                // Needs at least one selected row and an IPE-section current view.
                if (pObject == base.Form.btnPartConvertToVariableChamfers)
                    return ProjectEnabled && base.Form.dgvPart.Function.bModification
                           && (base.Form.dgvPart.SelectedRow.Count > 0) && currentPartView != null
                           && currentPartView.IsComplex == false && currentPartView.IsCustomProfile == false
                           && currentPartView.PRF_CAT.ToProfileSection()== SectionType.IPE;

                // The external-link buttons share one shape. Rows must be selected, a project must
                // be selected and current, the project's COM_ORI converted to ProjectOrigin must
                // match the value compared here, and the link option in GlobalOptions must be on.
                if (pObject == base.Form.btnPartTekla)
                {
                    return base.Form.dgvPart.SelectedRow.Count > 0 && ProjectSelected && currentProject != null && currentProject.COM_ORI.ToEnumType(ProjectOrigin.SelbeRelPLM) == ProjectOrigin.TeklaStructures
                                                                          && Variables.LocalSettings.GlobalOptions.UseTeklaLink;
                }
                if (pObject == base.Form.btnAssemblyTekla)
                {
                    return base.Form.dgvAssembly.SelectedRow.Count > 0 && ProjectSelected && currentProject != null && currentProject.COM_ORI.ToEnumType(ProjectOrigin.SelbeRelPLM) == ProjectOrigin.TeklaStructures
                                                                          && Variables.LocalSettings.GlobalOptions.UseTeklaLink;
                }
                if (pObject == base.Form.btnDrawingTekla)
                {
                    return base.Form.dgvDrawing.SelectedRow.Count > 0 && ProjectSelected && currentProject != null && currentProject.COM_ORI.ToEnumType(ProjectOrigin.SelbeRelPLM) == ProjectOrigin.TeklaStructures
                                                                          && Variables.LocalSettings.GlobalOptions.UseTeklaLink;
                }
                // The project variant accepts up to one selected row, including none, but still
                // needs a selected, current project.
                if (pObject == base.Form.btnProjectTekla)
                {
                    return base.Form.dgvProject.SelectedRow.Count <= 1 && ProjectSelected && currentProject != null && currentProject.COM_ORI.ToEnumType(ProjectOrigin.SelbeRelPLM) == ProjectOrigin.TeklaStructures
                                                                          && Variables.LocalSettings.GlobalOptions.UseTeklaLink;
                }

                // Each filter button recursively takes the result of its matching link button, so
                // the two always agree.
                if (pObject == base.Form.btnPartTeklaFilter)
                    return Checker(base.Form.btnPartTekla);
                if (pObject == base.Form.btnAssemblyTeklaFilter)
                    return Checker(base.Form.btnAssemblyTekla);
                if (pObject == base.Form.btnDrawingTeklaFilter)
                    return Checker(base.Form.btnDrawingTekla);

                // The four 3D refresh buttons are disabled only by an archive-locked project.
                // Without a current project they are enabled.
                if (pObject == base.Form.btnProjectRefresh3D || pObject == base.Form.btnDrawingRefresh3D ||pObject==base.Form.btnAssemblyRefresh3D||
                    pObject==base.Form.btnPartRefresh3D)
                {
                    if (currentProject != null && currentProject.ArcLocked) return false;
                    return true;
                }
                // Reached when no rule matches the element. A new button therefore needs its own
                // rule here, or each evaluation shows an error and reports false.
                throw new ArgumentOutOfRangeException();
            }

            catch (Exception ex)
            {
                // Every exception caught here, whatever its source, is shown to the user before
                // the element is reported as disabled.
                MessageBox.Show(ex);
                return false;
            }
        }
        #endregion



    }
}
