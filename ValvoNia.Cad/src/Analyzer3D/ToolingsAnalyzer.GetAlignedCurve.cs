/*
 * Straightens a profile's outline and sorts the faces of a solid onto the profile's web and flange
 * planes. GetAlignedCurve copies the input contour and the chamfer list that runs beside it, index
 * for index. It turns nearly flat arcs into lines, then finds each run of curves that leaves a
 * given point and ends on an X-parallel line. It collapses each such run into one corner, then
 * merges pairs of corners that share an X-parallel line into a single segment. Every insert,
 * removal and reversal of the curve list is matched on the chamfer list, so the two stay aligned.
 * GetPlanesByFace sorts each planar face of a Brep into the web or flange plane that it lies on.
 */
namespace ValvoNia.Cad.Analyzer3D
{
    using global::devDept.Eyeshot.Entities;
    using global::devDept.Geometry;
    using EyeshotLine = global::devDept.Eyeshot.Entities.Line;
    using Point3D = global::devDept.Geometry.Point3D;
    using Vector3D = global::devDept.Geometry.Vector3D;
    using PlanarSurface = global::ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;
    using global::ValvoNia.Cad.Cam3D;
    using global::ValvoNia.Cad.Cam3D.BaseData;
    using global::ValvoNia.Cad.Cam3D.ProfileItems;
    using global::ValvoNia.Cad.Cam3D.Toolings;
    using global::ValvoNia.Cad.Geometry.Geometry3D;
    using global::ValvoNia.Cad.Graphics;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class ToolingsAnalyzer : IDisposable
    {

        
        /// <summary>
        /// Returns the reworked contour and its chamfer list. Entry i of the chamfer list belongs
        /// to curve i, and any segment the method creates gets a new default PartChamfer.
        /// </summary>
        private Tuple<CompositeCurve, List<PartChamfer>> GetAlignedCurve(PartPlane plane, ICurve curve, devDept.Geometry.Point3D[] pcs, List<PartChamfer> fct = null)
        {
            CompositeCurve cc = ((ICloneable)curve).Clone() as CompositeCurve;
            // The caller's list is copied, so later removals, inserts and reversals never touch
            // fct.
            List<PartChamfer> localFCT = new List<PartChamfer>();
            if (fct != null)
            {
                localFCT.AddRange(fct.ToList());
            }
            // changed allows one reversal of the contour for each point in pcs, and reset stops
            // that permission from being renewed while the same point is retried.
            bool changed = true;
            bool reset = true;
            for (int indexC = 0; indexC < cc.CurveList.Count; indexC++)
            {
                if (cc.CurveList[indexC] is Arc)
                {
                    Arc arc = cc.CurveList[indexC] as Arc;
                    EyeshotLine l = new EyeshotLine(arc.StartPoint, arc.EndPoint);
                    // The chord midpoint lies a full radius from the centre only when the arc
                    // hardly bulges. For example, radius 10 and chord 0.8 give sqrt(100 - 0.16) ≈
                    // 9.992, a difference of 0.008, so the arc becomes a line. The curve count is
                    // unchanged, so localFCT still lines up.
                    if (Math.Abs(arc.Radius - l.MidPoint.DistanceTo(arc.Center)) < 0.01)
                    {
                        cc.CurveList[indexC] = l;
                    }
                }
            }
            // Collects one corner point for each point in pcs that was handled, for use in the
            // merge pass below.
            List<Point3D> pts = new List<Point3D>();
            for (int pcsInd = 0; pcsInd < pcs.Length; pcsInd++)
            {
                if (reset)
                {
                    changed = true;
                }
                reset = true;
                Point3D pc = pcs[pcsInd];
                // The curve list is rebuilt from cc on every pass, because the previous pass may
                // have replaced or reversed cc.
                List<ICurve> curves = cc.GetIndividualCurves().ToList();
                List<int> ctr = new List<int>();
                bool gotStart = false;
                int startIndex = -1;
                for (int indexCrv = 0; indexCrv < curves.Count; indexCrv++)
                {
                    ICurve crv = curves[indexCrv];
                    if (crv.StartPoint.DistanceTo(pc) < 1e-03)
                    {
                        bool canContinue = false;
                        // A curve starting at pc counts only if it moves away from the profile
                        // axis, or stays level with pc. That is along Y for web planes and along Z
                        // for flange planes, on the side where pc lies.
                        if (plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb)
                        {
                            if ((pc.Y > 0 && crv.EndPoint.Y >= pc.Y) || (pc.Y < 0 && crv.EndPoint.Y <= pc.Y))
                            {
                                canContinue = true;
                            }
                        }
                        if (plane == PartPlane.TopFlange || plane == PartPlane.BottomFlange)
                        {
                            if ((pc.Z > 0 && crv.EndPoint.Z >= pc.Z) || (pc.Z < 0 && crv.EndPoint.Z <= pc.Z))
                            {
                                canContinue = true;
                            }
                        }
                        if (canContinue)
                        {
                            startIndex = indexCrv;
                            // Walks forward through the closed contour, wrapping with the modulo.
                            // It records each index up to and including the first line that points
                            // exactly along ±X.
                            for (int indexNextCrv = indexCrv; indexNextCrv < curves.Count + indexCrv; indexNextCrv++)
                            {
                                ICurve nextCrv = curves[indexNextCrv % (curves.Count)];
                                ctr.Add(indexNextCrv % (curves.Count));
                                Vector3D dr = new EyeshotLine(nextCrv.StartPoint, nextCrv.EndPoint).Direction;
                                dr.Normalize();
                                if (nextCrv is EyeshotLine && Math.Abs(1 - Math.Abs(dr.X)) < 1e-06 && Math.Abs(dr.Z) < 1e-06 && Math.Abs(dr.Y) < 1e-06)
                                {
                                    gotStart = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // The curve starts at pc but runs the wrong way, so the contour and
                            // chamfers are reversed once. pcsInd is stepped back so the loop's
                            // increment retries the same point on the reversed curve.
                            if (changed)
                            {
                                cc.Reverse();
                                localFCT.Reverse();
                                reset = false;
                                changed = false;
                                pcsInd--;
                                break;
                            }
                        }
                    }
                    if (gotStart)
                    {
                        break;
                    }
                }
                if (startIndex > -1)
                {
                    if (ctr != null && ctr.Count > 0)
                    {
                        // The run goes from startPoint to endPoint, and endPoint is the end of the
                        // X-parallel line.
                        Point3D startPoint = (curves[ctr.First()].StartPoint.Clone() as Point3D);
                        Point3D endPoint = (curves[ctr.Last()].EndPoint.Clone() as Point3D);
                        // pos is the curve just before the run, found cyclically. For example, a
                        // run that starts at index 0 in six curves gives pos 5.
                        int pos = ctr.First() - 1;

                        if (pos < 0) { pos += curves.Count; }
                        EyeshotLine line = new EyeshotLine((curves[pos].StartPoint.Clone() as Point3D), (curves[pos].EndPoint.Clone() as Point3D));
                        EyeshotLine connector = new EyeshotLine((curves[ctr.Last()].StartPoint.Clone() as Point3D), (curves[ctr.Last()].EndPoint.Clone() as Point3D));
                        Point3D[] pts_2;
                        // Both lines are stretched far past their ends, so the intersection works
                        // like one between infinite lines and finds the corner even when it lies
                        // off both segments.
                        line.StartPoint -= line.Direction * 99999;
                        line.EndPoint += line.Direction * 99999;
                        connector.StartPoint -= connector.Direction * 99999;
                        connector.EndPoint += connector.Direction * 99999;
                        pts_2 = line.IntersectWith(connector, 0.1, true);
                        Point3D c_point = null;
                        if (pts_2 != null && pts_2.Length == 1)
                        {
                            c_point = new Point3D(pts_2[0].X, pts_2[0].Y, pts_2[0].Z);
                        }
                        else
                        {
                            // This is used when there is not exactly one intersection. It combines
                            // the run's start X with the end's Y and Z. For example, start (5, 20,
                            // 0) and end (50, 0, 0) give the corner (5, 0, 0).
                            c_point = new Point3D(startPoint.X, endPoint.Y, endPoint.Z);
                        }
                        // The previous curve's end point is changed in place, so it now meets the
                        // new corner.
                        ICurve line1 = curves[pos];
                        line1.EndPoint.X = c_point.X;
                        line1.EndPoint.Y = c_point.Y;
                        line1.EndPoint.Z = c_point.Z;
                        EyeshotLine part1 = new EyeshotLine(c_point, endPoint);
                        pts.Add(c_point);
                        // Sorting and then removing from the highest index down keeps the lower
                        // indices valid as items are removed, in both lists.
                        ctr.Sort();
                        for (int indexRem = ctr.Count - 1; indexRem >= 0; indexRem--)
                        {
                            curves.RemoveAt(ctr[indexRem]);
                            localFCT.RemoveAt(ctr[indexRem]);
                        }
                        // part1 goes right after the trimmed curve, wrapping to the front. With 5
                        // curves, index 3 gives 4 and index 4 gives 0.
                        startIndex = curves.IndexOf(line1);
                        if (startIndex > -1)
                        {
                            startIndex = (startIndex + 1) % curves.Count;
                        }
                        else
                        {
                            startIndex = 0;
                        }
                        curves.Insert(startIndex, part1);
                        localFCT.Insert(startIndex, new PartChamfer());
                        cc = new CompositeCurve();
                        cc.CurveList.AddRange(curves);
                        // Reversing after each point means the next point in pcs is searched on
                        // the opposite orientation.
                        cc.Reverse();
                        localFCT.Reverse();
                    }
                }
            }
            // Sorting by X means a point can pair only with a point that comes after it, so a
            // valid pairing direction points toward +X.
            pts = pts.OrderBy(p => p.X).ToList();
            bool isTrigo = EyeshotHelper.FromCompositeCurve(cc, null).IsTrigo(Cam3DHelper.GetPlane(plane));
            for (int indexVar = 0; indexVar < pts.Count; indexVar++)
            {
                Point3D startPoint = pts[indexVar];
                EyeshotLine line = null;
                // When two corners lie on one +X line, both are removed from pts. The later index
                // is removed first, so indexVar is still correct. indexVar is set to -1 so that,
                // after the outer increment, the scan starts again from the front of the shortened
                // list.
                for (int i = indexVar + 1; i < pts.Count; i++)
                {
                    Point3D endPoint = pts[i];
                    Vector3D directi = new Vector3D(startPoint, endPoint);
                    directi.Normalize();
                    if (Vector3D.AngleBetween(directi, Vector3D.AxisX) < 1e-3)
                    {
                        line = new EyeshotLine(startPoint, endPoint);
                        pts.RemoveAt(i);
                        pts.RemoveAt(indexVar);
                        indexVar = -1;
                        if (indexVar != 0) break;
                    }
                }
                if (line != null)
                {
                    // Orientation is set by the side of the axis the merged line lies on, with a
                    // rule for each plane. For example, on FrontWeb a line at Y > 0 needs a
                    // clockwise contour, so a counter-clockwise one is reversed.
                    if (plane == PartPlane.FrontWeb)
                    {
                        if ((line.StartPoint.Y > 0 && isTrigo) || (line.StartPoint.Y < 0 && !isTrigo))
                        {
                            cc.Reverse();
                            localFCT.Reverse();
                            isTrigo = !isTrigo;
                        }
                    }
                    else if (plane == PartPlane.TopFlange)
                    {
                        if ((line.StartPoint.Z > 0 && !isTrigo) || (line.StartPoint.Z < 0 && isTrigo))
                        {
                            cc.Reverse();
                            localFCT.Reverse();
                            isTrigo = !isTrigo;
                        }
                    }
                    else if (plane == PartPlane.BottomFlange)
                    {
                        if ((line.StartPoint.Z > 0 && isTrigo) || (line.StartPoint.Z < 0 && !isTrigo))
                        {
                            cc.Reverse();
                            localFCT.Reverse();
                            isTrigo = !isTrigo;
                        }
                    }
                    else if (plane == PartPlane.BackWeb)
                    {
                        if ((line.StartPoint.Y > 0 && !isTrigo) || (line.StartPoint.Y < 0 && isTrigo))
                        {
                            cc.Reverse();
                            localFCT.Reverse();
                            isTrigo = !isTrigo;
                        }
                    }
                    // Finds the run of curves that starts at the line's start point and goes,
                    // wrapping, until a curve ends at the line's end point.
                    List<int> indices = new List<int>();
                    bool gotStart = false;
                    for (int indexC = 0; indexC < cc.CurveList.Count; indexC++)
                    {
                        if (cc.CurveList[indexC].StartPoint.DistanceTo(line.StartPoint) < 1e-3)
                        {
                            for (int nexI = indexC; nexI < (cc.CurveList.Count + indexC) && !gotStart; nexI++)
                            {
                                indices.Add(nexI % cc.CurveList.Count);
                                if (cc.CurveList[nexI % cc.CurveList.Count].EndPoint.DistanceTo(line.EndPoint) < 1e-3)
                                {
                                    gotStart = true;
                                }
                            }
                        }
                        if (gotStart) break;
                    }
                    if (indices != null && indices.Count > 0)
                    {
                        // Removing in descending order keeps the remaining indices valid. The line
                        // then goes in at the lowest removed index, where the run began unless it
                        // wrapped past index 0.
                        indices = indices.OrderByDescending(ind => ind).Distinct().ToList();
                        foreach (int ind in indices)
                        {
                            cc.CurveList.RemoveAt(ind);
                            localFCT.RemoveAt(ind);
                        }

                        cc.CurveList.Insert(indices.Last(), line);
                        localFCT.Insert(indices.Last(), new PartChamfer());
                    }
                }
            }
            return new Tuple<CompositeCurve, List<PartChamfer>>(cc, localFCT);
        }

        /// <summary>
        /// Maps each web or flange plane to the Brep faces that lie on it, given as pairs of the
        /// solid and the face. A face that matches no plane is left out, so only planes with at
        /// least one face appear as keys.
        /// </summary>
        private Dictionary<PartPlane, List<Pair>> GetPlanesByFace(Brep b, PartProfileItem p, double tol = 1e-06)
        {
            Dictionary<PartPlane, List<Pair>> res = new Dictionary<PartPlane, List<Pair>>();
            for (int i = 0; i < b.Faces.Length; i++)
            {
                Brep.Face f = b.Faces[i];
                // Faces that are not planar by direct test get a second check: they are converted
                // to surfaces, and the first surface is tested for planarity within tol.
                Plane p1 = f.IsPlanar();
                if (p1 == null)
                {
                    Surface[] surfaces = f.ConvertToSurface();
                    Surface s = surfaces?.FirstOrDefault();
                    s?.IsPlanar(tol, out p1);
                }
                if (p1 != null)
                {
                    PlanarSurface ps = EyeshotHelper.FromPlane(p1);
                    PartPlane pp = PartPlane.Unknown;
                    Profile prof = p.GetProfile();
                    // On T2 profiles, the tolerance for XY-parallel planes grows by the profile's
                    // R2.
                    if (prof.HasFace(PartPlane.FrontWeb))
                        if (prof.SubType == SectionSubType.T2 && ps.IsXY())
                        {
                            tol += (prof as T2_Profile).R2;
                        }
                    Face3D fw = p.GetFace(PartPlane.FrontWeb);
                    Face3D tf = p.GetFace(PartPlane.TopFlange);
                    Face3D bf = p.GetFace(PartPlane.BottomFlange);
                    Face3D bw = p.GetFace(PartPlane.BackWeb);
                    // Webs must be parallel to XY and flanges to XZ. The profile item's face
                    // outline midpoint must also lie within tol of the plane. The checks run in a
                    // fixed order, so the first plane that matches wins.
                    if (prof.HasFace(PartPlane.FrontWeb) && fw != null && ps.IsXY() && fw.Outline.MidPoint.DistanceTo(ps) < tol) pp = PartPlane.FrontWeb;
                    else if (prof.HasFace(PartPlane.TopFlange) && tf != null && ps.IsXZ() && tf.Outline.MidPoint.DistanceTo(ps) < tol) pp = PartPlane.TopFlange;
                    else if (prof.HasFace(PartPlane.BottomFlange) && bf != null && ps.IsXZ() && bf.Outline.MidPoint.DistanceTo(ps) < tol) pp = PartPlane.BottomFlange;
                    else if (prof.HasFace(PartPlane.BackWeb) && bw != null && ps.IsXY() && bw.Outline.MidPoint.DistanceTo(ps) < tol) pp = PartPlane.BackWeb;
                    if (pp != PartPlane.Unknown)
                    {
                        if (!res.ContainsKey(pp)) res.Add(pp, new List<Pair>());
                        res[pp].Add(new Pair(b, f));
                    }
                }
            }
            return res;
        }

    }
}
