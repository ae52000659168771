using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry.Analytics;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using Translation = Jalvavel.Cad.Geometry.Transformations.Translation;
using Rotation = Jalvavel.Cad.Geometry.Transformations.Rotation;

namespace Jalvavel.Cad.Geometry.Curves
{
    /// <summary>
    /// This class discribes an elliptical arc in 3D space.
    /// </summary>
    public partial class EllipticalArc : ITrimmedCurve<Ellipse>, IOrientedCurve, IEquatable<EllipticalArc>
    {
        // Members
        private Point3D originalStart;
        private Point3D originalEnd;
        private PlanarSurface plane;
        private double radiusX;
        private double radiusY;
        private CurveOrientationType orientation;
        private Metadata metadata;

        /// <summary>
        /// Property which represents the circle's plane.
        /// </summary>
        public PlanarSurface Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        /// <summary>
        /// The center of the ellipse's arc.
        /// </summary>
        public Point3D Center
        {
            get { return plane.Origin; }
            set { plane.Origin = value; }
        }

        /// <summary>
        /// The radius along the X-axis of the ellipse's arc.
        /// </summary>
        public double RadiusX
        {
            get
            {
                return radiusX;
            }
            set { radiusX = value; }
        }

        /// <summary>
        /// The radius along the Y-axis of the ellipse's arc.
        /// </summary>
        public double RadiusY
        {
            get
            {
                return radiusY;
            }
            set { radiusY = value; }
        }

        /// <summary>
        /// The parameter interval of the arc.
        /// </summary>
        public AngleInterval Domain
        {
            get
            {
                // When the orientation is not CounterClockwise, the interval is built from end to
                // start. Any orientation other than CounterClockwise is therefore handled as
                // clockwise, here and in PointAt.
                if (orientation == CurveOrientationType.Trigonometric)
                    return new AngleInterval(StartAngleInRadian, EndAngleInRadian);
                return new AngleInterval(EndAngleInRadian, StartAngleInRadian);
            }
        }

        /// <summary>
        /// The length of the arc region. (In radian)
        /// </summary>
        public double AngleInRadians => Domain.Length;

        /// <summary>
        /// Default constructor. Initializes a new EllipticalArc object.
        /// </summary>
        /// <param name="arcPlane">
        /// The elliptical arcs plane.
        /// <seealso cref="Jalvavel.Cad.Geometry.Surfaces.PlanarSurface"/> 
        /// </param>
        /// <param name="start">
        /// The elliptical arcs starting point.
        /// <seealso cref="devDept.Geometry.Point3D"/> 
        /// </param>
        /// <param name="end">
        /// The elliptical arcs endpoint.
        /// <seealso cref="devDept.Geometry.Point3D"/> 
        /// </param>
        /// <param name="radiusX">
        /// The elliptical arcs local x-axis.
        /// [0;inf]
        /// </param>
        /// <param name="radiusY">
        /// The elliptical arcs local y-axis.
        /// [0;inf]
        /// </param>
        /// <param name="orientation">
        /// The orientation of the elliptical arc.
        /// (Counter)Clockwise is right turning/CW, others all left turning/CCW.
        /// <seealso cref="Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType"/> 
        /// </param>
        public EllipticalArc(PlanarSurface arcPlane, Point3D start, Point3D end, double radiusX, double radiusY, CurveOrientationType orientation = CurveOrientationType.Trigonometric) : this()
        {
            // The plane and both points are cloned so that later changes by the caller do not move
            // this arc. Moving Center through the property changes only the cloned plane.
            plane = (PlanarSurface)arcPlane.Clone();
            originalStart = (Point3D)start.Clone();
            originalEnd = (Point3D)end.Clone();
            this.radiusX = radiusX;
            this.radiusY = radiusY;
            this.orientation = orientation;
        }

        /// <summary>
        /// Copy-Constructor. Performs a deep copy of another <see cref="EllipticalArc"/> object. This includes all member variables and pointers.
        /// </summary>
        /// <param name="curve">
        /// The elliptical arc which needs to be cloned.
        /// <seealso cref="Jalvavel.Cad.Geometry.Curves.EllipticalArc"/> 
        /// </param>
        public EllipticalArc(EllipticalArc curve) : this()
        {
            // A null source leaves the object as the parameterless constructor initialised it,
            // which is normally invalid until its members are set.
            if (curve == null)
                return;

            // Each reference member is cloned only when present, so an invalid source yields an
            // equally incomplete copy instead of throwing.
            if (curve.Plane != null)
                plane = (PlanarSurface)curve.Plane.Clone();
            if (curve.StartPoint != null)
                originalStart = (Point3D)curve.StartPoint.Clone();
            if (curve.EndPoint != null)
                originalEnd = (Point3D)curve.EndPoint.Clone();
            radiusX = curve.RadiusX;
            radiusY = curve.RadiusY;
            orientation = curve.Orientation;
            // Metadata is deep-copied so that the copy's metadata can be edited independently of
            // the original's.
            if (curve.Metadata != null)
                metadata = (Metadata)curve.Metadata.Clone();
        }

