
/*
 * Chooses how a hole on a part is machined and records the result for the drafter output.
 * GenerateDrilling picks a slot process, first from overrides based on the hole and otherwise from
 * the workstation setting. It then dispatches to GenerateFrezurage, GenerateDrillDrp,
 * GenerateToolInDrpFile or the HS and punch helpers. Each branch looks up a tool and marks the
 * hole through SetPartHoleParameters. When DprFileUpdater holds a list under the current INI file
 * name, the branch also appends a DrafterDprFileUpdater carrying diameter, angle, points and tool.
 * GetAttractionZone supplies the circle and arc centers that several of those updaters use as
 * their points.
 */
namespace Jalvavel.Processes.Plm.Met
{
    using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
    using Usinage = ValvoNia.Base.Enums.Usinage;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Ini;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.Solrozo.Base.Model;
    using NormeLin.Plm.WSPARAM;
    using Jalvavel.Processes.Plm.NotchTool.Macros;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static Jalvavel.Solrozo.Base.SolrozoConstants;
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
    using PartHoleProcess = ValvoNia.Cad.Cam3D.PartHoleProcess;
    using PartHoleQuality = ValvoNia.Cad.Cam3D.PartHoleQuality;
    using ToolType = ValvoNia.Base.Enums.ToolType;
    using Tuple = System.Tuple;

    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        /// Handles the Percage_Fraisureur process: it finds a milling tool, then records either
        /// that tool or, for a custom hole whose tool diameter differs too much, a placeholder tool
        /// with depth 0. When no milling tool is found, the method returns without marking the hole
        /// or recording anything.
        /// </summary>
        private void GenerateFrezurage(PartHole partHole, PartHoleProperties partHoleProperties, bool isCustomHole = false, double thresholdForSegments = 0, DprGenerationMethod? dprGenerationMethod = null)
        {
            // Accurate drilling is allowed only when accurateDrillingAllowed holds and the method is unspecified or
            // Helical; any other explicit method disables it for both tool lookups below.
            bool enableAccurateDrilling = accurateDrillingAllowed && (dprGenerationMethod == null || dprGenerationMethod == DprGenerationMethod.Helical);
            // The lookup is tried with code 3 first and is retried with code 2 only when that
            // returns null; all other arguments are the same.
            GenericTool gt = GetGenericTool(partHole, ToolType.Milling, partHoleProperties, 3, true, false, thresholdForSegments, enableAccurateDrilling);
            if (gt == null)
            {
                gt = GetGenericTool(partHole, ToolType.Milling, partHoleProperties, 2, true, false, thresholdForSegments, enableAccurateDrilling);
            }
            if (gt != null)
            {
                double precision = WsParamGetter.GetDrafterPrecision(WsId, wsName);
                // The diameter mismatch is only checked for custom holes. Example: tool 10.2, hole
                // 10 and precision 0.1 give 0.2 > 0.1, so the placeholder branch runs; with
                // precision 0.25 the found tool is recorded instead.
                if (isCustomHole && Math.Abs(gt.Diameter - partHole.Diameter) > precision)
                {
                    // Type 0 is set here even when no updater list exists for the file.
                    SetPartHoleParameters(partHole, type: 0);
                    if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> dprFileUpdaters))
                    {
                        // Casting -1 gives a tool type outside the named values, and the updater
                        // built from it records depth 0 rather than the hole depth.
                        GenericTool drpGenericTool = new GenericTool() { Description = "99_Trou_Frez", Type = (ToolType)(-1) };
                        dprFileUpdaters.Add(new DrafterDprFileUpdater(partHoleProperties.Diameter, partHoleProperties.Angle, new List<Point3D>(GetAttractionZone(partHole)), drpGenericTool, 0, "", null, true));
                    }
                }
                else
                {
                    if (DprFileUpdater != null)
                    {
                        // Unlike the custom branch, type 3 and the hole depth are applied only
                        // when an updater list exists for the file, so without one the hole's
                        // parameters are not set by this method.
                        if (DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> dprFileUpdaters))
                        {
                            List<Point3D> hsAttractionZones = GetAttractionZone(partHole);
                            dprFileUpdaters.Add(new DrafterDprFileUpdater(partHoleProperties.Diameter, partHoleProperties.Angle, new List<Point3D>(hsAttractionZones), gt, partHoleProperties.Depth, "", null, true));
                            SetPartHoleParameters(partHole, type: 3, depth: partHole.Depth);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the slot process for a hole and dispatches to the matching generator. Only the
        /// Percage_Percage and Fraisage_Percage cases forward generateDprInDrpFileOnSpecialCase;
        /// every other route to GenerateDrillDrp passes false.
        /// </summary>
        private void GenerateDrilling(PartHole partHole, bool isReal3D, bool isCustomHole, double thresholdForSegments, int drillingSpindleCode, int drillDepth, DprGenerationMethod? dprGenerationMethod, bool generateDprInDrpFileOnSpecialCase)
        {
            PartHoleProperties partHoleProperties = new PartHoleProperties(partHole);
            bool forceTrueHole = false;
            SlotProcess slotProcess = SlotProcess.Undefined;

            // The overrides are checked in order and the first match wins. A Percage_2B hole with
            // depth 0 matches none of them and gets the workstation default.
            if (partHole.Process == PartHoleProcess.AlesageVerin || (partHole.Process == PartHoleProcess.Percage_2B && partHoleProperties.Depth > 0))
            {
                slotProcess = SlotProcess.Percage_Fraisureur;
            }
            else if (partHole.Process == PartHoleProcess.MAP_Manuelle && partHole.Quality == PartHoleQuality.ExtraMAP2B)
            {
                // When either configuration check fails, the hole still goes through
                // Percage_Percage but without a forced true hole, so GenerateDrillDrp decides from
                // its own checks.
                if (IsConfigDevis() && IsConfigModeOperatoire())
                {
                    forceTrueHole = true;
                    slotProcess = SlotProcess.Fraisage_Percage;
                }
                else
                    slotProcess = SlotProcess.Percage_Percage;
            }
            else if (partHole.Process == PartHoleProcess.MAP_Manuelle && IsConfigDevis() && WsParamGetter.IsTrueHoleAllowed(WsId, wsName, partHoleProperties, thresholdForSegments, true))
            {
                // This branch is reached for MAP_Manuelle holes of any other quality, and only
                // when the quote configuration holds and the workstation allows a true hole for
                // them.
                forceTrueHole = true;
                slotProcess = SlotProcess.Fraisage_Percage;
            }

            // The workstation slot process is used only when no override matched.
            if (slotProcess == SlotProcess.Undefined)
                slotProcess = _wsParamGetter.GetSlotProcess(WsId);

            switch (slotProcess)
            {
                case SlotProcess.Percage_Percage:
                case SlotProcess.Fraisage_Percage:
                    GenerateDrillDrp(partHole, thresholdForSegments, partHoleProperties, forceTrueHole, dprGenerationMethod, generateDprInDrpFileOnSpecialCase);
                    break;
                case SlotProcess.Percage_Fraisureur:
                    // The crankshaft check result is passed as the isCustomHole flag, so it alone
                    // enables the diameter mismatch path in GenerateFrezurage.
                    var is8pctForVilebrequin = IsHsPartAs8PctForCrankshaft(WsId);
                    GenerateFrezurage(partHole, partHoleProperties, is8pctForVilebrequin, thresholdForSegments, dprGenerationMethod);
                    break;
                case SlotProcess.Fraisage_Fraiseuse:
                    // The HS path needs both a real 3D hole and an existing tool; otherwise the
                    // hole falls back to plain drilling.
                    if (isReal3D && ExistsTool(partHole, ToolType.None, partHole.Depth, 0, false, 0, false, false))
                    {
                        var contours = GetContour(partHole, true);
                        GenerateHsInDrpFile(partHole, PartHoleProcess.Milling, isReal3D, isCustomHole, thresholdForSegments, contours, drillingSpindleCode, drillDepth);
                    }
                    else
                        GenerateDrillDrp(partHole, thresholdForSegments, partHoleProperties, forceTrueHole, dprGenerationMethod, false);
                    break;
                case SlotProcess.Fraisage_Taraudeuse:
                    if (ExistsTool(partHole, ToolType.Poinconneuse_HS, partHole.Depth, 57, false, thresholdForSegments, false, false))
                    {
                        var tapContours = GetContour(partHole, true);
                        GenerateHsInDrpFile(partHole, PartHoleProcess.Taraudage, isReal3D, isCustomHole, thresholdForSegments, tapContours, drillingSpindleCode, drillDepth);
                    }
                    else
                        GenerateDrillDrp(partHole, thresholdForSegments, partHoleProperties, forceTrueHole, dprGenerationMethod, false);
                    break;
                case SlotProcess.Fraisage_Poinconneuse_HS:
                    // When no punch tool is found, this case records nothing and leaves the hole
                    // parameters unchanged.
                    var punchTool = GetGenericTool(partHole, ToolType.Poinconneuse_HS, partHoleProperties, 53, false, true, thresholdForSegments, true, true);
                    if (punchTool != null)
                    {
                        var distributionPoint = GetDistributionPoints(partHole, partHoleProperties.Length, punchTool);
                        // The distribution goes to the DPR updater when a list exists for the file
                        // and to AddToolDistribution otherwise, never to both.
                        if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> dprFileUpdaters))
                            dprFileUpdaters.Add(new DrafterDprFileUpdater(partHoleProperties.Diameter, partHoleProperties.Angle, new List<Point3D>(distributionPoint), punchTool, 0, "", null, false));
                        else
                            AddToolDistribution(partHoleProperties, distributionPoint, 53, punchTool.Width);
                    }
                    break;
                case SlotProcess.Fraisage_Grignoteuse:
                    // Nibbling is refined by a second workstation setting; a value not handled
                    // below reaches the default and records nothing.
                    SlotProcessNibble vsProcessNibble = _wsParamGetter.GetSlotProcessNibble(WsId);
                    switch (vsProcessNibble)
                    {
                        case SlotProcessNibble.TarabodeTaraudeuse:
                            var toolType = ToolType.None;
                            List<int> contingencies = new List<int>() { 32, 33 };
                            GenerateToolInDrpFile(partHole, isReal3D, thresholdForSegments, toolType, contingencies, partHoleProperties, forceTrueHole, drillingSpindleCode, drillDepth, dprGenerationMethod);
                            break;
                        case SlotProcessNibble.Taraudeuse:
                            //Créer une taraud
                            var toolType2 = ToolType.Poinconneuse_HS;
                            var contingencies2 = new List<int>() { 57 };
                            GenerateToolInDrpFile(partHole, isReal3D, thresholdForSegments, toolType2, contingencies2, partHoleProperties, forceTrueHole, drillingSpindleCode, drillDepth, dprGenerationMethod);
                            break;
                        case SlotProcessNibble.Undefined:
                            //Est-il possible de faire du taraudage sur machinne ?
                            var tap_tool = GetGenericTool(partHole, ToolType.Poinconneuse_HS, partHoleProperties, 53, true, false, thresholdForSegments, true, true);
                            if (tap_tool != null)
                            {
                                var tapDistributionPoint = GetDistributionPoints(partHole, partHoleProperties.Length, tap_tool);
                                if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> tapDprFileUpdaters))
                                    tapDprFileUpdaters.Add(new DrafterDprFileUpdater(partHoleProperties.Diameter, partHoleProperties.Angle, new List<Point3D>(tapDistributionPoint), tap_tool, 0, "", null, false));
                                else
                                    AddToolDistribution(partHoleProperties, tapDistributionPoint, 53, tap_tool.Width);
                            }
                            else
                                GenerateDrillDrp(partHole, thresholdForSegments, partHoleProperties, forceTrueHole, dprGenerationMethod, false);
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Records a hole either as a true hole or as plain drilling. In the second case the hole
        /// is marked type 0, and an updater is added only for the Helical method outside the
        /// special case.
        /// </summary>
        private void GenerateDrillDrp(PartHole partHole, double thresholdForSegments, PartHoleProperties partHoleProperties, bool forceTrueHole, DprGenerationMethod? dprGenerationMethod, bool generateDprInDrpFileOnSpecialCase)
        {
            // A true hole clears curveCenters before recording it, so the updater below is always built
            // from an empty point list and carries only the diameter and machining type.
            if (IsTrueHoleRequested())
            {
                curveCenters = new List<Point3D>();
                SetPartHoleParameters(partHole, type: 1);
                if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> dprFileUpdaters))
                {
                    var genericTool = new GenericTool() { Description = "99_Percage" };

                    var updater = new DrafterDprFileUpdater(Usinage.Percage, new List<Point3D>(curveCenters), genericTool);
                    // HoleDiameter is assigned after construction because this constructor takes
                    // no diameter.
                    updater.HoleDiameter = partHole.Diameter;
                    dprFileUpdaters.Add(updater);
                }
            }
            else
            {
                SetPartHoleParameters(partHole, type: 0);
                // With a null or non-Helical method, or with the special case flag set, only the
                // type 0 marking happens.
                if (dprGenerationMethod == DprGenerationMethod.Helical && !generateDprInDrpFileOnSpecialCase)
                {
                    if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> dprFileUpdaters))
                    {
                        var genericTool = new GenericTool() { Description = "DRILL_TOOL_DESCRIPTION", Type = (ToolType)(-1) };
                        dprFileUpdaters.Add(new DrafterDprFileUpdater(partHoleProperties.Diameter, partHoleProperties.Angle, new List<Point3D>(GetAttractionZone(partHole)), genericTool, 0, "", null, true));
                    }
                }
            }

            // forceTrueHole short-circuits the configuration and workstation checks, so they run
            // only when it is false.
            bool IsTrueHoleRequested()
            {
                return forceTrueHole || (IsConfigDevis() && WsParamGetter.IsTrueHoleAllowed(WsId, wsName, partHoleProperties, thresholdForSegments, true));
            }
        }

        /// <summary>
        /// Records a tool found by a list of codes. For a real 3D hole with a tool, the contour
        /// circle centers are recorded and the method returns, even when no updater list exists.
        /// Otherwise it falls back to GenerateMilling, or to GenerateDrillDrp when the method is
        /// Helical on a real 3D hole.
        /// </summary>
        private void GenerateToolInDrpFile(PartHole partHole, bool isReal3D, double thresholdForSegments, ToolType toolType, List<int> contingencies, PartHoleProperties partHoleProperties, bool forceTrueHole, int drillingSpindleCode, int drillDepth, DprGenerationMethod? dprGenerationMethod)
        {
            // The lookup is driven by the hole diameter and the contingency codes; a null result
            // sends control to the fallbacks at the end.
            GenericTool genericTool = _wsParamGetter.GetToolWithCodes(WsId, wsName, toolType, partHole.Diameter, null, null, true, contingencies, 0, null, false, 0, 0);
            if (isReal3D && genericTool != null)
            {
                List<ICurve3D> contour = GetContour(partHole, false);
                if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out List<IDrafterDprFileUpdater> dprFileUpdaters))
                {
                    var centers = new List<Point3D>();
                    foreach (var curve in contour)
                    {
                        // Only Circle3D contour curves contribute a center; any other curve type
                        // is skipped.
                        var circle = curve as Circle3D;
                        if (circle == null)
                            continue;
                        // Only the X and Y of each center are passed to the new point.
                        centers.Add(new Point3D(circle.Center.X, circle.Center.Y));
                    }
                    // The hole angle is passed in the same position as in the other calls.
                    dprFileUpdaters.Add(new DrafterDprFileUpdater(partHole.Diameter, partHoleProperties.Angle, new List<Point3D>(centers), genericTool, partHole.Depth, "", null, false));
                }
                return;
            }

            // This line is reached when the hole is not real 3D or no tool was found. Example:
            // real 3D, no tool and Helical go to GenerateDrillDrp; a hole that is not real 3D goes
            // to GenerateMilling even with Helical.
            if (dprGenerationMethod != DprGenerationMethod.Helical || !isReal3D)
                GenerateMilling(partHole, isReal3D, false, thresholdForSegments, drillingSpindleCode, drillDepth, null);
            else
                GenerateDrillDrp(partHole, thresholdForSegments, partHoleProperties, forceTrueHole, dprGenerationMethod, false);
        }

        /// <summary>
        /// Collects the centers of the circle and arc curves of the hole contour, in the order
        /// first seen; other curve types add nothing, and an empty contour gives an empty list.
        /// </summary>
        private static List<Point3D> GetAttractionZone(PartHole partHole)
        {
            var contour = partHole.GetContour(false);
            var contour_points = new List<Point3D>();
            foreach (var segment in contour.Curves)
            {
                if (segment.CurveType == CurveType.Circle)
                {
                    var circle = (Circle3D)segment;
                    // Duplicates are judged by Point3D equality through List.Contains, so a center
                    // shared by several curves is kept once when the points compare equal.
                    if (!contour_points.Contains(circle.Center))
                        contour_points.Add(circle.Center);
                }
                if (segment.CurveType == CurveType.Arc)
                {
                    var arc = (Arc3D)segment;
                    if (!contour_points.Contains(arc.Center))
                        contour_points.Add(arc.Center);
                }
            }
            return contour_points;
        }

    }
}
