/*
 * Models an infinite plane in 3D as a point and a normal, keeps a plane equation derived from
 * them, and builds a local coordinate system only when it is first needed. Constructors accept a
 * point and normal, a point and two axes, three points, or the four equation coefficients; the
 * coefficient form finds its own point by intersecting with the plane returned by XY. The static
 * Intersection overloads build on one another: plane–plane uses calcDirectionPoint to find the
 * common line, the segment overload reuses the line overload, and the arc overload reuses
 * plane–plane. UpdateCS uses the plane–plane intersection with ZX to choose an in-plane X axis.
 * Equality compares the stored point and normal, not the geometric plane.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    [XmlRoot(nameof(PlanarSurface))]
    public class PlanarSurface : ICloneable, ISurface3D
    {
        /// <summary>
        /// Built on demand by the CS getter, UpdateCS or FlipNormal, and set to null by the Normal
        /// setter so that the next read rebuilds it from the new normal.
        /// </summary>
        private CoordinateSystem3D cs;
        /// <summary>
        /// Rebuilt from point and normal by UpdateEquation; after the coefficient constructor it
        /// holds the caller's a, b, c, d unscaled until UpdateEquation next runs.
        /// </summary>
        private PlaneEquation equation;
        /// <summary>
        /// The point-normal, three-point and coefficient constructors normalize the normal; the
        /// Normal setter and the two-axis constructor store it as given.
        /// </summary>
        private Point3D point;
        private Vector3D normal;

        [XmlElement(nameof(Point), Order = 0)]
        public Point3D Point
        {
            get 
            { 
                return this.point; 
            }
            set 
            { 
                // Rebuilding the equation keeps Equation consistent with the new point; the cached
                // cs is left in place.
                this.point = value; 
                this.UpdateEquation();
            }
        }

        [XmlElement(nameof(Normal), Order = 1)]
        public Vector3D Normal
        {
            get 
            { 
                return this.normal; 
            }
            set 
            { 
                // Stored without normalizing, then the equation is rebuilt and cs is cleared so
                // that CS derives fresh axes from this normal.
                this.normal = value; 
                this.UpdateEquation();
                this.cs = null;
            }
        }

        [XmlElement(nameof(PlanarSurface.CS), Order = 2)]
        public CoordinateSystem3D CS
        {
            get
            {
                // Lazy build: UpdateCS is a no-op when cs is already set, so only the first read
                // after construction or a normal change pays for the intersection it runs.
                if (this.cs == null)
                {
                    this.UpdateCS();
                }
                return this.cs;
            }
            set
            {
                // Assigned as given; the normal and equation are not changed to match the new
                // axes.
                this.cs = value;
            }
        }

        [XmlIgnore]
        public PlaneEquation Equation
        {
            get { return this.equation; }
        }

        [XmlIgnore]
        public SurfaceType SurfaceType
        {
            get
            {
                return SurfaceType.Planar;
            }
        }

        [XmlIgnore]
        public static PlanarSurface XY
        {
            // Every access returns a new instance, so callers may mutate the result without
            // affecting other callers. This one uses the default constructor, which does not call
            // UpdateEquation, so its Equation is whatever PlaneEquation() holds.
            get
            {
                return new PlanarSurface();
            }
        }

        [XmlIgnore]
        public static PlanarSurface YX
        {
            get
            {
                // The remaining presets follow one pattern: the axis letters name the in-plane
                // axes, and the normal is their cross product, e.g. Y × X = −Z here, Z × X = +Y
                // for ZX.
                return new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisZ);
            }
        }

        [XmlIgnore]
        public static PlanarSurface YZ
        {
            get
            {
                return new PlanarSurface(Point3D.Origin, Vector3D.AxisX);
            }
        }

        [XmlIgnore]
        public static PlanarSurface ZY
        {
            get
            {
                return new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisX);
            }
        }

        [XmlIgnore]
        public static PlanarSurface ZX
        {
            get
            {
                return new PlanarSurface(Point3D.Origin, Vector3D.AxisY);
            }
        }

        [XmlIgnore]
        public static PlanarSurface XZ
        {
            get
            {
                return new PlanarSurface(Point3D.Origin, Vector3D.NegativeAxisY);
            }
        }

        public PlanarSurface()
        {
            // The plane starts at the origin with a +Z normal; cs stays null and the equation
            // comes from PlaneEquation() rather than from point and normal.
            this.point = Point3D.Origin;
            this.equation = new PlaneEquation();
            this.normal = Vector3D.AxisZ;   
        }

        public PlanarSurface(Point3D point, Vector3D normal) : this()
        {
            this.point = point;
            // The caller's vector is cloned before Normalize, so the argument is not rescaled.
            this.normal = (Vector3D)normal.Clone();
            this.normal.Normalize();
            this.UpdateEquation();
        }

        public PlanarSurface(Point3D point, Vector3D axisX, Vector3D axisY) : this()
        {
            this.point = point;
            // The normal is the cross product of the two axes and is not normalized here, while cs
            // keeps the caller's axes exactly.
            this.normal = Vector3D.Cross(axisX, axisY);
            this.cs = new CoordinateSystem3D(this.point, axisX, axisY);
            this.UpdateEquation();
        }

        public PlanarSurface(Point3D p, Point3D q, Point3D r) : this()
        {
            this.point = p;
            Vector3D v1 = new Vector3D(q - p);
            Vector3D v2 = new Vector3D(r - p);
            // (q − p) × (r − p) points by the right-hand rule for the order p, q, r, so swapping q
            // and r flips the normal.
            this.normal = Vector3D.Cross(v1, v2);
            this.normal.Normalize();
            this.UpdateEquation();
        }

        /// <summary>
        /// Keeps the given coefficients as the equation and looks for a point on the plane. With
        /// parallel normals the plane is z = −d/c, e.g. c = 2, d = −6 gives the point (0, 0, 3).
        /// When the line case yields no line, or the result is unexpected, the point stays at the
        /// origin set by the default constructor.
        /// </summary>
        public PlanarSurface(double a, double b, double c, double d) : this()
        {
            this.equation = new PlaneEquation(a, b, c, d);
            this.normal = new Vector3D(a, b, c);
            this.normal.Normalize();
            Line3D intersection;
            // At this point this.point is still the origin, but Intersection reads only Normal and
            // Equation, both already set from the coefficients.
            switch (PlanarSurface.Intersection(this, PlanarSurface.XY, out intersection))
            {
                case PlaneIntersectionType.UniqueLine:
                    if (intersection != null)
                    {
                        this.point = intersection.P0;
                    }
                    break;
                case PlaneIntersectionType.Disjoint:
                    this.point = new Point3D(0, 0, -1 * d / c);
                    break;
                case PlaneIntersectionType.Coincide:
                    this.point = Point3D.Origin;
                    break;
                default:
                    break;
            }
        }

        public virtual object Clone()
        {
            // Point must be set before Normal, and Normal before CS, because the Normal setter
            // clears cs; setting CS first would discard the copied axes.
            PlanarSurface planarSurface= new PlanarSurface();
            planarSurface.Point = (Point3D)this.point.Clone();
            planarSurface.Normal = (Vector3D)this.normal.Clone();
            if (this.cs != null)
            {
                planarSurface.CS = (CoordinateSystem3D)this.cs.Clone();
            }
            else
            {
                // When the source has no cached axes, the copy builds its own here, so a clone
                // always leaves with a cs.
                planarSurface.UpdateCS();
            }
            planarSurface.UpdateEquation();
            return planarSurface;
        }

        public static bool operator ==(PlanarSurface left, PlanarSurface right)
        {
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            else if ((object)left == null)
            {
                return false;
            }
            else if ((object)right == null)
            {
                return false;
            }
            // Points closer than 0.0001 count as equal, so two surfaces on the same plane with
            // different stored points compare unequal.
            if (Point3D.Distance(left.Point, right.Point, 8) > 0.0001)
            {
                return false;
            }
            if (left.Normal != right.Normal)
            {
                return false;
            }
            return true;
        }

        public static bool operator !=(PlanarSurface left, PlanarSurface right)
        {
            return !(left == right);
        }

        public bool Equals(PlanarSurface other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is PlanarSurface && this == (PlanarSurface)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "Point: " + this.point.ToString() + ", Normal: " + this.normal.ToString() + ", Equation: " + this.equation.ToString();
        }

        public void UpdateEquation()
        {
            // Uses the current point and normal, so it discards any coefficients given to the
            // four-number constructor.
            this.equation = new PlaneEquation(this.point, this.normal);
        }

        /// <summary>
        /// Builds axes only when none are cached. Z is the normal, X runs along the line where this
        /// plane meets ZX (y = 0), and Y = Z × X completes a right-handed frame. For a +Z normal, X
        /// comes out as (1, 0, 0) and Y as (0, 1, 0).
        /// </summary>
        public void UpdateCS()
        {
            if(this.cs == null)
            {
                Point3D point = (Point3D)this.point.Clone();
                Vector3D axisZ = (Vector3D)this.normal.Clone();
                Vector3D axisX;
                Line3D intersection;
                switch (PlanarSurface.Intersection(PlanarSurface.ZX, this, out intersection))
                {
                    case PlaneIntersectionType.UniqueLine:
                        if(intersection != null)
                        {
                            // Intersection places the second point of the line one unit along the
                            // normalized direction from the start point, so this difference gives
                            // the line's direction.
                            axisX = new Vector3D(intersection.P1 - intersection.P0);
                        }
                        else
                        {
                            axisX = Vector3D.AxisX;
                        }
                        break;
                    case PlaneIntersectionType.Disjoint:
                    case PlaneIntersectionType.Coincide:
                        // A plane parallel to ZX has no line in common with it, so the world X
                        // axis is used; it lies in any plane whose normal is along Y.
                        axisX = Vector3D.AxisX;
                        break;
                    default:
                        axisX = Vector3D.AxisX; 
                        break;
                }
                Vector3D axisY = Vector3D.Cross(axisZ, axisX);
                this.cs = new CoordinateSystem3D(point, axisX, axisY);
            }
        }

        public bool IsInPlane(Point3D point)
        {
            // Rebuilding first makes the test follow the current point and normal, which also
            // replaces coefficients kept by the four-number constructor.
            this.UpdateEquation();
            // The tolerance applies to the absolute value of the equation at the point, so its
            // meaning in distance depends on the scale of the coefficients.
            if (Math.Abs(this.equation.EvaluatePoint(point)) < 0.001)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A segment counts as in the plane only when both endpoints pass the point test.
        /// </summary>
        public bool IsInPlane(Segment3D segment)
        {
            if (this.IsInPlane(segment.P0))
            {
                if (this.IsInPlane(segment.P1))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsXY()
        {
            // These checks test the normal's direction only: a plane at any offset, with either
            // orientation that AreColinear accepts, is reported as XY; IsXZ and IsYZ test the Y
            // and X axes in the same way.
            return Vector3D.AreColinear(this.Normal, Vector3D.AxisZ, 0.001);
        }

        public bool IsXZ()
        {
            return Vector3D.AreColinear(this.Normal, Vector3D.AxisY, 0.001);
        }

        public bool IsYZ()
        {
            return Vector3D.AreColinear(this.Normal, Vector3D.AxisX, 0.001);
        }

        public void FlipNormal()
        {
            if (this.cs == null)
            {
                this.UpdateCS();
            }
            // Works on a clone, so a CoordinateSystem3D shared with other code is not altered by
            // the swap.
            CoordinateSystem3D cs_copy = (CoordinateSystem3D)this.cs.Clone();
            Vector3D axisX = (Vector3D)cs_copy.AxisX.Clone();
            cs_copy.AxisX = cs_copy.AxisY;
            cs_copy.AxisY = axisX;
            this.cs = cs_copy;
            // The normal is read from the swapped copy's AxisZ and written to the field, bypassing
            // the Normal setter: the equation is not rebuilt and the new cs is kept.
            this.normal = cs_copy.AxisZ;
        }

        #region Static Methods

        #region Intersection

        /// <summary>
        /// Returns Coincide or Disjoint when the normals are colinear within 0.001; otherwise it
        /// reports UniqueLine. The line is built from the point and direction from
        /// calcDirectionPoint and is left null when no formula there matched, so callers must check
        /// l.
        /// </summary>
        public static PlaneIntersectionType Intersection(PlanarSurface p1, PlanarSurface p2, out Line3D l)
        {
            double ratio;
            l = null;
            if (Vector3D.AreColinear(p1.Normal, p2.Normal, 0.001))
            {
                // Scales p1's D by the signed ratio of the two equations' coefficients, so
                // equations written at different scales or with opposite normals can still match.
                ratio = Vector3D.Dot(p1.Equation, p2.Equation) / Vector3D.Dot(p1.Equation, p1.Equation);
                if (Math.Abs(p2.Equation.D - p1.Equation.D * ratio) < 0.0001)
                {
                    return PlaneIntersectionType.Coincide;
                }
                return PlaneIntersectionType.Disjoint;
            }
            Vector3D l_direction;
            Point3D l_startPoint;
            PlanarSurface.calcDirectionPoint(p1, p2, out l_direction, out l_startPoint);
            if (l_direction != null)
            {
                if (l_startPoint != null)
                {
                    l_direction.Normalize();
                    // The second point lies one unit along the normalized direction from the start
                    // point.
                    Point3D pt = new Point3D(l_startPoint.X + l_direction.X, l_startPoint.Y + l_direction.Y, l_startPoint.Z + l_direction.Z);
                    l = new Line3D(l_startPoint, pt);
                }
            }
            return PlaneIntersectionType.UniqueLine;
        }

        /// <summary>
        /// The line is parallel to the plane when the angle between normal and direction is π/2
        /// within 0.0001; then its start point decides Coincide or Disjoint. Otherwise t = −(A·x1 +
        /// B·y1 + C·z1 + D) / (A·a + B·b + C·c). For the equation z = 0 and a line from (1, 2, 3)
        /// with direction (0, 0, −1), t = 3 and the point is (1, 2, 0).
        /// </summary>
        public static PlaneLineIntersectionType Intersection(PlanarSurface p1, Line3D l2, out Point3D pt)
        {
            PlaneLineIntersectionType res;
            pt = new Point3D();
            Vector3D normal = (Vector3D)p1.Normal.Clone();
            Vector3D direction = (Vector3D)l2.Direction.Clone();
            normal.Normalize();
            direction.Normalize();
            if (Math.Abs(Math.Abs(Vector3D.AngleBetween(normal, direction)) - Math.PI / 2) < 0.0001)
            {
                // The equation is rebuilt only in this parallel branch; the general branch below
                // reads p1.Equation as it stands.
                p1.UpdateEquation();
                if (Math.Abs(p1.Equation.A * l2.StartPoint.X + p1.Equation.B * l2.StartPoint.Y + p1.Equation.C * l2.StartPoint.Z + p1.Equation.D) < 0.0001)
                {
                    return PlaneLineIntersectionType.Coincide;
                }
                return PlaneLineIntersectionType.Disjoint;
            }
            double A = 0, B = 0, C = 0, D = 0, x1 = 0, y1 = 0, z1 = 0, a = 0, b = 0, c = 0, denominator = 0, t = 0;
            try
            {
                A = p1.Equation.A;
                B = p1.Equation.B;
                C = p1.Equation.C;
                D = p1.Equation.D;
                x1 = l2.StartPoint.X;
                y1 = l2.StartPoint.Y;
                z1 = l2.StartPoint.Z;
                a = l2.Direction.X;
                b = l2.Direction.Y;
                c = l2.Direction.Z;
                // Direction is used unnormalized here; scaling it scales t inversely, so the point
                // found is unchanged.
                denominator = A * a + B * b + C * c;
                // A second parallel guard on the raw dot product; it reports Coincide without
                // testing whether the start point is on the plane.
                if (Math.Abs(denominator) <= 0.0001)
                {
                    res = PlaneLineIntersectionType.Coincide;
                }
                else
                {
                    t = A * x1 + B * y1 + C * z1 + D;
                    // t is rounded to 8 decimals and each coordinate to 6, so results are snapped
                    // to a 1e-6 grid.
                    t = Math.Round(-t / denominator, 8);
              
                    pt.X = Math.Round(x1 + a * t, 6);
                    pt.Y = Math.Round(y1 + b * t, 6);
                    res = PlaneLineIntersectionType.UniquePoint;
                    pt.Z = Math.Round(z1 + c * t, 6);
                }
            }
            catch
            {
                // Any exception raised while reading the inputs or computing is reported as
                // Disjoint.
                res = PlaneLineIntersectionType.Disjoint;
            }
            return res;
        }

        public static PlaneLineIntersectionType Intersection(PlanarSurface p1, Segment3D s2, out Point3D pt)
        {
            PlaneLineIntersectionType res;
            Line3D l = new Line3D((Point3D)s2.StartPoint.Clone(), (Point3D)s2.EndPoint.Clone());
            res = Intersection(p1, l, out pt);
            // Coincide and Disjoint from the line test pass through unchanged; a unique point
            // counts only within 0.01 of the segment, otherwise pt becomes null.
            if (res != PlaneLineIntersectionType.UniquePoint || pt.IsOn(s2, 0.01))
            {
                return res;
            }
            pt = null;
            return PlaneLineIntersectionType.Disjoint;
        }

        /// <summary>
        /// A null arc throws; planes parallel to the arc's plane map to Disjoint or Coincide.
        /// Otherwise the common line is intersected with the arc, giving one point in pt1 or two in
        /// pt1 and pt2.
        /// </summary>
        public static PlaneArcIntersectionType Intersection(PlanarSurface plane, Arc3D arc, out Point3D pt1, out Point3D pt2)
        {
            pt1 = null;
            pt2 = null;
            if(arc == null)
            {
                throw new ArgumentException("Invalid arc for the intersection.");
            }
            Line3D line = null;
            switch (PlanarSurface.Intersection(plane, arc.Plane, out line))
            {
                case PlaneIntersectionType.Disjoint:
                    return PlaneArcIntersectionType.Disjoint;
                case PlaneIntersectionType.Coincide:
                    return PlaneArcIntersectionType.Coincide;
                default:
                    break;
            }
            List<Point3D> pts;
            switch (Arc3D.Intersection(arc, line, out pts))
            {
                case CircleLineIntersectionType.UniquePoint:
                    pt1 = pts[0];
                    return PlaneArcIntersectionType.UniquePoint;
                case CircleLineIntersectionType.TwoPoints:
                    pt1 = pts[0];
                    pt2 = pts[1];
                    return PlaneArcIntersectionType.TwoPoints;
                default:
                    return PlaneArcIntersectionType.Disjoint;
            }
        }
        #endregion

        /// <summary>
        /// For coefficients (0, 0, 1, −2) and (0, 0, −2, 4) the ratio is −2 and −2 · −2 = 4 matches
        /// p2's D, so the planes coincide despite opposite normals.
        /// </summary>
        public static bool AreCoincident(PlanarSurface p1, PlanarSurface p2)
        {
            double ratio;
            if (Vector3D.AreColinear(p1.Normal, p2.Normal, 0.001))
            {
                // The ratio of the equations' coefficients keeps its sign, so D is compared with
                // its sign.
                ratio = Vector3D.Dot(p1.Equation, p2.Equation) / Vector3D.Dot(p1.Equation, p1.Equation);
                if (Math.Abs(p2.Equation.D - p1.Equation.D * ratio) < 0.0001)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true for every pair with colinear normals within 0.001, coincident planes
        /// included; callers that must tell the two apart use AreCoincident or Intersection.
        /// </summary>
        public static bool AreDisjoint(PlanarSurface p1, PlanarSurface p2)
        {
            if (Vector3D.AreColinear(p1.Normal, p2.Normal, 0.001))
            {
                return true;
            }
            return false;
        }

        #region Private Methods
        /// <summary>
        /// The direction is the normalized cross product of the normals. The point is found by
        /// fixing one coordinate at 0 and solving the two equations for the other two, picking the
        /// first branch whose zero pattern in the coefficients rounded to 4 decimals makes the
        /// divisions valid. When no branch applies, both outputs are null.
        /// </summary>
        private static void calcDirectionPoint(PlanarSurface a, PlanarSurface b, out Vector3D direction, out Point3D point)
        {
            double A1 = ValvoNia.Base.Tools.Math.Round(a.Equation.A, 4, false);
            double B1 = ValvoNia.Base.Tools.Math.Round(a.Equation.B, 4, false);
            double C1 = ValvoNia.Base.Tools.Math.Round(a.Equation.C, 4, false);
            double D1 = ValvoNia.Base.Tools.Math.Round(a.Equation.D, 4, false);
            double A2 = ValvoNia.Base.Tools.Math.Round(b.Equation.A, 4, false);
            double B2 = ValvoNia.Base.Tools.Math.Round(b.Equation.B, 4, false);
            double C2 = ValvoNia.Base.Tools.Math.Round(b.Equation.C, 4, false);
            double D2 = ValvoNia.Base.Tools.Math.Round(b.Equation.D, 4, false);

            direction = Vector3D.Cross(a.Normal, b.Normal);
            direction.Normalize();

            point = new Point3D();

            // Fixes z = 0 and solves by Cramer's rule. For x + y − 2 = 0 and x − y = 0 the divisor
            // is 1 · 1 − 1 · (−1) = 2, x = ((−2)(−1) − 0)/2 = 1 and y = 1, giving (1, 1, 0).
            if (A1 != 0 && B1 != 0 && A2 != 0 && B2 != 0 && (A2 * B1) - (A1 * B2) != 0)
            {
                point.X = ((D1 * B2) - (D2 * B1)) / ((A2 * B1) - (A1 * B2));
                point.Y = ((D1 * A2) - (D2 * A1)) / ((B2 * A1) - (B1 * A2));
                point.Z = 0;
                return;
            }

            // The same four coefficients with proportional x and y terms: x = 0 instead.
            if (A1 != 0 && B1 != 0 && A2 != 0 && B2 != 0 && (B2 * C1) - (B1 * C2) != 0)
            {
                point.X = 0;
                point.Y = ((D1 * C2) - (D2 * C1)) / ((B2 * C1) - (B1 * C2));
                point.Z = ((D1 * B2) - (D2 * B1)) / ((C2 * B1) - (C1 * B2));
                return;
            }

            // Plane a has no y term, so with z = 0 it gives x = −D1/A1 directly and plane b then
            // gives y; C2 drops out because z is 0.
            if (A1 != 0 && B1 == 0 && B2 != 0)
            {
                point.X = (-D1) / A1;
                point.Y = ((D1 * A2) - (D2 * A1)) / (B2 * A1);
                point.Z = 0;
                return;
            }
            // Plane a depends on z alone, fixing z = −D1/C1; with x = 0, plane b then yields y.
            if (A1 == 0 && B1 == 0 && C1 != 0 && B2 != 0)
            {
                point.X = 0;
                point.Y = ((D1 * C2) - (D2 * C1)) / (B2 * C1);
                point.Z = (-D1) / C1;
                return;
            }

            // With no y in either plane, y = 0 and x and z are solved together by Cramer's rule.
            if (A1 != 0 && B1 == 0 && C1 != 0)
            {
                if ((A2 * C1) - (A1 * C2) != 0)
                {
                    if (B2 == 0)
                    {
                        point.X = ((D1 * C2) - (D2 * C1)) / ((A2 * C1) - (A1 * C2));
                        point.Y = 0;
                        point.Z = ((D1 * A2) - (D2 * A1)) / ((C2 * A1) - (C1 * A2));
                        return;
                    }
                }
            }

            if (A1 == 0 && B1 == 0 && C1 != 0 && A2 != 0 && B2 == 0)
            {
                point.X = (D1 * C2 - D2 * C1) / (A2 * C1);
                point.Y = 0;
                point.Z = -D1 / C1;
                return;
            }

            if (A1 != 0 && B1 == 0 && C1 == 0 && B2 == 0 && C2 != 0)
            {
                point.X = -D1 / A1;
                point.Y = 0;
                point.Z = (D1 * A2 - D2 * A1) / (C2 * A1);
                return;
            }

            // The following branches mirror the ones above with the roles of the coordinates or of
            // the two planes exchanged: here plane a lacks x, so z = 0 gives y from a and then x
            // from b.
            if (A1 == 0 && B1 != 0 && A2 != 0)
            {
                point.X = (D1 * B2 - D2 * B1) / (A2 * B1);
                point.Y = -D1 / B1;
                point.Z = 0;
                return;
            }

            if (A1 == 0 && B1 != 0 && C1 != 0 && A2 == 0)
            {
                if ((B2 * C1) - (B1 * C2) != 0)
                {
                    point.X = 0;
                    point.Y = (D1 * C2 - D2 * C1) / (B2 * C1 - B1 * C2);
                    point.Z = (D1 * B2 - D2 * B1) / (C2 * B1 - C1 * B2);
                    return;
                }
            }

            if (A1 == 0 && B1 != 0 && C1 == 0 && A2 == 0 && C2 != 0)
            {
                point.X = 0;
                point.Y = -D1 / B1;
                point.Z = (D1 * B2 - D2 * B1) / (C2 * B1);
                return;
            }

            // From here plane b supplies the single-variable coordinate instead of plane a, e.g. y
            // = −D2/B2 here.
            if (A1 != 0 && B1 != 0 && A2 == 0 && B2 != 0)
            {
                point.X = (D2 * B1 - D1 * B2) / (A1 * B2);
                point.Y = (-D2) / B2;
                point.Z = 0;
                return;
            }

            if (A1 != 0 && B1 != 0 && A2 != 0 && B2 == 0)
            {
                point.X = (-D2) / A2;
                point.Y = (D2 * A1 - D1 * A2) / (A2 * B1);
                point.Z = 0;
                return;
            }

            if (A1 != 0 && B1 != 0 && A2 == 0 && B2 == 0 && C2 != 0)
            {
                point.X = 0;
                point.Y = (D2 * C1 - D1 * C2) / (B1 * C2);
                point.Z = (-D2) / C2;
                return;
            }

            // No pattern matched; Intersection treats the null outputs as "no line" and still
            // returns UniqueLine with l null.
            direction = null;
            point = null;
        }
        #endregion

        #endregion Static Methods
    }
}
