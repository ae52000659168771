// Members of DrafterIniFileCreator that the pieces call and that no piece declares (the pieces are of several builds).
// Written from their callers, names and comments; where nothing shows the work, the routine throws NotImplementedException.
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ToolType = ValvoNia.Base.Enums.ToolType;
using StartingPoint = ValvoNia.Base.StartingPoint;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WSPARAM;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator
    {
        #region Fields of the run

        /// <summary>The name of the workstation of the nested item being written (the run sets it from the row's WS_NAM);
        /// the pieces also name it fib, _toolConfigName and SlotFunction.</summary>
        private string wsName;

        /// <summary>When set, the run writes only the nested items of these workstations; the run resets it to null.</summary>
        public List<int> WsIds { get; set; }

        /// <summary>Ids of the modified nested items that could not be regenerated in this run.</summary>
        private List<string> needRecursiveStopped = new List<string>();

        /// <summary>Ids of the nestings NestingMatchingFilter lets through (nothing fills it in this version: chosen, empty).</summary>
        private List<string> matchingNestingIds = new List<string>();

        /// <summary>Arc and circle centres collected while writing the current path; the callers clear it per path.</summary>
        private List<Point3D> curveCenters = new List<Point3D>();

        /// <summary>A stable number for each chamfer id across calls.</summary>
        private Dictionary<int, int> chamferNumbers = new Dictionary<int, int>();

        /// <summary>The marking processes of the tool library, cached per workstation id.</summary>
        private Dictionary<int, List<SolrozoConstants.ToolCodes.MarkProcess>> markProcessesByWorkstation = new Dictionary<int, List<SolrozoConstants.ToolCodes.MarkProcess>>();

        /// <summary>Whether the fabjob is of PNI origin, once read.</summary>
        private bool? isPniOrigin;

        /// <summary>Accurate drilling allowed; nothing sets it in this version: false (chosen).</summary>
        private bool accurateDrillingAllowed;

        /// <summary>The nested item is cut by a 5-axis head (the run sets it from the material code).</summary>
        private bool is5Axis;

        /// <summary>The tool-oriented cut commands are added to the cut file (the run sets it per item).</summary>
        private bool addToolOrientedCutCommands;

        /// <summary>The part is raw (no true hole); nothing sets it in this version: false (chosen).</summary>
        private bool _isRaw;

        /// <summary>An ini comment updater was written for the current file.</summary>
        private bool _drafterIniFileUpdated;

        /// <summary>Ids of the nested items whose cups were elided (AddElision).</summary>
        private List<string> _currentCupsElision;

        /// <summary>The Excellon usinage numbers of the current item (the run renews it per item).</summary>
        private Dictionary<int, int> excellonUsinageDictionary;

        /// <summary>The parameter name of the auto-multiplicity request, the one DrafterSolrozoCamPartCreator's handler answers.</summary>
        private const string ConstAppGConfigUserAutoMultiplicity = "REQUIRE_AUTO_MULTIPLICITIES";

        #endregion

        #region Texts

        // Language keys and section names the pieces read; each its own name (their texts are not in the tree).
        private static class Localization
        {
            internal const string nest_GeometriesTableName = "nest_GeometriesTableName";

            internal static class nest_Text
            {
                internal const string Dicer_Job = "Dicer_Job";
            }
        }

        // The drafter files the run writes: the ini file it saves as Name + ".ini" (.OnRun).
        private static class DrafterFile
        {
            internal const string DefaultExtension = ".ini";
        }

        private static class Messages
        {
            internal const string PartHoleProcess01 = "PartHoleProcess01";
            internal const string PartHoleProcess02 = "PartHoleProcess02";
            internal const string PartHoleProcess03 = "PartHoleProcess03";
        }

        private static class IniDefines
        {
            internal static class Drafter
            {
                internal const string SectionParchas = "SectionParchas";
            }
        }

        #endregion

        #region Written from the callers

        /// <summary>The lazy full load of the auto-mark statistics of the nesting's MEF (the constructor's Lazy).</summary>
        private AutoMarkPartStatList getAutoMarkPartStatList()
        {
            return Part_Factory.GetPartStatForAutoMarking(MefId);
        }

        /// <summary>The section of a geometry entry: the name as given (addGeometryRect and addTexts write the same name directly).</summary>
        private string getSectionName(string name)
        {
            return name;
        }

        /// <summary>The drafter offset that replaces the arc's p; none in this version (chosen), so p is written.</summary>
        private int? getDrafterOffset()
        {
            return null;
        }

        /// <summary>The laser (client) name of a workstation: its name.</summary>
        private string GetLaserName(string workstationName)
        {
            return workstationName;
        }

        /// <summary>Whether two nested items of the list are of the same part GUID.</summary>
        private bool HasSomeSameGuids(List<Nestdet_Row> nestdetList)
        {
            return nestdetList != null && nestdetList.GroupBy(row => row.GetId()).Any(group => group.Count() > 1);
        }

        // The curves of an outline in the order the drafter writes them for a side; nothing shows that order.
        private List<ICurve3D> GetCurvesInRightOrder(List<ICurve3D> curves, int side, object unused = null, double depth = 0d)
        {
            throw new NotImplementedException();
        }

        /// <summary>The comment updater of an ini file: the PerEcInt updater CreateIniComment builds with the chamfer texts
        /// (the part-tags check updater, also PerEcInt, is told apart by its CheckPartTags).</summary>
        private bool IsIniCommentUpdater(IDrafterDprFileUpdater updater)
        {
            return updater.Usinage == Usinage.PerEcInt && !updater.CheckPartTags;
        }

        /// <summary>Whether the usinage map of the part holds markings (CreateAutoMark places an automark only then).</summary>
        private bool TypeOfList_Does_Have_Marking(Dictionary<ToolingType, List<Usinage>> toolings)
        {
            return toolings != null && toolings.ContainsKey(ToolingType.Marking);
        }

        #endregion

        #region Nothing shows the work

        private bool IsConfigDevis() { throw new NotImplementedException(); }
        private bool IsConfigModeOperatoire() { throw new NotImplementedException(); }
        private bool IsDprGenerationActivated() { throw new NotImplementedException(); }
        private bool IsSurCindrageIsoNiveauxEnabled() { throw new NotImplementedException(); }
        private bool IsContourPointRequired() { throw new NotImplementedException(); }
        private bool IsRotationEnabled() { throw new NotImplementedException(); }
        private bool IsPunchingActive() { throw new NotImplementedException(); }
        private bool IsBottomExcellonEnabled() { throw new NotImplementedException(); }
        private bool IsTopExcellonEnabled(Dictionary<ToolingType, List<Usinage>> usinages) { throw new NotImplementedException(); }
        private bool IsHsPartAs8PctForCrankshaft(int wsId) { throw new NotImplementedException(); }
        private bool HasToolMarquageType() { throw new NotImplementedException(); }
        private bool GetFeatureActiveState() { throw new NotImplementedException(); }
        private bool SetMockWorkIds() { throw new NotImplementedException(); }
        private bool IsPnipartLicensed(object unused) { throw new NotImplementedException(); }
        private bool IsPnipart() { throw new NotImplementedException(); }
        private bool CreateIniPnipartFailed(bool unused) { throw new NotImplementedException(); }
        private bool IsPlanarAssembly() { throw new NotImplementedException(); }
        private int GetDrillingDepthCase() { throw new NotImplementedException(); }
        private void CalculateRotationCode() { throw new NotImplementedException(); }
        private void PostTraitementDpr() { throw new NotImplementedException(); }
        private bool PntolDataHasValidPceInteriorDeltaAngle(double weight) { throw new NotImplementedException(); }
        private bool PartToolingsHasTooLargeFile(Nestdet_Row row, List<PartContour> contours) { throw new NotImplementedException(); }
        private void ApplyBevels(Nestdet_Row row, bool unused, bool orderByPlanNumber) { throw new NotImplementedException(); }
        private Cam3D GetTwinCamFromCam(Cam3D cam) { throw new NotImplementedException(); }
        private bool CanTurn(Cam3D cam, double thickness, Dictionary<ToolingType, List<Usinage>> usinages) { throw new NotImplementedException(); }
        private void CleanUpMachiningTool(Dictionary<ToolingType, List<Usinage>> usinages, bool hasSomeTurningPart) { throw new NotImplementedException(); }
        private object GetMarkingDefinitions() { throw new NotImplementedException(); }
        private void ApplyMarking(ValvoNia.Cad.Cam3D.ProjectStructure.Part part, object markingDefinitions) { throw new NotImplementedException(); }
        private void PrepareExcellon(ValvoNia.Cad.Cam3D.ProjectStructure.Part part) { throw new NotImplementedException(); }
        private void ApplyExcellon(List<PartHole> holes, bool top, bool bottom, DprGenerationMethod dprMethod, double thickness, int chamferCount, bool hasCutToolAffectParam) { throw new NotImplementedException(); }
        private void AddCoord(object tooling, double x1, double y1, double x2, double y2, int toolId, int compensation, int toolTrajectory, double other2Value, int curveChamferId) { throw new NotImplementedException(); }
        private void AddCoordArc(object tooling, double x1, double y1, double x2, double y2, double cx, double cy, int clockwise, int toolId, int compensation, int toolTrajectory, double other2Value, int curveChamferId) { throw new NotImplementedException(); }
        private void AddCoordCircle(object tooling, double cx, double cy, double radius, int toolId, int compensation, int toolTrajectory, double other2Value, int curveChamferId) { throw new NotImplementedException(); }
        private void DrawSegment(int toolId, double x1, double y1, double x2, double y2, int number, int num, int z, int plot, int anc) { throw new NotImplementedException(); }
        private void CBuildOperation(int f, double x, double y, double diameter, object toolCode, int v, double depth) { throw new NotImplementedException(); }
        private void WriteDriPunching(int f, double x, double y, double diameter, int index, int v, double thickness) { throw new NotImplementedException(); }
        private void WriteSlopedContour(int toolIndex, int side, List<ICurve3D> curves, int passCount, int sortIndex) { throw new NotImplementedException(); }
        private void LogEvacesToDprfile(bool a, bool b, List<IDrafterDprFileUpdater> updaters, string encoding, string text) { throw new NotImplementedException(); }
        private void AddDprUpdaterTapFromCheckingHole(PartHole hole) { throw new NotImplementedException(); }
        private void DrawPartHole(PartHole hole, double diameterMachine) { throw new NotImplementedException(); }
        private void CreateSlopedHole(PartHole hole, double a, double b, double c, double rsDecPerceuse, double rsDec) { throw new NotImplementedException(); }
        private void CreateSlopedHole(PartHole hole, double drillDiameter, bool withDrill) { throw new NotImplementedException(); }
        private void CreateSlopedHole(PartHole hole, GenericTool tool) { throw new NotImplementedException(); }
        private void ReplaceByTappingHole(ActcutToolCodes tool, double diameter, PartHole hole, double diameterMachine) { throw new NotImplementedException(); }
        private void SetPartHoleParameters(PartHole hole, int type, double depth = 0d) { throw new NotImplementedException(); }
        private GenericTool GetGenericTool(PartHole hole, ToolType toolType, PartHoleProperties properties, int code, bool a, bool b, double threshold, bool c, bool d = false) { throw new NotImplementedException(); }
        private GenericTool GetToolPartGeometry(PartHole hole, ToolType toolType, PartHoleProperties properties, int code, bool a, bool b, double threshold, bool c, bool d) { throw new NotImplementedException(); }
        private bool ExistsTool(PartHole hole, ToolType toolType, double depth, int code, bool a, double threshold, bool b, bool c) { throw new NotImplementedException(); }
        private List<Point3D> GetDistributionPoints(PartHole hole, double length, GenericTool tool) { throw new NotImplementedException(); }
        private void AddToolDistribution(PartHoleProperties properties, List<Point3D> points, int code, double width) { throw new NotImplementedException(); }
        private List<ICurve3D> GetContour(PartHole hole, bool a) { throw new NotImplementedException(); }
        private void GenerateHsInDrpFile(PartHole hole, PartHoleProcess process, bool isReal3D, bool isCustomHole, double threshold, List<ICurve3D> contours, int spindleCode, double depth) { throw new NotImplementedException(); }
        private void GenerateMilling(PartHole hole, bool isReal3D, bool a, double threshold, int spindleCode, double depth, object b) { throw new NotImplementedException(); }
        private bool FindTheRightToolForHoleWithOption(PartHole hole, bool a, bool b, double diameterMachine) { throw new NotImplementedException(); }
        private bool FindTheRightToolForHoleWithOption(PartHole hole, ToolType toolType, double depth, int code, bool a, double diameterMachine, bool withPrgFiles, bool b) { throw new NotImplementedException(); }
        private List<ICurve3D> OffsetCurves(List<ICurve3D> curves, double offset) { throw new NotImplementedException(); }
        private List<ICurve3D> GetDrafterCurves(List<ICurve3D> curves, int insert, object a, double depth) { throw new NotImplementedException(); }
        private void WillITst(double gProcess, List<IDrafterDprFileUpdater> updaters, Path3D contour) { throw new NotImplementedException(); }
        private bool WillITstBoxLength(double gProcess, List<IDrafterDprFileUpdater> updaters, Path3D contour) { throw new NotImplementedException(); }
        private void addSlotNotch(PartHole hole, PartHoleProperties props, bool a, double b, object c) { throw new NotImplementedException(); }
        private void addCircleNotch(PartHole hole, double a, double offset, double b, double c, double d) { throw new NotImplementedException(); }
        private void addTriangleAndSquareNotch(PartHole hole, bool isFabjob, bool notchMarking, double offset, int chamfers, int backDecal, DprGenerationMethod dprMethod, bool openEnded) { throw new NotImplementedException(); }
        private void addPolygonHoleNotch(PartHole hole, bool isFabjob, bool notchMarking, double offset, int chamfers, int backDecal, DprGenerationMethod dprMethod) { throw new NotImplementedException(); }

        // The closure class of IsToolingTypeExcluded (obfuscated nz): the tooling type and the per-part test; nothing shows the test.
        private sealed class nz
        {
            internal ToolingType toolingType;

            internal bool fqf(PartToolings toolings)
            {
                throw new NotImplementedException();
            }
        }

        #endregion
    }
}