        /// <summary>
        /// The equality operator.
        /// Compares two EllipticalArcs with its <see cref="Equals(object)"/> method.
        /// </summary>
        /// <param name="left">
        /// The left operand - EllipticalArc instance.
        /// </param>
        /// <param name="right">
        /// The right operand - EllipticalArc instance.
        /// </param>
        /// <returns>
        /// True, if both arcs are equal. False, otherwise.
        /// </returns>
        public static bool operator ==(EllipticalArc left, EllipticalArc right)
        {
            // Both operands must be null for a null comparison to be equal. This check runs first
            // so that left.Equals is never called on null.
            if (left is null || right is null)
                return left is null && right is null;
            return left.Equals(right);
        }

        /// <summary>
        /// The unequality operator.
        /// Compares two EllipticalArcs with its <see cref="Equals(object)"/> method.
        /// </summary>
        /// <param name="left">
        /// The left operand - EllipticalArc instance.
        /// </param>
        /// <param name="right">
        /// The right operand - EllipticalArc instance.
        /// </param>
        /// <returns>
        /// True, if both arcs are unequal. False, otherwise.
        /// </returns>
        public static bool operator !=(EllipticalArc left, EllipticalArc right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Compares two objects with each other.
        /// </summary>
        /// <param name="other">
        /// The object which wants to be compared with.
        /// </param>
        /// <returns>
        /// True, if the objects are equivalent.
        /// </returns>
        public override bool Equals(object other)
        {
            // Any object that is not an EllipticalArc, including null, is unequal. Otherwise the
            // comparison goes through the typed overload with the default precision.
            if (other == null || other is not EllipticalArc)
                return false;
            return Equals(other as EllipticalArc);
        }

        /// <summary>
        /// Function to get the hashcode of this instance.
        /// </summary>
        /// <returns>
        /// A hashvalue.
        /// </returns>
        public override int GetHashCode() => CurveType.GetHashCode();

        /// <summary>
        /// Overrides the default ToString() function.
        /// </summary>
        /// <returns>
        /// String representation of the circles properties
        /// </returns>
        public override string ToString()
        {
            // This assumes the start point, end point and plane are set. An invalid arc with a
            // null point fails here.
            return StartPoint.ToString() + ";" + EndPoint.ToString() + ";Center:" + Center.ToString() + ";Angle:" + AngleInRadians.ToString("F2") + ";Rad-X:" + RadiusX.ToString("F2") + ";Rad-Y:" + RadiusY.ToString("F2");
        }

        // INTERFACE-Partitions

        /// <summary>
        /// Returns the CurveType of the Curve.
        /// <seealso cref="Jalvavel.Cad.Lib.Enums.Geometry.CurveType"/> 
        /// </summary>
        public CurveType CurveType
        {
            get { return CurveType.EllipticalArc; }
        }

        /// <summary>
        /// A indicator wether the curve itself is valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Each null check comes before any use of the member, so every method that first
                // checks IsValid can dereference the points and plane safely.
                if (originalStart is null)
                    return false;
                if (originalEnd is null)
                    return false;
                if (plane is null)
                    return false;
                // Zero or negative radii are rejected, so the parameter documentation's lower
                // bound of 0 is itself treated as invalid.
                if (radiusX <= 0)
                    return false;
                if (radiusY <= 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// A indicator wether the curve is in principle a curved object.
        /// </summary>
        public bool IsCurved => true;

        /// <summary>
        /// Property to return the metadata.
        /// <seealso cref="Jalvavel.Cad.Lib.Metadata.Metadata"/> 
        /// </summary>
        public Metadata Metadata
        {
            get { return metadata; }
            set { metadata = value; }
        }

        /// <summary>
        /// It performs a check if the circle is totally planar.
        /// </summary>
        /// <param name="precision">
        /// The needed precision.
        /// </param>
        /// <exception cref="InvalidCurveException">Thrown when the elliptical arc is not valid. </exception>
        /// <returns>
        /// True, if the circle is planar.  False, otherwhise.
        /// </returns>
        public bool IsPlanar(out PlanarSurface plane, double precision = 1e-6)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            // Only the two stored endpoints are tested against the plane. Interior points are
            // built inside the plane by PointAt, so they need no test.
            if (originalStart.IsOn(this.plane, precision) && originalEnd.IsOn(this.plane, precision))
            {
                // The out plane is a clone, so changing it does not change this arc.
                plane = (PlanarSurface)this.plane.Clone();
                return true;
            }
            // The out parameter is always set, to null whenever the endpoints are not on the
            // plane.
            plane = null;
            return false;
        }

        /// <summary>
        /// Uses the IsPlanar procedure and checks wether the pair-wise memberes are coincident.
        /// </summary>
        /// <param name="plane">
        /// The surface to compare origin and normal correspondences.
        /// <seealso cref="Jalvavel.Cad.Geometry.Surfaces.PlanarSurface"/> 
        /// </param>
        /// <param name="precision">
        /// The precision to be used to compare values.
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the elliptical arc is not valid.
        /// </exception>
        /// <exception cref="InvalidSurfaceException">
        /// Thrown when the surface is not valid.
        /// </exception>
        /// <returns>
        /// True if the elliptical arc lies within the surface.  False, otherwhise.
        /// </returns>
        public bool IsInPlane(PlanarSurface plane, double precision = 1e-6)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!plane.IsValid)
                throw new InvalidSurfaceException("The surface the ellipse is checked to be in is not valid.");

