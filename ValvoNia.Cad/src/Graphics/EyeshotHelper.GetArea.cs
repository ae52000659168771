/*
 * Measures geometry for the CAD layer: area and centroid of a planar path, total and extreme
 * segment lengths of a path, the distance from a point to a face's contours, the volume of a mesh
 * or solid, and a plane oriented by two points. Most methods turn the input into an Eyeshot
 * CompositeCurve through ToCompositeCurve, then read the value from AreaProperties,
 * VolumeProperties or curve lengths. Every method except GetPlaneFromTwoPoints throws
 * ArgumentNullException for a null argument. After that, all of them catch any exception, log it
 * with Log.WriteLog and return a fallback (0.0, null, double.MaxValue or Plane.XY), so a failure
 * looks like an ordinary result to the caller.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Point3D = devDept.Geometry.Point3D;
using Segment3D = devDept.Geometry.Segment3D;
using Vector3D = devDept.Geometry.Vector3D;
using Plane = devDept.Geometry.Plane;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Calculates the area of a planar Path3D.
        /// </summary>
        /// <param name="path3D">The planar path to calculate its area.</param>
        /// <returns>
        /// The area of the given path. Returns 0.0 if the path is not
        /// planar.
        /// </returns>
        public static double GetArea(Path3D path3D)
        {
            if (path3D is null) throw new ArgumentNullException(nameof(path3D));

            try
            {
                PlanarSurface surface = null;
                // Planarity is required because AreaProperties works on a flat loop. The surface
                // found here is the one ToPath2D maps the path onto before it is turned back into
                // 3D.
                if (path3D.IsPlanar(out surface))
                {
                    var clonedPath = path3D.ToPath2D(surface).ToPath3D();
                    CompositeCurve compositeCurve = ToCompositeCurve(clonedPath);
                    // Regen tessellates the curves so that Vertices holds points along them. The
                    // fine 0.0001 tolerance puts many points on arcs, so the polygon area stays
                    // close to the true curved area.
                    compositeCurve.Regen(0.0001);
                    if (compositeCurve != null && compositeCurve.CurveList != null && compositeCurve.CurveList.Count > 0)
                        return Math.Abs(new AreaProperties(new List<Point3D>(compositeCurve.Vertices)).Area);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // Reached when the path is not planar, the composite has no curves, or an exception
            // was logged.
            return 0.0;
        }

        public static ValvoNia.Cad.Geometry.Geometry3D.Point3D GetCentroid(Path3D path3D)
        {
            if (path3D is null) throw new ArgumentNullException(nameof(path3D));

            try
            {
                PlanarSurface surface = null;
                if (path3D.IsPlanar(out surface))
                {
                    // Only the outcome of the planarity test is used here; the path is then mapped
                    // through PlanarSurface.XY, not through the surface that IsPlanar returned.
                    surface = PlanarSurface.XY;

                    CompositeCurve compositeCurve = ToCompositeCurve(path3D.ToPath2D(surface).ToPath3D());
                    // The 0.1 tolerance is much coarser than GetArea's, so arcs contribute fewer
                    // vertices to the centroid calculation.
                    compositeCurve.Regen(0.1);
                    if (compositeCurve != null && compositeCurve.CurveList != null && compositeCurve.CurveList.Count > 0)
                        return FromPoint3D(new AreaProperties(new List<Point3D>(compositeCurve.Vertices)).Centroid);

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // Callers must handle null, which covers both non-planar paths and logged failures.
            return null;
        }

        #region GetLength

        /// <summary>
        /// Calculates the length of the given path.
        /// </summary>
        /// <returns>The length of the path.</returns>
        public static double GetLength(Path3D path3D)
        {
            if (path3D is null) throw new ArgumentNullException(nameof(path3D));

            // When Curves is null the null-conditional comparison is false, so this early exit is
            // skipped and the path goes on to ToCompositeCurve.
            if (path3D.Curves?.Count == 0) return 0.0;

            try
            {
                CompositeCurve compositeCurve = ToCompositeCurve(path3D);
                if (compositeCurve != null)
                    return compositeCurve.Length();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return 0.0;
        }

        /// <summary>
        /// Returns the maximum length among the curve segments of the given path.
        /// </summary>
        public static double GetMaxLength(Path3D path3D)
        {
            if (path3D is null) throw new ArgumentNullException(nameof(path3D));

            try
            {
                CompositeCurve composite = ToCompositeCurve(path3D);
                if (composite != null)
                {
                    // Starting from double.MinValue means a composite with an empty CurveList
                    // returns double.MinValue instead of 0.0.
                    double maxLength = double.MinValue;
                    foreach (var curve in composite.CurveList)
                    {
                        if (curve.Length() > maxLength)
                            maxLength = curve.Length();
                    }
                    return maxLength;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return 0.0;
        }

        /// <summary>
        /// Returns the minimum length among the curve segments of the given path.
        /// </summary>
        public static double GetMinLength(Path3D path3D)
        {
            if (path3D is null) throw new ArgumentNullException(nameof(path3D));

            try
            {
                CompositeCurve composite = ToCompositeCurve(path3D);
                if (composite != null)
                {
                    // Starting from double.MaxValue means an empty CurveList returns
                    // double.MaxValue.
                    double minLength = double.MaxValue;
                    foreach (var curve in composite.CurveList)
                    {
                        if (curve is Line)
                        {
                            if (curve.Length() < minLength)
                                minLength = curve.Length();
                        }
                        else if (curve is Arc)
                        {
                            var arc = (Arc)curve;

                            Interval interval = arc.Domain;
                            // An arc whose parameter domain spans π within 0.01 is treated as a
                            // half circle and counted by its diameter instead of its arc length.
                            // For example, a half arc of radius 5 contributes 10 rather than about
                            // 15.71.
                            if (Math.Abs(interval.Length - Math.PI) < 0.01)
                            {
                                if (arc.Radius * 2 < minLength)
                                    minLength = arc.Radius * 2;
                                continue;
                            }
                            else if (curve.Length() < minLength)
                                minLength = curve.Length();
                        }
                        else if (curve is Circle)
                        {
                            var circle = (Circle)curve;
                            // A circle is counted only by its diameter. When the diameter is not
                            // smaller than the current minimum, the circle changes nothing.
                            if (circle.Radius * 2 < minLength)
                            {
                                minLength = circle.Radius * 2;
                                continue;
                            }
                        }
                        else if (curve.Length() < minLength)
                            minLength = curve.Length();
                    }
                    return minLength;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return 0.0;
        }
        #endregion

        #region GetDistanceFromContours
        /// <summary>
        /// Returns the distance from a face3D to a given point3D.
        /// </summary>
        public static double GetDistanceFromContours(Face3D face, ValvoNia.Cad.Geometry.Geometry3D.Point3D point, out ValvoNia.Cad.Geometry.Geometry3D.Segment3D closest)
        {
            if (face is null) throw new ArgumentNullException(nameof(face));
            // This check fires only when the outline's curve count is exactly zero. A null Outline
            // or a null Curves list makes the comparison false and passes through.
            if (face.Outline?.Curves?.Count == 0) throw new ArgumentNullException(nameof(face));
            if (point is null) throw new ArgumentNullException(nameof(point));
            // The out value starts as null, so it stays null whenever no segment is found or an
            // exception is logged.
            closest = null;

            try
            {
                List<CompositeCurve> contours = new List<CompositeCurve>();

                var clonedOutLine = (Path3D)face.Outline.Clone();
                // Arcs are polygonized on the clone, not on the face's own outline. This is needed
                // because distances below are measured to the straight chord between each curve's
                // start and end point, and polygonizing keeps those chords within tolerance of the
                // arc.
                if (clonedOutLine.ContainArcs())
                    clonedOutLine.Polygonize(LocalSettings.GraphicOptions.Tolerance);

                // The outer contour is always at index 0, and inner contours follow in the order
                // of face.Inlines.
                contours.Add(ToCompositeCurve(clonedOutLine));

                if (face.Inlines != null && face.Inlines.Count > 0)
                {
                    foreach (var inner in face.Inlines)
                    {
                        Path3D clonedInLine = (Path3D)inner.Clone();
                        if (clonedInLine.ContainArcs())
                            clonedInLine.Polygonize(LocalSettings.GraphicOptions.Tolerance);

                        contours.Add(ToCompositeCurve(clonedInLine));
                    }
                }

                devDept.Geometry.Point3D graphicPt = ToPoint3D(point);

                if (contours != null && contours.Count > 0 && graphicPt != null)
                {
                    // Only the outer contour is tested for planarity. If it is not planar within
                    // tolerance, the method falls through to double.MaxValue.
                    if (contours[0].IsPlanar(LocalSettings.GraphicOptions.Tolerance, out Plane plane))
                    {
                        double min = double.MaxValue;
                        devDept.Geometry.Segment3D sg3d = null;

                        foreach (var contour in contours)
                        {
                            foreach (var curve in contour.CurveList)
                            {
                                // Each curve is replaced by the segment from its start point to
                                // its end point, and the nearest such segment across all contours
                                // becomes closest.
                                sg3d = new Segment3D(curve.StartPoint, curve.EndPoint);
                                var distance = graphicPt.DistanceTo(sg3d);
                                if (distance < min)
                                {
                                    min = distance;
                                    closest = FromSegment3D(sg3d);
                                }
                            }
                        }
                        return min;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // double.MaxValue means no distance was found, either because the outline was not
            // planar or because an exception was logged.
            return double.MaxValue;
        }
        #endregion

        #region GetVolume
        /// <summary>
        /// Gets the volume for a solid, NOT implemeted for surface yet.
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>The volume value.</returns>
        public static double GetVolume(Entity entity)
        {
            if (entity is null) throw new ArgumentNullException(nameof(entity));

            try
            {
                Mesh mesh = null;
                // A Mesh is measured as it is and a Solid is first converted to a mesh. Any other
                // entity type, such as a surface, leaves mesh null and the method returns 0.0.
                if (entity is Mesh)
                    mesh = entity as Mesh;
                else if (entity is Solid)
                    mesh = ((Solid)entity).ConvertToMesh(0, 0, Mesh.natureType.ColorSmooth, true);

                if (mesh != null)
                {
                    if (mesh.Vertices != null && mesh.Vertices.Length > 0)
                    {
                        if (mesh.Triangles != null && mesh.Triangles.Length > 0)
                        {
                            // The signed volume depends on triangle orientation, so the absolute
                            // value keeps the result positive whichever way the triangles face.
                            return Math.Abs(new VolumeProperties(mesh.Vertices, mesh.Triangles).Volume);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return 0.0;
        }
        #endregion

        #region GetPlaneFromTwoPoints

        /// <summary>
        /// Gets a plane through two points.
        /// </summary>
        /// <param name="switchPlane">True to get the opposite plane representation.</param>
        public static Plane GetPlaneFromTwoPoints(Point3D pt1, Point3D pt2, bool switchPlane = false)
        {
            try
            {
                Plane plane = null;
                // Null or coincident points have no direction to build from, so both cases fall
                // back to the world XY plane.
                if (pt1 is null || pt2 is null) return Plane.XY;
                if (pt1 == pt2) return Plane.XY;

                // The plane's origin is always the world origin; only the direction from pt1 to
                // pt2 sets its orientation, and that direction becomes the plane's X axis.
                Vector3D vec = new Vector3D(pt1, pt2);
                // A Z difference over 0.0001 marks the direction as non-horizontal. For example,
                // pt1 (0,0,0) and pt2 (0,0,1) give vec along Z, and Cross(AxisX, vec) gives
                // (0,-1,0) as the second axis.
                if (Math.Abs(pt1.Z - pt2.Z) > 0.0001)
                {
                    if (!switchPlane)
                    {
                        Vector3D axisZ = Vector3D.Cross(Vector3D.AxisX, vec);
                        plane = new Plane(new Point3D(0, 0, 0), vec, axisZ);
                    }
                    else
                    {
                        // Crossing with AxisZ is used only when both X and Y differ. Otherwise the
                        // direction lies in a plane of constant X or constant Y, and crossing with
                        // AxisY is used instead.
                        if (Math.Abs(pt1.X - pt2.X) > 0.0001 && Math.Abs(pt1.Y - pt2.Y) > 0.0001)
                        {
                            Vector3D axisY = Vector3D.Cross(Vector3D.AxisZ, vec);
                            plane = new Plane(new Point3D(0, 0, 0), vec, axisY);
                        }
                        else
                        {
                            Vector3D axisX = Vector3D.Cross(Vector3D.AxisY, vec);
                            plane = new Plane(new Point3D(0, 0, 0), vec, axisX);
                        }
                    }
                }
                else
                {
                    if (!switchPlane)
                    {
                        // For a horizontal direction such as (1,0,0), Cross(AxisZ, vec) gives
                        // (0,1,0), so the resulting plane lies flat and contains the two points'
                        // direction.
                        Vector3D axisZ = Vector3D.Cross(Vector3D.AxisZ, vec);
                        plane = new Plane(new Point3D(0, 0, 0), vec, axisZ);
                    }
                    else
                    {
                        // A purely Y direction such as (0,1,0) is crossed with AxisX, giving
                        // (0,0,1) and so a vertical plane. Any other horizontal direction is
                        // crossed with AxisY; for (1,0,0) that gives (0,0,-1).
                        if (Math.Abs(pt1.Y - pt2.Y) > 0.0001 && Math.Abs(pt1.X - pt2.X) <= 0.0001)
                        {
                            Vector3D axisX = Vector3D.Cross(Vector3D.AxisX, vec);
                            plane = new Plane(new Point3D(0, 0, 0), vec, axisX);
                        }
                        else
                        {
                            Vector3D axisX = Vector3D.Cross(Vector3D.AxisY, vec);
                            plane = new Plane(new Point3D(0, 0, 0), vec, axisX);
                        }
                    }
                }
                return plane;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            // Reached only after a logged exception, so callers get XY in that case as well.
            return Plane.XY;
        }

        #endregion
    }
}
