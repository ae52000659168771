/*
 * Converts Eyeshot entities and curves into the colours and path geometry the rest of the CAD code
 * uses. GetEntityColor resolves an entity's display colour from its colour method, following
 * layers and owning blocks. GetCurveArray breaks a curve into simple pieces: it samples NURBS
 * curves into line segments, drops tiny or redundant pieces of composites and stretches their
 * neighbours to close the gap. GetPath3D takes that array, converts each piece with FromICurve
 * into a Path3D and can re-plane circles and arcs onto a given normal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Drawing;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Graphics.Entities;
using devDept.Graphics;
using Point3D = devDept.Geometry.Point3D;
using Vector3D = devDept.Geometry.Vector3D;
using Plane = devDept.Geometry.Plane;

#nullable disable

namespace ValvoNia.Cad.Graphics
{
    public static partial class EyeshotHelper
    {
        /// <summary>
        /// Resolves the colour recursively. Layer lookups through First() throw
        /// InvalidOperationException when no layer has the entity's layer name. The byParent case
        /// may change the entity it is given.
        /// </summary>
        public static Color GetEntityColor(devDept.Eyeshot.Entities.Entity entity, Design viewport)
        {
            switch (entity.ColorMethod)
            {
                case colorMethodType.byEntity:
                    return entity.Color;

                case colorMethodType.byLayer:
                    Layer layer = null;
                    // A missing layer falls back to black rather than throwing.
                    if (viewport.Layers.TryGetValue(entity.LayerName, out layer))
                        return layer.Color;
                    return Color.Black;

                case colorMethodType.byParent:
                    // The owning block is the first block whose entity list contains this entity.
                    devDept.Eyeshot.Block block = viewport.Blocks.Where(bl => bl.Entities.Contains(entity)).FirstOrDefault();
                    if (block != null)
                    {
                        if (block.Name != "Objects")
                        {
                            // Uses the first top-level viewport entity that belongs to the same
                            // block and resolves its colour instead. If that entity is also
                            // byParent, the recursion continues.
                            devDept.Eyeshot.Entities.Entity entityInBlock = viewport.Entities.Where(e => block.Entities.Contains(e)).FirstOrDefault();
                            if (entityInBlock != null)
                                return GetEntityColor(entityInBlock, viewport);
                            return viewport.Layers.Where(l => l.Name == entity.LayerName).First().Color;
                        }
                    }
                    // This is reached when no block owns the entity or the block is named
                    // "Objects". The entity is switched to byEntity white, so later calls return
                    // white directly.
                    entity.ColorMethod = colorMethodType.byEntity;
                    entity.Color = Color.White;
                    return Color.White;
                default:
                    return viewport.Layers.Where(l => l.Name == entity.LayerName).First().Color;
            }
        }


        /// <summary>
        /// Returns null if GetCurveArray or the conversion throws, because the exception is logged
        /// and swallowed. A null curve still throws ArgumentNullException, because that check runs
        /// before the try. removedItemIndex collects the indexes that GetCurveArray dropped, and
        /// the caller must pass a list for it.
        /// </summary>
        public static ValvoNia.Cad.Geometry.Geometry3D.Path3D? GetPath3D(devDept.Eyeshot.Entities.ICurve curve, double length, List<int> removedItemIndex, double minLength = 0.000001, ValvoNia.Cad.Geometry.Geometry3D.Vector3D? normal = null)
        {
            if (curve == null) throw new ArgumentNullException("curve");
            try
            {
                devDept.Eyeshot.Entities.ICurve[]? curves;

                Path3D path = new Path3D();
                path.IsOpened = false;
                int index = 0;
                curves = EyeshotHelper.GetCurveArray(curve, length, minLength, removedItemIndex);
                new devDept.Eyeshot.Entities.CompositeCurve(curves);
                // If GetCurveArray returned null, the nullable comparison is false, so the loop is
                // skipped and an empty path is returned.
                while (index < curves?.Count())
                {
                    bool isCircle = false;
                    // Each piece is cloned, so the conversions below never touch the array's
                    // curves.
                    var curveClone = curves[index].Clone() as devDept.Eyeshot.Entities.ICurve;
                    if (normal != null)
                    {
                        // Flags an Eyeshot circle type whose plane Z axis points against the
                        // requested normal. Re-planing onto the normal would then turn it the
                        // other way, so the arc branch swaps its endpoints.
                        if (curveClone is devDept.Eyeshot.Entities.Circle)
                        {
                            if ((curveClone as devDept.Eyeshot.Entities.Circle).Plane.AxisZ.AreOpposite(normal.ToVector3D()))
                            {
                                isCircle = true;
                            }
                        }
                    }
                    ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve3D = curveClone.FromICurve();
                    if (normal is not null)
                    {
                        if (curve3D.CurveType == ValvoNia.Cad.Geometry.CurveType.Circle)
                        {
                            var circle = curve3D.Clone() as ValvoNia.Cad.Geometry.Geometry3D.Circle3D;
                            // The circle keeps its centre and radius but lies on a plane through
                            // the centre perpendicular to normal.
                            curve3D = new ValvoNia.Cad.Geometry.Geometry3D.Circle3D(new Geometry.Geometry3D.PlanarSurface(circle.Center, normal), circle.Center, circle.Radius);
                        }
                        else if (curve3D.CurveType == ValvoNia.Cad.Geometry.CurveType.Arc)
                        {
                            var arc = curve3D.Clone() as ValvoNia.Cad.Geometry.Geometry3D.Arc3D;
                            ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface plane = new Geometry.Geometry3D.PlanarSurface(arc.Center, normal);
                            if (isCircle)
                            {
                                // Start and end are swapped so the rebuilt arc covers the same
                                // points when its plane's orientation is flipped.
                                curve3D = new ValvoNia.Cad.Geometry.Geometry3D.Arc3D(plane, arc.Center, arc.EndPoint, arc.StartPoint, 0.1);
                            }
                            else
                            {
                                curve3D = new ValvoNia.Cad.Geometry.Geometry3D.Arc3D(plane, arc.Center, arc.StartPoint, arc.EndPoint, 0.1);
                            }
                            // An arc whose endpoints coincide within 0.0001 and whose angle is
                            // within 0.0001 of 2π is a full turn. It is stored as a circle
                            // instead.
                            if (arc.StartPoint.DistanceTo(arc.EndPoint) < 0.0001 && Math.Abs(arc.AngleInRadians - (Math.PI * 2)) < 0.0001)
                            {
                                curve3D = new ValvoNia.Cad.Geometry.Geometry3D.Circle3D(plane, arc.Center, arc.Radius);
                            }
                        }
                    }
                    path.Curves.Add(curve3D);
                    index++;
                }
                return path;
            }
            catch (Exception ex)
            {
                Base.Log.WriteLog(ex);
                return null;
            }
        }


        /// <summary>
        /// Returns null if anything inside throws, because the exception is logged. Indexes added
        /// to removedIndexes refer to positions in the individual-curve list. Indexes from nested
        /// calls are appended as they come.
        /// </summary>
        public static devDept.Eyeshot.Entities.ICurve[] GetCurveArray(devDept.Eyeshot.Entities.ICurve curve, double length, double minLength = 0.000001, List<int> removedIndexes = null)
        {
            if (curve == null) throw new ArgumentNullException("curve");
            try
            {
                // A NURBS-type Curve is split at discontinuities and each part is sampled every
                // length units. All samples join into one polyline, which is returned as its line
                // segments.
                if (curve is Curve)
                {
                    List<Point3D> pointsList = new List<Point3D>();
                    foreach (var c in (curve as Curve).SplitAtDiscontinuities(true).ToList())
                    {
                        pointsList.AddRange(c.GetPointsByLength(length));
                    }
                    var lp = new LinearPath(pointsList);
                    return lp?.GetIndividualCurves();
                }
                if (curve is CompositeCurve || curve is LinearPath)
                {
                    List<ICurve> newCurves = new List<ICurve>();
                    var curves = curve.GetIndividualCurves();
                    // This holds the start point of the piece just dropped. The next piece is
                    // stretched back to it, so no gap opens.
                    Point3D previousCurveEnd = null;
                    for (int i = 0; i < curves.Length; i++)
                    {
                        var c = curves[i];
                        if (previousCurveEnd != null)
                        {
                            if (c is Arc)
                            {
                                Arc arc = c as Arc;
                                // The sign of the domain end keeps the rebuilt arc sweeping the
                                // same way as the original.
                                short dir = arc.Domain.t1 < 0 ? (short)-1 : (short)1;
                                Vector3D v1 = new Vector3D(arc.Center, arc.StartPoint);
                                v1.Normalize();
                                Plane plane = arc.Plane.Clone() as Plane;
                                Vector3D v0 = new Vector3D(arc.Center, previousCurveEnd);
                                v0.Normalize();
                                double angleBetween = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AngleBetween(v0.FromVector3D(), v1.FromVector3D(), plane.AxisZ.FromVector3D());
                                plane = new Plane(plane.Origin, v0, Vector3D.Cross(plane.AxisZ, v0));
                                // The arc is rebuilt to start at previousCurveEnd. Its new X axis
                                // points from the centre to that point, its radius is that
                                // distance, and its sweep grows by the angle between the old start
                                // and that point. For example, a 1.0 rad arc with a 0.2 rad gap
                                // becomes a 1.2 rad arc.
                                c = new Arc(plane, arc.Center, arc.Center.DistanceTo(previousCurveEnd), dir * (arc.Domain.Length + Math.Abs(angleBetween)));
                            }
                            else
                            {
                                Vector3D v = new Vector3D(c.StartPoint, previousCurveEnd);
                                // For a non-arc piece, only its start point is moved to the
                                // dropped piece's start.
                                c.StartPoint.TransformBy(new Translation(v));
                            }
                            previousCurveEnd = null;
                        }
                        bool removed = false;
                        bool skipLengthCheck = false;
                        if (i < curves.Length - 1)
                        {
                            // Two consecutive arcs are compared instead of being length-tested. If
                            // they share a centre and radius within 0.0001 and their sweeps total
                            // less than π, the first is dropped and the second is extended over
                            // it. For example, 0.5 + 0.5 rad gives 1.0 < π, so the first is
                            // dropped. A short arc followed by another arc is therefore never
                            // dropped for its length.
                            if ((c is Arc && curves[(i + 1) % curves.Length] is Arc))
                            {
                                var circle1 = c as Arc;
                                var circle2 = curves[(i + 1) % curves.Length] as Arc;
                                skipLengthCheck = true;
                                if (Math.Abs(circle1.Radius - circle2.Radius) < 0.0001 && circle1.Center.DistanceTo(circle2.Center) < 0.0001)
                                {
                                    if (circle2.Domain.Length + circle1.Domain.Length < Math.PI)
                                    {
                                        removed = true;
                                    }
                                }
                            }
                        }
                        if (!skipLengthCheck)
                        {
                            // Any other piece, including the final one, is dropped when its length
                            // is below minLength.
                            removed = c.Length() < minLength;
                        }
                        if (removed)
                        {
                            previousCurveEnd = c.StartPoint;
                            if (removedIndexes != null)
                                removedIndexes.Add(i);
                            //if is last
                            if (i == curves.Length - 1)
                            {
                                ICurve lastCurve = newCurves != null && newCurves.Count > 0 ? newCurves.Last() : null;
                                if (lastCurve != null)
                                {
                                    if (lastCurve is Arc)
                                    {
                                        Arc arc = lastCurve as Arc;
                                        // The previous arc is lengthened by the dropped piece's
                                        // domain, keeping its direction. If the total would reach
                                        // π, the piece is kept and its index is taken back out of
                                        // the list.
                                        if (arc.Domain.Length + c.Domain.Length < Math.PI)
                                        {
                                            newCurves[newCurves.Count - 1] = new Arc(arc.Plane, arc.Center, arc.Radius, arc.Domain.t0, arc.Domain.t1 + (arc.Domain.t1 < 0 ? -1 : 1) * c.Domain.Length);
                                        }
                                        else
                                        {
                                            newCurves.Add(c);
                                            if (removedIndexes != null)
                                                removedIndexes.RemoveAt(removedIndexes.Count - 1);
                                        }
                                    }
                                    else
                                    {
                                        Vector3D v = new Vector3D(lastCurve.EndPoint, c.EndPoint);
                                        // A non-arc predecessor has its end point moved to the
                                        // dropped piece's end.
                                        lastCurve.EndPoint.TransformBy(new Translation(v));
                                    }
                                    previousCurveEnd = null;
                                }
                                else
                                {
                                    // If nothing was kept yet, the final piece is still expanded
                                    // through a nested call, so the result is not empty.
                                    List<int> rIndexes = new List<int>();
                                    newCurves.AddRange(GetCurveArray(c, length, minLength, rIndexes));
                                    if (removedIndexes != null)
                                        removedIndexes.AddRange(rIndexes);
                                }
                            }
                        }
                        else
                        {
                            List<int> rIndexes = new List<int>();
                            // Kept pieces go through GetCurveArray again. Lines and other simple
                            // types come back as one-element arrays, and NURBS parts are sampled.
                            newCurves.AddRange(GetCurveArray(c, length, minLength, rIndexes));
                            if (removedIndexes != null)
                                removedIndexes.AddRange(rIndexes);
                        }
                    }
                    // Nearly flat arcs become straight lines. Radius minus the
                    // centre-to-chord-midpoint distance is the arc's sagitta. For R = 10 and a
                    // 0.02 rad sweep that is about 0.0005, below 0.001, so the arc becomes a line.
                    // Only sweeps under π qualify.
                    for (int j = 0; j < newCurves.Count; j++)
                    {
                        var arc = newCurves[j];
                        if (arc is Arc)
                        {
                            var mp = new devDept.Geometry.Segment3D((arc as Arc).StartPoint, (arc as Arc).EndPoint).MidPoint;
                            if (Math.Abs((arc as Arc).Domain.Length) < Math.PI && Math.Abs((arc as Arc).Radius - Point3D.Distance((arc as Arc).Center, mp)) < 0.001)
                                newCurves[j] = new Line((arc as Arc).StartPoint, (arc as Arc).EndPoint);
                        }
                    }
                    return newCurves.ToArray();
                }
                else if (curve is EllipticalArc)
                {
                    // An elliptical arc is handled as its NURBS form, so it ends up sampled. Its
                    // removed indexes are not collected.
                    return EyeshotHelper.GetCurveArray(((devDept.Eyeshot.Entities.EllipticalArc)curve).GetNurbsForm(), length, minLength, null);
                }
                // Any other single curve type is returned unchanged as a one-element array.
                return new ICurve[1] { curve };
            }
            catch (Exception ex)
            {
                Base.Log.WriteLog(ex);
                return null;
            }
        }
    }
}