            // The arc has to be planar before its plane can be compared with the given surface. A
            // non-planar arc is never reported as lying in a plane.
            if (IsPlanar(out PlanarSurface ellipsePlane, precision))
            {
                return SurfaceHelper.AreCoincident(ellipsePlane, plane, precision);
            }
            return false;
        }

        /// <summary>
        /// Performs a translation based on a direction vector.
        /// </summary>
        /// <param name="translation">
        /// The direction vector defining the translation.
        /// <seealso cref="devDept.Geometry.Vector3D"/> 
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown if the elliptical arc is not valid.
        /// </exception>
        public void Translate(Vector3D translation)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            // All transforms go through TransformBy, which keeps the points, plane and radii
            // handling in one place.
            TransformBy(new Translation(translation));
        }

        /// <summary>
        /// Performs a translation based on a given translation object.
        /// </summary>
        /// <param name="translation">
        /// The translation object defining the translation.
        /// <seealso cref="Jalvavel.Cad.Geometry.Transformations.Translation"/> 
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown by <see cref="Translate(Vector3D)"/> when the elliptical arc is not valid.
        /// </exception>
        /// <exception cref="InvalidTransformationException">
        /// Thrown when the translation is not valid.
        /// </exception>
        public void Translate(Translation translation)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!translation.IsValid())
                throw new InvalidTransformationException("The translation is not valid.");
            TransformBy(translation);
        }

        /// <summary>
        /// Performs a rotation based on an angle and a rotation axis.
        /// </summary>
        /// <param name="angle">
        /// The angle in rad.
        /// </param>
        /// <param name="axis">
        /// The rotation axis.
        /// <seealso cref="devDept.Geometry.Vector3D"/> 
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown if the elliptical arc is not valid.
        /// </exception>
        public void Rotate(double angle, Vector3D axis)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            // Rotation takes the axis first and the angle second, the reverse of this method's
            // parameter order.
            TransformBy(new Rotation(axis, angle));
        }

        /// <summary>
        /// Performs a rotation based on a given rotation object.
        /// </summary>
        /// <param name="rotation">
        /// The rotation object.
        /// <seealso cref="Jalvavel.Cad.Geometry.Transformations.Rotation"/> 
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown by <see cref="Rotate(double,Vector3D)"/> when the elliptical arc is not valid.
        /// </exception>
        /// <exception cref="InvalidTransformationException">
        /// Thrown when the rotation is not valid.
        /// </exception>
        public void Rotate(Rotation rotation)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!rotation.IsValid())
                throw new InvalidTransformationException("The rotation is not valid.");
            TransformBy(rotation);
        }

        /// <summary>
        /// Performs a scale operation.
        /// </summary>
        /// <param name="fixedPoint">
        /// The fixed point to scale around.
        /// <seealso cref="devDept.Geometry.Point3D"/> 
        /// </param>
        /// <param name="factor">
        /// The scale factor.
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the elliptical arc is not valid.
        /// </exception>
        public void Scale(Point3D fixedPoint, double factor)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            // Scale takes the factor first and the fixed point second, the reverse of this
            // method's parameter order.
            TransformBy(new Scale(factor, fixedPoint));
        }

        /// <summary>
        /// Performs a scale operation.
        /// </summary>
        /// <param name="scale">
        /// The scale object to work with.
        /// <seealso cref="Jalvavel.Cad.Geometry.Transformations.Scale"/> 
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown by <see cref="Scale(Point3D, double)"/> when the elliptical arc is not valid.
        /// </exception>
        /// <exception cref="InvalidTransformationException">
        /// Thrown when the scale is not valid.
        /// </exception>
        public void Scale(Scale scale)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!scale.IsValid())
                throw new InvalidTransformationException("The scale is not valid.");
            TransformBy(scale);
        }

        /// <summary>
        /// Mehtod to divide an elliptical arc into subelliptical arcs. A multicurve wouldn't be managable
        /// when without division when using operations on each subelliptical arc part.
        /// All new euclidean parts would define a own Ellipse instance via its cloned plane, radii an domain.
        /// </summary>
        /// <returns>
        /// True if it is a multicurve. False otherwhise.
        /// </returns>
        public bool IsMultiCurve => false;

        /// <summary>
        /// Property to return a list of all subelliptical arc parts in a multicurve, which builds this EllipticalArc.
        /// </summary>
        public List<ITrimmedCurve> CurveList => new() { this };

        /// <summary>
        /// Property which accesses the start point of the elliptical arc.
        /// </summary>
        public Point3D StartPoint { get { return originalStart; } set { originalStart = value; } }

        /// <summary>
        /// Property which accesses the end point of the elliptical arc.
        /// </summary>
        public Point3D EndPoint { get { return originalEnd; } set { originalEnd = value; } }

        /// <summary>
        /// Property to access the middle point of the elliptical arc.
        /// </summary>
        public Point3D MidPoint { get { return PointAt(0.5); } }

        /// <summary>
        /// Property to access the length of a curve.
        /// <seealso cref="Jalvavel.Cad.Lib.Metadata.Metadata"/> 
        /// </summary>
        public double Length
        {
            get
            {
                // https://de.wikipedia.org/wiki/Ellipse
                // https://en.wikipedia.org/wiki/Ellipse, Ramanujan's ellipse circumference approximation
                double arcLength = Math.PI * (3 * (radiusX + radiusY) - Math.Sqrt((3 * radiusX + radiusY) * (radiusX + 3 * radiusY)));
                // The full circumference is scaled by the fraction of 2π the domain sweeps. This
                // treats arc length as proportional to angle, which holds exactly only when the
                // radii are equal. Example: a quarter domain of π/2 on the unit circle gives π/2.
                return Domain.Length * arcLength / (2 * Math.PI);
            }
        }

        /// <summary>
        /// Property which returns the radius of the circle which would result from this elliptical arc.
        /// </summary>
        public double CircleRadius
        {
            get
            {
                // The result is half of the larger radius, not the larger radius itself. Example:
                // radiusX=4 and radiusY=2 give 2.
                return Math.Max(radiusX, radiusY) / 2;
            }
        }

        /// <summary>
        /// Converts the curve into an ellipse.
        /// <seealso cref="Jalvavel.Cad.Geometry.Curves.Ellipse"/> 
        /// </summary>
        public Ellipse BasisCurve
        {
            get
            {
                // The plane and center are cloned so that the returned ellipse can be changed
                // without moving this arc.
                return new Ellipse((PlanarSurface)plane.Clone(), (Point3D)Center.Clone(), radiusX, radiusY)
                {
                    Orientation = orientation
                };
            }
        }

        /// <summary>
        /// Returns the point on the elliptical arc at a given t [0,1] value.
        /// </summary>
        /// <param name="t">
        /// A t value between 0 and 1 to calculate the point at.
        /// </param>
        /// <returns>
        /// The point on the ellipse
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the t [0,1] value is not in a range of 0 and 1.
        /// </exception>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the curve is not valid.
        /// </exception>
        public Point3D PointAt(double t)
        {
            // Both ends are inclusive: t=0 is the start angle and t=1 the end angle. The message's
            // "(0,1)" still allows the endpoints.
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException("t", "The t value is out of range! (0,1)");
            if (!IsValid)
                throw new InvalidCurveException();

            // The angles are read before the wrap adjustment. Only local copies are shifted, never
            // stored values.
            double startAngle = StartAngleInRadian;
            double endAngle = EndAngleInRadian;
            double arcAngle;
            if (orientation == CurveOrientationType.Trigonometric)
            {
                //Wenn der Anfang < Ende ist, war alles in Ordnung, sonst umdrehen, weil wir in diesem Fall in Wirklichkeit das "andere"
                //Stück Kreis benutzen wollen
                if (endAngle < startAngle)
                    endAngle += 2 * Math.PI;
                // Counter-clockwise runs from startAngle up to endAngle. After the wrap above, t=0
                // gives the start angle and t=1 gives end+2π, which lands on the same point as the
                // end angle. Example: start 5.0 and end 1.0 give end 1.0 + 2π ≈ 7.283, so t=0.5
                // maps to about 6.142.
                arcAngle = startAngle + t * (endAngle - startAngle);
            }
            else
            {
                //Wenn der Anfang > Ende ist, war alles in Ordnung, sonst umdrehen, weil wir in diesem Fall in Wirklichkeit das "andere"
                //Stück Kreis benutzen wollen
                if (startAngle < endAngle)
                    startAngle += 2 * Math.PI;
                // Clockwise runs from startAngle down to endAngle. If startAngle is below
                // endAngle, it is lifted by 2π so the sweep stays downward. Example: start 0.5 and
                // end 1.0 give start 0.5 + 2π ≈ 6.783, a 5.783 rad sweep.
                arcAngle = startAngle - t * (startAngle - endAngle);
            }

            // The columns of this matrix are the plane's X, Y and Z axes. It maps a vector in
            // plane-local coordinates to world coordinates, so the arc follows the plane's own
            // axes rather than the world axes.
            Matrix m = new Matrix(3, 3);
            m[0, 0] = Plane.CS.AxisX.X;
            m[1, 0] = Plane.CS.AxisX.Y;
            m[2, 0] = Plane.CS.AxisX.Z;
            m[0, 1] = Plane.CS.AxisY.X;
            m[1, 1] = Plane.CS.AxisY.Y;
            m[2, 1] = Plane.CS.AxisY.Z;
            m[0, 2] = Plane.CS.AxisZ.X;
            m[1, 2] = Plane.CS.AxisZ.Y;
            m[2, 2] = Plane.CS.AxisZ.Z;

            // The local Z component stays 0, so the point always lies in the plane through Center.
            // radiusX scales along AxisX and radiusY along AxisY. Example: radiusX=2 and radiusY=1
            // at angle π/2 give the local vector (0, 1, 0).
            Vector v = new Vector(3);
            v[0] = radiusX * Math.Cos(arcAngle);
            v[1] = radiusY * Math.Sin(arcAngle);

            Vector targetVector = m * v;

            // A new Point3D is built from the center's coordinates so that adding the offset
            // leaves plane.Origin unchanged.
            Point3D p = new Point3D(Center.X, Center.Y, Center.Z);
            p.X += targetVector[0];
            p.Y += targetVector[1];
            p.Z += targetVector[2];
            return p;
        }

        /// <summary>
        /// Returns the tangent direction at a given t [0,1] value.
        /// </summary>
        /// <param name="t">
        /// A t value between 0 and 1.
        /// </param>
        /// <returns>
        /// The tangent direction.
        /// <seealso cref="devDept.Geometry.Vector3D"/> 
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when the t value is not in a range between 0 and 1.
        /// </exception>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the elliptical arc is not valid.
        /// </exception>
        public Vector3D TangentAt(double t)
        {
            if (t < 0 || t > 1)
                throw new ArgumentOutOfRangeException("t", "The t value is out of range! (0,1)");
            if (!IsValid)
                throw new InvalidCurveException();

            // PointAt repeats the range and validity checks, so those checks also run again here.
            Point3D tangentPoint = PointAt(t);

            //Create direction vector to start from the overall center
            Vector3D direction = new Vector3D(Center, tangentPoint);

            //Create a tangent direction from the derivative of the ellipse in plane-local coordinates.
            double localX = Vector3D.Dot(direction, Plane.CS.AxisX);
            double localY = Vector3D.Dot(direction, Plane.CS.AxisY);
            Vector3D tangentdir = Plane.CS.AxisX * (-(radiusX / radiusY) * localY) + Plane.CS.AxisY * ((radiusY / radiusX) * localX);
            if (orientation != CurveOrientationType.Trigonometric)
                tangentdir = tangentdir * -1.0;
            // Normalize leaves a unit vector only when the derivative is nonzero. IsValid
            // requires both radii to be positive, so the point is never the center.
            tangentdir.Normalize();

            return tangentdir;
        }

        /// <summary>
        /// Checks whether the end and start point of the elliptical arc are equal.
        /// </summary>
        /// <param name="precision">
        /// The needed precision.
        /// </param>
        /// <returns>
        /// True, if the arc is closed.  False, otherwhise.
        /// </returns>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the elliptical arc is not valid.
        /// </exception>
        public bool IsClosed(double precision = 1e-6)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            // Matching endpoints alone are not enough, because a zero-length arc also has equal
            // start and end points. The domain must also span a full 2π within the precision.
            return StartPoint.Equals(EndPoint, precision) && Math.Abs(Domain.Length - 2 * Math.PI) < precision;
        }

        /// <summary>
        /// Returns the orientation of a elliptical arc.
        /// </summary>
        /// <param name="plane">
        /// The surface to check the orientation in.
        /// <seealso cref="Jalvavel.Cad.Geometry.Surfaces.PlanarSurface"/> 
        /// </param>
        /// <param name="precision">
        /// The needed precision.
        /// </param>
        /// <returns>
        /// The orientation.
        /// <seealso cref="Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType"/> 
        /// </returns>
        /// <exception cref="InvalidCurveException"> 
        /// Thrown when the curve is not valid. 
        /// </exception>
        /// <exception cref="InvalidSurfaceException">
        /// Thrown when the surface is not valid.
        /// </exception>
        public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1e-6)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!plane.IsValid)
                throw new InvalidSurfaceException("The surface the curve is checked to be in is not valid.");
            return CurveHelper.GetOrientation(this, plane, precision);
        }

        /// <summary>
        /// Sets the orientation of a elliptical arc.
        /// </summary>
        /// <param name="plane">
        /// The surface to set the orientation in.
        /// <seealso cref="Jalvavel.Cad.Geometry.Surfaces.PlanarSurface"/> 
        /// </param>
        /// <param name="orientation">
        /// The orientation to be set to.
        /// <seealso cref="Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType"/> 
        /// </param>
        /// <param name="precision">
        /// The needed precision.
        /// </param>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the curve is not valid.
        /// </exception>
        /// <exception cref="InvalidSurfaceException">
        /// Thrown when the surface is not valid.
        /// </exception>
        public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1e-6)
        {
            if (!IsValid)
                throw new InvalidCurveException();
            if (!plane.IsValid)
                throw new InvalidSurfaceException("The surface the curve is checked to be in is not valid.");
            // The orientation is measured in the given plane, which may differ from the arc's own
            // plane. If it does not match the requested one, the arc is reversed.
            if (GetOrientation(plane, precision) != orientation)
                Reverse();
        }

        /// <summary>
        /// Property to modify the Orientation of the curve.
        /// </summary>
        public CurveOrientationType Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>
        /// Performs an operation to switch the orientation of the curve.
        /// </summary>
        /// <exception cref="InvalidCurveException">
        /// Thrown when the curve is not valid.
        /// </exception>
        public void SwitchOrientation()
        {
            if (!IsValid)
                throw new InvalidCurveException();
            // Any value other than CounterClockwise becomes CounterClockwise, so this toggle is
            // exact only between the two named values.
            if (orientation == CurveOrientationType.Trigonometric)orientation = CurveOrientationType.Clockwise;
            else orientation = CurveOrientationType.Trigonometric;
        }

        /// <summary>
        /// Performs a deep copy of this Ellipse instance.
        /// </summary>
        /// <returns>
        /// A deep copy wrapped in a object class.
        /// </returns>
        public object Clone()
        {
            // The copy constructor does the deep copy of the plane, points and metadata.
            return new EllipticalArc(this);
        }

        /// <summary>
        /// Compares two EllipticalArcs with respect to their values.
        /// </summary>
        /// <param name="other">
        /// The object which wants to be compared with.
        /// </param>
        /// <returns>
        /// True, if the curves are equal. False, otherwhise.
        /// </returns>
        public bool Equals(EllipticalArc other)
        {
            // Value equality uses a fixed tolerance of 1e-6, matching the default precision of the
            // other checks.
            return Equals(other, 1e-6);
        }
    }
}
