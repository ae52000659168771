/*
 * Builds draft curves and live previews for several sketching modes: an arc from a center and two
 * points, an arc through three points, an axis-aligned rectangle from two corners, and an offset
 * of a selected entity. Each mode has a builder that reads the picked points in _assistedPoints
 * and lets assistedMouseLocation stand in for the next point not yet picked. It also has a preview
 * method that draws the partial result with DrawEntity or RenderContext. Each IsValid method
 * stores the builder's result in _draftCurve as a side effect and reports whether the sketch is
 * complete. Arcs are built on draftingPlane, and offsets use _modelEntities and
 * _drafterInputManager.
 */
using System;
using System.Linq;
using ElnoRa.Graphics.Tools;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Drafter.DrafterInput;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry;
using Jalvavel.Graphics;
using Arc = devDept.Eyeshot.Entities.Arc;
using Line = devDept.Eyeshot.Entities.Line;
using Line2D = ValvoNia.Cad.Geometry.Geometry2D.Line2D;
using Point2D = devDept.Geometry.Point2D;
using Point3D = devDept.Geometry.Point3D;
using CadPoint2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Eyeshot 的视口引擎。
    /// </summary>
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        /// <summary>
        /// Because ArcSketchingBasedByThreePoints returns a composite only when exactly three
        /// points are picked, the count check here means the same as requiring three points.
        /// </summary>
        private bool IsValidArcSketchingBasedByThreePoints()
        {
            _draftCurve = ArcSketchingBasedByThreePoints();
            return _draftCurve != null && _assistedPoints.Count > 2;
        }

        private Arc CreateArcByThreePoints()
        {
            Point3D center = default;
            Arc arc = null;

            // Point 0 is the center, point 1 is the start, and point 2 is passed as the Arc
            // constructor's last point argument.
            if (_assistedPoints.Count > 0)
            {
                center = (_assistedPoints[0] as Point3D).Clone() as Point3D;
            }

            Point3D startPoint = null;
            if (_assistedPoints.Count > 1)
            {
                startPoint = (_assistedPoints[1] as Point3D).Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 1)
            {
                // When only the center is picked, the mouse position acts as the start point, so
                // the third point stays null and no arc is built.
                startPoint = (assistedMouseLocation as Point3D).Clone() as Point3D;
            }

            Point3D middlePoint = null;
            if (_assistedPoints.Count > 2)
            {
                middlePoint = (_assistedPoints[2] as Point3D).Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 2)
            {
                middlePoint = (assistedMouseLocation as Point3D).Clone() as Point3D;
            }

            if (center != null && startPoint != null && middlePoint != null)
            {
                // The 1E-4 tolerance rejects coincident picks, such as a start equal to the
                // center, which would give a zero radius. The center and the third point are not
                // compared.
                if (Point3D.Distance(center, startPoint) > 1E-4 &&
                Point3D.Distance(startPoint, middlePoint) > 1E-4)
                {
                    arc = new Arc(draftingPlane, center, startPoint, middlePoint);
                }
            }

            return arc;
        }

        private void DrawArcPreviewByThreePoints()
        {
            // With one point picked, only the center-to-mouse rubber-band line appears, because
            // CreateArcByThreePoints returns null until a second point exists.
            if (_assistedPoints.Count == 1)
            {
                DrawEntity(new Line(_assistedPoints[0], assistedMouseLocation));
            }

            var tempArc = CreateArcByThreePoints();
            if (tempArc != null)
            {
                DrawEntity(tempArc);
            }
        }

        private CompositeCurve ArcSketchingBasedByThreePoints()
        {
            CompositeCurve composite = null;
            Arc arc = CreateArcByThreePoints();
            if (arc != null)
            {
                // With two points, the arc exists for the preview, but it is committed as a
                // composite only once the third point is picked.
                switch (_assistedPoints.Count)
                {
                    case 3:
                        composite = new CompositeCurve(new ICurve[] { });
                        composite.CurveList.Add(arc);
                        break;
                    default:
                        break;
                }
            }

            return composite;
        }

        private bool IsValid3DArcSketchingBased()
        {
            _draftCurve = Arc3DSketchingBased();
            return _draftCurve != null && _assistedPoints.Count > 2;
        }

        /// <summary>
        /// Finds the circle through start, middle and end by intersecting the perpendicular
        /// bisectors of the two chords, then orients the arc so that it passes through the middle
        /// point.
        /// </summary>
        private Arc Create3DArc()
        {
            Point3D startPoint = default;
            Line line = default;
            Line line2 = default;
            Point3D newCenter = default;
            Arc arc = null;

            if (_assistedPoints.Count > 0)
            {
                startPoint = (_assistedPoints[0] as Point3D).Clone() as Point3D;
            }

            Point3D middlePoint = null;
            if (_assistedPoints.Count > 1)
            {
                middlePoint = (_assistedPoints[1] as Point3D).Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 1)
            {
                middlePoint = (assistedMouseLocation as Point3D).Clone() as Point3D;
            }

            Point3D endPoint = null;
            if (_assistedPoints.Count > 2)
            {
                endPoint = (_assistedPoints[2] as Point3D).Clone() as Point3D;
            }
            else if (_assistedPoints.Count == 2)
            {
                endPoint = (assistedMouseLocation as Point3D).Clone() as Point3D;
            }

            if (startPoint != null && middlePoint != null && endPoint != null)
            {
                // Adjacent coincident points would give a zero-length chord, which has no
                // bisector.
                if (Point3D.Distance(startPoint, middlePoint) > 1E-4 &&
                Point3D.Distance(middlePoint, endPoint) > 1E-4)
                {
                    line = new Line(startPoint.Clone() as Point3D, middlePoint.Clone() as Point3D);
                    // Rotating a chord 90° about the drafting plane's Z axis around its midpoint
                    // turns it into a segment of its perpendicular bisector. For start (0,0),
                    // middle (1,1) and end (2,0), the bisectors run (1,0)-(0,1) and (1,0)-(2,1),
                    // so the center is (1,0).
                    line.Rotate(Math.PI / 2.0, draftingPlane.AxisZ, (line.MidPoint as Point3D).Clone() as Point3D);
                    line2 = new Line(middlePoint.Clone() as Point3D, endPoint.Clone() as Point3D);
                    line2.Rotate(Math.PI / 2.0, draftingPlane.AxisZ, (line2.MidPoint as Point3D).Clone() as Point3D);

                    // The bisectors are intersected in 2D after FromPoint3D, and the center is
                    // lifted back at startPoint.Z.
                    Line2D l1 = new Line2D((CadPoint2D)line.StartPoint.FromPoint3D(), (CadPoint2D)line.EndPoint.FromPoint3D());
                    Line2D l2 = new Line2D((CadPoint2D)line2.StartPoint.FromPoint3D(), (CadPoint2D)line2.EndPoint.FromPoint3D());

                    CadPoint2D center2D = null;
                    // Collinear points give parallel bisectors, so the result is not UniquePoint
                    // and no arc is produced.
                    if (Line2D.Intersection(l1, l2, out center2D) == LineIntersectionType.UniquePoint)
                    {
                        newCenter = EyeshotHelper.ToPoint3D(center2D.ToPoint3D(startPoint.Z));
                        if (newCenter != null)
                        {
                            var tempArc = new Arc(draftingPlane, newCenter, startPoint, endPoint);
                            // The arc from start to end may be the one that misses the middle
                            // pick. Swapping the start and end points yields the complementary
                            // arc, which contains it.
                            if (middlePoint.IsOnCurve(tempArc, 1e-4))
                            {
                                arc = tempArc;
                            }
                            else
                            {
                                arc = new Arc(draftingPlane, newCenter, endPoint, startPoint);
                            }
                        }
                    }
                }
            }

            return arc;
        }

        private void Draw3DArcPreview()
        {
            // Create3DArc needs a third point, whether picked or from the mouse, so at count 1
            // only this line is drawn.
            if (_assistedPoints.Count == 1)
            {
                DrawEntity(new Line(_assistedPoints[0], assistedMouseLocation));
            }

            var tempArc = Create3DArc();
            if (tempArc != null)
            {
                DrawEntity(tempArc);
            }
        }

        private CompositeCurve Arc3DSketchingBased()
        {
            CompositeCurve composite = null;
            // Only the completed three-point state becomes a draft curve. Fewer points are handled
            // by the preview alone.
            switch (_assistedPoints.Count)
            {
                case 3:
                    var arc3D = Create3DArc();
                    // With three points Create3DArc may still return null (coincident or collinear
                    // points), in which case no composite is built.
                    if (arc3D == null)
                    {
                        break;
                    }
                    composite = new CompositeCurve(new ICurve[] { });
                    composite.CurveList.Add(arc3D);
                    break;
                default:
                    break;
            }

            return composite;
        }

        private bool IsValidParallelogramSketchingBased()
        {
            _draftCurve = ParallelogramSketchingBased();
            // The builder produces four edges only when both corners are non-null, so a closed
            // curve means a complete rectangle.
            return _draftCurve != null && _draftCurve.IsClosed;
        }

        private void DrawParallelogramPreview()
        {
            if (_assistedPoints.Count > 0)
            {
                // The preview is drawn in screen coordinates, so its edges follow the screen axes.
                // The committed curve uses the world X and Y of the corners instead.
                var screenPoint = WorldToScreen(_assistedPoints.First());
                Point3D screenSecondPoint = null;

                if (_assistedPoints.Count == 1)
                {
                    screenSecondPoint = WorldToScreen(assistedMouseLocation);
                }
                else
                {
                    screenSecondPoint = WorldToScreen(_assistedPoints[1]);
                }

                // These four segments are the rectangle's edges between the opposite corners
                // screenPoint and screenSecondPoint: top, bottom, right and left.
                RenderContext.DrawLine(new Point2D(screenPoint.X, screenPoint.Y), new Point2D(screenSecondPoint.X, screenPoint.Y));
                RenderContext.DrawLine(new Point2D(screenSecondPoint.X, screenSecondPoint.Y), new Point2D(screenPoint.X, screenSecondPoint.Y));
                RenderContext.DrawLine(new Point2D(screenSecondPoint.X, screenPoint.Y), new Point2D(screenSecondPoint.X, screenSecondPoint.Y));
                RenderContext.DrawLine(new Point2D(screenPoint.X, screenSecondPoint.Y), new Point2D(screenPoint.X, screenPoint.Y));
            }
        }
        private CompositeCurve ParallelogramSketchingBased()
        {
            Point3D start = default, end = default;

            CompositeCurve composite = null;
            // Only the first two points are used, and any extra picks are ignored. An empty
            // composite is still returned if either corner is null.
            if (_assistedPoints.Count >= 2)
            {
                composite = new CompositeCurve(new ICurve[] { });

                start = _assistedPoints[0];
                end = _assistedPoints[1];

                if (start != null && end != null)
                {
                    // For corners (0,0) and (4,3), the edges run (0,0)→(4,0)→(4,3)→(0,3)→(0,0).
                    // The mixed corners take their Z from the point whose Y they share.
                    composite.CurveList.Add(new Line(start.Clone() as Point3D, new Point3D(end.X, start.Y, start.Z)));
                    composite.CurveList.Add(new Line(new Point3D(end.X, start.Y, start.Z), end.Clone() as Point3D));
                    composite.CurveList.Add(new Line(end.Clone() as Point3D, new Point3D(start.X, end.Y, end.Z)));
                    composite.CurveList.Add(new Line(new Point3D(start.X, end.Y, end.Z), start.Clone() as Point3D));
                }
            }

            return composite;
        }

        private bool IsValidOffsetSketchingBased()
        {
            _draftCurve = OffsetSketchingBased();
            // Validity here depends only on having at least one picked point, not on the offset's
            // geometry.
            return _draftCurve != null && _assistedPoints.Count > 0;
        }

        private Entity CreateOffsetBasedOn(Entity entity, Point3D point)
        {
            double t;
            Point3D closestPoint;
            double distance;
            double offset1;
            Entity tempEntity = null;
            if (entity != null && point != null)
            {
                var curve = entity as ICurve;
                // The entity is treated as an ICurve, and the cursor is projected onto it to get
                // the offset distance.
                curve.Project(point, out t);
                closestPoint = curve.PointAt(t);
                distance = closestPoint.DistanceTo(point);
                offset1 = distance;
                // A positive offset value typed in the drafter input overrides the cursor
                // distance. The cursor is still used to choose the side.
                if (_drafterInputManager != null && _drafterInputManager.OffsetValue > 0)
                {
                    offset1 = _drafterInputManager.OffsetValue;
                }

                // This trial offset at +distance is used to test which side the cursor is on. If
                // the cursor lies on it within 1e-3, the positive side is chosen; otherwise the
                // negative side is used.
                var offset2 = curve.Offset(distance, Vector3D.AxisZ, 1e-2, true).FirstOrDefault();
                if (offset2 != null)
                {
                    // If the trial offset is null, closestPoint stays the projection onto the
                    // original curve, which is distance away from the cursor. So any cursor
                    // farther than 1e-3 selects the negative side.
                    offset2.Project(point, out t);
                    closestPoint = offset2.PointAt(t);
                }
                try
                {
                    if (closestPoint.DistanceTo(point) > 1e-3)
                    {
                        offset2 = curve.Offset(-offset1, Vector3D.AxisZ, 1e-2, true).FirstOrDefault();
                    }
                    else
                    {
                        offset2 = curve.Offset(offset1, Vector3D.AxisZ, 1e-2, true).FirstOrDefault();
                    }
                    tempEntity = offset2 as Entity;
                }
                catch
                {
                    // A failed offset clears the selected entities, which ends the offset preview
                    // until a new entity is picked.
                    _modelEntities.Clear();
                }

                // An offset line is replaced by a line through its midpoint along the same
                // direction, extending 49999.5 each way, for a total length of 99999.
                if (tempEntity is Line)
                {
                    var offsetLine = tempEntity.Clone() as Line;
                    var direction = (offsetLine.Direction as Vector3D).Clone() as Vector3D;
                    direction.Normalize();
                    direction.Length = 49999.5;
                    var startPoint = offsetLine.MidPoint.Clone() as Point3D;
                    startPoint.TransformBy(new Translation(direction));
                    direction.Negate();
                    var endPoint = offsetLine.MidPoint.Clone() as Point3D;
                    endPoint.TransformBy(new Translation(direction));
                    tempEntity = new Line(startPoint, endPoint);
                }
            }

            return tempEntity;
        }

        private void DrawOffsetPreview()
        {
            // The offset preview runs only when exactly one entity is selected.
            if (_modelEntities.Count == 1)
            {
                var tempEntity = CreateOffsetBasedOn(_modelEntities[0]
                    , assistedMouseLocation);
                if (tempEntity != null)
                {
                    DrawEntity(tempEntity as ICurve);
                }
            }
        }
        private CompositeCurve OffsetSketchingBased()
        {
            CompositeCurve composite = null;
            // The composite wraps the single offset curve from CreateOffsetBasedOn, including the
            // lengthened line in the line case.
            var tempEntity = CreateOffsetBasedOn(_modelEntities[0],
                 assistedMouseLocation);
            if (tempEntity != null)
            {
                composite = new CompositeCurve(tempEntity as ICurve);
            }
            return composite;
        }

        private bool IsValidSketchingRectangle()
        {
            // This reuses the two-corner rectangle builder, but it checks the point count rather
            // than closure. The builder returns null until at least two points are picked.
            _draftCurve = ParallelogramSketchingBased();
            return _draftCurve != null && _assistedPoints.Count > 0;
        }
    }
}
