/*
 * Models a bounded arc of an ellipse in 3D: an Ellipse3D supplies the center, radii and plane, and
 * an angular domain picks out the part between a start and an end parameter angle. Every point is
 * found the same way: the local offset (radiusX·cos θ, radiusY·sin θ, 0) is multiplied by a matrix
 * whose columns are the plane's X, Y and Z axes, then added to the center. The plane's coordinate
 * system must therefore be set before StartPoint, EndPoint, PointAt or TangentAt are read. Rotate
 * and TransformBy move the end points and the center, then rebuild the plane and the domain from
 * them. Equality compares center, plane, radii and both angles within tolerances.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
#pragma warning disable IDE0090 // Use 'new(...)'
#pragma warning disable IDE0057 // Use range operator
#pragma warning disable IDE0063 // Use simple 'using' statement
#pragma warning disable IDE0017 // Simplify object initialization
#pragma warning disable IDE0028 // Simplify collection initialization
#pragma warning disable SYSLIB0011 // Type or member is obsolete
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable IDE0059 // Unnecessary assignment of a value
#pragma warning disable IDE0161 // Convert to file-scoped namespace
#pragma warning disable IDE0044 // Add readonly modifier

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class EllipticalArc3D : Ellipse3D, ICurve3D, ICloneable
    { 
        /// <summary>
        /// Start (T0) and end (T1) parameter angles in radians. Angle 0 maps to radiusX along the
        /// plane's X axis and π/2 to radiusY along its Y axis. For unequal radii this is the
        /// ellipse parameter, not the polar angle of the point.
        /// </summary>
        AngleInRadiansInterval domain;
        /// <summary>
        /// Replaces the interval reference as given, without copying it or checking that T0 and T1
        /// are in order.
        /// </summary>
        public AngleInRadiansInterval Domain
        { 
            get => domain; 
            set => domain = value;
        }
        [XmlIgnore]
        public double AngleInRadians
        {
            // The sweep of the arc is the interval's length, so a full ellipse built by the
            // default-domain constructors reports 2π.
            get => domain.Length;
        }
        [XmlIgnore]
        public double AngleInDegrees
        {
            get => Utility.RadiansToDegrees(domain.Length);
        }
        [XmlIgnore]
        public double StartAngleInRadians
        {
            // The stored start parameter, returned as is, without wrapping it into a fixed range.
            get => domain.T0;
        }
        [XmlIgnore]
        public double StartAngleInDegrees
        {
            get => Utility.RadiansToDegrees(domain.T0);
        }
        [XmlIgnore]
        public double EndAngleInRadians
        {
            get => domain.T1;
        }
        [XmlIgnore]
        public double EndAngleInDegrees
        {
            get => Utility.RadiansToDegrees(domain.T1);
        }
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EllipticalArc3D() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radiusX"></param>
        /// <param name="radiusY"></param>
        public EllipticalArc3D(Point3D center, double radiusX, double radiusY) : base(center, radiusX, radiusY)
        {
            // Default domain 0 to 2π, so an arc built only from center and radii covers the whole
            // ellipse until Domain is changed.
            domain = new AngleInRadiansInterval(0, Math.PI * 2);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ellipse"></param>
        public EllipticalArc3D(Ellipse3D ellipse) : base(ellipse.Center, ellipse.RadiusX, ellipse.RadiusY)
        {
            // Shares the source ellipse's plane object rather than cloning it, so later changes to
            // one plane are seen by both.
            this.plane = ellipse.Plane;
            domain = new AngleInRadiansInterval(0, Math.PI * 2);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radiusX"></param>
        /// <param name="radiusY"></param>
        /// <param name="angle"></param>
        public EllipticalArc3D(Point3D center, double radiusX, double radiusY, double angle) : base(center, radiusX, radiusY)
        {
            // Sweeps from parameter 0, which lies on the plane's X axis, to the given angle in
            // radians.
            domain = new AngleInRadiansInterval(0, angle);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="radiusX"></param>
        /// <param name="radiusY"></param>
        /// <param name="angle"></param>
        public EllipticalArc3D(double x, double y, double z, double radiusX, double radiusY, double angle) : base(x, y, z, radiusX, radiusY)
        {
            domain = new AngleInRadiansInterval(0, angle);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="center"></param>
        /// <param name="radiusX"></param>
        /// <param name="radiusY"></param>
        /// <param name="startAngle"></param>
        /// <param name="endAngle"></param>
        public EllipticalArc3D(Point3D center, double radiusX, double radiusY, double startAngle, double endAngle) : base(center, radiusX, radiusY)
        {
            // The angles are stored as given. Neither is normalized, and the constructor does not
            // check that the interval increases.
            domain = new AngleInRadiansInterval(startAngle, endAngle);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="radiusX"></param>
        /// <param name="radiusY"></param>
        /// <param name="startAngle"></param>
        /// <param name="endAngle"></param>
        public EllipticalArc3D(double x, double y, double z, double radiusX, double radiusY, double startAngle, double endAngle) : base(x, y, z, radiusX, radiusY)
        {
            domain = new AngleInRadiansInterval(startAngle, endAngle);
        }
        /// <summary>
        /// Chains to the parameterless constructor and assigns the fields directly, so the given
        /// plane is used as is for every later point calculation.
        /// </summary>
        public EllipticalArc3D(PlanarSurface arcPlane, Point3D center, double radiusX, double radiusY, double startAngle, double endAngle) : this()
        {
            this.plane = arcPlane;
            this.center = center;
            this.radiusX = radiusX;
            this.radiusY = radiusY;
            domain = new AngleInRadiansInterval(startAngle, endAngle);
        }
        #endregion
        #region Clone
        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Built empty and then filled through the public setters, so any logic in those
            // setters runs for the copy too.
            EllipticalArc3D output = new EllipticalArc3D();
            output.RadiusY = this.radiusY;
            // Domain, plane and center are cloned, so transforming the copy cannot move this arc.
            output.Domain = (AngleInRadiansInterval)this.domain.Clone();
            output.RadiusX = this.radiusX;
            output.Plane = (PlanarSurface)this.plane.Clone();
            if (this.ObjectData != null)
                output.ObjectData = this.ObjectData;
            output.Center = (Point3D)this.center.Clone();
            return output;
        }
        #endregion
        #region Properties
        [XmlIgnore]
        public Point3D StartPoint
        {
            get
            {
                // The columns of m are the plane's X, Y and Z axes, so m·v turns a vector given in
                // plane coordinates into world coordinates.
                Matrix m = new Matrix(3,3);
                m[0, 0] = this.plane.CS.AxisX.X; m[1, 0] = this.plane.CS.AxisX.Y; m[2, 0] = this.plane.CS.AxisX.Z;
                m[0, 1] = this.plane.CS.AxisY.X; m[1, 1] = this.plane.CS.AxisY.Y; m[2, 1] = this.plane.CS.AxisY.Z;
                m[0, 2] = this.plane.CS.AxisZ.X; m[1, 2] = this.plane.CS.AxisZ.Y; m[2, 2] = this.plane.CS.AxisZ.Z;
                Vector v = new Vector(3);
                // The point at parameter T0. For example, with radiusX 2, radiusY 1 and T0 = π/2,
                // v is (0, 1, 0), and the start lies one unit along the plane's Y axis from the
                // center.
                v[0] = this.radiusX* Math.Cos(this.domain.T0);
                v[1] = this.radiusY* Math.Sin(this.domain.T0);
                // v[2] stays 0 from construction, so the Z axis column adds nothing and the point
                // stays in the plane.
                Vector nv = m * v;
                // A new point is built from the center's coordinates, so adding the offset leaves
                // the center itself unchanged.
                Point3D start = new Point3D(this.center.X, this.center.Y, this.center.Z);
                start.X += nv[0];
                start.Y+= nv[1];
                start.Z+= nv[2];
                return start;
            }
        }
        [XmlIgnore]
        public Point3D EndPoint
        {
            get
            {
                Matrix m = new Matrix(3, 3);
                m[0, 0] = this.plane.CS.AxisX.X; m[1, 0] = this.plane.CS.AxisX.Y; m[2, 0] = this.plane.CS.AxisX.Z;
                m[0, 1] = this.plane.CS.AxisY.X; m[1, 1] = this.plane.CS.AxisY.Y; m[2, 1] = this.plane.CS.AxisY.Z;
                m[0, 2] = this.plane.CS.AxisZ.X; m[1, 2] = this.plane.CS.AxisZ.Y; m[2, 2] = this.plane.CS.AxisZ.Z;
                Vector v = new Vector(3);
                // Same construction as StartPoint, evaluated at T1.
                v[0] = this.radiusX * Math.Cos(this.domain.T1);
                v[1] = this.radiusY * Math.Sin(this.domain.T1);
                Vector nv = m * v;
                Point3D start = new Point3D(this.center.X, this.center.Y, this.center.Z);
                start.X += nv[0];
                start.Y += nv[1];
                start.Z += nv[2];
                return start;
            }
        }
        [XmlIgnore]
        public new double Length
        {
            get
            {
                // Ramanujan's approximation of the full ellipse perimeter. With radii 1 and 1 it
                // gives π·(6 − √16) = 2π, which is the exact circumference.
                double ellipsePerimeter = Math.PI * ((3 * (this.radiusX + this.radiusY)) - Math.Sqrt((3 * this.radiusX + this.radiusY) * (this.radiusX + 3 * this.radiusY)));
                // Scales the perimeter by the fraction of a full turn that the domain covers. With
                // equal radii and a sweep of π this gives half the circumference. For unequal
                // radii it only approximates the arc length, since arc length is not linear in the
                // parameter angle.
                return this.domain.Length * ellipsePerimeter / (2 * Math.PI);
            }
        }
        [XmlIgnore]
        public new double LengthSquared { get { return Math.Pow(this.Length, 2); } }
        [XmlIgnore]
        public Point3D MidPoint => PointAt(0.5);
        [XmlIgnore]
        public bool IsMultiCurve => false;

        [XmlIgnore]
        public CurveType CurveType => CurveType.EllipticalArc;

        [XmlIgnore]
        public new BoundingBox3D BoundingBox
        {
            get
            {
                // Returns null for a missing center or a non-positive radius, since no arc can be
                // built from those.
                if (this.center != null && this.radiusX > 0 && this.radiusY > 0)
                {
                    // Fills in the coordinate system on the arc's own plane when it is missing.
                    // Reading the box can therefore change this object's state.
                    if (this.plane.CS == null)
                        this.plane.UpdateCS();
                    // The box comes from an Eyeshot entity regenerated at a tolerance of 0.01. It
                    // bounds that tessellation, not the exact curve.
                    devDept.Eyeshot.Entities.EllipticalArc ellipticalArc = Graphics.EyeshotHelper.ToEllipticalArc(this);
                    ellipticalArc.Regen(0.01);
                    return new BoundingBox3D(ellipticalArc.BoxMin.X, ellipticalArc.BoxMin.Y, ellipticalArc.BoxMin.Z,
                        ellipticalArc.BoxMax.X, ellipticalArc.BoxMax.Y, ellipticalArc.BoxMax.Z);
                }
                else
                    return null;
            }
        }
        #endregion
        public override Path3D ToPath()
        {
            // The path holds this arc itself, not a clone, so later changes to the arc show
            // through the path.
            Path3D p = new Path3D(true)
            {
                Curves = { this }
            };
            return p;
        }
        public override void Reverse()
        {
        }
        public override bool IsPlanar(out PlanarSurface plane)
        {
            // Returns a copy of the arc's plane moved to pass through the center, with its
            // coordinate system and equation refreshed. The result is true for every arc, since an
            // arc always lies in its own plane.
            plane = (PlanarSurface)this.plane.Clone();
            plane.Point = Center;
            plane.UpdateCS();
            plane.UpdateEquation();
            return true;
        }
        public override bool IsInPlane(PlanarSurface plane)
        {
            // Tests the arc's own plane, from IsPlanar, against the given plane.
            if (IsPlanar(out PlanarSurface p))
            {
                // Returns true when the planes coincide. Otherwise it returns false.
                if (PlanarSurface.AreCoincident(p, plane))
                    return true;
            }
            return false;
        }
        public override Point3D PointAt(double t)
        {
            // t is a fraction of the domain, not an angle. Values outside [0,1] throw instead of
            // extending the arc.
            if (t < 0 || t > 1)
                throw new ArgumentException("t must be in interval [0,1]");
            // A zero or negative radius yields null rather than a point.
            if (this.radiusX > 0 && this.radiusY > 0)
            {
                double newT0 = 0;
                // Linear map from t to angle. With T0 = 0 and a sweep of π, t = 0.5 gives π/2,
                // which is radiusY along the plane's Y axis from the center.
                newT0 = this.domain.T0 + t * domain.Length;
                Matrix m = new Matrix(3,3);
                m[0, 0] = this.plane.CS.AxisX.X; m[1, 0] = this.plane.CS.AxisX.Y; m[2, 0] = this.plane.CS.AxisX.Z;
                m[0, 1] = this.plane.CS.AxisY.X; m[1, 1] = this.plane.CS.AxisY.Y; m[2, 1] = this.plane.CS.AxisY.Z;
                m[0, 2] = this.plane.CS.AxisZ.X; m[1, 2] = this.plane.CS.AxisZ.Y; m[2, 2] = this.plane.CS.AxisZ.Z;
                Vector v = new Vector(3);
                v[0] = this.radiusX* Math.Cos(newT0);
                v[1] = this.radiusY* Math.Sin(newT0);
                Vector rv = m * v;
                Point3D result = new Point3D(this.center.X, this.center.Y, this.center.Z);
                result.X += rv[0];
                result.Y += rv[1];
                result.Z += rv[2];
                return result;
            }
            else
                return null;
        }
        

        public override Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentException("t must be in interval [0,1]");
            if (this.radiusX > 0 && this.radiusY > 0)
            {
                // The point is only used to check for null. The tangent itself is rebuilt from the
                // angle below.
                Point3D p = PointAt(t);
                if (p != null)
                {
                    // The tangent is Normal × the ellipse's in-plane normal, (cos / radiusX,
                    // sin / radiusY) on the plane axes. It always points in the direction of
                    // increasing angle about the plane normal.
                    double angle = this.domain.T0 + t * domain.Length;
                    Vector3D start = this.plane.CS.AxisX * (Math.Cos(angle) / this.radiusX) + this.plane.CS.AxisY * (Math.Sin(angle) / this.radiusY);
                    // compute tangent
                    Vector3D rot = Vector3D.Cross(this.plane.Normal, start);
                    // Normalized, so the result has unit length whatever the radii are.
                    rot.Normalize();
                    return rot;
                }
            }
            return null;
        }
        public override ValvoNia.Cad.Geometry.Geometry2D.Path2D ToPath2D()
        {
            return null;
        }
        public override ICurve2D ToCurve2D()
        {
            return null;
        }
        public override ICurve2D ToCurve2D(PlanarSurface plane3D, bool fixOrientation = true)
        {
            return null;
        }
        public override void Round(int d)
        {
        }
        /// <summary>
        /// Rounds all the vector coordinates up to a precision
        /// </summary>
        /// <param name="precision">0.1 = 10e-1 decimal places</param>
        public override void Round(double precision)
        {
            // Turns a precision such as 0.01 into a number of decimal places by multiplying by 10
            // until it reaches 1. Here 0.01 gives 2.
            if (precision < 1)
            {
                int nd = 0;
                while (precision < 1)
                {
                    nd++;
                    precision *= 10;
                }
                // Delegates to the integer overload with the digit count found.
                this.Round(nd);
            }
            else
                Round(0);
        }

        public override bool IsClosed(double precision = 1.0E-06)
        {
            // Closed when the sweep equals a full turn within the given precision. The end points
            // are not compared.
            return Math.Abs(domain.Length - 2 * Math.PI) < precision;
        }
        public override bool IsDegenerated(double precision = 1.0E-06)
        {
            // Degenerate only when both radii are below precision. An arc with one zero radius (a
            // line segment) does not count.
            return this.radiusX < precision && this.radiusY < precision;
        }
        public override void ProjectTo(PlanarSurface plane)
        {
            base.ProjectTo(plane);
        }

        public override void Rotate(Rotation3D rotation)
        {
            // The center and both end points are transformed by the rotation matrix. The radii are
            // kept as they are.
            Point3D nCenter = (Point3D)this.center.Clone();
            Point3D nStartPoint = (Point3D)StartPoint.Clone();
            nStartPoint.TransformBy(rotation.Matrix);
            Point3D nEndPoint = (Point3D)EndPoint.Clone();
            nEndPoint.TransformBy(rotation.Matrix);
            nCenter.TransformBy(rotation.Matrix);
            Center = nCenter;
            // If either rotated end point coincides with the center, the plane and the domain are
            // left as they were, and only the center moves.
            if (nStartPoint != nCenter && nEndPoint != nCenter)
            {
                Vector3D v1 = new Vector3D(nStartPoint - nCenter);
                Vector3D v2 = new Vector3D(nEndPoint - nCenter);
                // The angles are rebuilt from the end points only when both lie at the same
                // distance from the center (within 1e-4), as on a circular arc. The angle of the
                // vector then matches the parameter angle.
                if (Math.Abs(v1.Length - v2.Length) < 0.0001)
                {
                    // The new normal is the cross product of the start and end vectors. The new X
                    // axis is whatever the PlanarSurface constructor chooses, and T0 and T1 are
                    // measured from it.
                    plane = new PlanarSurface(nCenter, Vector3D.Cross(v1, v2));
                    double t0 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                    double t1 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                    domain = new AngleInRadiansInterval(t0, t1);
                    return;
                }
                else
                {
                    // When the end points sit at different distances from the center, the domain
                    // is replaced by a default interval.
                    domain = new AngleInRadiansInterval();
                }
            }
        }

        public override void TransformBy(Transformation3D transformation)
        {
            // Copies of the original center, domain, normal and end points are taken first. The
            // transformed end points are needed to rebuild the domain, and the old normal and
            // domain are needed to keep the orientation and sweep.
            Point3D oC = (Point3D)this.center.Clone();
            AngleInRadiansInterval oDomain = (AngleInRadiansInterval)this.domain.Clone();
            Vector3D n = (Vector3D)this.plane.Normal.Clone();
            Point3D oStart = (Point3D)StartPoint.Clone();
            Point3D oEnd = (Point3D)EndPoint.Clone();
            Point3D nCenter = (Point3D)oC.Clone();
            nCenter.TransformBy(transformation.Matrix);
            Point3D nStart = (Point3D)oStart.Clone();
            nStart.TransformBy(transformation.Matrix);
            Point3D nEnd = (Point3D)oEnd.Clone();
            nEnd.TransformBy(transformation.Matrix);
            // Only rotation, combined translation-rotation and mirror rebuild the plane and the
            // domain. Pure translations and scales keep the plane's axes and the angles.
            if (transformation.IsRotation || transformation.IsTransRotation || transformation.IsMirror)
            {
                if (nStart != nCenter && nEnd != nCenter)
                {
                    Vector3D v1 = new Vector3D(nStart - nCenter);
                    Vector3D v2 = new Vector3D(nEnd - nCenter);
                    if (Math.Abs(v1.Length - v2.Length) < 0.0001)
                    {
                        // Collinear start and end vectors, as with a half arc or an arc whose ends
                        // meet, give no usable cross product. That case goes to the else branch.
                        if (!Vector3D.AreColinear(v1, v2, 0.001))
                        {
                            plane = new PlanarSurface(new Point3D(), Vector3D.Cross(v1, v2));
                            // If the new normal points against the old one and equals the negative
                            // world Z axis, the normal is flipped and the end points are swapped.
                            // The arc then keeps an upward normal with the same sweep.
                            if (Vector3D.AreOpposite(plane.CS.AxisZ, n, 0.001) && Vector3D.AreCoincident(Vector3D.NegativeAxisZ, plane.CS.AxisZ, 0.001))
                            {
                                plane = new PlanarSurface(new Point3D(), Vector3D.Cross(v2, v1));
                                Point3D tStart = (Point3D)nStart.Clone();
                                nStart = (Point3D)nEnd.Clone();
                                nEnd = (Point3D)tStart.Clone();
                                v1 = new Vector3D(nStart - nCenter);
                                v2 = new Vector3D(nEnd - nCenter);
                            }
                        }
                        else
                        {
                            // Transforms the existing coordinate system in place, then rebuilds
                            // the plane with a normal from the transformed X and Y axes.
                            this.plane.CS.TransformBy(transformation);
                            plane = new PlanarSurface(plane.CS.Origin, Vector3D.Cross(plane.CS.AxisX, plane.CS.AxisY));
                        }

                        // The signed angles about the new Z axis give candidate start and end
                        // parameters.
                        double t0 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                        double t1 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                        Matrix m = new Matrix(3, 3);
                        m[0, 0] = this.plane.CS.AxisX.X; m[1, 0] = this.plane.CS.AxisX.Y; m[2, 0] = this.plane.CS.AxisX.Z;
                        m[0, 1] = this.plane.CS.AxisY.X; m[1, 1] = this.plane.CS.AxisY.Y; m[2, 1] = this.plane.CS.AxisY.Z;
                        m[0, 2] = this.plane.CS.AxisZ.X; m[1, 2] = this.plane.CS.AxisZ.Y; m[2, 2] = this.plane.CS.AxisZ.Z;
                        Vector v = new Vector(3);
                        v[0] = this.radiusX * Math.Cos(t0);
                        v[1] = this.radiusY * Math.Sin(t0);
                        Vector rv = m * v;
                        Vector v2e = new Vector(3);
                        v2e[0] = this.radiusX * Math.Cos(t1);
                        v2e[1] = this.radiusY * Math.Sin(t1);
                        Vector v2er = m * v2e;
                        // Rebuilds both end points from the candidate angles and radii around the
                        // new center. This checks that the angles reproduce the transformed
                        // points.
                        Point3D resultS = new Point3D(nCenter.X, nCenter.Y, nCenter.Z);
                        resultS.X += rv[0];
                        resultS.Y += rv[1];
                        resultS.Z += rv[2];
                        Point3D resultE = new Point3D(nCenter.X, nCenter.Y, nCenter.Z);
                        resultE.X += v2er[0];
                        resultE.Y += v2er[1];
                        resultE.Z += v2er[2];
                        // If either rebuilt point misses its transformed point by 0.001 or more,
                        // the angles are taken in the opposite order, so the start angle comes
                        // from v2 and the end angle from v1.
                        if (!nStart.Equals(resultS, 0.001) || !nEnd.Equals(resultE, 0.001))
                        {
                            t0 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v2, plane.CS.AxisZ);
                            t1 = Vector3D.SignedAngleBetween(plane.CS.AxisX, v1, plane.CS.AxisZ);
                        }

                        domain = new AngleInRadiansInterval(t0, t1);
                        // When the old domain increased and the new one does not, a start angle
                        // near π is moved down by 2π. For example, t0 = π and t1 = −π/2 becomes −π
                        // to −π/2.
                        if (!domain.IsIncreasing && oDomain.IsIncreasing)
                        {
                            if (Math.Abs(Math.PI - t0) < 0.01)
                                domain.T0 -= 2 * Math.PI;
                        }
                        else if (Math.Abs(Domain.Length - oDomain.Length) > 0.01)
                        {
                            // The new sweep plus the old one makes a full turn, so the
                            // complementary arc was picked. If T0 is negative, swapping T0 and T1
                            // restores the intended part.
                            if (Math.Abs(2 * Math.PI - (Domain.Length + oDomain.Length)) < 0.01)
                            {
                                if (domain.T0 < 0)
                                {
                                    double tt = domain.T0;
                                    domain.T0 = domain.T1;
                                    domain.T1 = tt;
                                    Point3D temp = nStart.Clone() as Point3D;
                                    nStart = nEnd.Clone() as Point3D;
                                    nEnd = temp.Clone() as Point3D;
                                }
                            }
                        }
                    }
                }
            }
            if (transformation.IsScale)
            {
                // A scale is assumed to be a Scale3D with one uniform factor applied to both
                // radii, so the arc does not change shape.
                Scale3D scalation = (Scale3D)transformation;
                this.radiusX *= scalation.Factor;
                this.radiusY *= scalation.Factor;
            }
            // The center is always moved, whatever the kind of transformation.
            Center = nCenter;
            if (transformation.IsTranslation || transformation.IsScale)
            {
                // For translations and scales, the plane is moved to pass through the new center
                // and its equation is refreshed. Its axes are kept.
                plane.Point = nCenter;
                plane.UpdateEquation();
            }
        }
        #region Operators
        public static bool operator ==(EllipticalArc3D left, EllipticalArc3D right)
        {
            // Two null references are equal. One null on either side is not.
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            // Center, start angle, plane, end angle and both radii must all agree within 1e-4.
            // Angles are compared as stored, so T0 = 0 and T0 = 2π count as different.
            if (Point3D.Distance(left.Center, right.Center, 8) < 0.0001)
            {
                if (Math.Abs(left.Domain.T0 - right.Domain.T0) < 0.0001)
                {
                    if (PlanarSurface.AreCoincident(left.Plane, right.Plane))
                    {
                        if (Math.Abs(left.Domain.T1 - right.Domain.T1) < 0.0001)
                        {
                            if (Math.Abs(left.RadiusY - right.RadiusY) < 0.0001)
                            {
                                if (Math.Abs(left.RadiusX - right.RadiusX) < 0.0001)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        public static bool operator !=(EllipticalArc3D left, EllipticalArc3D right)
        {
            return !(left == right);
        }
        public bool Equals(EllipticalArc3D other)
        {
            // Uses the operator, with its fixed tolerance of 1e-4.
            return this == other;
        }
        public bool Equals(EllipticalArc3D other, double epsilon = 0.0001)
        {
            if ((object)this == null && (object)other == null)
                return true;
            if ((object)this == null || (object)other == null)
                return false;
            // Center and radii pass at exactly epsilon, since they use <=. The angles must differ
            // by strictly less than epsilon.
            if (Point3D.Distance(this.Center, other.Center, 8) <= epsilon)
            {
                if (PlanarSurface.AreCoincident(this.Plane, other.Plane))
                {
                    if (Math.Abs(this.RadiusY - other.RadiusY) <= epsilon)
                    {
                        if (Math.Abs(this.Domain.T0 - other.Domain.T0) < epsilon)
                        {
                            if (Math.Abs(this.Domain.T1 - other.Domain.T1) < epsilon)
                            {
                                if (Math.Abs(this.RadiusX - other.RadiusX) <= epsilon)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        public override bool Equals(object other)
        {
            // Objects of any other type are unequal. For arcs, the fixed-tolerance operator
            // decides.
            return other is EllipticalArc3D && (this == (EllipticalArc3D)other);
        }
        public override int GetHashCode()
        {
            // Equality is within a tolerance, so all arcs share one hash code.
            return 0;
        }
        #endregion
    }
}
