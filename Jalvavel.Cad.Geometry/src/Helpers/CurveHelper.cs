/*
 * Geometric queries for line, segment and circle pairs, the winding direction of a trimmed curve,
 * and the building of a triangle path. Every intersection method checks both inputs with IsValid
 * and throws InvalidCurveException on failure. It clears its out points before any return and
 * answers with an enum that says how the shapes meet. The segment query reuses the line query on
 * the basis lines and then tests the segment extents. The circle queries move the geometry into
 * the circle plane's local coordinates, solve there in X and Y with Z = 0, and map the found
 * points back with the reversed transformation.
 */
using Jalvavel.Cad.Geometry.Analytics;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Jalvavel.Cad.Geometry.Helpers
{
    /// <summary>
    /// Stateless helpers. No fields are shared between calls, so each method depends only on its
    /// arguments. Note that the default tolerance written as 10e-7 equals 1e-6.
    /// </summary>
    public static class CurveHelper
    {
        /// <summary>
        /// Doğru-Doğru Kesişim İşlemi.
        /// Eğer doğrular aynı düzlemde ve paralel ise kesmiyordur.
        /// Ya da eğer doğrular aynı doğru üzerinde ise, eleman sayısı sonsuza gitmektedir.
        /// </summary>
        /// <param name="l1">Birinci Doğru Nesnesi.</param>
        /// <param name="l2">İkinci Doğru Nesnesi.</param>
        /// <param name="p">Kesim Noktası Nesnesi.</param>
        /// <param name="precision">Hassasiyet Değeri.</param>
        /// <returns>Doğruların Kesim Türü.</returns>
        /// <exception cref="InvalidCurveException">Çizgi nesnesi geçerli değilse fırlatılır.</exception>
        public static LineIntersectionType Intersection(Line l1, Line l2, out Point3D? p, double precision = 10e-7)
        {
            #region KONTROL

            if (!l1.IsValid)
            {
                throw new InvalidCurveException(nameof(l1));
            }

            if (!l2.IsValid)
            {
                throw new InvalidCurveException(nameof(l2));
            }

            // The out parameter must be assigned before any return, so it starts as null and is
            // only set when a unique point is found.
            Point3D? intPoint = null;
            p = intPoint;

            // Lines that the Equals overload considers equal within precision are reported as
            // Coincide before any direction arithmetic is done.
            if (l1.Equals(l2, precision))
            {
                //Çizgiler aynı.
                return LineIntersectionType.Coincide;
            }

            #endregion KONTROL

            Vector3D v11 = l1.Direction;
            Vector3D v2 = l2.Direction;

            // Colinear directions mean the lines are parallel or identical. The vector between the
            // two base points then decides which: it lies along the direction only when both lines
            // share the same support.
            if (Vector3D.AreColinear(v11, v2, precision))
            {
                //Çizgiler paralel.
                Vector3D v12 = new Vector3D(l1.Point, l2.Point);

                if (Vector3D.AreColinear(v12, v11, precision))
                {
                    //Çizgiler aynı doğru üzerinde.
                    return LineIntersectionType.Coincide;
                }
                else
                {
                    //Çizgiler paralel ama çakışmıyor.
                    return LineIntersectionType.Parallel;
                }
            }

            Point3D p3 = l2.Point;
            Point3D p2 = l1.Point;

            // The rest computes the closest points of two non-parallel lines in 3D. mu1 and mu2
            // are the parameters along v11 and v2 that minimise the distance between the lines.
            Vector3D vec = new Vector3D(l2.Point, l1.Point);
            double d11_d11 = Vector3D.Dot(v11, v11);
            double d11_d2 = Vector3D.Dot(v11, v2);
            double d2_d2 = Vector3D.Dot(v2, v2);
            double d11_vec = Vector3D.Dot(v11, vec);
            double d2_vec = Vector3D.Dot(v2, vec);
            // denom is |v11|²·|v2|² − (v11·v2)², which is zero exactly for parallel directions.
            // Because it scales with the fourth power of the direction lengths, the tolerance test
            // below depends on how long the direction vectors are.
            double denom = d11_d11 * d2_d2 - d11_d2 * d11_d2;

            // A second guard against nearly parallel directions that passed the colinearity test,
            // so the divisions below never use a near-zero denominator.
            if (System.Math.Abs(denom) < precision)
            {
                return LineIntersectionType.Parallel;
            }

            // Example: l1 through the origin along X, l2 through (1,−1,0) along Y. The dot
            // products give denom = 1, mu1 = 1 and mu2 = 1, so pa = (1,0,0) and pb =
            // (1,−1,0)+(0,1,0) = (1,0,0), a unique point.
            double mu1 = (d11_d2 * d2_vec - d2_d2 * d11_vec) / denom;
            double mu2 = (d11_d11 * d2_vec - d11_d2 * d11_vec) / denom;
            Point3D pa = p2 + v11 * mu1;
            Point3D pb = p3 + v2 * mu2;

            // pa and pb are the nearest points on each line. Only when they meet within precision
            // do the lines actually cross; otherwise they are skew.
            if (pa.Equals(pb, precision))
            {
                p = pa;
                return LineIntersectionType.UniquePoint;
            }

            // Skew lines in 3D: they are not parallel but never touch, and p stays null.
            return LineIntersectionType.Disjoint;
        }

        /// <summary>
        /// Segment intersection. Endpoint matches are resolved first, then the infinite basis lines
        /// are intersected, and a unique point is kept only if it lies within both segments.
        /// </summary>
        public static SegmentIntersectionType Intersection(Segment s1, Segment s2, out Point3D? p, double precision = 10E-7)
        {
            #region KONTROL

            if (!s1.IsValid)
            {
                throw new InvalidCurveException(nameof(s1));
            }

            if (!s2.IsValid)
            {
                throw new InvalidCurveException(nameof(s2));
            }

            Point3D? intPoint = null;
            p = intPoint;

            // Same endpoints in either order means the same segment, so the result is Coincide
            // regardless of direction.
            if ((s1.StartPoint.Equals(s2.StartPoint, precision) &&
                s1.EndPoint.Equals(s2.EndPoint, precision)) ||
                (s1.StartPoint.Equals(s2.EndPoint, precision) &&
                s1.EndPoint.Equals(s2.StartPoint, precision)))
            {
                return SegmentIntersectionType.Coincide;
            }

            // A shared endpoint returns UniquePoint immediately, before the basis lines are
            // compared. Two collinear segments meeting end to end therefore get UniquePoint, not
            // Coincide. The point is a clone, so the caller cannot alter the segment through it.
            if (s1.StartPoint.Equals(s2.StartPoint, precision))
            {
                p = (Point3D)s1.StartPoint.Clone();
                return SegmentIntersectionType.UniquePoint;
            }
            if (s1.EndPoint.Equals(s2.EndPoint, precision))
            {
                p = (Point3D)s1.EndPoint.Clone();
                return SegmentIntersectionType.UniquePoint;
            }
            if (s1.StartPoint.Equals(s2.EndPoint, precision))
            {
                p = (Point3D)s1.StartPoint.Clone();
                return SegmentIntersectionType.UniquePoint;
            }
            if (s1.EndPoint.Equals(s2.StartPoint, precision))
            {
                p = (Point3D)s1.EndPoint.Clone();
                return SegmentIntersectionType.UniquePoint;
            }

            #endregion KONTROL

            // The line query assigns p directly. Its Parallel and Coincide results pass through
            // the switch unchanged, with no check of whether the segment extents overlap.
            LineIntersectionType result = Intersection(s1.BasisCurve, s2.BasisCurve, out p, precision);
            if (result == LineIntersectionType.UniquePoint && p != null)
            {
                Vector3D v1;
                Vector3D v2;

                v1 = new Vector3D(s1.StartPoint, p);
                v2 = new Vector3D(s1.EndPoint, p);

                // A point on the segment's line lies between its ends only when neither endpoint
                // is farther from it than the segment length. Example: for a segment from (0,0,0)
                // to (2,0,0) and p = (3,0,0), the distance from the start is 3 > 2, so the result
                // is Disjoint.
                if (v1.Length > s1.Length || v2.Length > s1.Length)
                {
                    p = null;
                    return SegmentIntersectionType.Disjoint;
                }

                v1 = new Vector3D(s2.StartPoint, p);
                v2 = new Vector3D(s2.EndPoint, p);

                if (v1.Length > s2.Length || v2.Length > s2.Length)
                {
                    p = null;
                    return SegmentIntersectionType.Disjoint;
                }
            }

            // Maps each line result to the segment result with the same name. The default branch
            // only matters if the line enum gains other values.
            switch (result)
            {
                case LineIntersectionType.Disjoint:
                    return SegmentIntersectionType.Disjoint;

                case LineIntersectionType.Parallel:
                    return SegmentIntersectionType.Parallel;

                case LineIntersectionType.Coincide:
                    return SegmentIntersectionType.Coincide;

                case LineIntersectionType.UniquePoint:
                    return SegmentIntersectionType.UniquePoint;

                default:
                    return SegmentIntersectionType.Disjoint;
            }
        }

        /// <summary>
        /// Circle–circle intersection. It distinguishes different planes, concentric circles,
        /// external tangency, circles too far apart, and otherwise solves the radical line against
        /// a circle equation in the plane's local XY coordinates.
        /// </summary>
        public static CircleIntersectionType Intersection(Circle c1, Circle c2, out Point3D? p1, out Point3D? p2, double precision = 10E-7)
        {
            #region KONTROL

            if (!c1.IsValid)
            {
                throw new InvalidCurveException(nameof(c1));
            }

            if (!c2.IsValid)
            {
                throw new InvalidCurveException(nameof(c2));
            }

            p1 = null;
            p2 = null;

            #endregion KONTROL

            // Both circles must lie in coincident planes. Otherwise no planar intersection is
            // attempted and NotOnSamePlane is returned.
            if (SurfaceHelper.AreCoincident(c1.Plane, c2.Plane, precision))
            {
                // The branches below divide by differences of centre coordinates, so this case
                // needs distinct centres. Equal centres go to the equality test at the end.
                if (c1.Center != c2.Center)
                {
                    // EĞER DAİRELER DIŞTAN TEĞET ÇEMBERLER İSE
                    if (System.Math.Abs(c1.Center.DistanceTo(c2.Center) - (c1.Radius + c2.Radius)) < precision)
                    {
                        // External tangency: the touching point lies on the centre line at
                        // distance c1.Radius from c1's centre. Example: centres (0,0,0) and
                        // (5,0,0) with radii 2 and 3 give the point (2,0,0).
                        Vector3D v0 = new Vector3D(c1.Center, c2.Center);
                        v0.Normalize();
                        p1 = c1.Center + v0 * c1.Radius;
                        return CircleIntersectionType.UniquePoint;
                    }
                    else if (c1.Center.DistanceTo(c2.Center) - (c1.Radius + c2.Radius) > precision)
                    {
                        //Birbirinden uzak
                        return CircleIntersectionType.Disjoint;
                    }
                    else
                    {
                        // cs3 maps the circle plane onto the global XY plane and is applied to
                        // the centres. Points are built with Z = 0 and taken back with the
                        // reversed copy t3.
                        Transformation cs3 = c1.Plane.CS.FromGlobalToLocal();
                        // t3 is the inverse mapping. Cloning first keeps cs3 intact for
                        // transforming c2's centre after c1's.
                        Transformation t3 = (Transformation)cs3.Clone();
                        t3.Reverse();

                        Point3D c1Center = (Point3D)c1.Center.Clone();
                        c1Center.TransformBy(cs3);
                        Point3D c2Center = (Point3D)c2.Center.Clone();
                        c2Center.TransformBy(cs3);

                        double x_ = 0;
                        double a_ = 0;
                        double b_ = 0;
                        double c_ = 0;
                        double delta = 0;
                        double y1_ = 0;
                        double x1_, x2_, y2_;
                        double x3_;
                        double y_ = 0;

                        //EĞER DAİRELER YATAY DOĞRU ÜZERİNDE ise
                        if (System.Math.Abs(c1Center.Y - c2Center.Y) < precision)
                        {
                            // Centres at the same local Y: the radical line is vertical at x =
                            // x3_. Substituting it into circle c2 gives a quadratic in y with a =
                            // 1 and b = −2·c2Y.
                            x3_ = (System.Math.Pow(c2.Radius, 2) - System.Math.Pow(c1.Radius, 2) - System.Math.Pow(c2Center.X, 2) + System.Math.Pow(c1Center.X, 2)) / (2 * (c1Center.X - c2Center.X));
                            a_ = 1;
                            b_ = -2 * c2Center.Y;
                            c_ = System.Math.Pow(c2Center.X, 2) + System.Math.Pow(x3_, 2) - 2 * c2Center.X * x3_ + System.Math.Pow(c2Center.Y, 2) - System.Math.Pow(c2.Radius, 2);
                            // Sqrt of a negative discriminant is NaN. NaN fails both delta > 0 and
                            // delta == 0, so such cases fall to Disjoint.
                            delta = System.Math.Sqrt(System.Math.Pow(b_, 2) - 4 * a_ * c_);

                            // Example: c1 at (0,0) with r = 5 and c2 at (8,0) with r = 5 give x3_
                            // = −64/−16 = 4 and c_ = 64+16−64−25 = −9. Then delta = 6, so y = ±3
                            // and the points are (4,−3) and (4,3).
                            if (delta > 0)
                            {
                                y1_ = (-b_ - delta) / (2 * a_);
                                y2_ = (-b_ + delta) / (2 * a_);
                                p1 = new Point3D(x3_, y1_, 0);
                                p2 = new Point3D(x3_, y2_, 0);
                                p1.TransformBy(t3);
                                p2.TransformBy(t3);

                                return CircleIntersectionType.TwoPoints;
                            }
                            else if (delta == 0)
                            {
                                // Only an exactly zero discriminant gives a single point here.
                                // Near-tangent circles produce two almost equal points through the
                                // branch above.
                                y_ = -b_ / (2 * a_);
                                p1 = new Point3D(x3_, y_, 0);
                                p1.TransformBy(t3);
                                return CircleIntersectionType.UniquePoint;
                            }
                            else
                            {
                                return CircleIntersectionType.Disjoint;
                            }
                        }

                        // General case. The radical line is y = x_ − k·x with k = (c1X − c2X)/(c1Y
                        // − c2Y), and x_ is its intercept, rounded to 8 decimals. The division is
                        // defined because the horizontal case has already returned.
                        x_ = System.Math.Round((System.Math.Pow(c2.Radius, 2) - System.Math.Pow(c1.Radius, 2) - System.Math.Pow(c2Center.X, 2) + System.Math.Pow(c1Center.X, 2) - System.Math.Pow(c2Center.Y, 2) + System.Math.Pow(c1Center.Y, 2)) / (2 * (c1Center.Y - c2Center.Y)), 8);
                        // Substituting y = x_ − k·x into circle c1 gives a·x² + b·x + c = 0, with
                        // a = k² + 1 and b and c built from c1's centre and radius.
                        a_ = System.Math.Pow((c1Center.X - c2Center.X) / (c1Center.Y - c2Center.Y), 2) + 1;
                        b_ = 2 * c1Center.Y * ((c1Center.X - c2Center.X) / (c1Center.Y - c2Center.Y)) - 2 * x_ * ((c1Center.X - c2Center.X) / (c1Center.Y - c2Center.Y)) - 2 * c1Center.X;
                        c_ = System.Math.Pow(c1Center.X, 2) + System.Math.Pow(c1Center.Y, 2) + System.Math.Pow(x_, 2) - System.Math.Pow(c1.Radius, 2) - 2 * c1Center.Y * x_;
                        // As in the horizontal case, a negative discriminant turns into NaN and
                        // ends in Disjoint.
                        delta = System.Math.Sqrt(System.Math.Pow(b_, 2) - 4 * a_ * c_);

                        // Each root x is mapped back through the radical line to get its y. Both
                        // points are built with Z = 0 and returned to global coordinates with t3.
                        if (delta > 0)
                        {
                            x1_ = (-b_ - delta) / (2 * a_);
                            x2_ = (-b_ + delta) / (2 * a_);
                            p1 = new Point3D(x1_, x_ - (x1_ * ((c1Center.X - c2Center.X) / (c1Center.Y - c2Center.Y))), 0);
                            p2 = new Point3D(x2_, x_ - (x2_ * ((c1Center.X - c2Center.X) / (c1Center.Y - c2Center.Y))), 0);
                            p1.TransformBy(t3);
                            p2.TransformBy(t3);
                            return CircleIntersectionType.TwoPoints;
                        }
                        else if (delta == 0)
                        {
                            // The tangent root −b/(2a) is used only when the discriminant is
                            // exactly zero.
                            x3_ = -b_ / (2 * a_);
                            p1 = new Point3D(x3_, x_ - (x3_ * ((c1Center.X - c2Center.X) / (c1Center.Y - c2Center.Y))), 0);
                            p1.TransformBy(t3);
                            return CircleIntersectionType.UniquePoint;
                        }
                        else
                        {
                            return CircleIntersectionType.Disjoint;
                        }
                    }
                }
                else
                {
                    // Equal centres: identical circles are reported as Equals. Concentric circles
                    // with different radii never meet.
                    if (c1 == c2)
                    {
                        return CircleIntersectionType.Equals;
                    }
                    else
                    {
                        return CircleIntersectionType.Disjoint;
                    }
                }
            }
            else return CircleIntersectionType.NotOnSamePlane;
        }

        /// <summary>
        /// Circle–line intersection in the circle's plane. Lines parallel to the local X or Y axis
        /// are solved directly; any other line is written as y = m·x + q and substituted into the
        /// circle equation.
        /// </summary>
        public static CircleLineIntersectionType Intersection(Circle c, Line l, out Point3D? p1, out Point3D? p2, double precision = 10E-7)
        {
            #region KONTROL

            if (!c.IsValid)
            {
                throw new InvalidCurveException(nameof(c));
            }

            if (!l.IsValid)
            {
                throw new InvalidCurveException(nameof(l));
            }

            p1 = null;
            p2 = null;

            #endregion KONTROL

            // A line outside the circle's plane skips all branches and ends in NotOnSamePlane,
            // even when it pierces the plane on the circle.
            if (l.IsInPlane(c.Plane))
            {
                Transformation cs3 = c.Plane.CS.FromGlobalToLocal();
                Transformation t3 = (Transformation)cs3.Clone();
                t3.Reverse();
                Point3D cCenter = (Point3D)c.Center.Clone();
                cCenter.TransformBy(cs3);

                // The clone keeps the caller's line untouched while it is moved into the plane's
                // local coordinates together with the centre.
                Line tempLine = (Line)l.Clone();
                tempLine.TransformBy(cs3);

                // A local horizontal line has a constant y, so the crossings are at x = centreX ±
                // sqrt(r² − (y − centreY)²).
                if (Vector3D.AreColinear(tempLine.Direction, Vector3D.AxisX))
                {
                    // The strict inequalities keep the square root argument positive. Example:
                    // centre (0,0), r = 5 and line y = 3 give x = ±sqrt(25 − 9) = ±4, so the
                    // points are (4,3) and (−4,3).
                    if (tempLine.Point.Y < cCenter.Y + c.Radius && tempLine.Point.Y > cCenter.Y - c.Radius)
                    {
                        double y2_ = tempLine.Point.Y.Round(precision);
                        double x1_ = cCenter.X.Round(precision) + System.Math.Sqrt(System.Math.Pow(c.Radius.Round(precision), 2) - System.Math.Pow(y2_ - cCenter.Y.Round(precision), 2));
                        double x2_ = cCenter.X.Round(precision) - System.Math.Sqrt(System.Math.Pow(c.Radius.Round(precision), 2) - System.Math.Pow(y2_ - cCenter.Y.Round(precision), 2));

                        p1 = new Point3D(x1_, y2_, 0);
                        p2 = new Point3D(x2_, y2_, 0);
                        p1.TransformBy(t3);
                        p2.TransformBy(t3);
                        return CircleLineIntersectionType.TwoPoints;
                    }
                    else
                    {
                        // Tangency test: |y − centreY + r| < precision means y ≈ centreY − r, and
                        // the other term means y ≈ centreY + r. The touching point then sits
                        // straight above or below the centre.
                        if (System.Math.Abs(tempLine.Point.Y - cCenter.Y + c.Radius) < precision || System.Math.Abs(tempLine.Point.Y - cCenter.Y - c.Radius) < precision)
                        {
                            double y1_ = tempLine.Point.Y.Round(precision);
                            double x1_ = cCenter.X.Round(precision);
                            p1 = new Point3D(x1_, y1_, 0);
                            p1.TransformBy(t3);
                            return CircleLineIntersectionType.UniquePoint;
                        }
                        else
                            return CircleLineIntersectionType.Disjoint;
                    }
                }
                else if (Vector3D.AreColinear(tempLine.Direction, Vector3D.AxisY))
                {
                    // The vertical-line case mirrors the horizontal one with X and Y swapped. Its
                    // crossings are at y = centreY ± sqrt(r² − (x − centreX)²).
                    if (tempLine.Point.X < cCenter.X + c.Radius && tempLine.Point.X > cCenter.X - c.Radius)
                    {
                        double x1_ = tempLine.Point.X.Round(precision);
                        double y1_ = cCenter.Y.Round(precision) + System.Math.Sqrt(System.Math.Pow(c.Radius.Round(precision), 2) - System.Math.Pow(x1_ - cCenter.X.Round(precision), 2));
                        double y2_ = cCenter.Y.Round(precision) - System.Math.Sqrt(System.Math.Pow(c.Radius.Round(precision), 2) - System.Math.Pow(x1_ - cCenter.X.Round(precision), 2));

                        p1 = new Point3D(x1_, y1_, 0);
                        p2 = new Point3D(x1_, y2_, 0);
                        p1.TransformBy(t3);
                        p2.TransformBy(t3);
                        return CircleLineIntersectionType.TwoPoints;
                    }
                    else
                    {
                        // Tangency of a vertical line: x lies within precision of centreX − r or
                        // centreX + r, so the touching point is level with the centre.
                        if (System.Math.Abs(tempLine.Point.X - cCenter.X + c.Radius) < precision || System.Math.Abs(tempLine.Point.X - cCenter.X - c.Radius) < precision)
                        {
                            double x1_ = tempLine.Point.X.Round(precision);
                            double y1_ = cCenter.Y.Round(precision);
                            p1 = new Point3D(x1_, y1_, 0);
                            p1.TransformBy(t3);
                            return CircleLineIntersectionType.UniquePoint;
                        }
                        else
                            return CircleLineIntersectionType.Disjoint;
                    }
                }
                else
                {
                    // A second point ten direction lengths along the line defines the equation.
                    // The code treats it as A·x + B·y + C = 0 and later solves y = −(A/B)·x − C/B.
                    // Vertical lines were handled above, so this branch does not rely on a
                    // vertical line form.
                    LineEquation lineEquation = new LineEquation(tempLine.Point, tempLine.Point + tempLine.Direction * 10);

                    // These coefficients come from substituting y = −(A/B)·x − C/B into (x − cx)²
                    // + (y − cy)² = r² and collecting the terms in x.
                    double _a = 1 + (System.Math.Pow(lineEquation.A, 2) / System.Math.Pow(lineEquation.B, 2));
                    double _b = 2 * ((cCenter.Y * lineEquation.A / lineEquation.B) - cCenter.X + lineEquation.A * lineEquation.C / System.Math.Pow(lineEquation.B, 2));
                    double _c = System.Math.Pow(cCenter.X, 2) + System.Math.Pow(cCenter.Y, 2) - System.Math.Pow(c.Radius, 2) + (System.Math.Pow(lineEquation.C, 2) / System.Math.Pow(lineEquation.B, 2)) + 2 * cCenter.Y * (lineEquation.C / lineEquation.B);

                    // Unlike the circle–circle code, delta is kept unrooted here. A negative value
                    // fails both tests below and returns Disjoint.
                    double delta = System.Math.Pow(_b, 2) - 4 * _a * _c;

                    // Each root x is turned into y through the same line equation. The points are
                    // built with Z = 0 and returned to global coordinates with t3.
                    if (delta > 0)
                    {
                        double x1_ = (-_b - System.Math.Sqrt(delta)) / (2 * _a);
                        double x2_ = (-_b + System.Math.Sqrt(delta)) / (2 * _a);
                        double y1_ = (-lineEquation.A / lineEquation.B) * x1_ + -lineEquation.C / lineEquation.B;
                        double y2_ = (-lineEquation.A / lineEquation.B) * x2_ + -lineEquation.C / lineEquation.B;
                        p1 = new Point3D(x1_, y1_, 0);
                        p2 = new Point3D(x2_, y2_, 0);
                        p1.TransformBy(t3);
                        p2.TransformBy(t3);
                        return CircleLineIntersectionType.TwoPoints;
                    }
                    else if (delta == 0)
                    {
                        double x1_ = -_b / (2 * _a);
                        double y1_ = (-lineEquation.A / lineEquation.B) * x1_ + -lineEquation.C / lineEquation.B;
                        p1 = new Point3D(x1_, y1_, 0);
                        p1.TransformBy(t3);
                        return CircleLineIntersectionType.UniquePoint;
                    }
                    else
                    {
                        return CircleLineIntersectionType.Disjoint;
                    }
                }
            }
            return CircleLineIntersectionType.NotOnSamePlane;
        }

        /// <summary>
        /// Çizginin verilen düzlemdeki yönünü belirler.
        /// </summary>
        /// <param name="curve">Hesaplanacak olan eğrisel nesne.</param>
        /// <param name="plane">Hedef düzlem nesnesi.</param>
        /// <param name="precision">Hassasiyet değeri.</param>
        /// <returns>Eğrisel nesnenin yönü.</returns>
        /// <exception cref="ArgumentNullException">Eğrisel nesnesi null ise fırlatılır.</exception>
        /// <exception cref="ArgumentNullException">Düzlem nesnesi null ise fırlatılır.</exception>
        /// <exception cref="InvalidCurveException">Eğrisel nesnesi geçerli değilse fırlatılır.</exception>
        /// <exception cref="InvalidSurfaceException">Düzlem nesnesi geçerli değilse fırlatılır.</exception>
        public static CurveOrientationType GetOrientation(ITrimmedCurve curve, PlanarSurface plane, double precision = 10E-7)
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            if (!curve.IsValid)
            {
                throw new InvalidCurveException(nameof(curve));
            }

            if (!plane.IsValid)
            {
                throw new InvalidSurfaceException(nameof(plane));
            }

            // The caller's curve is never transformed; all work happens on a clone or on a new
            // segment path.
            ITrimmedCurve temp = (ITrimmedCurve)curve.Clone();

            // Curved pieces are replaced by straight segments from AsSegments, so that only start
            // and end points are needed below.
            if (curve.IsCurved == true)
            {
                temp = new Path(curve.AsSegments(0.1, precision));
            }

            // The area sum reads only X and Y, so the curve must be placed so that the plane's XY
            // axes carry its shape.
            temp.TransformBy(plane.CS.FromLocalToGlobal());

            double total = 0.0;

            // Null and invalid pieces are skipped and add nothing to the area sum.
            foreach (ITrimmedCurve trimmedCurve in temp.CurveList)
            {
                if (trimmedCurve != null)
                {
                    if (!trimmedCurve.IsValid)
                        continue;

                    Point3D startPoint = trimmedCurve.StartPoint;
                    Point3D endPoint = trimmedCurve.EndPoint;

                    // Trapezoid form of the signed area. Example: the square
                    // (0,0)→(1,0)→(1,1)→(0,1)→(0,0) gives 0 + 0 + 1 + 0 = 1, which is positive, so
                    // a counter-clockwise loop yields Trigonometric.
                    total += 0.5 * ((startPoint.Y + endPoint.Y) * (startPoint.X - endPoint.X));
                }
            }

            // A total within precision of zero, such as a degenerate loop, is also reported as
            // Trigonometric.
            if (total >= precision)
            {
                return CurveOrientationType.Trigonometric;
            }
            else if (total < -precision)
            {
                return CurveOrientationType.Clockwise;
            }
            else if (System.Math.Abs(total) < precision)
            {
                return CurveOrientationType.Trigonometric;
            }
            else
            {
                // Only a NaN total fails all three comparisons and reaches this throw.
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Builds a triangle with its base along the plane's local X axis and its apex centred
        /// above the base. The triangle is turned by the rotation part of the plane's
        /// transformation and then moved to location.
        /// </summary>
        public static Path DrawTriangle(PlanarSurface plane, Point3D location, double width, double height)
        {
            #region Kontrol

            if (plane == null)
            {
                throw new ArgumentNullException(nameof(plane));
            }

            if (location == null)
            {
                throw new ArgumentNullException(nameof(location));
            }

            if (!plane.IsValid)
            {
                throw new InvalidSurfaceException(nameof(plane));
            }

            // Zero or negative sizes would give a degenerate or flipped triangle, so both sizes
            // must be strictly positive.
            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(width), Res.UNVALID_VALUE);
            }

            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height), Res.UNVALID_VALUE);
            }

            #endregion Kontrol

            // Example: width 4 and height 3 give the corners (0,0,0), (4,0,0) and (2,3,0) before
            // orientation.
            Point3D p = new Point3D(0, 0, 0);
            Point3D p1 = new Point3D(width, 0, 0);
            Point3D p2 = new Point3D(width / 2, height, 0);

            Path path = new Path(new List<Point3D> { p, p1, p2 }, true, 10E-7);

            Transformation trans = plane.CS.FromGlobalToLocal();

            // Rotating before translating turns the triangle about its own base corner at the
            // origin. In the opposite order, the rotation would also swing location around the
            // global origin.
            path.TransformBy(trans.Rotation);
            path.Translate(location.AsVector);

            return path;
        }
    }
}
