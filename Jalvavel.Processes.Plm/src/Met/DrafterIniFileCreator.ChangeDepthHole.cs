/*
 * Turns cut paths and part data into drafter entries: a hole path becomes a PartHole description,
 * and a DrafterDprFileUpdater is appended to the caller's list only when true holes are enabled
 * and the workstation allows that hole. ChangeDepthHole and ChangeThroughHole follow the same
 * order: build the hole, wrap it in PartHoleProperties, check IsTrueHoleEnabled, then
 * WsParamGetter.IsTrueHoleAllowed. DrafterBarHasChamfer compares workstation parameters with the
 * row's dimensions. DrawCurves draws the segments of a curve list and, when DprFileUpdater has a
 * list keyed by the current ini file name, adds a trace entry to that list.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Nestdet;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator
    {
        /// <summary>
        /// Treats the path as an oblong slot built from its first two circle curves, which give the
        /// end centres, the diameter, the length and the orientation; the path must hold at least
        /// two circles, or the indexing below throws.
        /// </summary>
        private void ChangeDepthHole(double minimumGain, List<IDrafterDprFileUpdater> drafterDprFileUpdater, Path3D path)
        {
            Arc3D arc = null;
            Arc3D arc1 = null;
            List<Point3D> points = new List<Point3D>();
            Dictionary<CurveType, List<ICurve3D>> dictionary = path.GetCurvesByType();
            arc = (Arc3D)dictionary[CurveType.Circle][0];
            arc1 = (Arc3D)dictionary[CurveType.Circle][1];
            points.Add(arc.Center);
            points.Add(arc1.Center);
            // The segment joining the two centres supplies the slot's direction for the angle and
            // its midpoint for the reference point.
            Segment3D segment3D = new Segment3D(arc.Center, arc1.Center);
            // Length is the centre-to-centre distance, so centres at (0,0,0) and (30,0,0) give a
            // Length of 30 whatever the diameter.
            PartHole partHole = new PartHole()
            {
                Diameter = arc.Diameter,
                Length = Point3D.Distance(arc.Center, arc1.Center, 8),
                Geometry = PartHoleGeometry.Oblong,
                Process = PartHoleProcess.Milling,
                Depth = 0.0
            };
            partHole.Origin = ToolingOrigin.WebOriginLeft;
            PlanarSurface plane = Cam3DHelper.GetPlane(PartPlane.Web);
            // The angle runs from the X axis to the slot direction, measured about the web plane
            // normal and converted to degrees; a slot lying along X gives 0.
            partHole.Angle = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisX, segment3D.Direction, plane.Normal));
            partHole.RefPoints = new PartHoleRefPoints(partHole, PartPlane.Web, PartHoleReference.Web, segment3D.MidPoint, 0);
            PartHoleProperties partHoleProperty = new PartHoleProperties(partHole);

            if (this.IsTrueHoleEnabled())
            {
                // The final argument is true here, while ChangeThroughHole passes false for round
                // holes.
                if (WsParamGetter.IsTrueHoleAllowed(this.WsId, this.wsName, partHoleProperty, minimumGain, true))
                {
                    GenericTool className = new GenericTool(ToolCompareType.Custom)
                    {
                        Description = global::abc.lch(114483)
                    };
                    // The updater gets its own copy of the two centre points rather than the local
                    // list.
                    DrafterDprFileUpdater v = new DrafterDprFileUpdater(Usinage.TsOppGlBottom, new List<Point3D>(points), className)
                    {
                        HoleDiameter = arc.Diameter
                    };
                    drafterDprFileUpdater.Add(v);
                }
            }
        }

        /// <summary>
        /// Handles a path whose first curve is a circle and must have at least one curve; it
        /// returns true only when an updater was added, and false when the first curve is not a
        /// Circle3D or the true-hole checks fail.
        /// </summary>
        private bool ChangeThroughHole(double minimumGain, List<IDrafterDprFileUpdater> drafterDprFileUpdater, Path3D path)
        {
            Circle3D curves = path.Curves[0] as Circle3D;
            if (curves != null)
            {
                List<Point3D> points3 = new List<Point3D>();
                PartHole partHole = new PartHole();
                partHole.Process = PartHoleProcess.Thermal;
                partHole.Geometry = PartHoleGeometry.Round;
                partHole.Origin = ToolingOrigin.WebOriginLeft;
                partHole.Depth = 0;
                partHole.Diameter = curves.Diameter;
                partHole.RefPoints = new PartHoleRefPoints(partHole, PartPlane.Web, PartHoleReference.Web, curves.Center, 0);
                // The updater's points come from the hole's GetPoints, not from the circle centre
                // directly.
                points3.AddRange(partHole.GetPoints());
                PartHoleProperties partHoleProperty = new PartHoleProperties(partHole);

                if (this.IsTrueHoleEnabled())
                {
                    if (WsParamGetter.IsTrueHoleAllowed(this.WsId, this.wsName, partHoleProperty, minimumGain, false))
                    {
                        GenericTool genericTool = new GenericTool(ToolCompareType.Custom)
                        {
                            Description = global::abc.lch(114151),
                            Diameter = curves.Diameter
                        };
                        DrafterDprFileUpdater drafterDprFileUpdater1 = new DrafterDprFileUpdater(Usinage.TsOppGlBottom, new List<Point3D>(points3), genericTool)
                        {
                            HoleDiameter = curves.Diameter
                        };
                        drafterDprFileUpdater.Add(drafterDprFileUpdater1);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false for null or empty contours, and false when the workstation switch
        /// parameter is not 1. Otherwise the first chamfer contour decides: an existing
        /// CHAMFER-type part chamfer gives false, and if there is none the bar's dimensions are
        /// checked. With no chamfer contour at all, the result stays true.
        /// </summary>
        private bool DrafterBarHasChamfer(Nestdet_Row row, List<PartContour> contours)
        {
            bool flag = true;
            if (contours != null)
            {
                if (contours.Count > 0)
                {
                    // Only the exact value 1 counts as enabled; a parameter that cannot be
                    // converted becomes 0 and so disables the check.
                    flag = this._wsParamGetter.GetParameter(this.WsId, this.wsName, global::abc.lch(113984), true).ToInt32(0) == 1;
                    if (flag)
                    {
                        foreach (PartContour partContour in contours)
                        {
                            // The conditional yields 0 exactly when the contour type is Chamfer,
                            // so only chamfer contours enter this block.
                            if ((partContour.Type == PartContourType.Chamfer ? 0 : 1) == 0)
                            {
                                if (this._partChamfers != null && this._partChamfers.Count > 0 && this._partChamfers.Any<PartChamfer>((PartChamfer p) => p.Type == PartChamferType.CHAMFER))
                                {
                                    flag = false;
                                }
                                if (!flag)
                                {
                                    break;
                                }
                                // The limits are converted to whole numbers while the row values
                                // stay doubles. For example, PCE_LEN 1200 against a minimum of
                                // 1000 passes, and all three tests must hold.
                                flag = row.PCE_LEN.ToDouble(0) >= this._wsParamGetter.GetParameter(this.WsId, this.wsName, global::abc.lch(114023), true).ToInt32(0)
                                    && row.PCE_WDT.ToDouble(0) <= this._wsParamGetter.GetParameter(this.WsId, this.wsName, global::abc.lch(114035), true).ToInt32(0)
                                    && row.PRF_A.ToDouble(0) <= this._wsParamGetter.GetParameter(this.WsId, this.wsName, global::abc.lch(113935), true).ToInt32(0);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Draws only Segment curves and skips every other curve type, logging each segment drawn.
        /// It remembers the start of the first segment, and if no segment is found, no trace
        /// updater is added.
        /// </summary>
        private void DrawCurves(int toolId, int number, List<ICurve3D> curves, int plot, int anc)
        {
            Point3D startPoint = null;
            int num = -1;
            foreach (ICurve3D curve3D in curves)
            {
                if (curve3D.CurveType != CurveType.Segment)
                {
                    continue;
                }
                if (startPoint == null)
                {
                    startPoint = curve3D.StartPoint;
                }
                Segment3D segment3D = (Segment3D)curve3D;
                this.DrawSegment(toolId, segment3D.StartPoint.X, segment3D.StartPoint.Y, segment3D.EndPoint.X, segment3D.EndPoint.Y, number, num, 0, plot, anc);
                this.OnLog(LogEventType.Debug, string.Format(global::abc.lch(113818), segment3D.ToString()), "");
            }
            if (startPoint != null && this.DprFileUpdater != null)
            {
                List<IDrafterDprFileUpdater> value;
                // When the current ini file name has no list, nothing is added and no list is
                // created.
                if (this.DprFileUpdater.TryGetValue(this._iniFile.Name, out value))
                {
                    GenericTool genericTool = new GenericTool(ToolCompareType.Custom)
                    {
                        Description = global::abc.lch(111604),
                        Diameter = 0
                    };
                    List<Point3D> points = new List<Point3D>()
                    {
                        startPoint
                    };
                    DrafterDprFileUpdater drafterDprFileUpdater = new DrafterDprFileUpdater(Usinage.Trace, points, genericTool)
                    {
                        Length = 10f,
                        HoleDiameter = 10
                    };
                    // The trace entry sits at the first segment's start point, with a fixed length
                    // and diameter of 10 and the End attack type.
                    drafterDprFileUpdater.Amorcage = Jalvavel.Solrozo.Base.SolrozoConstants.DrafterAttackType.End;
                    value.Add(drafterDprFileUpdater);
                }
            }
        }
    }
}
