/*
 * Builds corner fillets in the drafting viewport from the two lines that FindCornerLines finds
 * meeting at the current snap point, with CornerValue from the drafter input manager as the size.
 * There are two geometries. TryFillet places a circle of radius CornerValue tangent to both lines
 * and writes the tangent points into the line ends. TryFilletPicking centers an arc of radius
 * CornerValue on the corner and shifts each line's corner end by CornerValue. Each builder returns
 * either an empty list or exactly [arc, line, line]. The TryChangesSnapArc methods set
 * filletPreview around the call so work happens on cloned lines and only a gray screen arc is
 * drawn, while the TryFilletWithArc methods queue both lines in _drafts as Updated and return the
 * arc in a CompositeCurve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElnoRa.Graphics.Drafter;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using System.Linq;
using ElnoRa.Graphics.Drafter.DrafterInput;
using ValvoNia.Cad.Geometry;
using Utility = ValvoNia.Cad.Geometry.Utility;
using Point = System.Drawing.Point;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : Engines.EyeshotEngine, IGraphicViewport
    {
        /// <summary>
        /// Raised only while a preview method runs a builder; while true the builders clone the
        /// corner lines, so edits to their end points land on copies instead of on the lines
        /// FindCornerLines returned.
        /// </summary>
        private bool filletPreview;

        /// <summary>
        /// Returns [arc, lineE, lineF] for a fillet of radius CornerValue tangent to both lines. It
        /// returns an empty list when there is no input manager, CornerValue is not positive, there
        /// is no snap point, a corner line is null or not longer than CornerValue, or the snap
        /// point is not an end of both lines.
        /// </summary>
        private List<Entity> TryFillet()
        {
            var returnValue = new List<Entity>();

            if (_drafterInputManager != null)
            {
                var cornerValue = _drafterInputManager.CornerValue;

                if (cornerValue > 0)
                {
                    if (currentSnapPoint != null)
                    {
                        // Item1 and Item2 are the two lines meeting at the snap point; either may
                        // be null, which ends the method with an empty result.
                        var drawLineResult = FindCornerLines(currentSnapPoint);
                        // Only the preview clones; on commit the returned lines themselves are
                        // edited and placed in the result.
                        var lineE = filletPreview && drawLineResult.Item1 != null ? drawLineResult.Item1.Clone() as Line : drawLineResult.Item1;
                        var lineF = filletPreview && drawLineResult.Item2 != null ? drawLineResult.Item2.Clone() as Line : drawLineResult.Item2;

                        // The length test uses CornerValue, the radius, not the tangent distance
                        // computed further down.
                        if (lineE != null && lineF != null && lineE.Length() > cornerValue && lineF.Length() > cornerValue)
                        {
                            #region Khai báo các điểm và các vector cần thiết

                            // Three separate clones of the snap point: anchorPoint ends up as the
                            // arc center, startPoint and endPoint as the tangent points on lineE
                            // and lineF.
                            var anchorPoint = (CurrentSnapPoint.Item1 as Point2D).Clone() as Point3D;
                            var startPoint = (CurrentSnapPoint.Item1 as Point2D).Clone() as Point3D;
                            var endPoint = (CurrentSnapPoint.Item1 as Point2D).Clone() as Point3D;
                            Vector3D lineEDirection = null;
                            Vector3D lineFDirection = null;

                            // Finds which end of lineE touches the corner (within 1e-6) and takes
                            // a unit direction pointing away from the corner, reversed when the
                            // corner is the end point. startPoint is set to that end point object,
                            // whose X and Y are later overwritten with the tangent point.
                            if (Point3D.Distance(anchorPoint, lineE.StartPoint) < 0.000001)
                            {
                                lineEDirection = (lineE.Direction as Vector2D).Clone() as Vector3D;
                                lineEDirection.Normalize();
                                startPoint = lineE.StartPoint;
                            }
                            else if (Point3D.Distance(anchorPoint, lineE.EndPoint) < 0.000001)
                            {
                                lineEDirection = (lineE.Direction as Vector2D).Clone() as Vector3D;
                                lineEDirection.Normalize();
                                (lineEDirection as Vector2D).Reverse();
                                startPoint = lineE.EndPoint;
                            }

                            // Same for lineF, giving endPoint. If the snap point is at neither end
                            // of a line, its direction stays null and no fillet is built.
                            if (Point3D.Distance(anchorPoint, lineF.StartPoint) < 0.000001)
                            {
                                lineFDirection = (lineF.Direction as Vector2D).Clone() as Vector3D;
                                lineFDirection.Normalize();
                                endPoint = lineF.StartPoint;
                            }
                            else if (Point3D.Distance(anchorPoint, lineF.EndPoint) < 0.000001)
                            {
                                lineFDirection = (lineF.Direction as Vector2D).Clone() as Vector3D;
                                lineFDirection.Normalize();
                                (lineFDirection as Vector2D).Reverse();
                                endPoint = lineF.EndPoint;
                            }
                            #endregion

                            #region Tính toán bán kính hình tròn tiếp xúc vs 2 đường thẳng lineE và line2
                            if (lineEDirection != null &&
                                lineFDirection != null &&
                                anchorPoint != null
                                )
                            {
                                // Signed angle between the two away-pointing directions, wrapped
                                // into the range −π to π. For example, 350° and 10° give 340°,
                                // which becomes −20°.
                                var computeAngle = lineEDirection.AngleInXY - lineFDirection.AngleInXY;
                                if (Math.Abs(computeAngle) > Math.PI)
                                {
                                    if (computeAngle > 0)
                                    {
                                        computeAngle -= Math.PI * 2;
                                    }
                                    else
                                    {
                                        computeAngle += Math.PI * 2;
                                    }
                                }
                                // Distance d from the corner to each tangent point, r /
                                // |tan(θ/2)|. With r = 2 and perpendicular lines, tan(45°) = 1, so
                                // both tangent points lie 2 from the corner.
                                var computeValue = Math.Sqrt(cornerValue * cornerValue / Math.Pow(Math.Tan(computeAngle / 2), 2));

                                //Gán giá trị điểm đầu và điểm cuối của đoạn thẳng dọc theo góc lượn
                                startPoint.X = anchorPoint.X + Math.Cos(lineEDirection.AngleInXY) * computeValue;
                                startPoint.Y = anchorPoint.Y + Math.Sin(lineEDirection.AngleInXY) * computeValue;

                                endPoint.X = anchorPoint.X + Math.Cos(lineFDirection.AngleInXY) * computeValue;
                                endPoint.Y = anchorPoint.Y + Math.Sin(lineFDirection.AngleInXY) * computeValue;

                                // The center lies on the bisector (lineF's angle plus half the
                                // signed difference) at sqrt(r² + d²) = r / sin(θ/2) from the
                                // corner. Trace: corner (0,0), lineE along +X, lineF along +Y, r =
                                // 2 gives θ = −90°, bisector 45° and d = 2. The tangent points are
                                // then (2,0) and (0,2), and the center is (2,2).
                                anchorPoint.X += Math.Cos(lineFDirection.AngleInXY + computeAngle / 2) * Math.Sqrt(cornerValue * cornerValue + computeValue * computeValue);
                                anchorPoint.Y += Math.Sin(lineFDirection.AngleInXY + computeAngle / 2) * Math.Sqrt(cornerValue * cornerValue + computeValue * computeValue);

                                // Both arcs share the center and end points but run in opposite
                                // directions, so their sweeps add up to a full turn; the smaller
                                // one is the fillet inside the corner.
                                Arc fileltArc = new Arc(Plane.XY, anchorPoint, startPoint, endPoint);
                                var mustCheckArc = new Arc(Plane.XY, anchorPoint, endPoint, startPoint);

                                if (fileltArc.AngleInDegrees < mustCheckArc.AngleInDegrees)
                                {
                                    returnValue.Add(fileltArc);
                                }
                                else
                                {
                                    returnValue.Add(mustCheckArc);
                                }

                                // Callers rely on this order: Arc at index 0, then the two lines.
                                returnValue.Add(lineE);
                                returnValue.Add(lineF);
                            }
                            #endregion
                        }
                    }
                }
            }
            // On any failed precondition this is the empty list, not null.
            return returnValue;
        }

        /// <summary>
        /// Draws the fillet preview as a screen overlay only; the builder works on clones, so no
        /// drawing entity is changed.
        /// </summary>
        private void TryChangesSnapArc()
        {
            // The finally block clears the flag even if TryFillet throws, so a later commit does
            // not run against clones.
            filletPreview = true;
            List<Entity> entities;
            try
            {
                entities = TryFillet();
            }
            finally
            {
                filletPreview = false;
            }
            // A successful TryFillet always yields Arc, Line, Line; an empty list draws nothing.
            if (entities != null && entities.Count == 3)
            {
                if (entities[0] is Arc)
                {
                    if (entities[1] is Line)
                    {
                        if (entities[2] is Line)
                        {
                            var checkArc = entities[0] as Arc;

                            // The radius in pixels is the screen distance from the projected
                            // center to the projected start point.
                            var screenStartPoint = WorldToScreen(checkArc.Center);
                            var screenEndPoint = WorldToScreen(checkArc.StartPoint);
                            var distance = Point3D.Distance(screenStartPoint, screenEndPoint);
                            // The arc's parameter domain is in radians and is truncated to whole
                            // degrees for DrawArc.
                            var screenStartAngle = (int)Utility.RadiansToDegrees(checkArc.Domain.t0);
                            var screenEndAngle = (int)Utility.RadiansToDegrees(checkArc.Domain.t1);

                            // Draws in gray around the projected center, with twice the pixel
                            // radius as the size argument.
                            DrawArc(new Point((int)screenStartPoint.X, (int)screenStartPoint.Y), Color.Gray, screenStartAngle, screenEndAngle, distance * 2);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a composite holding only the arc, and queues both lines as Updated in _drafts. It
        /// returns null when no fillet could be built.
        /// </summary>
        private CompositeCurve TryFilletWithArc()
        {
            CompositeCurve returnValue = null;
            // Runs with filletPreview false, so lineE and lineF are the lines FindCornerLines
            // returned, carrying the tangent-point coordinates written in TryFillet.
            var entities = TryFillet();

            if (entities != null && entities.Count == 3)
            {
                if (entities[0] is Arc)
                {
                    if (entities[1] is Line)
                    {
                        if (entities[2] is Line)
                        {
                            returnValue = new CompositeCurve();


                            returnValue.CurveList.Add(entities[0] as Arc);
                            // Only the arc goes into the composite; the edited lines reach the
                            // drawing through _drafts.
                            _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, entities[1]));
                            _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, entities[2]));
                        }
                    }
                }
            }

            return returnValue;
        }
        /// <summary>
        /// Picking variant: the arc is centered on the corner itself with radius CornerValue, and
        /// each line's corner end is moved CornerValue along the line. Returns [arc, lineE, lineF],
        /// or an empty list when the input manager, snap point, positive CornerValue or
        /// mouseLocation is missing, or a line is null or not longer than CornerValue.
        /// </summary>
        private List<Entity> TryFilletPicking()
        {
            var returnValue = new List<Entity>();

            if (_drafterInputManager != null)
            {
                if (currentSnapPoint != null)
                {
                    var cornerValue = _drafterInputManager.CornerValue;

                    if (cornerValue > 0)
                    {
                        if (mouseLocation != null)
                        {
                            var drawLineResult = FindCornerLines(currentSnapPoint);
                            var lineE = filletPreview && drawLineResult.Item1 != null ? drawLineResult.Item1.Clone() as Line : drawLineResult.Item1;
                            var lineF = filletPreview && drawLineResult.Item2 != null ? drawLineResult.Item2.Clone() as Line : drawLineResult.Item2;

                            if (lineE != null && lineF != null && lineE.Length() > cornerValue && lineF.Length() > cornerValue)
                            {
                                #region Khai báo các điểm và các vector cần thiết

                                // anchorPoint stays at the corner and becomes the arc center;
                                // startPoint and endPoint are replaced by clones of the shifted
                                // line ends.
                                var anchorPoint = (CurrentSnapPoint.Item1 as Point2D).Clone() as Point3D;
                                var startPoint = (CurrentSnapPoint.Item1 as Point2D).Clone() as Point3D;
                                var endPoint = (CurrentSnapPoint.Item1 as Point2D).Clone() as Point3D;

                                // Corner at lineE's start: the start point is moved by CornerValue
                                // along the unit direction, toward the other end. For example, a
                                // line from (0,0) to (10,0) with CornerValue 2 has its start moved
                                // to (2,0), which also becomes the arc start.
                                if (Point3D.Distance(anchorPoint, lineE.StartPoint) < 0.000001)
                                {
                                    Vector3D direction = (lineE.Direction as Vector2D).Clone() as Vector3D;
                                    direction.Normalize();
                                    Translation moveToStartPos = new Translation(direction * cornerValue);
                                    lineE.StartPoint.TransformBy(moveToStartPos);
                                    startPoint = (lineE.StartPoint as Point2D).Clone() as Point3D;

                                }
                                else if (Point3D.Distance(anchorPoint, lineE.EndPoint) < 0.000001)
                                {
                                    // Corner at lineE's end: the reversed direction points back
                                    // along the line, so the end point moves CornerValue toward
                                    // the start.
                                    Vector3D direction = (lineE.Direction as Vector2D).Clone() as Vector3D;
                                    direction.Normalize();
                                    (direction as Vector2D).Reverse();
                                    Translation moveToEndPos = new Translation(direction * cornerValue);
                                    lineE.EndPoint.TransformBy(moveToEndPos);
                                    startPoint = (lineE.EndPoint as Point2D).Clone() as Point3D;
                                }

                                // The same shift for lineF gives the arc's end point.
                                if (Point3D.Distance(anchorPoint, lineF.StartPoint) < 0.000001)
                                {
                                    Vector3D lineFDirectionResult = (lineF.Direction as Vector2D).Clone() as Vector3D;
                                    lineFDirectionResult.Normalize();
                                    Translation moveToStartPos = new Translation(lineFDirectionResult * cornerValue);
                                    lineF.StartPoint.TransformBy(moveToStartPos);
                                    endPoint = (lineF.StartPoint as Point2D).Clone() as Point3D;
                                }
                                else if (Point3D.Distance(anchorPoint, lineF.EndPoint) < 0.000001)
                                {
                                    Vector3D lineFDirectionResult = (lineF.Direction as Vector2D).Clone() as Vector3D;
                                    lineFDirectionResult.Normalize();
                                    (lineFDirectionResult as Vector2D).Reverse();
                                    Translation moveToEndPos = new Translation(lineFDirectionResult * cornerValue);
                                    lineF.EndPoint.TransformBy(moveToEndPos);
                                    endPoint = (lineF.EndPoint as Point2D).Clone() as Point3D;
                                }
                                // Uses draftingPlane rather than the Plane.XY that TryFillet uses;
                                // as there, the smaller of the two opposite arcs is kept.
                                var fileltArc = new Arc(draftingPlane, anchorPoint, startPoint, endPoint);
                                var mustCheckIncludedAngle = new Arc(draftingPlane, anchorPoint, endPoint, startPoint);

                                if (fileltArc.AngleInDegrees < mustCheckIncludedAngle.AngleInDegrees)
                                {
                                    returnValue.Add(fileltArc);
                                }
                                else
                                {
                                    returnValue.Add(mustCheckIncludedAngle);
                                }

                                #endregion
                                // Same order as TryFillet: arc first, then the two lines.
                                returnValue.Add(lineE);
                                returnValue.Add(lineF);

                            }

                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Preview for the picking variant. Each call runs TryFilletPicking again, on copies of
        /// the lines.
        /// </summary>
        private void TryChangesSnapArcPicking()
        {
            // Same flag handling as TryChangesSnapArc, so the shifts are applied to clones during
            // preview.
            filletPreview = true;
            List<Entity> entities;
            try
            {
                entities = TryFilletPicking();
            }
            finally
            {
                filletPreview = false;
            }
            if (entities != null && entities.Count == 3)
            {
                if (entities[0] is Arc)
                {
                    if (entities[1] is Line)
                    {
                        if (entities[2] is Line)
                        {
                            var checkArc = entities[0] as Arc;

                            // Screen center, pixel radius and degree angles are derived exactly as
                            // in TryChangesSnapArc.
                            var screenStartPoint = WorldToScreen(checkArc.Center);
                            var screenEndPoint = WorldToScreen(checkArc.StartPoint);
                            var distance = Point3D.Distance(screenStartPoint, screenEndPoint);
                            var screenStartAngle = (int)Utility.RadiansToDegrees(checkArc.Domain.t0);
                            var screenEndAngle = (int)Utility.RadiansToDegrees(checkArc.Domain.t1);

                            DrawArc(new Point((int)screenStartPoint.X, (int)screenStartPoint.Y), Color.Gray, screenStartAngle, screenEndAngle, distance * 2);

                        }
                    }
                }
            }

        }
        /// <summary>
        /// Commit counterpart of TryChangesSnapArcPicking: returns a CompositeCurve holding only
        /// the arc, or null when TryFilletPicking built nothing.
        /// </summary>
        private CompositeCurve TryFilletWithArcPicking()
        {
            CompositeCurve returnValue = null;
            // No preview flag here, so the shifts are applied to the lines FindCornerLines
            // returned, and those lines are then queued as Updated.
            var entities = TryFilletPicking();

            if (entities != null && entities.Count == 3)
            {
                if (entities[0] is Arc)
                {
                    if (entities[1] is Line)
                    {
                        if (entities[2] is Line)
                        {
                            returnValue = new CompositeCurve();


                            returnValue.CurveList.Add(entities[0] as Arc);
                            _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, entities[1]));
                            _drafts.Add(new Tuple<DraftView, Entity>(DraftView.Updated, entities[2]));
                        }
                    }
                }
            }

            return returnValue;
        }
    }
}
