/*
 * Models a straight line through two endpoints held by Segment3D, with parallel and coincidence
 * tests, projection into a sketch plane and an intersection solver. Intersection needs both lines
 * to be planar and sorts out coincident and parallel pairs first. Otherwise the relation of the
 * two carrier planes picks the strategy: it either solves a two-unknown system by hand or
 * delegates to TryCrossing. The cached LineEquation is separate state that only UpdateEquation or
 * the setter refresh.
 */
using System;
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry2D;
using System.Xml.Serialization;
using Line2D = ValvoNia.Cad.Geometry.Geometry2D.Line2D;
namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable, XmlRoot("Line3D")]
    public class Line3D : Segment3D, ICloneable
    {
        /// <summary>
        /// No constructor and not Clone compute this; it stays unset until UpdateEquation or the
        /// setter assigns it.
        /// </summary>
        private LineEquation equation;

        [XmlElement("Equation", Order = 0)]
        public LineEquation Equation
        {
            get
            {
                return equation;
            }
            set
            {
                equation = value;
            }
        }

        [XmlIgnore]
        public override CurveType CurveType
        {
            get
            {
                return CurveType.Line;
            }
        }
        public Line3D() : base()
        {
            this.p0 = new Point3D();
            this.p1 = new Point3D();
        }

        public Line3D(int x1, int y1, int z1, int x2, int y2, int z2) : this()
        {
            this.p0 = new Point3D(x1, y1, z1);
            this.p1 = new Point3D(x2, y2, z2);
        }

        public Line3D(double x1, double y1, double z1, double x2, double y2, double z2) : this()
        {
            this.p0 = new Point3D(x1, y1, z1);
            this.p1 = new Point3D(x2, y2, z2);
        }

        public Line3D(Point3D start, Point3D end) : this()
        {
            this.p0 = start;
            this.p1 = end;
        }

        public Line3D(Segment3D segment) : this()
        {
            this.p0 = segment.StartPoint;
            this.p1 = segment.EndPoint;
        }

        public override object Clone()
        {
            // The endpoints are cloned so that copy and original can be edited apart; ObjectData
            // is assigned only when present, and Equation is not carried over.
            Line3D l = new Line3D()
            {
                P1 = (Point3D)p1.Clone(),
                P0 = (Point3D)p0.Clone()
            };
            if (!(this.ObjectData == null))
            {
                l.ObjectData = this.ObjectData;
            }

            return l;
        }

        public bool IsOnLine(Point3D p)
        {
            return false;
        }

        public bool AreCoincident(Line3D line)
        {
            if (AreParallel(line))
            {
                Vector3D direction = Direction;
                // Both offsets run from the other line's endpoints to this start point; if both
                // lie along this direction, the other line sits on this line's carrier, e.g.
                // direction (1,0,0), P0 (0,0,0), other endpoints (5,0,0) and (9,0,0).
                Vector3D v = new Vector3D(p0 - line.P0);
                Vector3D v2 = new Vector3D(p0 - line.P1);
                if (
                    Vector3D.AreColinear(direction, v, 0.001) &&
                    Vector3D.AreColinear(direction, v2, 0.001)
                )
                    return true;
            }

            return false;
        }
        public bool AreParallel(Line3D line)
        {
            Vector3D direction1 = this.Direction;
            Vector3D direction2 = line.Direction;
            if (Vector3D.AreColinear(direction1, direction2, 0.001))
                return true;
            return false;
        }

        public void UpdateEquation()
        {
            // Builds the equation from the current endpoints, so it must be called again after
            // either endpoint changes.
            this.equation = new LineEquation(this.p0, this.p1);
        }

        public Line2D GetLine2D()
        {
            return GetLine2D(PlanarSurface.XY);
        }

        public Line2D GetLine2D(PlanarSurface sketchPlane)
        {
            // Maps global coordinates into the sketch plane's local frame, so the 2D result is
            // measured along that plane's axes.
            Transformation3D transformation = sketchPlane.CS.FromGlobalToLocal();

            // TransformBy runs on clones so the line's own endpoints keep their global
            // coordinates.
            Point3D ps = (Point3D)p0.Clone();
            ps.TransformBy(transformation.Matrix);

            Point3D pe = (Point3D)p1.Clone();
            pe.TransformBy(transformation.Matrix);

            return new Line2D(ps.ToPoint2D(), pe.ToPoint2D());
        }

        public static LineIntersectionType Intersection(Line3D l1, Line3D l2, out Point3D p)
        {
            // p gets a fresh point first so every early return meets the out rule.
            p = new Point3D();
            PlanarSurface plane1 = null;
            PlanarSurface plane2 = null;

            // Both lines must report a plane through IsPlanar, or control falls to the final
            // Disjoint; the planes feed the plane-intersection step.
            if (l1.IsPlanar(out plane1) && l2.IsPlanar(out plane2))
            {
                // Coincidence is tested before parallelism because coincident lines are also
                // parallel and would otherwise come back as Parallel.
                if (l1.AreCoincident(l2))
                {
                    return LineIntersectionType.Coincide;
                }
                else if (l1.AreParallel(l2))
                {
                    return LineIntersectionType.Parallel;
                }
                else
                {
                    // temp the same as Planar
                    Line3D surfaceIntersectionLine;
                    // The two carrier planes decide the case: a shared plane or a shared line of
                    // planes is needed to solve for a point.
                    PlaneIntersectionType t = PlanarSurface.Intersection(plane1, plane2, out surfaceIntersectionLine);

                    switch (t)
                    {
                        case PlaneIntersectionType.Coincide:
                            // Lines in one plane that are neither coincident nor parallel must
                            // cross, so the general solver supplies the point.
                            TryCrossing(l1, l2, out p);
                            return LineIntersectionType.UniquePoint;
                        case PlaneIntersectionType.Disjoint:
                            return LineIntersectionType.Disjoint;
                        case PlaneIntersectionType.UniqueLine:
                            double x1 = 0, y1 = 0, z1 = 0,
                                   x2 = 0, y2 = 0, z2 = 0,
                                   v1 = 0, w1 = 0, u1 = 0,
                                   v2 = 0, w2 = 0, u2 = 0;
                            double t1 = 0, t2 = 0;
                            try
                            {
                                x1 = l1.StartPoint.X;
                                y1 = l1.StartPoint.Y;
                                z1 = l1.StartPoint.Z;
                                x2 = l2.StartPoint.X;
                                y2 = l2.StartPoint.Y;
                                z2 = l2.StartPoint.Z;
                                u1 = l1.Direction.X;
                                v1 = l1.Direction.Y;
                                w1 = l1.Direction.Z;
                                u2 = l2.Direction.X;
                                v2 = l2.Direction.Y;
                                w2 = l2.Direction.Z;

                                // These combinations of nonzero X and Y direction parts are
                                // solved in general form.
                                if ((System.Math.Abs(u1) > 0.0001 && System.Math.Abs(v1) > 0.0001 && System.Math.Abs(u2) > 0.0001 && System.Math.Abs(v2) > 0.0001) ||
                                    (System.Math.Abs(u1) < 0.0001 && System.Math.Abs(v1) > 0.0001 && System.Math.Abs(u2) > 0.0001 && System.Math.Abs(v2) > 0.0001) ||
                                    (System.Math.Abs(u1) > 0.0001 && System.Math.Abs(v1) < 0.0001 && System.Math.Abs(u2) > 0.0001 && System.Math.Abs(v2) > 0.0001) ||
                                    (System.Math.Abs(u1) > 0.0001 && System.Math.Abs(v1) > 0.0001 && System.Math.Abs(u2) < 0.0001 && System.Math.Abs(v2) > 0.0001) ||
                                    (System.Math.Abs(u1) > 0.0001 && System.Math.Abs(v1) > 0.0001 && System.Math.Abs(u2) > 0.0001 && System.Math.Abs(v2) < 0.0001) ||
                                    (System.Math.Abs(u1) < 0.0001 && System.Math.Abs(v1) < 0.0001 && System.Math.Abs(u2) > 0.0001 && System.Math.Abs(v2) > 0.0001) ||
                                    (System.Math.Abs(u1) > 0.0001 && System.Math.Abs(v1) > 0.0001 && System.Math.Abs(u2) < 0.0001 && System.Math.Abs(v2) < 0.0001) ||
                                    (System.Math.Abs(u1) < 0.0001 && System.Math.Abs(v1) > 0.0001 && System.Math.Abs(u2) < 0.0001 && System.Math.Abs(v2) > 0.0001))
                                    return TryCrossing(l1, l2, out p) ? LineIntersectionType.UniquePoint : LineIntersectionType.Disjoint;

                                // Neither line has a Y part, so each stays in its own y = const
                                // plane and they meet only if y1 equals y2 within 0.0001. t1 and
                                // t2 then come from x1 + u1·t1 = x2 + u2·t2 and z1 + w1·t1 = z2 +
                                // w2·t2. Example: starts (0,0,0) and (2,0,0) with directions
                                // (1,0,1) and (-1,0,1) give t1 = (-1/2)·(0 - 2) = 1 and t2 = -1 +
                                // 2 = 1, both reaching (1,0,1).
                                if (System.Math.Abs(u1) > 0.0001 && System.Math.Abs(v1) < 0.0001 && System.Math.Abs(u2) > 0.0001 && System.Math.Abs(v2) < 0.0001)
                                {
                                    if (System.Math.Abs(y1 - y2) > 0.0001)
                                        return LineIntersectionType.Disjoint;
                                    if (System.Math.Abs(w1) > 0.0001 && System.Math.Abs(w2) > 0.0001)
                                    {
                                        // Both Z parts nonzero: t2 is eliminated; the denominator
                                        // u1·w2 - u2·w1 is zero only for parallel directions.
                                        t1 = (u2 * w2 / (u1 * w2 - u2 * w1)) * ((z1 - z2) / w2 - (x1 - x2) / u2);
                                        t2 = (u1 / u2) * t1 + (x1 - x2) / u2;
                                    }
                                    else if (System.Math.Abs(w1) < 0.0001 && System.Math.Abs(w2) > 0.0001)
                                    {
                                        t2 = (z1 - z2) / w2;
                                        t1 = (u2 / u1) * t2 + (x2 - x1) / u1;
                                    }
                                    else if (System.Math.Abs(w1) > 0.0001 && System.Math.Abs(w2) < 0.0001)
                                    {
                                        t1 = (z2 - z1) / w1;
                                        t2 = (u1 / u2) * t1 + (x1 - x2) / u2;
                                    }
                                    else
                                        return LineIntersectionType.Coincide;
                                }
                                else if (System.Math.Abs(u1) > 0.0001 || System.Math.Abs(v1) > 0.0001)
                                    return TryCrossing(l1, l2, out p) ? LineIntersectionType.UniquePoint : LineIntersectionType.Disjoint;
                                else if (System.Math.Abs(u2) > 0.0001)
                                {
                                    if (System.Math.Abs(y1 - y2) > 0.0001)
                                        return LineIntersectionType.Disjoint;
                                    t2 = (x1 - x2) / u2;
                                    t1 = (w2 / w1) * t2 + (z2 - z1) / w1;
                                }
                                else if (System.Math.Abs(v2) > 0.0001)
                                    return TryCrossing(l1, l2, out p) ? LineIntersectionType.UniquePoint : LineIntersectionType.Disjoint;
                                else
                                {
                                    // Both lines run along Z only, and such lines meet only if
                                    // their X and Y agree within 0.0001.
                                    if (System.Math.Abs(x1 - x2) > 0.0001 || System.Math.Abs(y1 - y2) > 0.0001)
                                        return LineIntersectionType.Disjoint;
                                    return LineIntersectionType.Coincide;
                                }
                            }
                            catch
                            {
                                // Any exception while reading endpoints or directions is reported
                                // as Disjoint instead of propagating.
                                return LineIntersectionType.Disjoint;
                            }
                            p.X = x1 + u1 * t1;
                            p.Y = y1 + v1 * t1;
                            p.Z = z1 + w1 * t1;
                            return LineIntersectionType.UniquePoint;

                        default:
                            return LineIntersectionType.Disjoint;
                    }
                }
            }

            return LineIntersectionType.Disjoint;
        }

        /// <summary>
        /// Solves P1 + t1·D1 = P2 + t2·D2 on the two coordinates with the largest determinant and
        /// checks the third within 0.0001. p is the crossing point when true.
        /// </summary>
        private static bool TryCrossing(Line3D l1, Line3D l2, out Point3D p)
        {
            p = new Point3D();
            Point3D s1 = l1.StartPoint, s2 = l2.StartPoint;
            Vector3D d1 = l1.Direction, d2 = l2.Direction;
            // Per-axis arrays let the loop index X, Y and Z; o is the offset between the starts,
            // so the system reads a1·t1 - a2·t2 = o.
            double[] a1 = { d1.X, d1.Y, d1.Z };
            double[] a2 = { d2.X, d2.Y, d2.Z };
            double[] o = { s2.X - s1.X, s2.Y - s1.Y, s2.Z - s1.Z };
            double best = 0;
            int bi = 0, bj = 1, bk = 2;
            // Each k is the axis left out, and the minor of the other two equations is compared;
            // keeping the largest magnitude makes the division by best as well conditioned as
            // possible. Example: d1 = (1,0,0) and d2 = (0,1,0) give 0 for k = 0 and 1 but -1 for k
            // = 2, so X and Y are solved and Z is checked.
            for (int k = 0; k < 3; k++)
            {
                int i = (k + 1) % 3, j = (k + 2) % 3;
                double det = a2[i] * a1[j] - a1[i] * a2[j];
                if (System.Math.Abs(det) > System.Math.Abs(best)) { best = det; bi = i; bj = j; bk = k; }
            }
            // All three minors vanish only for parallel or zero directions, which leave no unique
            // solution.
            if (best == 0)
                return false;
            // Cramer's rule on the chosen pair; continuing the example with s1 = (0,0,0) and s2 =
            // (2,-3,0): t1 = (0·-3 - 1·2)/-1 = 2 and t2 = (1·-3 - 0·2)/-1 = 3, and both lines
            // reach (2,0,0).
            double t1 = (a2[bi] * o[bj] - a2[bj] * o[bi]) / best;
            double t2 = (a1[bi] * o[bj] - a1[bj] * o[bi]) / best;
            // The dropped axis must agree too, or the lines are skew and do not meet.
            if (System.Math.Abs(a1[bk] * t1 - a2[bk] * t2 - o[bk]) > 0.0001)
                return false;
            p.X = s1.X + a1[0] * t1;
            p.Y = s1.Y + a1[1] * t1;
            p.Z = s1.Z + a1[2] * t1;
            return true;
        }
    }
}
