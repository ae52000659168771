/*
 * Static helpers that break Eyeshot curves into simple segments, project composite contours onto a
 * plane, close gaps in composite curves and convert solids, Breps and extruded faces into meshes
 * or Breps. GetCurveArray is the core splitter, and ProjectContour relies on it for each projected
 * segment. Chamfer lists run parallel to the curve lists, one entry per segment, and are rewritten
 * in place so that the index of each chamfer keeps matching the index of its curve. Most methods
 * log failures and return null instead of throwing, apart from explicit argument checks.
 */
using devDept;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Returns the curve split into its leaf segments, or null if Eyeshot throws. When exactly
        /// one chamfer is given for a Curve, the list is rebuilt with one clone of that chamfer for
        /// each resulting segment.
        /// </summary>
        public static devDept.Eyeshot.Entities.ICurve[] GetCurveArray(devDept.Eyeshot.Entities.ICurve iCurve, List<PartChamfer> chamfers = null)
        {
            if (iCurve == null)
            {
                throw new ArgumentNullException(nameof(iCurve));
            }

            devDept.Eyeshot.Entities.ICurve[] curves;

            try
            {
                // A Curve (NURBS) is approximated by arcs and lines using 0.0001 tolerances, so
                // one input can yield many segments.
                if (iCurve is devDept.Eyeshot.Entities.Curve)
                {
                    var convert = ((devDept.Eyeshot.Entities.Curve)iCurve).ConvertToArcsAndLines(0.0001, 0.0001, 0.0001);
                    List<devDept.Eyeshot.Entities.ICurve> curveList = convert.ToList();
                    // The chamfer list is only expanded when it holds a single entry; any other
                    // count leaves it untouched.
                    if (chamfers != null && chamfers.Count == 1)
                    {
                        List<PartChamfer> chamferList = new List<PartChamfer>();
                        
                        for (int i = 0; i < curveList.Count; i++)
                        {
                            PartChamfer chamfer = chamfers[0].Clone() as PartChamfer;
                            chamferList.Add(chamfer);
                        }

                        // The caller's list is cleared and refilled, so the caller sees the
                        // expanded chamfers; for example, one chamfer and four segments give four
                        // clones.
                        chamfers.Clear();
                        chamfers.AddRange(chamferList);
                    }    

                    curves = curveList.ToArray();
                }
                else if (iCurve is devDept.Eyeshot.Entities.CompositeCurve || iCurve is devDept.Eyeshot.Entities.LinearPath)
                {
                    var curveList = new List<devDept.Eyeshot.Entities.ICurve>();
                    var curveArray = iCurve.GetIndividualCurves();
                    for (int i = 0; i < curveArray.Length; i++)
                    {
                        var curve = curveArray[i];
                        // Each member of a composite or linear path is split recursively, so
                        // nested composites flatten into one list; the chamfers are not passed
                        // down here.
                        curveList.AddRange(GetCurveArray(curve));
                    }

                    curves = curveList.ToArray();
                }
                else
                {
                    // Other curve types, such as lines and arcs, are already leaf segments and are
                    // returned as a single-element array.
                    curves = new devDept.Eyeshot.Entities.ICurve[] { iCurve };
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }

            return curves;
        }

        /// <summary>
        /// Replaces every segment of the composite with its projection onto the plane, split into
        /// leaf segments, and keeps the chamfer list aligned by giving each new piece a clone of
        /// the chamfer its source segment had.
        /// </summary>
        public static void ProjectContour(devDept.Eyeshot.Entities.CompositeCurve cc, devDept.Geometry.Plane plane, double nurbsLength, List<PartChamfer> chamfers = null)
        {
            var curveList = cc.CurveList.ToList();

            if (curveList != null && curveList.Count > 0)
            {
                for (int i = 0; i < curveList.Count; i++)
                {
                    var curve = curveList[i];
                    var nurbs = curve.GetNurbsForm().ProjectOn(plane);
                    // Promote is tried on the projected NURBS, and the unpromoted form is kept
                    // when it yields null.
                    var nurbs2 = nurbs != null ? nurbs.Promote() : null;
                    if (nurbs2 == null)
                    {
                        nurbs2 = nurbs;
                    }

                    devDept.Eyeshot.Entities.ICurve[] curvProj = null;

                    // Only Curve segments with a positive nurbsLength go through the overload that
                    // takes nurbsLength; all others use the plain split.
                    if (curve is devDept.Eyeshot.Entities.Curve && nurbsLength > 0)
                    {
                        curvProj = GetCurveArray(nurbs2, nurbsLength);
                    }
                    else
                    {
                        curvProj = GetCurveArray(nurbs2);
                    }

                    // The original segment and its chamfer are removed at index i before the
                    // pieces are inserted at the same position.
                    curveList.RemoveAt(i);
                    PartChamfer chamfer = null;
                    if(chamfers != null)
                    {
                        if(chamfers != null && chamfers.Count > i)
                        {
                            chamfer = chamfers[i].Clone() as PartChamfer;
                            chamfers.RemoveAt(i);
                        }
                    }

                    for (int j = 0; j < curvProj.Length; j++)
                    {
                        curveList.Insert(i + j, curvProj[j]);
                        if(chamfer != null)
                        {
                            PartChamfer chamferCurv = chamfer.Clone() as PartChamfer;
                            chamfers.Insert(i + j, chamferCurv);
                        }
                    }

                    // Skips past the inserted pieces. For example, if segment 1 becomes three
                    // pieces, they land at indices 1 to 3, i becomes 3, and the loop increment
                    // moves on to 4, the next original segment.
                    i += (curvProj.Length - 1);
                }

                // Copies the rebuilt local list back into the composite's own CurveList.
                cc.CurveList.Clear();
                cc.CurveList.AddRange(curveList);
            }
        }

        /// <summary>
        /// Projects each composite, pairing it with the chamfer list at the same index, or with
        /// null when there are fewer chamfer lists than curves.
        /// </summary>
        public static void ProjectContours(List<devDept.Eyeshot.Entities.CompositeCurve> curves, devDept.Geometry.Plane plane, double nurbsLength, List<List<PartChamfer>> chamfers = null)
        {
            if(curves != null && curves.Count > 0)
            {
                for(int i = 0; i < curves.Count; i++)
                {
                    ProjectContour(curves[i], plane, nurbsLength, chamfers != null && chamfers.Count > i ? chamfers[i] : null);
                }
            }
        }

        /// <summary>
        /// Walks each consecutive pair of segments, including the pair from the last segment back
        /// to the first, and closes any gap larger than 1e-08 by moving the end of the current
        /// segment onto the start of the next.
        /// </summary>
        public static void CloseCompositeCurve(devDept.Eyeshot.Entities.CompositeCurve compositeCurve)
        {
            // Open composites with a single segment, and composites already reported as closed,
            // are left unchanged.
            if (compositeCurve != null && !compositeCurve.IsClosed && compositeCurve.CurveList.Count() > 1)
            {
                for (int i = 0; i < compositeCurve.CurveList.Count; i++)
                {
                    devDept.Eyeshot.Entities.ICurve curr = compositeCurve.CurveList[i];
                    devDept.Eyeshot.Entities.ICurve next = compositeCurve.CurveList[(i + 1) % compositeCurve.CurveList.Count];

                    if (curr.EndPoint.DistanceTo(next.StartPoint) > 1e-08)
                    {
                        if (curr is devDept.Eyeshot.Entities.Arc)
                        {
                            devDept.Eyeshot.Entities.Arc curvArc = (devDept.Eyeshot.Entities.Arc)curr;
                            // An arc is rebuilt from its centre, its start point and the next
                            // segment's start point rather than edited in place.
                            compositeCurve.CurveList[i] = new devDept.Eyeshot.Entities.Arc(curvArc.Center, curvArc.StartPoint, next.StartPoint.Clone() as devDept.Geometry.Point3D);
                        }
                        else
                        {
                            // Other segments have the next start coordinates written into the
                            // point returned by EndPoint.
                            curr.EndPoint.X = next.StartPoint.X;
                            curr.EndPoint.Y = next.StartPoint.Y;
                            curr.EndPoint.Z = next.StartPoint.Z;
                        }
                    }

                }
            }
        }

        public static devDept.Eyeshot.Entities.Mesh ToMesh(devDept.Eyeshot.Entities.Solid solid, bool optimize = true)
        {
            if (solid == null)
            {
                throw new ArgumentNullException(nameof(solid));
            }    

            devDept.Eyeshot.Entities.Mesh mesh = null;
            try
            {
                // Zero tolerances are passed to ConvertToMesh with a RichSmooth mesh nature.
                mesh = (solid).ConvertToMesh(0.0, 0.0, devDept.Eyeshot.Entities.Mesh.natureType.RichSmooth, optimize);
            }
            catch
            {
                // The retry always uses optimize true; if optimize was already true, this repeats
                // the same call, and a second exception is not caught.
                mesh = (solid).ConvertToMesh(0.0, 0.0, devDept.Eyeshot.Entities.Mesh.natureType.RichSmooth, true);
            }
            return mesh;
        }

        /// <summary>
        /// Returns null when the Brep is invalid or when conversion throws, and the exception is
        /// logged.
        /// </summary>
        public static devDept.Eyeshot.Entities.Mesh ToMesh(devDept.Eyeshot.Entities.Brep brep, bool optimize = true)
        {
            if(brep == null)
            {
                throw new ArgumentNullException(nameof(brep));
            }

            try
            {
                if (brep.IsValid())
                {
                    return (brep).ConvertToMesh(0.0, 0.0, devDept.Eyeshot.Entities.Mesh.natureType.RichSmooth, optimize);
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }

            return null;
        }

        /// <summary>
        /// Builds a Brep by extruding the region made from the face along the extrusion vector, and
        /// copies the face's ObjectData into EntityData.
        /// </summary>
        public static devDept.Eyeshot.Entities.Brep ToBrep(ExtrudedFace extrudedFace)
        {
            if(extrudedFace == null)
            {
                throw new ArgumentNullException(nameof(extrudedFace));
            }    

            // A null Outline or null Curves makes the Count comparison false, so only an empty
            // curve list is rejected by this part of the check.
            if(extrudedFace.Extrusion == null || extrudedFace.Extrusion.Length == 0 || extrudedFace.Face == null || extrudedFace.Face.Outline?.Curves?.Count == 0)
            {
                throw new ArgumentException(nameof(extrudedFace));
            }

            devDept.Eyeshot.Entities.Brep brep = null;
            
            try
            {
                devDept.Eyeshot.Entities.Region region = ToRegion(extrudedFace.Face);
                devDept.Geometry.Vector3D extrusion = extrudedFace.Extrusion.ToVector3D();
                if(region != null && extrusion != null)
                {
                    // Failures during region building or extrusion are logged and leave brep null,
                    // and null is returned.
                    brep = region.ExtrudeAsBrep(extrusion, 0.0, 0.0);
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }    

            if (brep != null)
            {
                if (extrudedFace.ObjectData != null)
                {
                    brep.EntityData = extrudedFace.ObjectData;
                }
            }

            return brep;
        }
    }
}
