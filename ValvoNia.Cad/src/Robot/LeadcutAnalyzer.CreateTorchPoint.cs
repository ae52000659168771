/*
 * Builds torch points from lead-cut curves and trims lead-cut paths where they overlap other
 * lead-cuts lying on the same part plane. CreateTorchPoint rebuilds a curve as a 3D arc or segment
 * on its part plane to get a tangent. For chamfers it tilts the plane normal about that tangent to
 * get the torch direction, snaps an X angle to fixed values and rounds every output.
 * TrimOverlappingSegments compares one lead-cut's straight segments with those of every other
 * lead-cut on the same plane, using a tolerance built from the shared kerf field. It drops fully
 * covered end segments and shortens partly overlapped ones in place.
 */
namespace ValvoNia.Cad.Robot;

public partial class LeadcutAnalyzer
{
    /// <summary>
    /// Returns a torch point at the curve's start, or at its end when atEnd is set, or null when
    /// the rebuilt 3D curve is missing or has zero length; throws ArgumentNullException for a null
    /// curve.
    /// </summary>
    private TorchPoint CreateTorchPoint(TorchCurve curve, ValvoNia.Cad.Cam3D.PartLeadcutType leadcutType, bool atEnd = false)
    {
        if (curve == null)
        {
            throw new System.ArgumentNullException(jm.fwd(14754));
        }

        ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface plane = ValvoNia.Cad.Cam3D.Cam3DHelper.GetPlane(curve.Plane);
        ValvoNia.Cad.Geometry.Geometry2D.ICurve2D curve2D = null;
        ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve3D = null;
        // A positive BaseRadius selects the arc branch, whose center is found from the two base
        // points and the radius rounded to six decimals.
        if (curve.BaseRadius > 0d)
        {
            curve2D = new ValvoNia.Cad.Geometry.Geometry2D.Arc2D(ValvoNia.Cad.Geometry.Geometry2D.Arc2D.GetCenter(curve.StartBasePoint, curve.EndBasePoint, ValvoNia.Base.Tools.Math.Round(curve.BaseRadius, 6, false)), (ValvoNia.Cad.Geometry.Geometry2D.Point2D)curve.StartBasePoint.Clone(), (ValvoNia.Cad.Geometry.Geometry2D.Point2D)curve.EndBasePoint.Clone(), 0.01);
            curve3D = curve2D.ToCurve3D(0d, plane) as ValvoNia.Cad.Geometry.Geometry3D.Arc3D;
        }
        else
        {
            // The endpoints are cloned, so the Y mirroring below changes only this segment and not
            // the curve's own base points.
            ValvoNia.Cad.Geometry.Geometry2D.Segment2D segment = new ValvoNia.Cad.Geometry.Geometry2D.Segment2D((ValvoNia.Cad.Geometry.Geometry2D.Point2D)curve.StartBasePoint.Clone(), (ValvoNia.Cad.Geometry.Geometry2D.Point2D)curve.EndBasePoint.Clone());
            // Only the straight case mirrors Y for TopFlange and BackWeb before mapping to 3D; the
            // point's Location, CutLocation and ReversedLocation still come from the unmirrored
            // curve points.
            if (curve.Plane == ValvoNia.Cad.Cam3D.PartPlane.TopFlange || curve.Plane == ValvoNia.Cad.Cam3D.PartPlane.BackWeb)
            {
                segment.StartPoint.Y *= -1d;
                segment.EndPoint.Y *= -1d;
            }

            curve2D = segment;
            curve3D = curve2D.ToCurve3D(0d, plane) as ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
        }

        // A failed cast or a zero-length curve skips all the work below and ends in the null
        // return.
        if (curve3D != null && curve3D.Length > 0d)
        {
            TorchPoint point = new TorchPoint(leadcutType, curve.Lead);
            point.Plane = curve.Plane;
            point.Location = atEnd ? curve.EndBasePoint.Clone() as ValvoNia.Cad.Geometry.Geometry2D.Point2D : curve.StartBasePoint.Clone() as ValvoNia.Cad.Geometry.Geometry2D.Point2D;
            point.CutLocation = atEnd ? curve.EndCutPoint.Clone() as ValvoNia.Cad.Geometry.Geometry2D.Point2D : curve.StartCutPoint.Clone() as ValvoNia.Cad.Geometry.Geometry2D.Point2D;
            point.ReversedLocation = atEnd ? curve.EndReversedPoint.Clone() as ValvoNia.Cad.Geometry.Geometry2D.Point2D : curve.StartReversedPoint.Clone() as ValvoNia.Cad.Geometry.Geometry2D.Point2D;
            // Radii are carried only by a start point; an end point always gets 0 for all three.
            point.Radius = atEnd ? 0d : curve.BaseRadius;
            point.CutRadius = atEnd ? 0d : curve.CutRadius;
            point.ReversedRadius = atEnd ? 0d : curve.ReversedRadius;
            point.Group = curve.Group;
            point.Orientation = 0d;
            point.Depth = 0d;
            point.Compensation = curve.Compensation;
            point.Process = curve.Process;

            // The normal is cloned because Reverse and TransformBy change the vector itself, and
            // plane.Normal is read again for the angle measurement.
            ValvoNia.Cad.Geometry.Geometry3D.Vector3D normal = (ValvoNia.Cad.Geometry.Geometry3D.Vector3D)plane.Normal.Clone();
            if (leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom)
            {
                normal.Reverse();
            }

            ValvoNia.Cad.Geometry.Geometry3D.Vector3D tangent = null;
            // For arcs the tangent is taken at parameter 0 or 1 to match the chosen end; a segment
            // has one direction along its whole length.
            if (curve.BaseRadius > 0d)
            {
                tangent = atEnd ? ((ValvoNia.Cad.Geometry.Geometry3D.Arc3D)curve3D).TangentAt(1d) : ((ValvoNia.Cad.Geometry.Geometry3D.Arc3D)curve3D).TangentAt(0d);
            }
            else
            {
                tangent = ((ValvoNia.Cad.Geometry.Geometry3D.Segment3D)curve3D).Direction;
            }

            ValvoNia.Cad.Geometry.Geometry3D.Vector3D direction = (ValvoNia.Cad.Geometry.Geometry3D.Vector3D)normal.Clone();
            if (leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom || leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferTop)
            {
                // The tilt sign follows compensation and is flipped again for bottom chamfers,
                // e.g. ChamferBottom with Right compensation and a 30° angle gives -1 * -1 * 30 =
                // +30°.
                int sign = curve.Compensation == ValvoNia.Cad.Cam3D.PartLeadcutCompensationType.Left ? 1 : -1;
                ValvoNia.Cad.Geometry.Geometry3D.Rotation3D rotation = null;
                switch (leadcutType)
                {
                    case ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferTop:
                        rotation = new ValvoNia.Cad.Geometry.Geometry3D.Rotation3D(tangent, ValvoNia.Cad.Geometry.Utility.DegreesToRadians(sign * (atEnd ? curve.EndAngle : curve.StartAngle)));
                        break;
                    case ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom:
                        rotation = new ValvoNia.Cad.Geometry.Geometry3D.Rotation3D(tangent, ValvoNia.Cad.Geometry.Utility.DegreesToRadians(sign * -1 * (atEnd ? curve.EndAngle : curve.StartAngle)));
                        break;
                }

                if (rotation != null)
                {
                    direction.TransformBy(rotation.Matrix);
                }
            }

            // For non-chamfer types the direction is the unreversed plane normal.
            point.Direction = direction;
            if (leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom || leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferTop)
            {
                double angleZ = 0d;
                double depth = 0d;
                double heel = 0d;
                // The X angle is measured around the plane normal from the X axis, to the reversed
                // direction for top chamfers and to the direction itself for bottom ones.
                double angleX = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(ValvoNia.Cad.Geometry.Geometry3D.Vector3D.SignedAngleBetween(ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisX, -1d * direction, plane.Normal));
                if (leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom)
                {
                    angleX = ValvoNia.Cad.Geometry.Utility.RadiansToDegrees(ValvoNia.Cad.Geometry.Geometry3D.Vector3D.SignedAngleBetween(ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisX, direction, plane.Normal));
                }

                // On web planes the angle snaps to the nearest quarter turn with a 0.01° margin,
                // e.g. 60 becomes 90, -100 becomes -90, 150 becomes 180 and 45.005 becomes 0.
                if (curve.Plane == ValvoNia.Cad.Cam3D.PartPlane.FrontWeb || curve.Plane == ValvoNia.Cad.Cam3D.PartPlane.BackWeb)
                {
                    if (System.Math.Abs(angleX) < 45.01)
                    {
                        angleX = 0d;
                    }
                    else if (angleX >= 45.01 && angleX < 135.01)
                    {
                        angleX = 90d;
                    }
                    else if (angleX <= -45.01 && angleX > -135.01)
                    {
                        angleX = -90d;
                    }
                    else
                    {
                        angleX = 180d;
                    }
                }
                else if (System.Math.Abs(angleX) < 90.01)
                {
                    angleX = 0d;
                }
                else
                {
                    angleX = 180d;
                }

                // AngleZ keeps the raw chamfer angle without the compensation sign used for the
                // rotation.
                angleZ = atEnd ? curve.EndAngle : curve.StartAngle;
                if (leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom)
                {
                    // Only bottom chamfers carry a depth; top chamfers keep 0.
                    depth = atEnd ? curve.EndDepth : curve.StartDepth;
                }

                if (leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferTop || leadcutType == ValvoNia.Cad.Cam3D.PartLeadcutType.ChamferBottom)
                {
                    heel = atEnd ? curve.EndHeel : curve.StartHeel;
                }

                point.AngleX = angleX;
                point.AngleZ = angleZ;
                point.Depth = depth;
                point.Heel = heel;
            }

            // All outputs are rounded last, points and the direction with a 0.01 step and the
            // scalars to two decimals, so the direction is rounded only after the angles were
            // measured from it.
            point.Location.Round(0.01, false);
            point.CutLocation.Round(0.01, false);
            point.ReversedLocation.Round(0.01, false);
            point.Radius = System.Math.Round(point.Radius, 2);
            point.CutRadius = System.Math.Round(point.CutRadius, 2);
            point.ReversedRadius = System.Math.Round(point.ReversedRadius, 2);
            point.Direction.Round(0.01, false);
            point.AngleX = System.Math.Round(point.AngleX, 2);
            point.AngleZ = System.Math.Round(point.AngleZ, 2);
            point.Depth = System.Math.Round(point.Depth, 2);
            point.Heel = System.Math.Round(point.Heel, 2);
            return point;
        }

        return null;
    }

