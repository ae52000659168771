/*
 * Collects, for each of the four part planes a profile part has, the outline contours of matching
 * solid faces and the chamfer assigned to each contour curve. A working clone of the solid is used
 * throughout. For the web planes of I, T and BF sections it is first cut down so that only
 * material at the web remains. GetPlanesByFace then picks the faces, ClassifyContourChamfers
 * labels each trim loop, plate loops are re-joined into a gap-free chain, and
 * EyeshotHelper.ProjectContour flattens each loop onto the part face plane. The clone is restored
 * after each web plane, and analyzeChamfers runs over the whole result at the end.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// پروفیل هایی که دارای سوراخ های مربوط به تجهیزات هستند، قادر به محاسبه مشخصات آن میباشد
    /// </summary>
    public partial class ToolingsAnalyzer : IDisposable
    {
        #region Methods

        /// <summary>
        /// تعیین می کند کدام وجوه دارای تجهیزات هستند و جنسنس و ضخامت 
        /// </summary>
        private Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>> FindChamfers(PartProfileItem pp, Brep br)
        {
            // These four locals are reused across every loop pass and hold only the most recent
            // contour, face plane, bridging chamfer and trimmed curve.
            Plane xpl = null;
            CompositeCurve retc = null;
            PartChamfer cc = null;
            ICurve tcurv1 = null;
            // Each plane maps to one tuple per face found on it, and each tuple holds parallel
            // lists: contour i in Item1 goes with chamfer list i in Item2.
            var ret = new Dictionary<PartPlane, List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>>();
            // With a null solid, nothing is analysed and an empty dictionary is returned.
            if (br is not null)
            {
                // The caller's solid is never cut; all cutting happens on this clone.
                var brp = br.Clone() as Brep;
                brp.Rebuild(0, false);
                var ps = pp.GetProfile();
                // The order matters: BackWeb comes after both flanges, so the solid restored after
                // FrontWeb is the one the flanges see.
                var lpp = new List<PartPlane>() { PartPlane.FrontWeb, PartPlane.TopFlange, PartPlane.BottomFlange, PartPlane.BackWeb };
                foreach (var pln in lpp)
                {
                    var plan = pln.GetPlane();
                    // Planes the section has no face on get no dictionary entry.
                    if (ps.HasFace(pln))
                    {
                        // Only I, T and BF sections have their solid trimmed before the web faces
                        // are read; the other section types use the uncut clone.
                        if (ps.Type == SectionType.I || ps.Type == SectionType.T || ps.Type == SectionType.BF)
                        {
                            if (pln == PartPlane.FrontWeb || pln == PartPlane.BackWeb)
                            {
                                //برای جلویی و عقبی از روی جان جدا میکنیم
                                if (ps.SubType == SectionSubType.T2)
                                {
                                    // The cast assumes that every section with subtype T2 is a
                                    // T2_Profile; any other type would make ps2 null here.
                                    var ps2 = ps as T2_Profile;
                                    var f3d = pp.GetFace(pln);
                                    var pls = f3d.GetPlane().ToPlane();
                                    // This cut plane is the face plane moved along the face normal
                                    // by -A/2 plus half the minimum web thickness. With A = 200
                                    // and a web 10 thick, nx = -100 + 5 = -95.
                                    var nx = -ps2.A / 2 + ps2.GetMinWebThickness(false) / 2;
                                    var v3d = f3d.Normal * nx;
                                    pls.Translate(v3d.X, v3d.Y, v3d.Z);
                                    brp.CutBy(pls);
                                    // The second plane starts again from the unmoved face plane
                                    // and is flipped, so it cuts away the opposite side of the
                                    // solid.
                                    pls = f3d.GetPlane().ToPlane();
                                    pls.Flip();
                                    // With the same numbers, nx = -100 - 5 = -105, so the two cuts
                                    // lie 10 apart and bracket the point -A/2 along the normal.
                                    nx = -ps2.A / 2 - ps2.GetMinWebThickness(false) / 2;
                                    v3d = f3d.Normal * nx;
                                    pls.Translate(v3d.X, v3d.Y, v3d.Z);
                                    // An exception from this second cut is ignored, and brp keeps
                                    // whatever the first cut left.
                                    try
                                    {
                                        brp.CutBy(pls);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    var f3d = pp.GetFace(pln);
                                    var pls = f3d.GetPlane().ToPlane();
                                    // The step is one tenth of the precision along the face
                                    // normal. For a precision of 0.1 each move is 0.01.
                                    var v3d = f3d.Normal * -(analyzerOptions.Precision * .1);
                                    // The sign is reversed for BackWeb, which moves its cut plane
                                    // the other way along that face normal.
                                    if (pln == PartPlane.BackWeb)
                                    {
                                        v3d = f3d.Normal * (analyzerOptions.Precision * .1);
                                    }
                                    pls.Translate(v3d.X, v3d.Y, v3d.Z);
                                    try
                                    {
                                        // If the first cut intersects, the plane keeps stepping by
                                        // the same vector and cutting again. This stops at the
                                        // first cut with no intersection, or after ten extra cuts.
                                        var cutRet = brp.CutBy(pls);
                                        if (cutRet != booleanFailureType.NoIntersection)
                                        {
                                            int co = 0;
                                            while (cutRet != booleanFailureType.NoIntersection && co < 10)
                                            {
                                                co++;
                                                pls.Translate(v3d.X, v3d.Y, v3d.Z);
                                                cutRet = brp.CutBy(pls);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Rebuild after cutting so the faces and edges read by GetPlanesByFace match
                                // the trimmed solid.
                                brp.Rebuild(0, false);
                            }
                        }
                        // Faces are found again on every pass because brp may have been cut for
                        // this plane. If GetPlanesByFace returns null or lacks this plane, the plane gets no
                        // entry at all.
                        var redi = GetPlanesByFace(brp, pp, Options.Precision);
                        if (redi is not null)
                        {
                            if (redi.ContainsKey(pln))
                            {
                                // A plane is added only when GetPlanesByFace reports it. Its tuple
                                // list then gets one entry for each face that is returned.
                                ret.Add(pln, new List<Tuple<List<CompositeCurve>, List<List<PartChamfer>>>>());
                                for (int i = 0; i < redi[pln].Count; i++)
                                {
                                    // The empty tuple is created before any loop is read, so a
                                    // face without trim loops still leaves an entry with two empty
                                    // lists.
                                    ret[pln].Add(new Tuple<List<CompositeCurve>, List<List<PartChamfer>>>(new List<CompositeCurve>(), new List<List<PartChamfer>>()));
                                    // Each trim loop of the face is read against the current edges
                                    // of the cut clone, which is why the rebuild above must come
                                    // first.
                                    var lcv = redi[pln][i].Face.GetOrientedTrimLoops(brp.Edges.ToList());
                                    var fce = redi[pln][i].Face;
                                    for (int j = 0; j < lcv.Length; j++)
                                    {
                                        CompositeCurve cvt = null;
                                        // A loop that is not already a CompositeCurve is wrapped
                                        // in one, so the code below can always read a CurveList.
                                        if (lcv[j] is CompositeCurve)
                                        {
                                            cvt = lcv[j] as CompositeCurve;
                                        }
                                        else
                                        {
                                            cvt = new CompositeCurve(lcv[j]);
                                        }
                                        //تیغه ای که روی این وجه هست
                                        var th = ps.GetThickness(new ValvoNia.Cad.Geometry.Geometry3D.Point3D(), pln, false);
                                        // For subtypes U2, I2 and T2 the flange faces use the
                                        // minimum flange thickness, and the web faces keep the
                                        // value found above.
                                        if (ps.SubType == SectionSubType.U2
                                            || ps.SubType == SectionSubType.I2
                                            || ps.SubType == SectionSubType.T2)
                                        {
                                            if (pln == PartPlane.TopFlange || pln == PartPlane.BottomFlange)
                                            {
                                                th = ps.GetMinFlangeThickness(false);
                                            }
                                        }
                                        //پخ های این وجه
                                        var lcham = ClassifyContourChamfers(brp, pp, fce, cvt, th, analyzerOptions.Precision);
                                        // By default the contour keeps the loop's own curves, with
                                        // no re-joining.
                                        var lcu = new List<ICurve>(cvt.CurveList);
                                        // Only plate sections rebuild the contour from the
                                        // classified curves. Each curve then has the chamfer at
                                        // the same index, which gives lcu and lcham equal counts.
                                        if (lcham is not null && ps.Type == SectionType.Plate)
                                        {
                                            lcu = new List<ICurve>();
                                            for (int k = 0; k < lcham.Count; k++)
                                            {
                                                var crk = lcham[k].Item2.Clone() as ICurve;
                                                // The first curve is always kept. Later ones are
                                                // appended as they are when they start within the
                                                // precision of the previous curve's end.
                                                if (k == 0 || crk.StartPoint.DistanceTo(lcu.Last().EndPoint) <
                                                    analyzerOptions.Precision)
                                                {
                                                    lcu.Add(crk);
                                                }
                                                else
                                                {
                                                    // When a gap is found, the two curves are
                                                    // intersected in the XY plane.
                                                    var p3ds = Utility.Intersection2D(crk, lcu.Last(), Plane.XY);
                                                    if (p3ds.Length == 0)
                                                    {
                                                        // With no intersection, a straight line bridges the
                                                        // gap, and a fresh PartChamfer is inserted at index
                                                        // k so that chamfers stay aligned with curves.
                                                        var ln1 = new Line(lcu.Last().EndPoint.Clone() as Point3D,
                                                            crk.StartPoint.Clone() as Point3D);
                                                        lcu.Add(ln1);
                                                        lcu.Add(crk);
                                                        cc = new PartChamfer();
                                                        lcham.Insert(k, new Tuple<PartChamfer, ICurve>(cc,
                                                            ln1));
                                                        // The insert moved the current curve to k + 1; the
                                                        // extra increment makes the loop continue past it,
                                                        // not process it twice.
                                                        k++;
                                                    }
                                                    else
                                                    {
                                                        // Where the curves do cross, the previous curve is
                                                        // cut back to end at the crossing point.
                                                        lcu.Last().SubCurve(lcu.Last().StartPoint, p3ds[0],
                                                            out tcurv1);
                                                        lcu[lcu.Count - 1] = tcurv1;
                                                        ICurve tcn;
                                                        // The current curve is cut to start at that same
                                                        // point and is appended in place of the untrimmed
                                                        // clone.
                                                        crk.SubCurve(p3ds[0], crk.EndPoint,
                                                            out tcn);
                                                        lcu.Add(tcn);
                                                    }
                                                }

                                                // After the last curve, a contour whose end does not
                                                // reach the start of the first curve is closed, but
                                                // only when it holds more than one curve.
                                                if (k == lcham.Count - 1 && crk.EndPoint.DistanceTo(lcu.First().StartPoint) > analyzerOptions.Precision && lcu.Count > 1)
                                                {
                                                    // The closing is done the same way: a crossing trims
                                                    // both ends, and no crossing adds a line.
                                                    var p3d = Utility.Intersection2D(crk, lcu.First(), Plane.XY);
                                                    if (p3d.Length == 0)
                                                    {
                                                        // The closing line runs from the last curve's end
                                                        // back to the first curve's start, and it gets its
                                                        // own empty chamfer appended at the end of lcham.
                                                        var ln1 = new Line(crk.EndPoint.Clone() as Point3D,
                                                            lcu.First().StartPoint.Clone() as Point3D);
                                                        lcu.Add(ln1);
                                                        cc = new PartChamfer();
                                                        lcham.Add(new Tuple<PartChamfer, ICurve>(cc,
                                                            ln1));
                                                        // Count grew by one, so after this increment and the
                                                        // loop's own k stops the loop before it reaches the
                                                        // added line.
                                                        k++;
                                                    }
                                                    else
                                                    {
                                                        // When the ends cross, the last curve is cut to end
                                                        // at the crossing point.
                                                        lcu.Last().SubCurve(lcu.Last().StartPoint, p3d[0],
                                                            out tcurv1);
                                                        lcu[lcu.Count - 1] = tcurv1;
                                                        // The first curve is then cut to start at the same
                                                        // point, which closes the contour without adding a
                                                        // curve.
                                                        lcu.First().SubCurve(p3d[0], lcu.First().EndPoint,
                                                            out tcurv1);
                                                        lcu[0] = tcurv1;
                                                    }
                                                }
                                            }
                                        }

                                        // When lcham is null an empty chamfer list is used; for
                                        // non-plate sections it is still read here.
                                        var lcxh = lcham?.Select(c => c.Item1).ToList() ?? new List<PartChamfer>();

                                        // A new composite is built for each loop, so the contours
                                        // stored in the result never share a curve list.
                                        retc = new CompositeCurve(Array.Empty<ICurve>());
                                        // The projection target is the part's face plane for this
                                        // plane, not the plane of the solid face that was found.
                                        xpl = pp.GetFace(pln).GetPlane().ToPlane();
                                        retc.CurveList.AddRange(lcu);
                                        // The contour is projected onto that plane together with
                                        // its chamfer list, and it is only added to the result
                                        // afterwards.
                                        EyeshotHelper.ProjectContour(retc, xpl, analyzerOptions.NurbsLength, lcxh);
                                        // The contour and its chamfers are appended at the same
                                        // position in the tuple for face i, which keeps Item1 and
                                        // Item2 index-aligned.
                                        ret[pln][i].Item1.Add(retc);
                                        ret[pln][i].Item2.Add(lcxh);
                                    }
                                }
                            }
                        }

                        // The clone is replaced only after the web planes of I, T and BF sections,
                        // the only planes whose solid was cut above.
                        if (ps.Type == SectionType.I || ps.Type == SectionType.T || ps.Type == SectionType.BF)
                        {
                            if (pln == PartPlane.FrontWeb || pln == PartPlane.BackWeb)
                            {
                                // A fresh clone of the untouched solid is rebuilt, so the flanges
                                // after FrontWeb and the cuts for BackWeb start from the full
                                // shape.
                                brp = br.Clone() as Brep;
                                brp.Rebuild(0, false);
                            }
                        }
                    }
                }
                // analyzeChamfers runs once on the finished result, after all planes have been processed.
                analyzeChamfers(ret);
            }

            // The result holds one key for each plane that has a face in the section and was also
            // returned by GetPlanesByFace. The dictionary is empty when br was null.
            return ret;
        }

        #endregion Methods
    }
}
