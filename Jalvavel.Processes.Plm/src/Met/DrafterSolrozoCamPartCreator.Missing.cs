// Members of DrafterSolrozoCamPartCreator that the pieces call and that no piece declares (the pieces are of several builds).
// Written from their callers, names and comments; where nothing shows the work, the routine throws NotImplementedException.
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ToolType = ValvoNia.Base.Enums.ToolType;
using StartingPoint = ValvoNia.Base.StartingPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator
    {
        // The name of the main piece's flag for an EPK nesting (SetThroughHoleFlangingToolCode reads it); nothing sets it: false (chosen).
        bool epk;

        /// <summary>Steel material of the part being exported (set by the run).</summary>
        private bool IsSteelMaterial { get; set; }

        /// <summary>Starting points given for the parts of the run (by part GUID); none unless set.</summary>
        private Dictionary<string, List<StartingPoint>> PartStartingPoints { get; set; }

        /// <summary>The item authorisation of a nesting exported to the drafter from the PNI (none unless set).</summary>
        private NormeLin.Plm.ItemAutorisation tempNestdetExportDrafterFromPni;

        /// <summary>Ids of the nestings whose auto mark was placed.</summary>
        private List<string> _alreadySuccessFullyMarkedNestIds;

        /// <summary>The lazy full load of the auto-mark statistics of the nesting's MEF (the constructor's Lazy).</summary>
        private NormeLin.Plm.Part.AutoMarkPartStatList LoadAutoMarkPartStats()
        {
            return NormeLin.Plm.Part.Part_Factory.GetPartStatForAutoMarking(this.MefId);
        }

        // Language keys the pieces read; each its own name (their texts are not in the tree).
        private static class Messages
        {
            internal static class ResPlm
            {
                internal const string TechnologyProcessSchemeChangingInfo = "TechnologyProcessSchemeChangingInfo";
                internal const string StandardSingleApproachToDry = "StandardSingleApproachToDry";
            }
        }

        // Resource texts the pieces log (the product's resource file is not in the tree); each its own name.
        private static class Resources
        {
            internal const string CAM_GENERIC_RAWING_TOOL_NO_COMPATIBILITY = "CAM_GENERIC_RAWING_TOOL_NO_COMPATIBILITY";
        }

        // The log sources the pieces name with their warnings.
        private enum References
        {
            CamProcess,
        }

        // Workstation parameter names the pieces read; each its own name.
        private static class Nc01
        {
            internal const string ProfileCutting_Available = "ProfileCutting_Available";
            internal const string ProfileMaxLength = "ProfileMaxLength";
            internal const string ProfileMaxHeight = "ProfileMaxHeight";
            internal const string ProfileMaxWidth = "ProfileMaxWidth";
        }

        #region Workstation grants read from the workstation parameters

        private bool IsPointingEnabled(int wsId)
        {
            return WsParamGetter.IsNestPointingEnabled(wsId);
        }

        private bool IsTrueHoleEnabled(int wsId, string wsName)
        {
            return this.trueHoleAllowed && WsParamGetter.IsTrueHoleEnabled(wsId, wsName, TRUE_HOLE_PLM);
        }

        private bool IsTrapDoorEvacuationManaged(int wsId)
        {
            return WsParamGetter.IsEvacuationEnabled(wsId);
        }

        private bool IsWeightEvacuatedByTrapDoor(int wsId, double weight)
        {
            // Same rule as CaniMarkEvacWithWeight: a maximum of 0 means no limit.
            double maxWeight = WsParamGetter.GetEvacuationMaxWeight(wsId);
            return maxWeight == 0d || weight <= maxWeight;
        }

        private bool CaniMarkPrimary(int pceId)
        {
            return WsParamGetter.IsMarkingEnabled(pceId);
        }

        private bool CaniAutoMark(int pceId, Nestdet_Row nestdet, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> machiningParams)
        {
            // Auto marking needs the workstation's auto marking and an active marking tooling for the part.
            return IsAutoMarkingEnabled(pceId) && IsMarkingToolingActive(pceId, nestdet, cam3D, machiningParams);
        }

        private bool CamHasCoupe(ToolingType toolingType, Cam3D cam3D)
        {
            return IsToolingRequired(toolingType, cam3D);
        }

        private bool HaveGroup(int wsId, Usinage_Maitre tooling, Nestdet_Row nestdet)
        {
            // A group of the part's nesting group removed for this master tooling.
            if (nestdet == null)
            {
                return false;
            }

            NormeLin.Plm.GrpWstoolRemoved.GrpWstoolRemoved_Table removed = GetGrpWstoolRemoved(wsId);
            return removed != null && removed.SelectDataRows(string.Format("GRP_ID == {0} AND USINAGE_ID == {1}", nestdet.GRP_ID.ToInt32(0), (int)tooling)).Any();
        }

        private bool IsValidNmwId(int wsId)
        {
            return wsId > 0;
        }

        #endregion

        #region Routines whose work nothing in the tree shows

        private bool CheckIfSameGuidsAllowed(List<Nestdet_Row> nestedParts) { throw new NotImplementedException(nameof(CheckIfSameGuidsAllowed)); }
        private void CheckUnreferencedTechnologies() { throw new NotImplementedException(nameof(CheckUnreferencedTechnologies)); }
        private string GetProgress() { return BuildProgressText(); }
        private bool CheckDprAlreadyExists(IDrafterApplication drafter, Nestdet_Row part) { throw new NotImplementedException(nameof(CheckDprAlreadyExists)); }
        private Cam3D GoutelettePartHelper(Nestdet_Row part, ProjectStructure projectStructure) { throw new NotImplementedException(nameof(GoutelettePartHelper)); }
        private List<StartingPoint> GetStartingPoints(Nestdet_Row part, Dictionary<string, List<StartingPoint>> startingPoints, NormeLin.Plm.ItemAutorisation fromPni) { throw new NotImplementedException(nameof(GetStartingPoints)); }
        private bool IsVariableChamferPart(int wsId, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(IsVariableChamferPart)); }
        private void SetDefaultToolingTypes(Cam3D cam3D, List<PartTooling> toolings) { throw new NotImplementedException(nameof(SetDefaultToolingTypes)); }
        private void CheckParameters(Nestdet_Row part, bool strict, bool manageGuidDuplicated) { throw new NotImplementedException(nameof(CheckParameters)); }
        private Cam3D CheckMarkingOnBackgroundRetreiveFromDpr(Cam3D cam3D) { throw new NotImplementedException(nameof(CheckMarkingOnBackgroundRetreiveFromDpr)); }
        private bool PrepareContours(int wsId, Nestdet_Row part, Cam3D cam3D, List<StartingPoint> startingPoints, Dictionary<ToolingType, List<Usinage>> toolingTypes) { throw new NotImplementedException(nameof(PrepareContours)); }
        private bool TryToRemoveContoursOutsideZone(int wsId, Nestdet_Row part, Cam3D cam3D, double thickness, Dictionary<ToolingType, List<Usinage>> toolingTypes) { throw new NotImplementedException(nameof(TryToRemoveContoursOutsideZone)); }
        private void ConvertWeldInSolrozoCamPart(int wsId, Nestdet_Row part, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> toolingTypes, bool newMarkingAdded) { throw new NotImplementedException(nameof(ConvertWeldInSolrozoCamPart)); }
        private bool CheckRotationAllowedLastTechnologiesUsed(int wsId, string wsName, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(CheckRotationAllowedLastTechnologiesUsed)); }
        private bool AllowCustomRotations(int wsId, string wsName, Nestdet_Row part) { throw new NotImplementedException(nameof(AllowCustomRotations)); }
        private void SetInitialCodeToDefaultOne(Nestdet_Row part) { throw new NotImplementedException(nameof(SetInitialCodeToDefaultOne)); }
        private void ExportPartVariableChamfer(int wsId, Cam3D cam3D) { throw new NotImplementedException(nameof(ExportPartVariableChamfer)); }
        private bool CanExportWithTagOnNotProcessedSide(int wsId, Nestdet_Row part, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> toolingTypes) { throw new NotImplementedException(nameof(CanExportWithTagOnNotProcessedSide)); }
        private void ExportMarkingOnNotProcessedSide(int wsId, string wsName, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(ExportMarkingOnNotProcessedSide)); }
        private bool CanExportScribingOnNotProcessedSide(int wsId, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(CanExportScribingOnNotProcessedSide)); }
        private void ExportScribingOnNotProcessedSide(int wsId, string wsName, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(ExportScribingOnNotProcessedSide)); }
        private bool CanExportWithPartHoleBuildingSide(int wsId, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(CanExportWithPartHoleBuildingSide)); }
        private object GetPartHoleBuildingSideStrategy(int wsId) { throw new NotImplementedException(nameof(GetPartHoleBuildingSideStrategy)); }
        private void CalculePartHoleBuildingSide(Part part, object strategy) { throw new NotImplementedException(nameof(CalculePartHoleBuildingSide)); }
        private void InitializeTextToolingGrants(int wsId, string wsName, Part part, ref SolrozoCamDrafterToolingGrants grants, double thickness) { throw new NotImplementedException(nameof(InitializeTextToolingGrants)); }
        private bool IsDrillingToolingGrant(int wsId, Nestdet_Row part, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> toolingTypes) { throw new NotImplementedException(nameof(IsDrillingToolingGrant)); }
        private bool ShouldExportWithMillingAfterRotations(int wsId, Nestdet_Row part, Cam3D cam3D) { throw new NotImplementedException(nameof(ShouldExportWithMillingAfterRotations)); }
        private void CheckOnlyInternalMillingToolAllowed(int wsId, string wsName, Part part, bool isHoleMachined, SolrozoCamDrafterToolingGrants grants) { throw new NotImplementedException(nameof(CheckOnlyInternalMillingToolAllowed)); }
        private void CreateParasitesInDpr(int wsId, string wsName, Cam3D cam3D, ref SolrozoCamDrafterToolingGrants grants, double thickness, DprGenerationMethod method) { throw new NotImplementedException(nameof(CreateParasitesInDpr)); }
        private void CheckAutoMarking(int wsId, string wsName, Cam3D cam3D, ref SolrozoCamDrafterToolingGrants grants) { throw new NotImplementedException(nameof(CheckAutoMarking)); }
        private List<NestPart> GetAvailableDprPaths(int wsId, int pceId) { throw new NotImplementedException(nameof(GetAvailableDprPaths)); }
        private void ReportException(Exception ex) { AddRunException(ex); }
        // DrafterPartCreator asks it the INI file of a nesting row when the CAM program is the .NET one: as DrafterDprFileCreator
        // gives it, the drawing's name with the .ini extension in the MET ini folder of the job.
        public string GetIniFilePath(Nestdet_Row nestdetRow)
        {
            string path = System.IO.Path.ChangeExtension(this.GetDprFilePath(nestdetRow), ".ini");
            string fileName = System.IO.Path.GetFileName(path);
            return System.IO.Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetIniPath(MefId), fileName);
        }
        #endregion
        #region Hole, milling and marking routines whose work nothing in the tree shows
        private bool IsBendablePart(int pceId, string cadFileName) { throw new NotImplementedException(nameof(IsBendablePart)); }
        private bool IsValidExtraMachineForScribing(int wsId, Nestdet_Row row, Cam3D cam3D) { throw new NotImplementedException(nameof(IsValidExtraMachineForScribing)); }
        private bool IsValidExtraMachineForExternalScribing(int wsId, Nestdet_Row row, Cam3D cam3D) { throw new NotImplementedException(nameof(IsValidExtraMachineForExternalScribing)); }
        private bool IsValidMarkingProcessHoles(int wsId, Nestdet_Row row, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> toolingTypes) { throw new NotImplementedException(nameof(IsValidMarkingProcessHoles)); }
        private bool IsDeburringMachineEquipment(int wsId, Nestdet_Row row, Cam3D cam3D, Dictionary<ToolingType, List<Usinage>> toolingTypes) { throw new NotImplementedException(nameof(IsDeburringMachineEquipment)); }
        private bool IsValidNotchLaserTypeForHole(int wsId) { throw new NotImplementedException(nameof(IsValidNotchLaserTypeForHole)); }
        private bool CreateSlotScribingForReworkInEditFlow(int wsId, string wsName, double offset, Path3D outline) { throw new NotImplementedException(nameof(CreateSlotScribingForReworkInEditFlow)); }
        private bool CreateScribingForReworkInEditFlow(int wsId, string wsName, double offset, Path3D outline) { throw new NotImplementedException(nameof(CreateScribingForReworkInEditFlow)); }
        private void HandleUnconvertedMilling(int wsId, string toolDescription, PartMilling milling) { throw new NotImplementedException(nameof(HandleUnconvertedMilling)); }
        private IEnumerable<ICurve3D> DisassembleComposite(IEnumerable<ICurve3D> curves, object options) { throw new NotImplementedException(nameof(DisassembleComposite)); }
        private PartHole CreateDrillingFromStep(PartHole millingHole, string toolDescription) { throw new NotImplementedException(nameof(CreateDrillingFromStep)); }
        private void ConvertToolings(Cam3D cam3D, List<PartHole> holes) { throw new NotImplementedException(nameof(ConvertToolings)); }
        private PartHole CreateHoleFromCircle(Path3D path, PartHoleProcess process, double depth) { throw new NotImplementedException(nameof(CreateHoleFromCircle)); }
        private PartHole CreateHoleFromSlot(Path3D path, PartHoleProcess process, double depth) { throw new NotImplementedException(nameof(CreateHoleFromSlot)); }
        private GenericTool GetTool(int wsId, string wsName, PartHole hole, ToolType toolType, PartHoleProperties properties, int toolCode, bool strict) { throw new NotImplementedException(nameof(GetTool)); }
        private void CreateProcess(int wsId, string wsName, PartHole hole, PartHoleProperties properties) { throw new NotImplementedException(nameof(CreateProcess)); }
        private List<PartHole> CreateArcSlot(int wsId, string wsName, PartHole hole, ref SolrozoCamDrafterToolingGrants grants, double depth, bool isMaster, DprGenerationMethod method) { throw new NotImplementedException(nameof(CreateArcSlot)); }
        private List<PartHole> CreateHole(int wsId, string wsName, PartHole hole, ref SolrozoCamDrafterToolingGrants grants, double depth) { throw new NotImplementedException(nameof(CreateHole)); }
        private void AddMaleToolings(ref SolrozoCamDrafterToolingGrants grants, PartToolings toolings, Circle3D circle) { throw new NotImplementedException(nameof(AddMaleToolings)); }
        private bool IsMaster(int wsId, string wsName) { throw new NotImplementedException(nameof(IsMaster)); }
        private bool IsEis2(int wsId) { throw new NotImplementedException(nameof(IsEis2)); }
        private bool CountersinkExists(int wsId, string technology, PartHole hole, bool strict, double diameterOffsetPrecision) { throw new NotImplementedException(nameof(CountersinkExists)); }
        private bool ChamferExists(int wsId, string technology, PartHole hole, ToolType toolType, double depth, bool trueHoleEnabled, int toolClassCode, bool strict, double diameterOffsetPrecision) { throw new NotImplementedException(nameof(ChamferExists)); }
        private GenericTool GetHoleTool(int wsId, string technology, PartHole hole, ToolType toolType, PartHoleProperties properties, int toolClassCode, bool canMachine, bool strict, double diameterOffsetPrecision, bool trueHoleEnabled, bool epkNesting, bool withoutDrill) { throw new NotImplementedException(nameof(GetHoleTool)); }
        private List<ICurve3D> GeometryConversion(int wsId, PartHole hole, bool closed) { throw new NotImplementedException(nameof(GeometryConversion)); }
        private List<Point3D> GeometryConversion(int wsId, string technology, PartHole hole, double length, GenericTool tool) { throw new NotImplementedException(nameof(GeometryConversion)); }
        private List<PartHole> GenerateDPRForHole(int wsId, string technology, PartHole hole, PartHoleProcess process, ref SolrozoCamDrafterToolingGrants grants, double thickness, List<ICurve3D> cycle) { throw new NotImplementedException(nameof(GenerateDPRForHole)); }
        private GenericTool GetToolWithDescription(int wsId, string technology, PartHole hole, ToolType toolType, PartHoleProperties properties, int toolCode, bool a, bool b, double thickness, bool c, bool d, bool e) { throw new NotImplementedException(nameof(GetToolWithDescription)); }
        private List<PartHole> HelicalProfile(double toolWidth, PartHole hole, List<Point3D> points) { throw new NotImplementedException(nameof(HelicalProfile)); }
        private bool IsTrueHoleExclusiveAllowed(int wsId, string technology) { throw new NotImplementedException(nameof(IsTrueHoleExclusiveAllowed)); }
        private void ProcessKnockout(int wsId, string technology, PartHole hole, PartHoleProperties properties, bool forceRaster, double thickness, DprGenerationMethod? method) { throw new NotImplementedException(nameof(ProcessKnockout)); }
        private List<ICurve3D> GetCurvesInOrder(IEnumerable<ICurve3D> curves) { throw new NotImplementedException(nameof(GetCurvesInOrder)); }
        private bool nonUsinable(int wsId, string technology) { throw new NotImplementedException(nameof(nonUsinable)); }
        private void SetTechnologies(int mode, string width, PartHole hole, ref SolrozoCamDrafterToolingGrants grants, double partWidth) { throw new NotImplementedException(nameof(SetTechnologies)); }
        private bool CreateExportFileForNest(Nestdet_Row row, bool overwrite) { throw new NotImplementedException(nameof(CreateExportFileForNest)); }
        #endregion
    }

}
