/*
 * Replaces each curve of the path with straight pieces. Segments are copied as they are, while
 * circles and arcs are split into chords whose distance from the curve stays within the given
 * chordal error. The result then replaces the curve list. A running point, next, carries the end
 * of the last emitted piece from one curve to the next. It picks the direction an arc is walked
 * and decides whether the generated chords must be reversed to join the neighbouring curve.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// Rappresenta un percorso su un piano con possibilità di avere archi
    /// </summary>
    public partial class Path2D : Path<ICurve2D>, ICurve2D
    {

        #region Public Methods Declaration


        /// <summary>
        /// Esegue la poligonizzazione del Path2D
        /// </summary>
        /// <param name="chordalError"></param>
        public override void Polygonize(double chordalError)
        {
            // Collects the output; the original list stays in place until the end, so the
            // neighbour lookups below still see the original curves.
            Path2D polyPath = new Path2D();


            Point2D next = null;
            for (int i = 0; i < curves.Count; i++)
            {
                ICurve2D curve = curves[i];
                if (i == 0)
                {
                    // Seeds next with the first curve's end so that the first arc has a reference
                    // point for choosing its direction.
                    next = curve.EndPoint;
                }
                if (curve is Segment2D)
                {
                    polyPath.Curves.Add(curve);
                    next = curve.EndPoint;
                }
                else
                {
                    // Despite its name, this holds the curve's start point; it is compared with
                    // next below to choose the walking direction.
                    Point2D endPoint = curve.StartPoint;

                    double totalAngle;
                    double angle;
                    double chord;
                    double start;
                    double end;




                    Circle2D curveCircle;
                    // A curve that is not an Arc2D is walked as a full circle, from 0 to 360
                    // degrees.
                    if (!(curve is Arc2D))
                    {
                        curveCircle = (Circle2D)curve;
                        totalAngle = 360;
                        angle = 360;
                        chord = curveCircle.Radius;
                        start = 0;
                        end = 360;
                    }
                    else
                    {
                        curveCircle = (Circle2D)curve;
                        Arc2D arc = (Arc2D)curve;

                        // Domain is in radians, while all the stepping below works in degrees.
                        totalAngle = Utility.RadiansToDegrees(arc.Domain.Length);
                        angle = Utility.RadiansToDegrees(arc.Domain.Length);
                        chord = arc.Radius;

                        start = Utility.RadiansToDegrees(arc.Domain.T0);
                        end = Utility.RadiansToDegrees(arc.Domain.T1);

                    }

                    // An arc with radius above 1E+12 is practically straight, so it becomes one
                    // segment between its endpoints, tagged AutoFix in ObjectData, and no chords
                    // are generated for it.
                    if (curve is Arc2D && curve as Circle2D != null && ((Arc2D)curve).Radius > 1E+12)
                    {
                        var newSegment = new Segment2D
                        {
                            P0 = ((Arc2D)curve).StartPoint,
                            P1 = ((Arc2D)curve).EndPoint,
                            ObjectData = curve.ObjectData,
                        };

                        if (newSegment.ObjectData != null)
                            newSegment.ObjectData = newSegment.ObjectData.ToString() + "|Extra Data:AutoFix";
                        else
                            newSegment.ObjectData = "Extra Data:AutoFix";


                        polyPath.Curves.Add(newSegment);
                        continue;
                    }



                    double currentLength = chordalError;

                    // Halves the step until the sagitta, radius*(1-cos(step/2)), fits the chordal
                    // error. Example: radius 10 and error 0.1 give 20, 10, 2.93, 0.76 and 0.19,
                    // then 0.048 at a step of 11.25 degrees.
                    while (angle > 0.000001 && chord * (1 - Math.Cos(Utility.DegreesToRadians(angle / 2))) > currentLength)
                    {
                        angle /= 2;
                    }

                    // Caps the step at half the sweep, so even a shallow arc yields at least two
                    // chords.
                    angle = Math.Min(angle, totalAngle / 2);



                    if (!(curve is Circle2D))
                    {
                        // The walk goes forward when the curve's start point is nearer to next
                        // than its end point; otherwise the step is negated and the walk runs from
                        // end back to start.
                        if (Point2D.Distance(endPoint, next, 8) < Point2D.Distance(curve.EndPoint, next, 8))
                        {
                            start %= 360;
                            end %= 360;
                            if (end < start)
                                end += 360;
                        }
                        else
                        {
                            angle *= -1;
                            double originalStart = start;
                            start = end % 360;
                            end = originalStart % 360;
                            if (end > start)
                                end -= 360;
                        }
                    }
                    else
                    {
                        // Brings negative angles into the positive range; if that leaves start
                        // beyond end, start moves back one turn.
                        if (start < 0 || end < 0)
                        {
                            start += 360;
                            end += 360;
                            if (start > end)
                                start -= 360;
                        }

                        // A sweep of at least 180 degrees whose end lies below start is walked
                        // forward past 360.
                        if (end < start && totalAngle >= 180)
                            end += 360;

                        // A sweep of at most 180 degrees whose end lies below start is walked
                        // backwards by negating the step.
                        if (end < start && angle > 0 && totalAngle <= 180)
                            angle *= -1;



                    }




                    Path2D curvePoly = new Path2D();


                    // Steps until start reaches end in the step's direction, within 0.0001
                    // degrees; backward walks run only when the sweep is at most 180 degrees.
                    while (((start < end && angle > 0) || (end < start && angle < 0 && totalAngle <= 180)) && Math.Abs(start - end) > 0.0001)
                    {
                        Segment2D arcLine = new Segment2D();
                        arcLine.P0 = next;

                        Arc2D arc = null;

                        // Clips the last step to end when a full step would overshoot or land
                        // within tolerance. Example: start 0, end 30 and step 11.25 give chords
                        // ending at 11.25, 22.5 and 30.
                        if ((start + angle > end && angle > 0) || (start + angle < end && angle < 0) || Math.Abs((start + angle) - end) < 0.0001)
                        {
                            arc = new Arc2D(curveCircle.Center, chord, Utility.DegreesToRadians(start), Utility.DegreesToRadians(end));
                        }
                        else
                        {
                            arc = new Arc2D(curveCircle.Center, chord, Utility.DegreesToRadians(start), Utility.DegreesToRadians(start + angle));

                        }
                        // The chord takes the sub-arc's endpoints, so each vertex lies on the
                        // circle.
                        arcLine.P0 = arc.StartPoint;
                        arcLine.P1 = arc.EndPoint;

                        arcLine.ObjectData = curve.ObjectData;
                        if (arcLine.ObjectData != null)
                            arcLine.ObjectData = arcLine.ObjectData.ToString() + "|Extra Data:AutoFix";
                        else
                            arcLine.ObjectData = "Extra Data:AutoFix";

                        start += angle;


                        curvePoly.Curves.Add(arcLine);

                        next = arcLine.EndPoint;
                    }


                    if (curvePoly.Curves.Count > 0)
                    {
                        if (i < curves.Count)
                        {
                            if (curves[(i + 1) % curves.Count] != null)
                            {
                                // When another curve follows, or the path is closed and wraps to
                                // its first curve, the chain is reversed if its last point does
                                // not match that curve's start.
                                if (curves.Count > 1 && ((i < curves.Count - 1) || (i == curves.Count - 1 && !IsOpened)))
                                {
                                    if (curves[(i + 1) % curves.Count].StartPoint != next)
                                        curvePoly.SwitchOrientation();
                                }
                                else if (curves.Count > 1 && i == curves.Count - 1)
                                {
                                    // For the last curve of an open path, the chain's first point
                                    // is checked against the previous curve's end instead.
                                    if (IsOpened)
                                    {
                                        if (curves[(i - 1) % curves.Count].EndPoint != curvePoly.Curves[0].StartPoint)
                                            curvePoly.SwitchOrientation();
                                    }
                                }

                            }
                        }


                        foreach (var item in curvePoly.Curves)
                        {
                            polyPath.Curves.Add(item);
                        }
                    }
                }

            }

            // The polygonized list replaces the original curves.
            curves = polyPath.Curves;
        }
        #endregion


    }
}
