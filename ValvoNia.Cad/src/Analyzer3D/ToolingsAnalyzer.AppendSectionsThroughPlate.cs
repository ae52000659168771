/*
 * Walks from a starting edge of a solid down through its faces, collecting one section curve per
 * face into the shared cvis list. Each call slices the current face with planes through sample
 * points on the current curve, finds the edge at the far side of that face, and checks it before
 * appending it with the face normal. It then moves to the neighbouring face across that edge and
 * calls itself again. This repeats until the depth measured along vDown reaches vDown's length or
 * a stop test ends it. The first cvis entry is the reference for every level: its Item1 orients
 * the slicing planes and angle tests, and its curve's start point is where depth is measured from.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using Brep = devDept.Eyeshot.Entities.Brep;

namespace ValvoNia.Cad.Analyzer3D
{
    public partial class ToolingsAnalyzer  : IDisposable
    {
        /// <summary>
        /// cvis is passed by ref and grows by at most one entry per call that reaches the append
        /// step; Item3 of an entry is null except when the walk ends on a face whose normal changes
        /// along the found edge.
        /// </summary>
        private void AppendSectionsThroughPlate(Brep? eb, PartProfileItem? profile, Brep.Face? mProfileFace, Brep.Face? pFace, ICurve curve, Vector3D vDown, ref List<Tuple<Vector3D, ICurve, Vector3D>> cvis, double Tolerance = 1e-06)
        {
            {
                Vector3D v1 = default, v2 = default, ex, ey;
                double dotP;

                var _cc = new { currentCurve = curve };
                if (null == cvis) cvis = new List<Tuple<Vector3D, ICurve, Vector3D>>();
                var valid = false;
                // Only a face with at least one parametric surface is processed, because
                // Parametric[0] is intersected and inverted below.
                if (profile != null && pFace.Parametric.Length > 0)
                {
                    valid = true;
                    if ((pFace.Surface is CylindricalSurf))
                    {
                        var cyl = pFace.Surface as CylindricalSurf;
                        // A cylindrical face whose axis lies within 0.0001 rad of +X or -X is not
                        // walked.
                        if ((Vector3D.AngleBetween(cyl.Plane.AxisZ, Vector3D.AxisX) < 0.0001 || Vector3D.AngleBetween(cyl.Plane.AxisZ, Vector3D.AxisMinusX) < 0.0001))
                        {
                            valid = false;
                        }
                    }
                }
                if (valid)
                {
                    var cc = EyeshotHelper.FromICurve(_cc.currentCurve);
                    Int32 inde = -1;
                    var ti = 0.1;
                    ICurve? iC = null; var containedInds = new List<int>();
                    // Samples the current curve at t = 0.1, 0.2, … 0.9, so there are at most nine
                    // tries. The rounding absorbs float drift: after nine steps ti is about
                    // 0.9999999, which rounds to 1.0 and ends the loop. The loop also ends as soon
                    // as an edge index is found.
                    while (inde == -1 && ti > 0.0 && Math.Round(ti, 1) < 1.0)
                    {
                        var point = cc.PointAt(ti);
                        var deriv = cc.TangentAt(ti);
                        // The slicing plane at each sample is spanned by this cross product and
                        // the reference vector, so it runs across the curve's tangent.
                        var n = Vector3D.Cross(cvis[0].Item1, EyeshotHelper.ToVector3D(deriv));
                        if (n.Length > 0)
                        {
                            var plane = new Plane(EyeshotHelper.ToPoint3D(point), n, cvis[0].Item1);
                            var _1v = pFace.Parametric[0].IntersectWith(plane, Tolerance)?.ToList();
                            if (_1v != null)
                            {
                                _1v.RemoveAll(cu => cu == null);
                                if (_1v.Count > 0)
                                {
                                    var intCurve = (devDept.Eyeshot.Entities.ICurve)null;
                                    // Keeps the first intersection piece that starts or ends on
                                    // the current curve, i.e. the section leaving this edge.
                                    for (var mic = 0; mic < _1v.Count && intCurve == null; mic++)
                                    {
                                        if (_1v[mic].StartPoint.IsOnCurve(_cc.currentCurve, Tolerance) || _1v[mic].EndPoint.IsOnCurve(_cc.currentCurve, Tolerance))
                                        {
                                            intCurve = _1v[mic];
                                        }
                                    }
                                    if (intCurve != null)
                                    {
                                        var testD = new devDept.Geometry.Vector3D(intCurve.StartPoint, intCurve.EndPoint);
                                        {
                                            v1 = vDown.Clone() as Vector3D;
                                            v1.Normalize();
                                            // The piece's extent along unit vDown must not exceed
                                            // vDown.Length; for example, a length of 5 with a
                                            // projection of 6 skips this sample and tries the next
                                            // one.
                                            if ((Math.Abs(testD.X * v1.X + testD.Y * v1.Y + testD.Z * v1.Z) - Tolerance) > vDown.Length)
                                            {
                                                ti += 0.1;
                                                continue;
                                            }
                                            try
                                            {
                                                // The far end normally lies on the target edge. If
                                                // that end maps to the current edge or to none, the
                                                // start point is tried instead, and any exception
                                                // counts as no edge.
                                                inde = eb.GetEdgeIndex(intCurve.EndPoint);
                                                if (inde == _cc.currentCurve.EdgeIndex || inde == -1)
                                                {
                                                    inde = eb.GetEdgeIndex(intCurve.StartPoint);
                                                }
                                            }
                                            catch
                                            {
                                                inde = -1;
                                            }
                                        }
                                    }
                                }
                            }
                            if (inde > -1)
                            {
                                // A full circle edge (a Circle that is not an Arc) is taken at
                                // once and ends sampling, skipping the duplicate and face checks
                                // below.
                                if ((eb.Edges[inde].Curve is Circle && !(eb.Edges[inde].Curve is Arc)))
                                {
                                    iC = (((ICloneable)eb.Edges[inde].Curve).Clone() as ICurve); break;
                                }
                            }
                            var pcone = true;
                            // An edge already seen at an earlier sample is treated as a miss, so
                            // sampling goes on.
                            if (containedInds.Contains(inde)) inde = -1;
                            if (inde > -1)
                            {
                                containedInds.Add(inde);
                                // The edge counts only if it has a parent face that the current
                                // edge does not share. The matching curve is then copied from the
                                // face's oriented trim loops.
                                if (eb.Edges[inde].Parents.Except(eb.Edges[_cc.currentCurve.EdgeIndex].Parents).Count() > 0)
                                {
                                    var _cvs = pFace.GetOrientedTrimLoops(eb.Edges).ToArray();
                                    foreach (var cvc in _cvs)
                                    {
                                        var ccm = (CompositeCurve)null;
                                        if (cvc is CompositeCurve) ccm = cvc as CompositeCurve; else ccm = new CompositeCurve(cvc);
                                        foreach (var co in ccm.CurveList)
                                        {
                                            if (co.EdgeIndex == inde)
                                            {
                                                iC = ((ICloneable)co).Clone() as ICurve;
                                                // pcone is true only when the loop holding the edge
                                                // also has an arc or circle. If it is false, the
                                                // rejection tests below are skipped and sampling
                                                // ends with this edge kept.
                                                pcone = ccm.CurveList.Where(x => x is Arc or Circle).Count() > 0;
                                                break;
                                            }
                                        }
                                        if ((iC != null)) break;
                                    }
                                }
                            }
                            if (iC != null && pcone)
                            {
                                // Candidates touching an end of the current curve are neighbours
                                // of it rather than the opposite side, so they are dropped and
                                // sampling continues.
                                if (_cc.currentCurve.StartPoint.IsOnCurve(iC, Tolerance) || _cc.currentCurve.EndPoint.IsOnCurve(iC, Tolerance))
                                {
                                    inde = -1; iC = null;
                                }
                                if (_cc.currentCurve is Line)
                                {
                                    if (iC is Line)
                                    {
                                        Line lin1 = new Line(_cc.currentCurve.StartPoint, _cc.currentCurve.EndPoint);
                                        var lin2 = new Line(iC.StartPoint, iC.EndPoint);
                                        var d1 = lin1.Direction; d1.Normalize();
                                        var d2 = lin2.Direction; d2.Normalize();
                                        // When both curves are lines, the candidate is kept only
                                        // if its direction coincides with the current one within
                                        // 0.005.
                                        if (!Vector3D.AreCoincident(d1, d2, 0.005))
                                        {
                                            inde = -1; iC = null;
                                        }
                                    }
                                }

                            }
                        }
                        ti += 0.1;
                    }
                    if (iC != null)
                    {
                        // The face normal is read at both ends of the edge. If their angles to the
                        // reference differ by 1e-6 or more, the edge is stored with both normals
                        // and the walk stops here.
                        pFace.Parametric[0].PointInversion(iC.StartPoint, Tolerance, out var inversPt);
                        v2 = pFace.Parametric[0].Normal(inversPt);
                        var fv = devDept.Geometry.Vector3D.AngleBetween(cvis.First().Item1, v2);
                        pFace.Parametric[0].PointInversion(iC.EndPoint, Tolerance, out inversPt);
                        var me = pFace.Parametric[0].Normal(inversPt);
                        var lfv = devDept.Geometry.Vector3D.AngleBetween(cvis.First().Item1, me);
                        if (!(Math.Abs(fv - lfv) < 0.000001))
                        {
                            cvis.Add(new Tuple<Vector3D, ICurve, Vector3D>(v2, iC, me));
                            return;
                        }
                        // dotP is the depth of the new edge, taken as the projection of its start
                        // point onto unit vDown measured from the reference start point.
                        ex = new Vector3D(cvis[0].Item2.StartPoint, iC.StartPoint);
                        ey = vDown.Clone() as Vector3D;
                        ey.Normalize();
                        dotP = Math.Abs(ex.X * ey.X + ex.Y * ey.Y + ex.Z * ey.Z);
                        // With earlier levels present, a last entry deeper than the new edge by
                        // more than 0.001 is removed and the walk ends. With only the reference
                        // entry, a new edge at depth below 0.0001 lies on the start level and ends
                        // the walk.
                        if (cvis.Count > 1)
                        {
                            ex = new Vector3D(cvis.First().Item2.StartPoint, cvis.Last().Item2.StartPoint);
                            ey = vDown.Clone() as Vector3D;
                            ey.Normalize();
                            if (Math.Abs(ex.X * ey.X + ex.Y * ey.Y + ex.Z * ey.Z) > dotP + 0.001)
                            {
                                cvis.RemoveAt(cvis.Count - 1);
                                return;
                            }
                        }
                        else
                        {
                            ex = new Vector3D(cvis.First().Item2.StartPoint, iC.StartPoint);
                            ey = vDown.Clone() as Vector3D;
                            ey.Normalize();
                            if (Math.Abs(ex.X * ey.X + ex.Y * ey.Y + ex.Z * ey.Z) < 0.0001)
                            {
                                return;
                            }
                        }
                        if (_cc.currentCurve is Arc && iC is Circle)
                        {
                            // The circle is cut to the negated domain of the current arc; for
                            // example, a domain of [0.2, 1.0] gives SubCurve(-1.0, -0.2). If no
                            // sub-curve results, the whole circle is stored.
                            iC.SubCurve(((Circle)_cc.currentCurve).Domain.t1 * -1, ((Circle)_cc.currentCurve).Domain.t0 * -1, out var arc);
                            if (arc != null) cvis.Add(new Tuple<Vector3D, ICurve, Vector3D>(v2, arc, null)); else cvis.Add(new Tuple<Vector3D, ICurve, Vector3D>(v2, iC, null));
                        }
                        else
                        {
                            cvis.Add(new Tuple<Vector3D, ICurve, Vector3D>(v2, iC, null));
                        }
                        // The next face is whichever parent of the edge is not pFace. An edge with
                        // a single parent has no face beyond it, so the entry just added stays as
                        // the last one.
                        var ed = eb.Edges[inde];
                        var fc = eb.Faces[ed.Parents[0]];
                        if (fc == pFace)
                        {
                            if (ed.Parents != null && ed.Parents.Length < 2)
                            {
                                return;
                            }
                            fc = eb.Faces[ed.Parents[1]];
                        }
                        if (cvis[0].Item2.IsClosed)
                        {
                            // For a closed reference, the last entry becomes the whole trim loop
                            // of the next face, reordered to start at the found edge. A loop of
                            // four curves with the edge at index 2 yields the order 2, 3, 0, 1.
                            var ccw = fc.GetOrientedTrimLoops(eb.Edges).ToArray();
                            var em = false; foreach (var cle in ccw)
                            {
                                var cc1 = new CompositeCurve(); var cl = cle.GetIndividualCurves().ToList();
                                for (int i = 0; i < cl.Count; i++)
                                {
                                    if (cl[i].EdgeIndex == inde)
                                    {
                                        for (int j = i; j < i + cl.Count; j++)
                                        {
                                            cc1.CurveList.Add(cl[j % cl.Count]);
                                        }
                                        cvis[cvis.Count - 1] = new Tuple<Vector3D, ICurve, Vector3D>(v2, cc1, null);
                                        em = true;
                                    }
                                    if (em) break;
                                }
                                if (em) break;
                            }
                        }
                        // Once the depth plus tolerance reaches vDown's length, the plate has been
                        // crossed. Otherwise the walk recurses on the next face, with the found
                        // edge as the new current curve.
                        if ((dotP + Tolerance) >= vDown.Length)
                        {
                            return;
                        }
                        AppendSectionsThroughPlate(eb, profile, mProfileFace, fc, iC, vDown, ref cvis, Tolerance);
                    }
                }
            }
        }
    }
}
