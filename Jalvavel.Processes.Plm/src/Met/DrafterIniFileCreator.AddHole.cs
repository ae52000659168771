/*
 * Converts part holes into machining output for an INI program: a tool lookup for each hole,
 * contour writes, punch-call writes and chamfer and engraving lines. AddHole looks up a
 * workstation tool for a hole. When none is found and logging is on, it writes the hole as a
 * contour, possibly queuing a marking DPR updater for the current INI file.
 * DprPathFromFacePunchingHole collects arc and circle centres from a hole's 3D geometry and spaces
 * punch hits between them with GetOptimizedPunchingPath. ManageChamfers numbers sloped holes
 * sequentially across two passes, then writes pending DPR updaters for this INI file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WSPARAM;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        /// <summary>
        /// Returns the tool found for the hole, or null. Side effects such as contour writes and
        /// DPR updaters happen only when the lookup fails and bLogError is true.
        /// </summary>
        private GenericTool AddHole(PartHole hl, ToolType tlyp, PartHoleProperties hlProps, int hlIndex, bool bIncreaseToolDiameterbyPrec = true, bool bInverseDirection = false, double dbl_PunchMinThickness = 0, bool bChamferEnabled = false, bool bLogError = true)
        {
            GenericTool tl = null;
            // A pointing tool is looked up only for through holes (Depth 0). When a punch minimum
            // thickness is given, the hole diameter must be at least that thickness times the
            // punching coefficient, and the thickness must not exceed the workstation's punching
            // maximum. A thickness of 0 skips both checks.
            if (tlyp == ToolType.Pointing
               && hlProps.Depth == 0
               && (dbl_PunchMinThickness == 0 || (dbl_PunchMinThickness != 0 && hl.Diameter >= dbl_PunchMinThickness * _wsParamGetter.GetPunchingCoefficient(WsId))) && (dbl_PunchMinThickness == 0 || (dbl_PunchMinThickness != 0 && dbl_PunchMinThickness <= _wsParamGetter.GetPunchingMaxThickness(WsId))))
            {
                tl = _wsParamGetter.GetTool(WsId, wsName, tlyp, hlProps.Diameter, null, null, bIncreaseToolDiameterbyPrec, hlIndex, hlProps.Length, Utility.GetPositiveAngleDegree(hlProps.Angle), bInverseDirection);
            }
            else if (tlyp == ToolType.Dummy)
            {
                // Dummy lookups never increase the diameter by precision and pass no length, angle
                // or direction.
                tl = WsParamGetter.GetTool(WsId, wsName, tlyp, hlProps.Diameter, null, null, false, hlIndex);
            }
            // Any other tool type, and any failed condition above, also leaves tl null and reaches
            // this fallback.
            if (tl == null && bLogError)
            {
                OnLog(LogEventType.Information, $"Outil utilisé:{tl} de l'identifiant: {WsId}", "");
                double checkingToolMinDiameter;
                if (hlProps.Depth == 0)
                {
                    checkingToolMinDiameter = _wsParamGetter.GetCheckingToolsMinDiameter(WsId);
                    // The minimum is relaxed by the drafter precision, so with a minimum of 3 and
                    // precision 0.1 a 2.95 diameter still qualifies.
                    if (hlProps.Diameter >= (checkingToolMinDiameter - WsParamGetter.GetDrafterPrecision(WsId, wsName)))
                    {
                        OnLog(LogEventType.Information, "Outil d'ammerage inscérable. Diamètre Minimum:{0}", checkingToolMinDiameter);
                        if (bChamferEnabled)
                        {
                            if (HasToolMarquageType())
                            {
                                if (WsParamGetter.IsTrueHoleAllowed(WsId, wsName, hlProps, dbl_PunchMinThickness, true))
                                {
                                    // curveCenters is reset before writing the contour so the marking
                                    // updater gets only this hole's points, copied into a new
                                    // list.
                                    curveCenters = new List<Point3D>();
                                    // Side 1 is used only for this marking path; the plain
                                    // fallback below uses side 0.
                                    WriteDircontour(hl, 1);
                                    if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out var dprFileUpdaters))
                                    {
                                        GenericTool punchingTool = new GenericTool(ToolCompareType.Diameter) { Description = "Jalvavel-pluginLaser" };
                                        // The updater receives a copy of the centres, so later
                                        // resets of curveCenters do not alter it.
                                        DrafterDprFileUpdater drafterDprFileUpdater = new DrafterDprFileUpdater(Usinage.Marquage, new List<Point3D>(curveCenters), punchingTool);
                                        drafterDprFileUpdater.HoleDiameter = hl.Diameter;
                                        dprFileUpdaters.Add(drafterDprFileUpdater);
                                    }
                                    // tl is still null here, so the caller gets null even though
                                    // the hole was written as a marking contour.
                                    return tl;
                                }
                            }
                        }
                        // Reached when chamfering is off, no marking tool type exists or a true
                        // hole is not allowed; the hole is written as a side-0 contour.
                        WriteDircontour(hl, 0);
                    }
                    else
                    {
                        OnLog(LogEventType.Information, "Outil ammerage incompatible", "");
                    }
                }
                else
                {
                    OnLog(LogEventType.Information, "Outil ammerage incompatible", "");
                }
            }
            return tl;
        }

        /// <summary>
        /// Returns null when the hole has no 3D geometries. Each geometry rebuilds the list, so the
        /// returned points come from the last one.
        /// </summary>
        private List<Point3D> DprPathFromFacePunchingHole(PartHole partHole, double thickness, GenericTool punchingTool)
        {
            List<Point3D> dprPoints = null;
            int i = 0;
            foreach (PartSolid3D geoToolSolids in partHole.Get3DGeometries())
            {
                List<ICurve3D> outlines = GetCurvesInRightOrder(geoToolSolids.Solid.Face.Outline.Curves, i);
                dprPoints = new List<Point3D>();
                foreach (ICurve3D outline in outlines)
                {
                    // Only circle and arc centres become punch points; every other curve type is
                    // skipped.
                    switch (outline.CurveType)
                    {
                        case CurveType.Circle:
                            Circle3D circle = (Circle3D)outline;
                            dprPoints.Add(circle.Center);
                            break;
                        case CurveType.Arc:
                            Arc3D arc3D = (Arc3D)outline;
                            dprPoints.Add(arc3D.Center);
                            break;
                    }
                }
                dprPoints = GetOptimizedPunchingPath(dprPoints, partHole.Diameter, thickness, punchingTool.Width);
            }
            return dprPoints;
        }

        /// <summary>
        /// Uses only the first two points and returns null for fewer than two. Example: hole 10,
        /// tool 6, P0=(0,0), P1=(20,0). Both ends move 2 inward to (2,0) and (18,0), and the length
        /// 16 splits into steps of 4, giving x = 2, 6, 10, 14, 18.
        /// </summary>
        private List<Point3D> GetOptimizedPunchingPath(List<Point3D> dprPoints, double holeDiameter, double thckness, double toolDiameter)
        {

            List<Point3D> correctPoints = null;
            if (dprPoints.Count >= 2)
            {
                correctPoints = new List<Point3D>();
                var precision = WsParamGetter.GetDrafterPrecision(WsId, wsName);
                var P0 = dprPoints[0];
                var P1 = dprPoints[1];

                // If the tool matches the hole diameter within precision, one hit midway between
                // the two points is enough.
                if (Math.Abs(toolDiameter - holeDiameter) > precision)
                {
                    var lineDirection = new Vector2D(P1.X-P0.X, P1.Y-P0.Y);
                    lineDirection.Normalize();

                    var absDifference = Math.Abs(toolDiameter - holeDiameter);

                    // Half the diameter difference is taken off each end along the P0→P1
                    // direction, so the end hits stay inside the slot.
                    var diffXComponent = lineDirection.X * (absDifference / 2);
                    var diffYComponent = lineDirection.Y * (absDifference / 2);

                    var startPoint = new Point3D(P0.X + diffXComponent, P0.Y + diffYComponent);
                    var endPoint = new Point3D(P1.X - diffXComponent, P1.Y - diffYComponent);

                    correctPoints.Add(startPoint);

                    var d = new Vector2D
                        (endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);

                    var divider = d.Length / absDifference;
                    // Rounding the division count up keeps every step at or below the diameter
                    // difference, so consecutive hits overlap evenly.
                    var stepLength = d.Length / Math.Ceiling(divider);

                    Point3D pointToAdd = startPoint;
                    double pointXComponent = lineDirection.X * stepLength;
                    double pointYComponent = lineDirection.Y * stepLength;
                    // The strict comparison keeps the end point out of the loop; it is added once
                    // after it.
                    for (int i = 1; i * stepLength < d.Length; i++)
                    {
                        pointToAdd = new Point3D(startPoint.X + i * pointXComponent, startPoint.Y + i * pointYComponent);
                        correctPoints.Add(pointToAdd);
                    }
                    correctPoints.Add(endPoint);
                }
                else
                {
                    // Only X and Y are averaged; the point is built from those two coordinates
                    // alone.
                    correctPoints.Add(new Point3D((P0.X + P1.X) / 2d, (P0.Y + P1.Y) / 2d));
                }
            }
            return correctPoints;
        }

        /// <summary>
        /// Writes one punching call per position, always with mode 2, the properties' diameter and
        /// -1 in the sixth argument, and logs each call.
        /// </summary>
        private void WriteHoles(PartHoleProperties hlProps, List<Point3D> holePositions, int index, double thickness)
        {
            foreach (var point in holePositions)
            {
                WriteDriPunching(2, point.X, point.Y, hlProps.Diameter, index, -1, thickness);
                OnLog(LogEventType.Information, "Appelle de poinçonnage à ({0}) et d={1} Index {2}profondeur:{3}", point, hlProps.Diameter, index, hlProps.Depth);
            }
        }

        private void WriteDircontour(PartHole hole, int side, int toolIndex = 0, double offset = 0d, int sortIndex = 0, int passCount = 0)
        {
            // Sloped holes use their sloped contour and the pass and sort indexes; flat holes
            // ignore both.
            if (hole.SlopedAngle != 0d)
            {
                Path3D slopedContour = hole.GetContour(true);
                WriteSlopedContour(toolIndex, side, slopedContour.Curves, passCount, sortIndex);
                return;
            }
            Path3D contour = hole.GetContour(false);
            // Flat contours are ordered for the requested side and written with the UP process at
            // the hole's depth.
            WriteCurves(toolIndex, side, GetCurvesInRightOrder(contour.Curves, side, null, 0d), null, PartContourProcess.UP, hole.Depth, null, -1, null, null, false);
        }

        private void ManageChamfers(List<PartHole> holes, int index)
        {
            // Nothing is written unless at least one hole has a non-zero sloped angle.
            if (holes == null || holes.Count <= 0 || holes.Any((PartHole itm) => itm.SlopedAngle != 0.0) == false)
            {
                return;
            }
            // Tool numbers start after index and keep counting through both passes.
            int tool = index + 1;
            bool isChamferCheckCutEnabled = _wsParamGetter.IsChamferCheckCutEnabled(WsId);
            double chamferMaxCutAngle = _wsParamGetter.GetChamferMaxCutAngle(WsId);
            foreach (PartHole item in holes.Where((PartHole itm) => itm.SlopedAngle != 0.0))
            {
                OnLog(LogEventType.Information, "Cone d'usure: " + item.Key, "");
                if (isChamferCheckCutEnabled && item.Angle > chamferMaxCutAngle)
                {
                    OnLog(LogEventType.Information, string.Format("    >>> Cône non pris en compte: Angle trop grand > " + chamferMaxCutAngle.ToString()), "");
                    // A rejected cone still consumes its number, so the numbering of the remaining
                    // cones stays the same.
                    tool++;
                    continue;
                }
                double absAngle = Math.Abs(item.SlopedAngle);
                // The chamfer line uses the unsigned angle with one decimal, so -12.34 becomes
                // "12.3".
                string absAngleStr = absAngle.ToString("0.0");
                string hlFormulaName = "APP|SIGN|DECAL|MICRO_POINT";
                _iniFile.Part.Chamfers.AddValue($"G~~1 [2*(C=SF{tool}=): {hlFormulaName} MA=001150 F={absAngleStr}]");
                tool++;
            }
            int cnt = 1;
            // The second pass covers every sloped hole, including those rejected above. With index
            // 0 and two sloped holes, chamfers get SF1 and SF2 and engravings get SF3 and SF4.
            foreach (PartHole item2 in holes.Where((PartHole itm) => itm.SlopedAngle != 0.0))
            {
                OnLog(LogEventType.Information, "Outil gravure associé au Cone d'usure (marquage): " + item2.Key, "");
                string comment = "APP|SIGN|DECAL|MICRO_POINT";
                // The format uses only the comment, the tool number and the signed sloped angle
                // with two decimals.
                string line = string.Format("R~ [I,2,C=SF{1}= MA=001153 A={4:#0.00} G={0}]", comment, tool, cnt, 111, item2.SlopedAngle);
                _iniFile.Part.Chamfers.AddValue(line);
                tool++;
            }

            if (DprFileUpdater != null && DprFileUpdater.TryGetValue(_iniFile.Name, out var dprFileUpdaters))
            {
                var stringEncoder = _wsParamGetter.GetParameter(WsId, wsName, "WsCanEncodeAscii", true);
                // A parameter value of 0 selects UTF8; any other value selects ASCII.
                var encoding = stringEncoder.ToInt32(0) == 0 ? "UTF8" : "ASCII";
                LogEvacesToDprfile(true, false, dprFileUpdaters, encoding, string.Empty);
            }
        }
    }
}
