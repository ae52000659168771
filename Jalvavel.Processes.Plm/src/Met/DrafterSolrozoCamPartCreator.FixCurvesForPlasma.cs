/*
 * Prepares part geometry and holes for CAM export and drives the export of nest rows.
 * FixCurvesForPlasma normalizes an inner contour in one of two ways. A contour that
 * Utility.IsCircle recognizes becomes a full circle plus a closing segment. Otherwise, consecutive
 * arcs that share center, radius and an endpoint are merged, and each chamfer's CurvesId list in
 * partChamfers is rewritten in place to match the new curve positions. SetHoleWithMode and
 * SetHoleToDrill each expand one geometric hole into a list of holes, one per circle center or
 * reference point, reusing a single template hole. IsValidPart and CreateExportFileForCam decide
 * which nest rows are exported, and the latter stops at the first row whose export call reports
 * true.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Nestdet;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator
    {

        
        /// <summary>
        /// Returns either innerCurves itself or a new list of clones. partChamfers is changed in
        /// place so that each chamfer's CurvesId keeps pointing at the same curves in the returned
        /// list.
        /// </summary>
        private List<ICurve3D> FixCurvesForPlasma(List<ICurve3D> innerCurves, List<PartChamfer> partChamfers = null)
        {
            // When neither branch below applies (a single curve, or at most one non-segment
            // curve), the input list reference is returned unchanged.
            List<ICurve3D> newCurves = innerCurves;
            if (innerCurves.Count > 1)
            {

                // Only lists of two or more curves are tested, with 1e-06 as the tolerance handed
                // to Utility.IsCircle.
                if (Utility.IsCircle(innerCurves, 1e-06))
                {


                    newCurves = new List<ICurve3D>();
                    // The first and last curves are cast to Arc3D, so a list recognized as a
                    // circle must start and end with arcs or the cast throws.
                    Arc3D arc1 = (Arc3D)innerCurves[0];
                    Arc3D arc2 = (Arc3D)(innerCurves[(innerCurves.Count - 1)]);


                    // The circle takes plane, center and radius from the first arc only. The
                    // segment joins that arc's start point to the last arc's end point.
                    Circle3D circle = new Circle3D(((Circle3D)(arc1)).Plane, ((Circle3D)(arc1)).Center, ((Circle3D)(arc1)).Radius);
                    Segment3D segment = new Segment3D(arc1.StartPoint, arc2.EndPoint);

                    newCurves.Add(circle);
                    newCurves.Add(segment);

                    if (partChamfers != null)
                    {
                        foreach (var chamfer in partChamfers)
                        {
                            // Every chamfer is re-pointed at both new curves, index 0 for the
                            // circle and 1 for the segment, and its previous indices are
                            // discarded.
                            chamfer.CurvesId.Clear();
                            chamfer.CurvesId.Add(0);
                            chamfer.CurvesId.Add(1);

                        }
                    }


                    return newCurves;
                }

            }



            // Merging is only attempted when at least two curves are not segments.
            if (innerCurves.Where(x => x.CurveType != CurveType.Segment).Count() > 1)
            {


                // curveIndex is the position the current input curve will take in newCurves. It is
                // not advanced when an arc is merged away, so it equals the input index minus the
                // number of merges so far.
                int curveIndex;
                curveIndex = 0;
                newCurves = new List<ICurve3D>();
                // Holds the previous output curve while it is an arc. Any non-arc curve resets it,
                // so only directly adjacent arcs merge. A merged arc stays here, so a run of three
                // or more arcs can collapse into one.
                Arc3D lastClonedArc3D = null;
                foreach (var curve in innerCurves)
                {
                    var clonedCurve = (ICurve3D)curve.Clone();
                    if (curve.CurveType == CurveType.Arc)
                    {


                        Arc3D arcClon = (Arc3D)clonedCurve;

                        // Two arcs count as the same circle when their centers are within 0.01 and
                        // their radii within 0.0001. The shared-endpoint test below uses 0.0001.
                        if (lastClonedArc3D != null && Point3D.Distance(lastClonedArc3D.Center, arcClon.Center) < 0.01 && Math.Abs(lastClonedArc3D.Radius - arcClon.Radius) < 0.0001)
                        {
                            if (Point3D.Distance(lastClonedArc3D.StartPoint, arcClon.EndPoint) < 0.0001
                               || Point3D.Distance(lastClonedArc3D.EndPoint, arcClon.StartPoint) < 0.0001
                               || Point3D.Distance(lastClonedArc3D.StartPoint, arcClon.StartPoint) < 0.0001
                               || Point3D.Distance(lastClonedArc3D.EndPoint, arcClon.EndPoint) < 0.0001)
                            {
                                Point3D fixPoint1 = null;
                                Point3D fixPoint2 = null;

                                // Each case keeps the two endpoints that are not shared. Example:
                                // the last arc runs from P to Q and the current arc runs from Q to
                                // R, so the second case matches and the merged arc is given P and
                                // R.
                                if (Point3D.Distance(lastClonedArc3D.StartPoint, arcClon.EndPoint) < 0.0001)
                                {
                                    fixPoint1 = arcClon.StartPoint;
                                    fixPoint2 = lastClonedArc3D.EndPoint;
                                }
                                else if (Point3D.Distance(lastClonedArc3D.EndPoint, arcClon.StartPoint) < 0.0001)
                                {
                                    fixPoint1 = lastClonedArc3D.StartPoint;
                                    fixPoint2 = arcClon.EndPoint;
                                }
                                else if (Point3D.Distance(lastClonedArc3D.StartPoint, arcClon.StartPoint) < 0.0001)
                                {
                                    fixPoint1 = arcClon.EndPoint;
                                    fixPoint2 = lastClonedArc3D.EndPoint;
                                }
                                else if (Point3D.Distance(lastClonedArc3D.EndPoint, arcClon.EndPoint) < 0.0001)
                                {
                                    fixPoint1 = arcClon.StartPoint;
                                    fixPoint2 = lastClonedArc3D.StartPoint;
                                }


                                if (fixPoint1 != null && fixPoint2 != null)
                                {
                                    // The previous arc, already in newCurves, is reshaped in
                                    // place, and the current arc is dropped by the continue below.
                                    lastClonedArc3D.UpdatePoints(fixPoint1, fixPoint2, precision: 0.0001);

                                    if (partChamfers != null)
                                    {
                                        // Example of the index rewrite: in [segment, arc A, arc B,
                                        // segment], B merges into A with curveIndex 2. A chamfer
                                        // on {2, 3} loses 2, then 3 shifts to 2, the final
                                        // segment's new position. A chamfer left with no indices
                                        // is removed from partChamfers.
                                        foreach (var partChamfer in partChamfers.Where(x => x.CurvesId.IndexOf(curveIndex) != -1))
                                        {
                                            partChamfer.CurvesId.Remove(curveIndex);
                                        }

                                        partChamfers.RemoveAll(x => x.CurvesId.Count == 0);

                                        foreach (var partChamfer in partChamfers)
                                        {
                                            for (int i = 0; i < partChamfer.CurvesId.Count; i++)
                                            {
                                                if (partChamfer.CurvesId[i] >= curveIndex + 1)
                                                {
                                                    partChamfer.CurvesId[i] -= 1;
                                                }
                                            }
                                        }
                                    }
                                    // Skipping curveIndex++ gives the next curve the index just
                                    // vacated.
                                    continue;
                                }


                            }
                        }
                        lastClonedArc3D = arcClon;
                    }
                    else
                    {
                        lastClonedArc3D = null;
                    }
                    newCurves.Add(clonedCurve);
                    curveIndex++;
                }

            }
            return newCurves;
        }

       
        /// <summary>
        /// grants is passed by ref so SetTechnologies can change the caller's value. An empty
        /// holeCurves gives an empty list.
        /// </summary>
        private List<PartHole> SetHoleWithMode(int mode, string width, PartHole geometricalHole, PartHoleProcess holeProcess, ref SolrozoCamDrafterToolingGrants grants, double partWidth, List<ICurve3D> holeCurves)
        {

            List<PartHole> exportedHoles = new List<PartHole>();
            // One template hole is filled once and reused. Each loop pass replaces its reference
            // points, applies technologies and adds a new PartHole built from it.
            var actualHole = new PartHole(PartHoleGeometry.Point1);

            actualHole.Process = holeProcess;
            actualHole.ItemParent = geometricalHole.ItemParent;
            actualHole.Depth = geometricalHole.Depth;
            actualHole.ToolCode = (string)geometricalHole.ToolCode.Clone();
            actualHole.Diameter = geometricalHole.Diameter;
            actualHole.ToolNumber = geometricalHole.ToolNumber;
            exportedHoles = new List<PartHole>();


            // The foreach casts every element to Circle3D, so any other curve type in holeCurves
            // throws InvalidCastException.
            foreach (Circle3D circle3D in holeCurves)
            {
                // The hole is referenced by its center, in the plane of the geometric hole's
                // reference points.
                actualHole.RefPoints = new PartHoleRefPoints(actualHole, geometricalHole.RefPoints.Plane, PartHoleReference.Center, circle3D.Center);

                SetTechnologies(mode, width, actualHole, ref grants, partWidth);

                exportedHoles.Add(new PartHole(actualHole));
            }

            return exportedHoles;

        }



        /// <summary>
        /// Unlike SetHoleWithMode, this copies Angle, takes the given width, keeps the geometric
        /// hole's own process and applies no technologies. It produces one drill hole per reference
        /// point.
        /// </summary>
        private List<PartHole> SetHoleToDrill(double width, PartHole geometricalHole, List<Point3D> refPointsList)
        {
            List<PartHole> exportedHoles = new List<PartHole>();

            var actualHole = new PartHole(PartHoleGeometry.Drill);
            actualHole.Diameter = geometricalHole.Diameter;
            actualHole.ToolNumber = geometricalHole.ToolNumber;
            actualHole.ToolCode = (string)geometricalHole.ToolCode.Clone();
            actualHole.Angle = geometricalHole.Angle;
            actualHole.Width = width;
            actualHole.Depth = geometricalHole.Depth;


            actualHole.Process = geometricalHole.Process;
            actualHole.ItemParent = geometricalHole.ItemParent;

            foreach (var refPoint in refPointsList)
            {
                actualHole.RefPoints = new PartHoleRefPoints(actualHole, geometricalHole.RefPoints.Plane, PartHoleReference.Center, refPoint);
                exportedHoles.Add(new PartHole(actualHole));
            }


            return exportedHoles;
        }

        /// <summary>
        /// Returns false only when the row's NED_STA value converts to 0 and the drafter
        /// application already has a part with the row's NED_GUID. Every other row is valid.
        /// </summary>
        private bool IsValidPart(Jalvavel.Solrozo.Base.Interfaces.IDrafterApplication drafterApplication, Nestdet_Row row)
        {
            if (row.NED_STA.ToInt32(0) == 0
                && drafterApplication.PartExists(row.NED_GUID.ToString()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rows are visited grouped by distinct WS_ID, then by distinct PCE_ID, and workstations
        /// failing IsValidNmwId are skipped. Returns false as soon as CreateExportFileForNest
        /// reports true for any row, leaving later rows unprocessed. Returns true once all rows are
        /// handled, including for an empty list.
        /// </summary>
        private bool? CreateExportFileForCam(List<Nestdet_Row> parts)
        {
            foreach (var nmwId in parts.Select(part => part.WS_ID.ToInt32(0)).Distinct())
            {

                if (IsValidNmwId(nmwId))
                {
                    foreach (var pcedId in parts.Where(part => part.WS_ID.ToInt32(0) == nmwId).Select(part => part.PCE_ID.ToInt32(0)).Distinct())
                    {
                        // Only the first row for each piece id is exported. The lookup runs over
                        // the current workstation's parts only.
                        var nestdetRow = parts.FirstOrDefault(part => part.WS_ID.ToInt32(0) == nmwId && part.PCE_ID.ToInt32(0) == pcedId);

                        // Rows whose manager is null are skipped without export.
                        var manager = nestdetRow.GetManager();

                        if (manager != null)
                        {
                            var cam3D = manager.GetCam3D(Cam3DUpdateLevel.Nc).Clone();

                            if (nestdetRow != null)
                            {
                                if (IsValidNmwId(nmwId))
                                {
                                    if (CreateExportFileForNest(nestdetRow, false))
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (CreateExportFileForNest(nestdetRow, true))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }

                    }
                }
            }

            return true;
        }
    }
}
