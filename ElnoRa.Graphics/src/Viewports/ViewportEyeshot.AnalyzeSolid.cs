/*
 * Breaks a solid's faces into boundary curves, sorts the pieces by kind, and turns circles and
 * arcs into snap points filed under the index of an analyzed entity. The solid overload collects
 * each face's outer and inner loops as composite curves and passes them to the list overload. That
 * overload splits them into arcs, circles, lines and other curves and hands each group to its own
 * method. The circle and arc methods append each curve to analyzedEntities and analyzedCurves,
 * create the snap-point dictionary entries for the entity index and the new curve index, then add
 * fixed points and the points where the curve meets the viewport's curve entities.
 */
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Engines;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        /// <summary>
        /// Does nothing unless index is non-negative, below analyzedEntities.Count, and solid is
        /// not null; the same index guard is repeated in every method here.
        /// </summary>
        private void AnalyzeSolid(int index, Solid solid)
        {
            CompositeCurve compositeCurve = null;

            if (index > -1)
            {
                if (
                    analyzedEntities != null &&
                    analyzedEntities.Count > index
                )
                {
                    if (solid != null)
                    {
                        // Collects the loops of all portions in one list, each face's outer loop
                        // followed by its inner loops.
                        List<CompositeCurve> compositeCurves = new List<CompositeCurve>();

                        foreach (Solid.Portion solidPortion in solid.Portions)
                        {
                            // stopAnalysis is checked before each portion, face and inner loop. A cancelled
                            // run still passes the partly filled list to the analysis below.
                            if (stopAnalysis)
                            {
                                break;
                            }

                            for (int i = 0; i < solidPortion.FaceCount; i++)
                            {
                                if (stopAnalysis)
                                {
                                    break;
                                }

                                // Each face yields one outer loop and an inner-loop array that may
                                // be null, which is why the inner loops are checked before use.
                                solidPortion.GetFace(i, out LinearPath outerLoop, out LinearPath[] innerLoops, 1e-06);

                                // Rebuilding the loop from its individual curves as a
                                // CompositeCurve lets outer and inner loops go through the same
                                // list overload.
                                compositeCurve = new CompositeCurve(outerLoop.GetIndividualCurves());
                                compositeCurves.Add(compositeCurve);

                                if (innerLoops != null)
                                {
                                    foreach (LinearPath linearPath in innerLoops)
                                    {
                                        if (stopAnalysis)
                                        {
                                            break;
                                        }

                                        CompositeCurve innerCurve = new CompositeCurve(linearPath.GetIndividualCurves());
                                        compositeCurves.Add(innerCurve);
                                    }
                                }
                            }
                        }

                        // A solid with no faces, or one stopped before its first face, gives an
                        // empty list, and the overload then does nothing because it requires at
                        // least one curve.
                        AnalyzeSolid(index, compositeCurves);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the pieces of every composite curve by type, then runs the four group analyses in
        /// a fixed order.
        /// </summary>
        private void AnalyzeSolid(int index, List<CompositeCurve> curves)
        {
            List<Circle> circles = null;
            List<Line> lines = null;
            List<Curve> curvesOther = null;

            if (index > -1)
            {
                if (
                    analyzedEntities != null &&
                    analyzedEntities.Count > index
                )
                {
                    if (curves != null && curves.Count > 0)
                    {
                        List<Arc> arcs = new List<Arc>();
                        circles = new List<Circle>();
                        lines = new List<Line>();
                        curvesOther = new List<Curve>();

                        // stopAnalysis is checked only between composite curves, so once a
                        // composite curve is started all of its pieces are sorted.
                        foreach (CompositeCurve compositeCurve in curves)
                        {
                            if (stopAnalysis)
                            {
                                break;
                            }

                            foreach (ICurve curve in compositeCurve.GetIndividualCurves())
                            {
                                // The type tests run in this order and the first match wins, so a
                                // piece matching more than one type lands only in the first
                                // matching list. A piece that is an ICurve but none of the four
                                // types is dropped.
                                if (
                                    curve is Arc arc
                                )
                                {
                                    arcs.Add(arc);
                                }
                                else if (
                                    curve is Circle circle
                                )
                                {
                                    circles.Add(circle);
                                }
                                else if (
                                    curve is Line line
                                )
                                {
                                    lines.Add(line);
                                }
                                else if (
                                    curve is Curve otherCurve
                                )
                                {
                                    curvesOther.Add(otherCurve);
                                }
                            }
                        }

                        // Circles are appended to analyzedCurves before arcs, so this call order
                        // decides which curve indices each group receives. All four calls run even
                        // after a stop, but the circle and arc methods return at once when
                        // stopAnalysis is set.
                        AnalyzeCircles(index, circles);
                        AnalyzeArcs(index, arcs);
                        AnalyzeEntities(index, lines);
                        AnalyzeCurves(index, curvesOther);
                    }
                }
            }
        }

        /// <summary>
        /// For each circle, stores it, prepares the snap-point containers, then adds its centre,
        /// four sampled vertices and its intersections with curve entities. A stop returns from the
        /// whole method, leaving later circles unstored.
        /// </summary>
        private void AnalyzeCircles(int index, List<Circle> circles)
        {
            if (index > -1)
            {
                if (
                    analyzedEntities != null &&
                    analyzedEntities.Count > index
                )
                {
                    if (circles != null && circles.Count > 0)
                    {
                        foreach (Circle circle in circles)
                        {
                            if (stopAnalysis)
                            {
                                return;
                            }

                            // Regenerated before its Vertices are read below, since the sampled
                            // snap points come from that array.
                            circle.Regen(1);

                            // Appending grows analyzedEntities.Count, so the index guard still
                            // holds for later calls that use the same index.
                            analyzedEntities.Add(circle);
                            analyzedCurves.Add(circle);

                            // The circle's position in analyzedCurves becomes its key in
                            // snapPointsByCurves and in the inner dictionary for this entity
                            // index.
                            int curveIndex = analyzedCurves.Count - 1;

                            // The nested entries are created only when absent, so several curves
                            // from one entity share one outer dictionary entry while each gets its
                            // own inner list.
                            if (!snapPointsByEntitiesAndCurves.ContainsKey(index))
                            {
                                snapPointsByEntitiesAndCurves.Add(
                                    index,
                                    new Dictionary<int, List<Point3D>>()
                                );
                            }

                            if (
                                !snapPointsByEntitiesAndCurves[index]
                                    .ContainsKey(curveIndex)
                            )
                            {
                                snapPointsByEntitiesAndCurves[index].Add(
                                    curveIndex,
                                    new List<Point3D>()
                                );
                            }

                            // One list per entity index, shared by all curves analyzed under that
                            // index.
                            if (
                                !snapPointsByEntities.ContainsKey(index)
                            )
                            {
                                snapPointsByEntities.Add(index, new List<Point3D>());
                            }

                            if (
                                !snapPointsByCurves.ContainsKey(curveIndex)
                            )
                            {
                                snapPointsByCurves.Add(curveIndex, new List<Point3D>());
                            }

                            AddSnapPoint(circle.Center, SnapPointType.Center, index, curveIndex);

                            if (
                                circle.Vertices != null &&
                                circle.Vertices.Length != 0
                            )
                            {
                                // The four picks sit near quarter turns of the vertex array, using
                                // integer division. With 40 vertices they are 0, 10, 20 and 30.
                                // With 5 they are 0, 1, 2 and 3. The largest index, Length/2 +
                                // Length/4, never exceeds three quarters of Length, so it stays in
                                // range. A single vertex gives the same point four times.
                                Point3D point0 = circle.Vertices[0];
                                Point3D point1 = circle.Vertices[circle.Vertices.Length / 4];
                                Point3D point2 = circle.Vertices[circle.Vertices.Length / 2];
                                Point3D point3 = circle.Vertices[
                                    circle.Vertices.Length / 2 + circle.Vertices.Length / 4
                                ];

                                AddSnapPoint(point0, SnapPointType.End, index, curveIndex);
                                AddSnapPoint(point1, SnapPointType.End, index, curveIndex);
                                AddSnapPoint(point2, SnapPointType.End, index, curveIndex);
                                AddSnapPoint(point3, SnapPointType.End, index, curveIndex);
                            }

                            // The query is rebuilt for every circle and covers every entity in the
                            // viewport's Entities that is an ICurve.
                            IEnumerable<Entity> items = Entities
                                .Where(e => e is ICurve);

                            foreach (ICurve curve in items)
                            {
                                // Every intersection point is recorded as an End snap point for
                                // this entity and curve.
                                Point3D[] points = circle.IntersectWith(curve, 0, true);

                                for (int i = 0; i < points.Length; i++)
                                {
                                    AddSnapPoint(
                                        points[i],
                                        SnapPointType.End, index, curveIndex
                                    );
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as AnalyzeCircles. Instead of sampled vertices, it uses the arc's
        /// centre, start, end and midpoint.
        /// </summary>
        private void AnalyzeArcs(int index, List<Arc> arcs)
        {
            if (index > -1)
            {
                if (
                    analyzedEntities != null &&
                    analyzedEntities.Count > index
                )
                {
                    if (arcs != null && arcs.Count > 0)
                    {
                        foreach (Arc arc in arcs)
                        {
                            if (stopAnalysis)
                            {
                                return;
                            }

                            // Regenerated before being stored, as circles are.
                            arc.Regen(1);

                            analyzedEntities.Add(arc);
                            analyzedCurves.Add(arc);

                            int curveIndex = analyzedCurves.Count - 1;

                            if (!snapPointsByEntitiesAndCurves.ContainsKey(index))
                            {
                                snapPointsByEntitiesAndCurves.Add(
                                    index,
                                    new Dictionary<int, List<Point3D>>()
                                );
                            }

                            if (
                                !snapPointsByEntitiesAndCurves[index]
                                    .ContainsKey(curveIndex)
                            )
                            {
                                snapPointsByEntitiesAndCurves[index].Add(
                                    curveIndex,
                                    new List<Point3D>()
                                );
                            }

                            if (
                                !snapPointsByEntities
                                    .ContainsKey(index)
                            )
                            {
                                snapPointsByEntities.Add(
                                    index,
                                    new List<Point3D>()
                                );
                            }

                            if (
                                !snapPointsByCurves.ContainsKey(curveIndex)
                            )
                            {
                                snapPointsByCurves.Add(
                                    curveIndex,
                                    new List<Point3D>()
                                );
                            }

                            // The centre is typed Center, the two endpoints End and the midpoint
                            // Mid; all are filed under the same entity and curve index.
                            AddSnapPoint(
                                arc.Center,
                                SnapPointType.Center, index, curveIndex
                            );

                            AddSnapPoint(
                                arc.StartPoint,
                                SnapPointType.End, index, curveIndex
                            );

                            AddSnapPoint(
                                arc.EndPoint,
                                SnapPointType.End, index, curveIndex
                            );

                            AddSnapPoint(
                                arc.MidPoint,
                                SnapPointType.Mid, index, curveIndex
                            );

                            IEnumerable<Entity> items = Entities
                                .Where(e => e is ICurve);

                            foreach (ICurve entity in items)
                            {
                                // Each intersection with a viewport curve entity is added as an
                                // End snap point, in the same way as for circles.
                                Point3D[] points = arc.IntersectWith(entity, 0, true);

                                for (int i = 0; i < points.Length; i++)
                                {
                                    AddSnapPoint(
                                        points[i],
                                        SnapPointType.End,
                                        index, curveIndex
                                    );
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
