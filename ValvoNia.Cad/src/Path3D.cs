/*
 * Replaces a 3D path's curves with a polygonal approximation, in place. Segments are kept as they
 * are, and arcs and circles become chains of chords whose sagitta stays within the chordal error.
 * Each chain is emitted in the direction that continues from the last point written (pLast). It is
 * reversed if it fails to meet the next curve, and a path that forms a full circle is reoriented
 * at the end.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad
{
    namespace Geometry.Geometry3D
    {


        /// <summary>
        /// Class that models a 3D Path.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Each internal curve defines how it's connected with the following one by its direcion, thus allowing closed paths to have different directions.<br />
        /// The start point of a curve has to coincide with the end point of the previous curve, and the end point has to coincide with the start point of the following one that in case is the first.<br />
        /// But when the curves's connections are near a tollerance value can be used to connect, in this case the toll must be setted for all the item.
        /// </para>
        /// <note type="tip">
        /// You can check if the Path is closed setting a default tollerance of 1e-6
        /// </note>
        /// </remarks>
        public partial class Path3D : Path<ICurve3D>, ICurve3D, ICloneable
        {
            #region ICurve Members

            /// <summary>
            /// Gets the polygonized version of the path.
            /// Supported entities: segments and arcs.
            /// </summary>
            /// <param name="chordalError">Approximation error.</param>
            public override void Polygonize(double chordalError)
            {
                // An empty path is left unchanged. So is one whose Length exceeds 1e12, which also
                // keeps the angle-halving loops below bounded.
                if (curves == null || curves.Count == 0 || this.Length > 1000000000000)
                    return;

                // The chords are built in a separate path and only swapped into curves at the very
                // end, so curves can still be read by index while the loop runs.
                Path3D newPath = new Path3D();
                Point3D pLast = null;
                // Any curve that is not a segment, arc or circle with positive radius hits a
                // continue before being added. It is therefore absent from the resulting path.
                for (int curveCount = 0; curveCount < curves.Count; curveCount++)
                {

                    var curve = curves[curveCount];
                    if (curveCount == 0)
                        pLast = curve.EndPoint;

                    if (curve is Segment3D)
                    {
                        // The segment instance itself is shared with the new path, not cloned.
                        newPath.Curves.Add(curve);
                        pLast = curve.EndPoint;
                        continue;
                    }

                    if (!(curve is Arc3D || curve is Circle3D))
                        continue;

                    if (((Circle3D)curve).Radius <= 0)
                        continue;

                    var p0 = curve.StartPoint;
                    Point3D p1 = curve.EndPoint;

                    Circle3D circle;
                    double circleAngle;
                    double start_ang;
                    double end_ang;
                    double ang;
                    double factor;

                    // A full circle sweeps 0 to 360 degrees. An arc takes its sweep and bounds
                    // from its parameter domain, converted to degrees.
                    if (!(curve is Arc3D))
                    {
                        circle = (Circle3D)curve;
                        circleAngle = 360;
                        ang = 360;
                        factor = circle.Radius;
                        start_ang = 0;
                        end_ang = 360;
                    }
                    else
                    {
                        circle = (Circle3D)curve;
                        Arc3D arc1 = (Arc3D)curve;
                        circleAngle = Utility.RadiansToDegrees(arc1.Domain.Length);
                        ang = Utility.RadiansToDegrees(arc1.Domain.Length);
                        factor = arc1.Radius;
                        start_ang = Utility.RadiansToDegrees(arc1.Domain.T0);
                        end_ang = Utility.RadiansToDegrees(arc1.Domain.T1);
                    }

                    var workingError = chordalError;
                    var initialAng = ang;
                    bool err = false;
                    // This finds the angular step ang. The inner loop halves ang until the sagitta
                    // radius*(1-cos(ang/2)) is within workingError. While the resulting step still
                    // covers half the sweep or more, the error is cut by a third and the search
                    // restarts. For example, a 20 degree arc of radius 10 with error 0.1 settles
                    // at 10 degrees (sag 0.038). It then tightens the error to 0.067, 0.044 and
                    // 0.030, and ends at 5 degrees, giving four chords. The loop also ends once
                    // workingError falls to 1e-4.
                    while (!err && workingError > 1e-4)
                    {
                        while (factor * (1 - System.Math.Cos(Utility.DegreesToRadians(ang / 2f))) > workingError)
                            ang /= 2f;


                        if (circleAngle / 2 <= ang + 1e-4)
                        {
                            workingError -= workingError / 3f;
                            ang = initialAng;
                        }
                        else
                            err = true;

                    }

                    if (!(curve is Circle3D))
                    {
                        // If the arc's start point is nearer to pLast, it is walked forward from
                        // T0 to T1, with end_ang lifted by 360 so that it exceeds start_ang.
                        // Otherwise the bounds are swapped and the step is negated so the walk
                        // runs backward. end_ang is lowered by 360 so that it lies below
                        // start_ang.
                        if (Point3D.Distance(p0, pLast, 8) < Point3D.Distance(p1, pLast, 8))
                        {
                            start_ang = start_ang % 360f;
                            end_ang = end_ang % 360f;
                            if (end_ang < start_ang)
                                end_ang += 360;
                        }
                        else
                        {
                            ang *= -1f;

                            double reversedEnd = start_ang % 360f;
                            start_ang = end_ang % 360f;
                            end_ang = reversedEnd;
                            if (end_ang > start_ang)
                                end_ang -= 360;
                        }
                    }
                    else
                    {
                        // The bounds are normalized into a range where the sign of ang matches the
                        // direction from start_ang to end_ang. For a sweep of 180 degrees or less
                        // that runs downward, the step is made negative.
                        if (start_ang == 360 && end_ang > 0)
                            start_ang -= 360;

                        if (start_ang < 0 || end_ang < 0)
                        {
                            start_ang += 360;
                            end_ang += 360;

                            if (start_ang > end_ang)
                                start_ang -= 360;
                        }

                        if (end_ang < start_ang && circleAngle >= 179.99999999)
                            end_ang += 360;

                        if (end_ang < start_ang && start_ang > 0 && end_ang > 0)
                            end_ang += 360;

                        if (end_ang < start_ang && ang > 0 && circleAngle < 180)
                            ang *= -1;
                    }

                    var newSubPath = new Path3D();

                    // Each pass emits one chord and advances start_ang by ang. The loop stops when
                    // the bound is reached, or when the remaining span is within 1e-4 degrees.
                    while (start_ang < end_ang && ang > 0 || (end_ang < start_ang && ang < 0 && circleAngle <= 180))
                    {
                        if (System.Math.Abs(start_ang - end_ang) <= 1e-4)
                            break;

                        Segment3D s = new Segment3D();
                        s.P0 = pLast;
                        Arc3D arc = null;
                        // When the next step would overshoot end_ang, or land within 1e-4 of it,
                        // the sub-arc is clamped to end_ang. This makes the last chord end exactly
                        // on the arc's end.
                        if ((start_ang + ang > end_ang && ang > 0) || (start_ang + ang < end_ang && ang < 0) || (System.Math.Abs((start_ang + ang) - end_ang) < 1e-4))
                            arc = new Arc3D((PlanarSurface)circle.Plane.Clone(), (Point3D)circle.Center.Clone(), factor,
                                                                                Utility.DegreesToRadians(start_ang),
                                                                                Utility.DegreesToRadians(end_ang));
                        else
                            arc = new Arc3D((PlanarSurface)circle.Plane.Clone(), (Point3D)circle.Center.Clone(), factor,
                                                                                Utility.DegreesToRadians(start_ang),
                                                                                Utility.DegreesToRadians(start_ang + ang));

                        // The chord spans the sub-arc's end points, so its vertices lie on the
                        // original arc.
                        s.P0 = arc.StartPoint;
                        s.P1 = arc.EndPoint;
                        s.ObjectData = curve.ObjectData;

                        // The source curve's ObjectData text, if any, is extended with the strings
                        // from jm.fwd(5764) and jm.fwd(5763), which tags every chord from the same
                        // arc identically.
                        if (s.ObjectData != null)
                            s.ObjectData = s.ObjectData.ToString() + jm.fwd(5764) + jm.fwd(5763);
                        else
                            s.ObjectData = jm.fwd(5764) + jm.fwd(5763);

                        // pLast follows the last chord so the next curve can choose its walking
                        // direction from it.
                        start_ang += ang;
                        newSubPath.Curves.Add(s);
                        pLast = s.EndPoint;
                    }

                    if (newSubPath.Curves.Count > 0)
                    {
                        //arco con estremi fuori dal segmento successivo allora inverti
                        if (curveCount < curves.Count && curves[(curveCount + 1) % curves.Count] != null)
                        {
                            // For every curve but the last one of an open path, the chain must end
                            // within 0.001 of the next curve's start, otherwise it is reversed. On
                            // the last curve of an open path, the chain is instead compared with
                            // the previous curve's end.
                            if (curves.Count > 1 && (curveCount < curves.Count - 1 || (curveCount == curves.Count - 1 && !IsOpened)))
                            {
                                if (Point3D.Distance(curves[(curveCount + 1) % curves.Count].StartPoint, pLast, 8) > 0.001)
                                {
                                    newSubPath.SwitchOrientation();
                                }
                            }
                            else
                            if (curves.Count > 1 && curveCount == curves.Count - 1 && IsOpened && Point3D.Distance(curves[(curveCount - 1) % curves.Count].EndPoint, newSubPath.Curves[0].StartPoint, 8) > 0.001)
                                newSubPath.SwitchOrientation();
                        }


                        // The chords are appended after any reversal, so the new path keeps the
                        // chosen order.
                        foreach (ICurve3D cu in newSubPath.Curves)
                            newPath.Curves.Add(cu);
                    }
                }

                //tipico caso di cerchio/arco completo
                if (IsCircle(1e-6))
                    newPath.Orient(true);


                // From here on the path holds only the segments and chords built above.
                curves = newPath.Curves;

                return;
            }



            #endregion
        }
    }
}
