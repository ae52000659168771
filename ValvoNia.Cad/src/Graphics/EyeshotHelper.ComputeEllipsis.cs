/*
 * Computes the outline a circle leaves on its own plane after being tilted, and wraps Eyeshot Brep
 * subtraction and plane cuts with optional time limits and collected by-products. ComputeEllipsis
 * rotates an Eyeshot copy of the circle, extrudes it into a long tube, and intersects the tube's
 * first surface with a large planar patch on the circle's plane, returning the circle itself
 * whenever the tilt is near zero or any step fails. The Remove and CutBy overloads each funnel
 * into one four-argument worker that applies the tools in list order to a clone of the base brep
 * and reports extra pieces and tools that did not apply. Timed overloads run the work on a
 * thread-pool task and return the untouched input brep when the wait expires or anything throws.
 */
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Security;

namespace ValvoNia.Cad.Graphics
{
    using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
    using Vector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
    using Plane = devDept.Geometry.Plane;
    using PlanarSurface = devDept.Eyeshot.Entities.PlanarSurface;
    using ICurve = devDept.Eyeshot.Entities.ICurve;
    using Utility = ValvoNia.Cad.Geometry.Utility;

    public unsafe static partial class EyeshotHelper
    {

        /// <summary>
        /// offsetAngle, in degrees, first turns the circle and its X axis about the normal, which
        /// picks the in-plane axis that the axisAngle tilt then turns around.
        /// </summary>
        public static Path3D ComputeEllipsis(Circle3D circle3d, double axisAngle = 0.0, double offsetAngle = 0.0)
        {
            // Null input throws here, before the try, so it reaches the caller instead of falling
            // back to the circle.
            bool flag = circle3d == null || circle3d.Plane == null;
            if (flag)
            {
                throw new ArgumentNullException(string.Format("circle null"));
            }
            try
            {
                // A tilt within 0.0001 degrees of zero skips all the geometry and returns the
                // plain circle at the end.
                bool flag2 = Math.Abs(axisAngle) > 0.0001;
                Circle circle;
                if (flag2)
                {
                    circle = EyeshotHelper.ToCircle(circle3d);
                    Point3D point3D = (Point3D)circle3d.Center.Clone();
                    Vector3D vector3D = (Vector3D)circle3d.Plane.Normal.Clone();
                    Vector3D vector3D3 = (Vector3D)circle3d.Plane.CS.AxisX.Clone();
                    bool flag3 = Math.Abs(offsetAngle) > 0.0001;
                    if (flag3)
                    {
                        // The circle and the local X axis get the same rotation, so the tilt axis
                        // built from them below follows the turned direction.
                        circle.Rotate(Utility.DegreesToRadians(offsetAngle), EyeshotHelper.ToVector3D(vector3D), EyeshotHelper.ToPoint3D(point3D));
                        vector3D3.TransformBy(new Rotation3D(vector3D, Utility.DegreesToRadians(offsetAngle)).Matrix);
                    }
                    // Normal cross X axis gives the in-plane axis perpendicular to X; with normal
                    // Z and X axis X, Z × X = Y, so the tilt swings around Y.
                    Vector3D vector3D2 = Vector3D.Cross(vector3D, vector3D3);
                    // The circle and the normal receive the same negative tilt, keeping the normal
                    // perpendicular to the tilted circle so the extrusion runs along its axis.
                    circle.Rotate(-1.0 * Utility.DegreesToRadians(axisAngle), EyeshotHelper.ToVector3D(vector3D2), EyeshotHelper.ToPoint3D(point3D));
                    vector3D.TransformBy(new Rotation3D(vector3D2, -1.0 * Utility.DegreesToRadians(axisAngle)).Matrix);
                    // The tube is 10 diameters long and is then shifted back 2 diameters, spanning
                    // from −2D to +8D about the center; for a 10 unit circle that is 100 units
                    // starting 20 behind the center, so the original plane crosses it.
                    Brep brep = circle.ExtrudeAsBrep(EyeshotHelper.ToVector3D(vector3D) * 10.0 * circle3d.Diameter, 0.0, 0.0);
                    brep.TransformBy(new Translation(EyeshotHelper.ToVector3D(vector3D) * -1.0 * 2.0 * circle3d.Diameter));
                    Point3D point3D2 = (Point3D)circle3d.BoundingBox.Min.Clone();
                    Point3D point3D3 = (Point3D)circle3d.BoundingBox.Max.Clone();
                    // Each bounding-box corner moves by ten times its offset from the center,
                    // ending at 11 times that offset; a corner 5 units out lands 55 units out,
                    // giving a patch far wider than the tilted tube's cross-section.
                    point3D2.TransformBy(new Translation3D(new Vector3D(point3D2 - point3D) * 10.0).Matrix);
                    point3D3.TransformBy(new Translation3D(new Vector3D(point3D3 - point3D) * 10.0).Matrix);
                    // This writes into the caller's circle: its plane point is replaced by the
                    // rotated circle's plane origin, and the change stays even when the method
                    // falls back to returning the circle.
                    circle3d.Plane.Point = new Point3D(circle.Plane.Origin.X, circle.Plane.Origin.Y, circle.Plane.Origin.Z);
                    // The patch keeps the original normal, so the intersection below is the
                    // slanted section of the tube on the untilted plane.
                    Surface surface = Surface.CreatePlanar(new Plane(EyeshotHelper.ToPoint3D(circle3d.Plane.Point), EyeshotHelper.ToVector3D(circle3d.Plane.Normal)), EyeshotHelper.ToPoint3D(point3D2), EyeshotHelper.ToPoint3D(point3D3));
                    bool flag4 = surface == null;
                    if (flag4)
                    {
                        // Only normals matching −Y or −Z within 0.001 get a retry with the flipped
                        // normal; for other normals the surface stays null, the IntersectWith call
                        // then throws, and the catch leads to the circle fallback.
                        bool flag5 = Vector3D.AreCoincident(circle3d.Plane.Normal, Vector3D.NegativeAxisY, 0.001) || Vector3D.AreCoincident(circle3d.Plane.Normal, Vector3D.NegativeAxisZ, 0.001);
                        if (flag5)
                        {
                            surface = Surface.CreatePlanar(new Plane(EyeshotHelper.ToPoint3D(circle3d.Plane.Point), EyeshotHelper.ToVector3D(circle3d.Plane.Normal * -1.0)), EyeshotHelper.ToPoint3D(point3D2), EyeshotHelper.ToPoint3D(point3D3));
                        }
                    }
                    Surface[] array = brep.ConvertToSurfaces(0.0);
                    ICurve[] array2 = null;
                    // Only the first surface of the tube is intersected, at 0.0001 tolerance; the
                    // && chain stops before IntersectWith when the conversion gives no surfaces.
                    bool flag6 = array != null && array.Length != 0 && surface.IntersectWith(array[0], 0.0001, out array2) == ssiFailureType.Success;
                    if (flag6)
                    {
                        bool flag7 = array2 != null && array2.Length != 0 && array2[0] != null;
                        if (flag7)
                        {
                            // Only the first intersection curve is kept and handed to
                            // GetCurveArray; an empty or null result falls through to the circle
                            // fallback.
                            array2 = GetCurveArray(array2[0], 2.0, 1E-06, null);
                            bool flag8 = array2 != null && array2.Length != 0;
                            if (flag8)
                            {
                                return FromCompositeCurve(new CompositeCurve(array2), null);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Reached with no tilt, with any failed surface or intersection step, or after a
            // swallowed exception; the flag false is passed as the Path3D's second argument.
            return new Path3D(circle3d, false);
        }

        /// <summary>
        /// With timeout above zero the subtraction runs on Task.Run and the wait lasts timeout
        /// seconds; on expiry the thrown TaskCanceledException is swallowed and baseBrep comes back
        /// unchanged, while the task itself is not stopped and may keep working on the clone.
        /// </summary>
        public static Brep Remove(Brep baseBrep, Brep otherBrep, int timeout = 0)
        {
            bool flag = baseBrep == null;
            if (flag)
            {
                throw new ArgumentNullException(string.Format("baseBrep null"));
            }
            bool flag2 = otherBrep == null;
            if (flag2)
            {
                throw new ArgumentNullException(string.Format("unionBrep null"));
            }
            Brep brep = (Brep)baseBrep.Clone();
            try
            {
                bool flag3 = timeout > 0;
                if (flag3)
                {
                    Brep removeResult = null;
                    bool flag4 = !(Task.Run<Brep>(() =>
                    {
                        // With timeout defaulting to 0 this call re-enters this overload and takes
                        // the else branch, which clones again and subtracts through the list
                        // worker.
                        removeResult = EyeshotHelper.Remove(brep, otherBrep);
                        return removeResult;
                    }).Wait(TimeSpan.FromSeconds((double)timeout)));
                    if (flag4)
                    {
                        throw new TaskCanceledException();
                    }
                    if (removeResult != null)
                    {
                        return removeResult;
                    }
                }
                else
                {
                    return EyeshotHelper.Remove(brep, new List<Brep>{ otherBrep });
                }
            }
            catch
            {
            }
            return baseBrep;
        }

        /// <summary>
        /// A null list passes the check below, but the worker's foreach then throws inside its own
        /// try and baseBrep is returned; only an empty list throws to the caller.
        /// </summary>
        public static Brep Remove(Brep baseBrep, List<Brep> otherBrepList, int timeout = 0)
        {
            bool flag = baseBrep == null;
            if (flag)
            {
                throw new ArgumentNullException(string.Format("baseBrep null"));
            }
            bool flag2 = otherBrepList != null && otherBrepList.Count == 0;
            if (flag2)
            {
                throw new ArgumentNullException(string.Format("unionBrep null"));
            }
            Brep brep = (Brep)baseBrep.Clone();
            try
            {
                bool flag3 = timeout > 0;
                if (flag3)
                {
                    Brep removeResult = null;
                    bool flag4 = !(Task.Run<Brep>(() =>
                    {
                        // Overload resolution prefers the two-argument Remove, which needs no
                        // default parameter, so this does not recurse into the timed overload.
                        removeResult = EyeshotHelper.Remove(brep, otherBrepList);
                        return removeResult;
                    }).Wait(TimeSpan.FromSeconds((double)timeout)));
                    if (flag4)
                    {
                        throw new TaskCanceledException();
                    }
                    if (removeResult != null)
                    {
                        return removeResult;
                    }
                }
                else
                {
                    return EyeshotHelper.Remove(brep, otherBrepList);
                }
            }
            catch
            {
            }
            return baseBrep;
        }

        /// <summary>
        /// Both out lists of the worker are discarded; callers only get the resulting brep.
        /// </summary>
        public static Brep Remove(Brep baseBrep, List<Brep> otherBrepList)
        {
            List<Brep> list = null;
            List<Brep> list2 = null;
            return EyeshotHelper.Remove(baseBrep, otherBrepList, out list2, out list);
        }

        /// <summary>
        /// Exposes the extra pieces split off during the subtraction; the list of unapplied tools
        /// is dropped.
        /// </summary>
        public static Brep Remove(Brep baseBrep, Brep otherBrep, out List<Brep> leftOvers)
        {
            List<Brep> list = null;
            return EyeshotHelper.Remove(baseBrep, new List<Brep>
            {
                otherBrep
            }, out leftOvers, out list);
        }

        /// <summary>
        /// Here the out argument receives the worker's unapplied tools, while the extra pieces are
        /// dropped.
        /// </summary>
        public static Brep Remove(Brep baseBrep, List<Brep> otherBrepList, out List<Brep> unremovedItems)
        {
            List<Brep> list = null;
            return EyeshotHelper.Remove(baseBrep, otherBrepList, out list, out unremovedItems);
        }
        
        /// <summary>
        /// Subtracts each tool in turn from a clone, repairing topology after each success and
        /// gathering extra pieces in leftOvers. A tool that misses the main brep is tried on every
        /// piece gathered so far; it goes to unremovedItems only if no piece accepts it or it
        /// throws. Example: tool A splits the base and leaves piece P, then tool B misses the main
        /// body but cuts P, so B's extra pieces join leftOvers and B is not listed as unremoved.
        /// Both outs stay null until something is added.
        /// </summary>
        public static Brep Remove(Brep baseBrep, List<Brep> otherBrepList, out List<Brep> leftOvers, out List<Brep> unremovedItems)
        {
            if (baseBrep == null)
            {
                throw new ArgumentNullException("baseBrep null");
            }
            if (otherBrepList != null && otherBrepList.Count == 0)
            {
                throw new ArgumentNullException("otherBrepList null");
            }
            leftOvers = null;
            unremovedItems = null;
            Brep brep = (Brep)baseBrep.Clone();
            try
            {
                foreach (Brep otherBrep in otherBrepList)
                {
                    try
                    {
                        Brep[] array = null;
                        if (brep.Remove(new List<Brep> { otherBrep }, out array))
                        {
                            // FixTopology and Rebuild run after every successful subtraction, so
                            // the next tool works on a repaired brep.
                            brep.FixTopology();
                            brep.Rebuild();
                            if (array != null && array.Length != 0)
                            {
                                if (leftOvers == null)
                                {
                                    leftOvers = new List<Brep>();
                                }
                                leftOvers.AddRange(array.ToList<Brep>());
                            }
                        }
                        else
                        {
                            var _UNION = false;
                            if (leftOvers != null && leftOvers.Count > 0)
                            {
                                try
                                {
                                    // Iterating over a snapshot lets the AddRange below grow
                                    // leftOvers without breaking the enumeration; pieces added
                                    // during this pass are not tried against the same tool.
                                    foreach (var prevBrep in leftOvers.ToList<Brep>())
                                    {
                                        if (prevBrep.Remove(new List<Brep>() { otherBrep }, out array))
                                        {
                                            _UNION = true;
                                            prevBrep.FixTopology();
                                            prevBrep.Rebuild();
                                            if (array != null && array.Length != 0)
                                            {
                                                leftOvers.AddRange(array.ToList<Brep>());
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // If an exception stopped the pass over the pieces, the swallowed
                            // error leaves _UNION as it was, so a tool already applied to one
                            // piece is still not listed.
                            if (_UNION == false)
                            {
                                if (unremovedItems == null)
                                {
                                    unremovedItems = new List<Brep>();
                                }
                                unremovedItems.Add(otherBrep);
                            }
                        }
                    }
                    catch
                    {
                        // A throwing tool is listed as unapplied and the loop moves on to the next
                        // one.
                        if (unremovedItems == null)
                        {
                            unremovedItems = new List<Brep>();
                        }
                        unremovedItems.Add(otherBrep);
                    }
                }
                return brep;
            }
            catch
            {
                // The outer catch covers failures outside the per-tool try, such as a null list,
                // and returns the original input rather than the partly processed clone.
                return baseBrep;
            }
        }

        /// <summary>
        /// Same timed pattern as Remove: on expiry or any exception the original baseBrep is
        /// returned and the background task is left running.
        /// </summary>
        public static Brep CutBy(Brep baseBrep, PlanarSurface plane, int timeout = 0)
        {
            bool flag = baseBrep == null;
            if (flag)
            {
                throw new ArgumentNullException(string.Format("baseBrep null"));
            }
            bool flag2 = plane == null;
            if (flag2)
            {
                throw new ArgumentNullException(string.Format("plane null"));
            }
            Brep brep = (Brep)baseBrep.Clone();
            try
            {
                bool flag3 = timeout > 0;
                if (flag3)
                {
                    Brep cutBrep = null;
                    bool flag4 = !(Task.Run<Brep>(() =>
                    {
                        // The call resolves to the two-argument list CutBy, not back into this
                        // timed overload.
                        cutBrep = EyeshotHelper.CutBy(brep, new List<PlanarSurface>{ plane });
                        return cutBrep;
                    }).Wait(TimeSpan.FromSeconds((double)timeout)));
                    if (flag4)
                    {
                        throw new TaskCanceledException();
                    }
                    if (cutBrep != null)
                    {
                        return cutBrep;
                    }
                }
                else
                {
                    return EyeshotHelper.CutBy(brep, new List<PlanarSurface>{ plane });
                }
            }
            catch
            {
            }
            return baseBrep;
        }

        public static Brep CutBy(Brep baseBrep, List<PlanarSurface> planes, int timeout = 0)
        {
            bool flag = baseBrep == null;
            if (flag)
            {
                throw new ArgumentNullException(string.Format("baseBrep null"));
            }
            // A null plane list is not rejected here; it ends in the worker's outer catch and
            // yields baseBrep, while an empty list throws.
            bool flag2 = planes != null && planes.Count == 0;
            if (flag2)
            {
                throw new ArgumentNullException(string.Format("plane null"));
            }
            Brep brep = (Brep)baseBrep.Clone();
            try
            {
                bool flag3 = timeout > 0;
                if (flag3)
                {
                    Brep cutBrep = null;
                    bool flag4 = !(Task.Run<Brep>(() =>
                    {
                        // Resolves to the two-argument list overload, avoiding recursion into this
                        // timed overload.
                        cutBrep = EyeshotHelper.CutBy(brep, planes);
                        return cutBrep;
                    }).Wait(TimeSpan.FromSeconds((double)timeout)));
                    if (flag4)
                    {
                        throw new TaskCanceledException();
                    }
                    if (cutBrep != null)
                    {
                        return cutBrep;
                    }
                }
                else
                {
                    return EyeshotHelper.CutBy(brep, planes);
                }
            }
            catch
            {
            }
            return baseBrep;
        }

        /// <summary>
        /// Both out lists of the worker are discarded.
        /// </summary>
        public static Brep CutBy(Brep baseBrep, List<PlanarSurface> planes)
        {
            List<PlanarSurface> list = null;
            List<Brep> list2 = null;
            return EyeshotHelper.CutBy(baseBrep, planes, out list2, out list);
        }

        public static Brep CutBy(Brep baseBrep, PlanarSurface plane, out List<Brep> leftOvers)
        {
            List<PlanarSurface> list = null;
            return EyeshotHelper.CutBy(baseBrep, new List<PlanarSurface>
            {
                plane
            }, out leftOvers, out list);
        }

        public static Brep CutBy(Brep baseBrep, List<PlanarSurface> planes, out List<Brep> leftOvers)
        {
            List<PlanarSurface> list = null;
            return EyeshotHelper.CutBy(baseBrep, planes, out leftOvers, out list);
        }

        /// <summary>
        /// Cuts the clone by each plane's underlying Plane in list order; a non-Success result or
        /// an exception lists that plane in unremovedItems and continues with the next. Unlike the
        /// Remove worker, a failing plane is not retried on pieces already split off.
        /// </summary>
        public static Brep CutBy(Brep baseBrep, List<PlanarSurface> planes, out List<Brep> leftOvers, out List<PlanarSurface> unremovedItems)
        {
            if (baseBrep == null)
            {
                throw new ArgumentNullException("baseBrep null");
            }
            if (planes != null && planes.Count == 0)
            {
                throw new ArgumentNullException("plane null");
            }
            leftOvers = null;
            unremovedItems = null;
            Brep brep = (Brep)baseBrep.Clone();
            try
            {
                foreach (PlanarSurface plane in planes)
                {
                    try
                    {
                        Brep[] array = null;
                        if (brep.CutBy(plane.Plane, out array) != booleanFailureType.Success)
                        {
                            if (unremovedItems == null)
                            {
                                unremovedItems = new List<PlanarSurface>();
                            }
                            unremovedItems.Add(plane);
                        }
                        else
                        {
                            // Repair runs only after a successful cut, before the next plane is
                            // applied.
                            brep.FixTopology();
                            brep.Rebuild();
                            if (array != null && array.Length != 0)
                            {
                                if (leftOvers == null)
                                {
                                    leftOvers = new List<Brep>();
                                }
                                // Pieces cut away by every successful plane collect in one list,
                                // in the order the planes were applied.
                                leftOvers.AddRange(array.ToList<Brep>());
                            }
                        }
                    }
                    catch
                    {
                        if (unremovedItems == null)
                        {
                            unremovedItems = new List<PlanarSurface>();
                        }
                        unremovedItems.Add(plane);
                    }
                }
                return brep;
            }
            catch
            {
            }
            // Reached only when the loop itself fails, such as a null planes list; the clone is
            // abandoned and the input brep returned.
            return baseBrep;
        }
    }
}