    /// <summary>
    /// Returns true only when the lead-cut's path is left with no curves; trimming that leaves
    /// curves behind still returns false, and any trimming changes the lead-cut's path directly.
    /// </summary>
    private bool TrimOverlappingSegments(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ValvoNia.Cad.Cam3D.Toolings.PartLeadcut>> leadcutGroups, ValvoNia.Cad.Cam3D.Toolings.PartLeadcut leadcut, int groupKey, int leadcutIndex)
    {
        if (leadcut == null || !(leadcut.Path?.Curves?.Count > 0))
        {
            return false;
        }

        // With no groups there is nothing to compare against, so the lead-cut is left
        // unchanged.
        if (leadcutGroups == null || leadcutGroups.Count == 0)
        {
            return false;
        }

        // The kerf plus 0.0001 sets how far apart points may be and still count as touching or
        // lying on a segment.
        double tolerance = kerf + 0.0001;
        foreach (int key in leadcutGroups.Keys)
        {
            System.Collections.Generic.List<ValvoNia.Cad.Cam3D.Toolings.PartLeadcut> group = leadcutGroups[key];
            if (group == null || group.Count <= 0)
            {
                continue;
            }

            for (int index = group.Count - 1; index >= 0; index--)
            {
                ValvoNia.Cad.Cam3D.Toolings.PartLeadcut other = group[index];
                if (!(other.Path?.Curves?.Count > 0))
                {
                    continue;
                }

                // The lead-cut itself is found by its group key and index and skipped, as are
                // lead-cuts on other planes.
                if ((index == leadcutIndex && key == groupKey) || other.Plane != leadcut.Plane)
                {
                    continue;
                }

                // Only straight segments on both sides take part; arcs and other curve types are
                // never trimmed or used for trimming.
                for (int otherIndex = 0; otherIndex < other.Path?.Curves?.Count; otherIndex++)
                {
                    ValvoNia.Cad.Geometry.Geometry3D.Segment3D otherSegment = other.Path.Curves[otherIndex] as ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
                    if (otherSegment == null)
                    {
                        continue;
                    }

                    // The path is walked backwards so RemoveAt does not shift curves not yet
                    // visited; after the last curve is removed the next one visited is the new
                    // last, so a covered tail is removed one segment after another.
                    for (int curveIndex = leadcut.Path.Curves.Count - 1; curveIndex >= 0; curveIndex--)
                    {
                        ValvoNia.Cad.Geometry.Geometry3D.Segment3D segment = leadcut.Path.Curves[curveIndex] as ValvoNia.Cad.Geometry.Geometry3D.Segment3D;
                        if (segment == null)
                        {
                            continue;
                        }

                        // Only segments that run parallel within 0.001 and have both endpoints
                        // within tolerance of the other segment go on to the overlap cases.
                        if (!ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AreColinear(otherSegment.Direction, segment.Direction, 0.001)
                            || !(segment.P0.DistanceTo(otherSegment) <= tolerance && segment.P1.DistanceTo(otherSegment) <= tolerance))
                        {
                            continue;
                        }

                        if (segment.P0.IsOn(otherSegment, tolerance) && segment.P1.IsOn(otherSegment, tolerance))
                        {
                            // A fully covered segment is removed only when it is the first or last
                            // curve; covered segments inside the path are kept.
                            if (curveIndex != 0 && curveIndex != leadcut.Path.Curves.Count - 1)
                            {
                                continue;
                            }

                            leadcut.Path.Curves.RemoveAt(curveIndex);
                            // Once removal empties the path there is nothing left to trim, so the
                            // method reports true at once.
                            if (leadcut.Path.Curves.Count != 0)
                            {
                                continue;
                            }

                            return true;
                        }

                        // When the other segment lies wholly inside this one, the segment is left
                        // whole rather than split.
                        if (otherSegment.P0.IsOn(segment, tolerance) && otherSegment.P1.IsOn(segment, tolerance))
                        {
                            continue;
                        }

                        // The four checks from here skip segments that only share one endpoint and
                        // otherwise run away from each other, so touching ends are not trimmed.
                        if (segment.P0.Equals(otherSegment.P0, tolerance) && !segment.P1.IsOn(otherSegment, tolerance) && !otherSegment.P1.IsOn(segment, tolerance))
                        {
                            continue;
                        }

                        if (segment.P1.Equals(otherSegment.P1, tolerance) && !segment.P0.IsOn(otherSegment, tolerance) && !otherSegment.P0.IsOn(segment, tolerance))
                        {
                            continue;
                        }

                        if (segment.P0.Equals(otherSegment.P1, tolerance) && !segment.P1.IsOn(otherSegment, tolerance) && !otherSegment.P0.IsOn(segment, tolerance))
                        {
                            continue;
                        }

                        if (segment.P1.Equals(otherSegment.P0, tolerance) && !segment.P0.IsOn(otherSegment, tolerance) && !otherSegment.P1.IsOn(segment, tolerance))
                        {
                            continue;
                        }

                        // Partial overlap at P0: the start is moved to the other's endpoint that
                        // lies inside, e.g. segment (0,0)-(10,0) against (-5,0)-(4,0) becomes
                        // (4,0)-(10,0).
                        if (segment.P0.IsOn(otherSegment, tolerance))
                        {
                            if (otherSegment.P0.IsOn(segment, tolerance))
                            {
                                leadcut.Path.Curves[curveIndex] = new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(otherSegment.P0, segment.P1);
                            }
                            else if (otherSegment.P1.IsOn(segment, tolerance))
                            {
                                leadcut.Path.Curves[curveIndex] = new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(otherSegment.P1, segment.P1);
                            }
                        }
                        else if (segment.P1.IsOn(otherSegment, tolerance))
                        {
                            if (otherSegment.P0.IsOn(segment, tolerance))
                            {
                                leadcut.Path.Curves[curveIndex] = new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(otherSegment.P0, segment.P0);
                            }
                            else if (otherSegment.P1.IsOn(segment, tolerance))
                            {
                                leadcut.Path.Curves[curveIndex] = new ValvoNia.Cad.Geometry.Geometry3D.Segment3D(otherSegment.P1, segment.P0);
                            }
                        }
                    }
                }
            }
        }

        // Reached whenever the path keeps at least one curve, whether or not any segment was
        // trimmed.
        return false;
    }
}
