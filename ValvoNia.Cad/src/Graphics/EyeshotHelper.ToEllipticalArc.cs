/*
 * Converts geometry between the ValvoNia model types and Eyeshot entities. Elliptical arcs,
 * splines, paths, planar curves and faces become Eyeshot curves, composite curves and regions, and
 * the From methods map Eyeshot elliptical arcs, curves and composite curves back. Each converter
 * first throws ArgumentNullException or ArgumentException for a null or incomplete input. It then
 * builds the result inside a try block, where any exception is logged through Log.WriteLog and
 * null is returned instead. On success the source's ObjectData is copied to EntityData, or the
 * reverse for the From methods. The region builders all reuse ToCompositeCurve(Path3D), which
 * orients consecutive segments so each one starts where the previous one ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using devDept.Eyeshot.Entities;
using Region = devDept.Eyeshot.Entities.Region;
using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;
using Mesh = ValvoNia.Cad.Geometry.Model.Mesh;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        #region ToEyeshot
        public static EllipticalArc ToEllipticalArc(EllipticalArc3D ellipticalArc3D)
        {
            if (ellipticalArc3D == null) throw new ArgumentNullException($"{nameof(ellipticalArc3D)} is null !");
            if (ellipticalArc3D.Plane == null || ellipticalArc3D.Center == null) throw new ArgumentException($"{nameof(ellipticalArc3D)} is invalid !");
            EllipticalArc ellipticalArc = null;
            try
            {
                // Plane and center go through ToPlane and ToPoint3D, and Domain T0 and T1 become
                // the arc's start and end parameters. A failure in any of these or in the Eyeshot
                // constructor leaves ellipticalArc null, and that null is the result.
                ellipticalArc = new EllipticalArc(ToPlane(ellipticalArc3D.Plane),
                                                            ToPoint3D(ellipticalArc3D.Center),
                                                            ellipticalArc3D.RadiusX,
                                                            ellipticalArc3D.RadiusY,
                                                            ellipticalArc3D.Domain.T0,
                                                            ellipticalArc3D.Domain.T1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (ellipticalArc != null)
            {
                // Object data is assigned only when present, so a null ObjectData leaves the
                // entity's EntityData as the constructor set it.
                if (ellipticalArc3D.ObjectData != null) ellipticalArc.EntityData = ellipticalArc3D.ObjectData;
            }
            return ellipticalArc;
        }

        public static Curve ToCurve(Spline3D spline3D)
        {
            if (spline3D == null) throw new ArgumentNullException($"{nameof(spline3D)} is null !");
            if (spline3D.KnotVectors == null || spline3D.ControlPoints == null) throw new ArgumentException($"{nameof(spline3D)} is invalid !");
            Curve curve = null;
            try
            {
                // Control points are converted one by one in their stored order, which keeps them
                // aligned with the knot vector.
                List<devDept.Geometry.Point4D> point4Ds = new();
                foreach (Point4D current in spline3D.ControlPoints)
                    point4Ds.Add(ToPoint4D(current));
                // Eyeshot's Curve takes the knots before the control points, the opposite order to
                // the Spline3D constructor used in FromCurve.
                curve = new Curve(spline3D.Degree, spline3D.KnotVectors.ToArray(), point4Ds.ToArray(), false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (curve != null)
            {
                if (spline3D.ObjectData != null) curve.EntityData = spline3D.ObjectData;
            }
            return curve;
        }

        /// <summary>
        /// Builds a composite curve from the path's segments, skipping any segment that ToICurve
        /// turns into null and reversing segments so the chain runs end to start. An empty path
        /// throws, but a path whose segments all convert to null yields a composite curve with an
        /// empty list.
        /// </summary>
        public static CompositeCurve ToCompositeCurve(this Path3D path3D)
        {
            if (path3D == null) throw new ArgumentNullException($"{nameof(path3D)} is null !");
            if (path3D.Curves == null || path3D.Curves.Count == 0) throw new ArgumentException($"{nameof(path3D)} is invalid !");
            CompositeCurve compositeCurve = null;
            try
            {
                List<ICurve> list = new List<ICurve>();
                foreach (var curve in path3D.Curves)
                {
                    ICurve curve2 = ToICurve(curve);
                    if (curve2 != null)
                    {
                        // The first segment's direction can only be judged when the second
                        // non-null segment arrives, and an arc is never flipped here. Example: if
                        // the first segment is (0,0)-(1,0) and the second is (0,0)-(0,1), the
                        // second starts at the first's start point, so the first segment is
                        // reversed to (1,0)-(0,0).
                        if (list.Count == 1 && !(list[0] is Arc))
                        {
                            if (devDept.Geometry.Point3D.Distance(curve2.EndPoint, list.Last().StartPoint) < 0.001 || devDept.Geometry.Point3D.Distance(curve2.StartPoint, list.Last().StartPoint) < 0.001)
                            {
                                // A path with exactly two segments that is open keeps its first
                                // segment as given. Every other path, including any path that is
                                // not open, has its first segment reversed.
                                if (path3D.Curves == null || path3D.Curves.Count != 2 || !path3D.IsOpened)
                                {
                                    list[0].Reverse();
                                }
                            }
                        }
                        // This join test uses 0.01, looser than the 0.001 used for the first
                        // segment, and the flip is decided by this single distance. Continuing the
                        // example, (0,0)-(0,1) starts at the reversed first segment's end (0,0),
                        // so it is kept.
                        if (list.Count > 0 && devDept.Geometry.Point3D.Distance(curve2.StartPoint, list.Last().EndPoint) > 0.01)
                        {
                            curve2.Reverse();
                        }
                        list.Add(curve2);
                    }
                }
                // CurveList is set after construction from an empty array, so the composite
                // receives the oriented segments in the order built above.
                compositeCurve = new CompositeCurve(Array.Empty<ICurve>()) { CurveList = list };
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (compositeCurve != null)
            {
                if (path3D.ObjectData != null) compositeCurve.EntityData = path3D.ObjectData;
            }
            return compositeCurve;
        }

        public static CompositeCurve ToCompositeCurve(this PlanarCurve planar)
        {
            if (planar == null) throw new ArgumentNullException($"{nameof(planar)} is null !");
            if (planar == null || planar.Curves?.Count == 0 || planar.Plane == null) throw new ArgumentException($"{nameof(planar)} is invalid !");
            CompositeCurve compositeCurve = null;
            Path3D contour = planar.Curves[0];
            // This check runs before the try block, so a null or empty first path reaches the
            // caller as an ArgumentException rather than as a logged null result.
            if (contour == null || contour.Curves?.Count == 0) throw new ArgumentException($"{nameof(planar)} is invalid !");
            try
            {
                // Only the first path is converted. The planar curve's object data, when present,
                // replaces that path's object data, and any further paths are ignored.
                compositeCurve = ToCompositeCurve(planar.Curves[0]);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (compositeCurve != null)
            {
                if (planar.ObjectData != null) compositeCurve.EntityData = planar.ObjectData;
            }
            return compositeCurve;
        }


        /// <summary>
        /// Converts each Eyeshot segment back with FromICurve and keeps their order. Results are
        /// added without a null check, unlike the skipping in ToCompositeCurve.
        /// </summary>
        public static Path3D FromCompositeCurve(CompositeCurve compositeCurve, devDept.Geometry.Vector3D normal = null)
        {
            if (compositeCurve == null) throw new ArgumentNullException($"{nameof(compositeCurve)} is null !");
            if (compositeCurve.CurveList == null || compositeCurve.CurveList.Count == 0) throw new ArgumentException($"{nameof(compositeCurve)} is invalid !");
            Path3D path3D = null;
            try
            {
                List<ICurve3D> curves = new List<ICurve3D>();
                foreach (var curve in compositeCurve.CurveList)
                {
                    ICurve3D curve2 = FromICurve(curve);
                    if (normal != null)
                    {
                        // When a normal is given, an Arc3D is reversed unless its plane normal is
                        // opposite to that normal within 0.0001. Arcs whose normal is opposite
                        // stay as they are, and non-arc segments are never changed.
                        if (curve2 is Arc3D arc3D && !devDept.Geometry.Vector3D.AreOpposite(normal, ToVector3D(arc3D.Plane.Normal), 0.0001)) arc3D.Reverse();
                    }
                    curves.Add(curve2);
                }
                path3D = new Path3D { Curves = curves };
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (path3D != null)
            {
                if (compositeCurve.EntityData != null) path3D.ObjectData = compositeCurve.EntityData;
            }
            return path3D;
        }

        /// <summary>
        /// Returns the same object typed as IFace when it is an Eyeshot PlanarSurface, and null for
        /// every other face type. Nothing is converted or copied.
        /// </summary>
        public static IFace ToIFace(IFace iFace)
        {
            if (iFace == null) throw new ArgumentNullException($"{nameof(iFace)} is null !");
            IFace surface = null;
            if (iFace is PlanarSurface) surface = (PlanarSurface)iFace;
            return surface;
        }

        /// <summary>
        /// Dispatches on Model3DType to the matching converter. Unknown throws, and any type
        /// without a case returns null.
        /// </summary>
        public static IFace ToIFace(Model3D model3D)
        {
            if (model3D == null) throw new ArgumentNullException($"{nameof(model3D)} is null !");
            if (model3D.Model3DType == Model3DType.Unknown) throw new ArgumentException($"{nameof(model3D)} is invalid !");
            // Each cast assumes that Model3DType matches the object's runtime class. A mismatch
            // throws InvalidCastException, which is not caught here.
            switch (model3D.Model3DType)
            {
                case Model3DType.Brep:
                    return ToBrep((BRep)model3D);
                case Model3DType.ExtrudedFace:
                    return ToBrep((ExtrudedFace)model3D);
                case Model3DType.SweptFace:
                    return ToBrep((SweptFace)model3D);
                case Model3DType.HalfPlane:
                    return ToPlanarSurface((HalfPlane)model3D);
                case Model3DType.PrimitiveSolid:
                    return ToBrep((PrimitiveSolid)model3D);
                case Model3DType.Mesh:
                    return ToMesh((Mesh)model3D);
                case Model3DType.PlanarCurve:
                    // A planar curve becomes a region holding all of its paths, unlike
                    // ToCompositeCurve(PlanarCurve), which keeps only the first.
                    return ToRegion((PlanarCurve)model3D);
                default:
                    {
                        break;
                    }
            }
            return null;
        }
        #endregion

        #region FromEyeshot
        public static EllipticalArc3D FromEllipticalArc(EllipticalArc ellipticalArc)
        {
            if (ellipticalArc == null) throw new ArgumentNullException($"{nameof(ellipticalArc)} is null !");
            if (ellipticalArc.Plane == null || ellipticalArc.Center == null) throw new ArgumentException($"{nameof(ellipticalArc)} is invalid !");
            EllipticalArc3D ellipticalArc3D = null;
            try
            {
                // Mirrors ToEllipticalArc, taking the start and end parameters from the lowercase
                // t0 and t1 of the Eyeshot domain.
                ellipticalArc3D = new EllipticalArc3D(FromPlane(ellipticalArc.Plane),
                                                            FromPoint3D(ellipticalArc.Center),
                                                            ellipticalArc.RadiusX,
                                                            ellipticalArc.RadiusY,
                                                            ellipticalArc.Domain.t0,
                                                            ellipticalArc.Domain.t1);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (ellipticalArc3D != null)
            {
                if (ellipticalArc.EntityData != null) ellipticalArc3D.ObjectData = ellipticalArc.EntityData;
            }
            return ellipticalArc3D;
        }

        public static Spline3D FromCurve(Curve curve)
        {
            if (curve == null) throw new ArgumentNullException($"{nameof(curve)} is null !");
            if (curve.KnotVector == null || curve.ControlPoints == null) throw new ArgumentException($"{nameof(curve)} is invalid !");
            Spline3D spline3D = null;
            try
            {
                List<Point4D> point4Ds = new();
                foreach (devDept.Geometry.Point4D current in curve.ControlPoints)
                    point4Ds.Add(FromPoint4D(current));
                // Spline3D takes the control points before the knots, the opposite order to
                // Eyeshot's Curve, and ToList copies the knot array into a new list.
                spline3D = new Spline3D(curve.Degree, point4Ds, curve.KnotVector.ToList());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (spline3D != null)
            {
                if (curve.EntityData != null) spline3D.ObjectData = curve.EntityData;
            }
            return spline3D;
        }
        #endregion

        #region ToEyeshot
        /// <summary>
        /// Wraps the whole path as the single contour of a region. ObjectData ends up on both the
        /// region and the inner composite curve, because ToCompositeCurve copies it as well.
        /// </summary>
        public static Region ToRegion(Path3D path3D)
        {
            if (path3D == null) throw new ArgumentNullException($"{nameof(path3D)} is null !");
            if (path3D == null || path3D.Curves?.Count == 0) throw new ArgumentException($"{nameof(path3D)} is invalid !");
            Region region = null;
            try
            {
                region = new Region(new List<ICurve>() { ToCompositeCurve(path3D) }.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (region != null)
            {
                if (path3D.ObjectData != null) region.EntityData = path3D.ObjectData;
            }
            return region;
        }

        public static Region ToRegion(Face3D face3D)
        {
            if (face3D == null) throw new ArgumentNullException($"{nameof(face3D)} is null !");
            if (face3D.Outline == null || face3D.Outline?.Curves?.Count == 0) throw new ArgumentException($"{nameof(face3D)} is invalid !");
            Region region = null;
            try
            {
                // The outline is always the first contour in the array, followed by each inner
                // path in its stored order.
                List<ICurve> list = new() { ToCompositeCurve(face3D.Outline) };
                if (face3D.Inlines?.Count > 0)
                {
                    foreach (var current in face3D.Inlines)
                        list.Add(ToCompositeCurve(current));
                }
                region = new Region(list.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (region != null)
            {
                // The region's data is taken from the outline path, and the face itself is not
                // read for it.
                if (face3D.Outline.ObjectData != null) region.EntityData = face3D.Outline.ObjectData;
            }
            return region;
        }

        public static Region ToRegion(PlanarCurve planarCurve)
        {
            if (planarCurve == null) throw new ArgumentNullException($"{nameof(planarCurve)} is null !");
            if (planarCurve == null || planarCurve.Curves?.Count == 0 || planarCurve.Plane == null) throw new ArgumentException($"{nameof(planarCurve)} is invalid !");
            Path3D contour = planarCurve.Curves[0];
            if (contour == null || contour.Curves?.Count == 0) throw new ArgumentException($"{nameof(planarCurve)} is invalid !");
            Region region = null;
            try
            {
                // With more than one path, every path is converted in its stored order and passed
                // together as the region's contours.
                if (planarCurve.Curves?.Count > 1)
                {
                    List<CompositeCurve> compositeCurves = new List<CompositeCurve>();
                    foreach (var current in planarCurve.Curves)
                    {
                        compositeCurves.Add(ToCompositeCurve(current));
                    }
                    ICurve[] contours = compositeCurves.ToArray();
                    region = new Region(contours);
                }
                else
                {
                    // The single-path case reads the Contour property, not the Curves[0] that was
                    // validated above.
                    region = new Region(ToCompositeCurve(planarCurve.Contour));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (region != null)
            {
                // ObjectData goes on the region, while each composite curve inside keeps its own
                // path's data from ToCompositeCurve.
                if (planarCurve.ObjectData != null) region.EntityData = planarCurve.ObjectData;
            }
            return region;
        }
        #endregion


    }
}
