/*
 * Models a circular arc as a plane whose origin is the centre, a start point, an end point and a
 * direction flag; radius, angles, length and sample points are recomputed from these on each
 * access rather than stored. The start and end angles are measured in the plane's own axes, and
 * Domain orders them according to the flag, which PointAt then walks to map a parameter from 0 to
 * 1 onto a point. Most transform, orientation and query methods first check IsValid and throw
 * InvalidCurveException when it fails, so an arc lacking its plane or a point can be built but not
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Cad.Geometry.Analytics;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;


namespace Jalvavel.Cad.Geometry.Curves
{
	public partial class Arc : ITrimmedCurve<Circle>, ITrimmedCurve, ICurve, ICloneable, IOrientedCurve, IEquatable<Arc>
	{
		/// <summary>
		/// Radius is derived from _start alone, so the end point does not affect it.
		/// </summary>
		private Point3D _start;
		private Point3D _end;
		/// <summary>
		/// The plane's origin doubles as the arc centre, and its coordinate system gives the
		/// zero-angle direction (AxisX) and the rotation axis (AxisZ).
		/// </summary>
		private PlanarSurface _plane;
		private CurveOrientationType _orientation;

		private Jalvavel.Cad.Lib.Metadata.Metadata _metadata;

		public PlanarSurface Plane
		{
			get { return _plane; }
			set { _plane = value; }
		}
		/// <summary>
		/// There is no separate centre field: setting Center moves the plane's origin, and every
		/// derived value follows it.
		/// </summary>
		public Point3D Center
		{
			get { return _plane!.Origin; }
			set { _plane!.Origin = value; }
		}
		public double Radius
		{
			get { return Center.DistanceTo(_start); }
		}

		public double Diameter
		{
			get { return Radius * 2.0; }
		}

		public AngleInterval Domain
		{
			get
			{
				// For Clockwise the two angles are passed in swapped order, so the interval is
				// taken from the end angle to the start angle.
				if (_orientation == CurveOrientationType.Trigonometric)
				{
					return new AngleInterval(StartAngleInRadian, EndAngleInRadian);
				}
				return new AngleInterval(EndAngleInRadian, StartAngleInRadian);
			}
		}
		public double AngleInRadians
		{
			get { return Domain.Length; }
		}
		public double StartAngleInRadian
		{
			get
			{
				Vector3D start = new Vector3D(Center, StartPoint);
				// Signed angle about the plane normal AxisZ, from AxisX to the vector from centre
				// to start; a start point lying along AxisX gives zero.
				return Vector3D.SignedAngleBetween(_plane!.CS.AxisX, start, _plane!.CS.AxisZ);
			}
		}
		public double EndAngleInRadian
		{
			get
			{
				Vector3D end = new Vector3D(Center, EndPoint);
				return Vector3D.SignedAngleBetween(_plane!.CS.AxisX, end, _plane!.CS.AxisZ);
			}
		}

		public Arc(PlanarSurface arcPlane, Point3D start, Point3D end, CurveOrientationType orientation)
			: this()
		{
			// The arc keeps its own clones of the plane and points, so later changes to the
			// caller's objects do not reach it.
			_plane = (PlanarSurface)arcPlane.Clone();
			_start = (Point3D)start.Clone();
			_end = (Point3D)end.Clone();
			_orientation = orientation;
		}
		public Arc(PlanarSurface arcPlane, Point3D center, Point3D start, Point3D end, CurveOrientationType orientation)
			: this(arcPlane, start, end, orientation)
		{
			// Runs after the chained constructor has cloned the plane, so replacing the origin
			// with the given centre changes only this arc's copy.
			Center = (Point3D)center.Clone();
		}
		public Arc(PlanarSurface arcPlane, double radius, double startAngle, double endAngle, CurveOrientationType orientation)
				: this()
		{
			_plane = (PlanarSurface)arcPlane.Clone();
			_orientation = orientation;
			// Both points are placed by the helper at the given radius and angles in the cloned
			// plane; Radius later reads back the distance of the start point.
			_start = GeometryHelper.ComputePoint(_plane, radius, startAngle);
			_end = GeometryHelper.ComputePoint(_plane, radius, endAngle);
		}
		public Arc(Point3D start, Point3D mid, Point3D end)
				: this()
		{
			// The normal is the cross product of start-to-mid and start-to-end, so its sign
			// depends on which way the three points turn.
			Vector3D v1 = new Vector3D(start, mid);
			Vector3D v2 = new Vector3D(start, end);
			Vector3D normal = Vector3D.Cross(v1, v2);
			normal.Normalize();

			// The plane is first rooted at start and then moved onto the circle's centre through
			// the Center setter.
			_plane = new PlanarSurface(start, normal);
			Point3D center = GeometryHelper.ComputeCircleCenter(start, mid, end);
			this.Center = center;

			// Start and end must be set before the IsOn test below, which reads them through this
			// arc.
			_start = (Point3D)start.Clone();
			_end = (Point3D)end.Clone();
			// The counterclockwise sweep is assumed first; if mid is not on that arc within 1e-6,
			// the flag switches to Clockwise.
			_orientation = CurveOrientationType.Trigonometric;
			if (mid.IsOn(this, 1e-06) == false)
			{
				_orientation = CurveOrientationType.Clockwise;
			}
		}
		public Arc(Arc curve)
				: this()
		{
			// A null source, or a null part of it, is skipped, so those fields keep whatever the
			// parameterless constructor set.
			if (curve != null)
			{
				if (curve.Plane != null)
				{
					_plane = (PlanarSurface)curve.Plane.Clone();
				}

				if (curve.StartPoint != null)
				{
					_start = (Point3D)curve.StartPoint.Clone();
				}

				if (curve.EndPoint != null)
				{
					_end = (Point3D)curve.EndPoint.Clone();
				}
				_orientation = curve.Orientation;
				if (curve.Metadata != null)
				{
					_metadata = (Jalvavel.Cad.Lib.Metadata.Metadata)curve.Metadata.Clone();
				}
			}
		}

		public static bool operator ==(Arc left, Arc right)
		{
			// Two nulls compare equal and a null against an arc compares unequal; only two arcs
			// reach Equals.
			if (Object.ReferenceEquals(left, null) || Object.ReferenceEquals(right, null))
			{
				return Object.ReferenceEquals(left, right);
			}
			return left.Equals(right);
		}
		public static bool operator !=(Arc left, Arc right)
		{
			return !(left == right);
		}
		public override bool Equals(object? other)
		{
			if (other is null)
			{
				return false;
			}
			if (other is Arc)
			{
				// Uses the tolerance overload with 1e-6, the same value the other methods take by
				// default.
				return (Equals((other as Arc), 1.0e-6));
			}
			return false;
		}
		/// <summary>
		/// The hash is the same for every arc, so arcs that compare equal by tolerance always hash
		/// alike.
		/// </summary>
		public override int GetHashCode()
		{
			return CurveType.GetHashCode();
		}
		public override string ToString()
		{
			// Angle and radius are printed with two decimals; the points use their own ToString.
			return StartPoint.ToString() + " - " + EndPoint.ToString() + " - " + Center.ToString() + " - " + this.AngleInRadians.ToString("0.00") + " - " + this.Radius.ToString("0.00");
		}

		public CurveType CurveType
		{
			get { return CurveType.Arc; }
		}
		public bool IsValid
		{
			get
			{
				// Validity needs both points, a valid plane and a start point at positive distance
				// from the centre; a start point on the centre gives radius 0 and fails.
				if ((_start != null) && (_end != null) && (_plane != null) && (_plane.IsValid))
				{
					return (Radius > 0.0);
				}
				return false;
			}
		}
		public bool IsCurved
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Metadata information for the curve
		/// </summary>
		public Jalvavel.Cad.Lib.Metadata.Metadata Metadata
		{
			get { return _metadata; }
			set { _metadata = value; }
		}
		public bool IsPlanar(out PlanarSurface plane, double precision = 1e-06)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// Only the two end points are tested against the plane; on success the caller gets a
			// clone of the arc's plane, on failure null.
			if ((_start.IsOn(_plane, precision) == true) && (_end.IsOn(_plane, precision) == true))
			{
				plane = (PlanarSurface)_plane.Clone();

				return true;
			}
			plane = null!;
			return false;
		}
		public bool IsInPlane(PlanarSurface plane, double precision = 1e-06)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			if (plane.IsValid == false)
			{
				throw new InvalidSurfaceException("The given plane is not valid!");
			}

			PlanarSurface thisPlane = null;
			// The arc's own plane is compared with the given one, so the arc counts as in a plane
			// only when the two planes coincide within precision.
			if ((IsPlanar(out thisPlane, precision) == true) && (thisPlane != null))
			{
				return SurfaceHelper.AreCoincident(thisPlane, plane, precision);
			}

			return false;
		}
		/// <summary>
		/// Translate curve using a vector
		/// </summary>
		/// <param name="translation">Translation vector</param>
		public void Translate(Vector3D translation)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// This overload builds the Translation itself and does not call IsValid on it, unlike
			// the Translation overload below.
			TransformBy(new Translation(translation));
		}
		/// <summary>
		/// Translate curve using a translation
		/// </summary>
		/// <param name="translation">Translation transformation</param>
		public void Translate(Translation translation)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			if (translation.IsValid() == false)
			{
				throw new InvalidTransformationException("The given transformation is invalid!");
			}
			TransformBy(translation);
		}
		/// <summary>
		/// Rotate a curve using an axis
		/// </summary>
		/// <param name="angle">angle of rotation</param>
		/// <param name="axis">rotation axis</param>
		public void Rotate(double angle, Vector3D axis)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// Rotation takes the axis first and the angle second, the reverse of this method's
			// parameter order.
			TransformBy(new Rotation(axis, angle));
		}
		/// <summary>
		/// Rotate a curve using a rotation
		/// </summary>
		/// <param name="rotation">rotation transformation</param>
		public void Rotate(Rotation rotation)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			if (rotation.IsValid() == false)
			{
				throw new InvalidTransformationException("The given transformation is invalid!");
			}
			TransformBy(rotation);
		}
		/// <summary>
		/// Scale a curve by factor
		/// </summary>
		/// <param name="fixedPoint">Fixed point of the scaling</param>
		/// <param name="factor">Scale factor</param>
		public void Scale(Point3D fixedPoint, double factor)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// Scale takes the factor first and the fixed point second.
			TransformBy(new Scale(factor, fixedPoint));
		}
		/// <summary>
		/// Scale a curve by Scale
		/// </summary>
		/// <param name="scale">Scale transformation</param>
		public void Scale(Scale scale)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			if (scale.IsValid() == false)
			{
				throw new InvalidTransformationException("The given transformation is invalid!");
			}
			TransformBy(scale);
		}

		public bool IsMultiCurve
		{
			get { return false; }
		}
		public List<ITrimmedCurve> CurveList
		{
			// A new single-item list is built on every access, so adding to it does not change the
			// arc.
			get { return new List<ITrimmedCurve>() { this }; }
		}
		public Point3D StartPoint
		{
			get { return _start; }
			// Unlike the constructors, the setters store the given point itself rather than a
			// clone, and Radius follows a new start point.
			set { _start = value; }
		}
		public Point3D EndPoint
		{
			get { return _end; }
			set { _end = value; }
		}
		public Point3D MidPoint
		{
			// Half of the parameter range, which PointAt maps to the angle halfway through the
			// domain.
			get { return PointAt(0.5); }
		}
		public double Length
		{
			// Swept angle times radius; a quarter turn of π/2 on radius 2 gives a length of π.
			get { return Domain.Length * Radius; }
		}

		public double CircleRadius => Radius;

		public Circle BasisCurve
		{
			get 
			{ 
				// The full circle gets a cloned plane, the radius and the direction flag, but not
				// the start and end points.
				return new Circle((PlanarSurface)_plane.Clone(), Radius) { Orientation = _orientation };
			}
		}
		public Point3D PointAt(double t)
		{
			if ((t < 0.0) || (t > 1.0))
			{
				throw new ArgumentOutOfRangeException("t", "Expected value between 0 to 1!");
			}
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// Trigonometric arcs advance from T0, while Clockwise arcs start from T1 and move back
			// toward T0 by the same fraction of the domain.
			double angle = Domain.T0 + t * Domain.Length;
			if (_orientation == CurveOrientationType.Clockwise)
			{
				angle = Domain.T1 - t * Domain.Length;
			}
			// The columns of this matrix are the plane's X, Y and Z axes, so multiplying by a
			// local vector expresses it in world coordinates.
			Matrix tMatr = new Matrix(3, 3);

			tMatr[0, 0] = _plane.CS.AxisX.X;
			tMatr[1, 0] = _plane.CS.AxisX.Y;
			tMatr[2, 0] = _plane.CS.AxisX.Z;
			tMatr[0, 1] = _plane.CS.AxisY.X;
			tMatr[1, 1] = _plane.CS.AxisY.Y;
			tMatr[2, 1] = _plane.CS.AxisY.Z;
			tMatr[0, 2] = _plane.CS.AxisZ.X;
			tMatr[1, 2] = _plane.CS.AxisZ.Y;
			tMatr[2, 2] = _plane.CS.AxisZ.Z;

			// In-plane coordinates of the point at that angle, with radius times cosine along
			// AxisX and radius times sine along AxisY.
			Vector v = new Vector(3);
			v[0] = Radius * Math.Cos(angle);
			v[1] = Radius * Math.Sin(angle);
			Vector w = tMatr * v;

			// A new point is built from the centre's coordinates so the plane's origin is not
			// modified by the additions below.
			Point3D point = new Point3D(Center.X, Center.Y, Center.Z);
			point.X = point.X + w[0];
			point.Y = point.Y + w[1];
			point.Z = point.Z + w[2];

			return point;
		}
		/// <summary>
		/// The tangent is Normal x (point - center) for Trigonometric and its opposite for
		/// Clockwise, so it follows the direction in which PointAt traverses the arc.
		/// </summary>
		public Vector3D TangentAt(double t)
		{
			if ((t < 0.0) || (t > 1.0))
			{
				throw new ArgumentOutOfRangeException("t", "Expected value between 0 to 1!");
			}
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// PointAt checks t and validity again; the vector from centre to that point is then
			// crossed with the plane normal to turn it a quarter turn within the plane.
			Point3D point = PointAt(t);
			Vector3D v1 = new Vector3D(Center, point);
			Vector3D v2 = Vector3D.Cross(Plane.Normal, v1);
			if (_orientation == CurveOrientationType.Clockwise)
			{
				v2 = Vector3D.Cross(v1, Plane.Normal);
			}
			v2.Normalize();
			return v2;
		}
		public bool IsClosed(double precision = 1e-06)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// Both tests are needed: matching end points alone would also fit an arc sweeping no
			// angle, so the domain must also span 2π within precision.
			return ((StartPoint.Equals(EndPoint, precision) == true) && (Math.Abs(Domain.Length - 2.0 * Math.PI) < precision));
		}

		public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1e-06)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			if (plane.IsValid == false)
			{
				throw new InvalidSurfaceException("The parameter plane is not valid!");
			}
			// The orientation is judged as seen from the given plane, not from the arc's own flag.
			return CurveHelper.GetOrientation(this, plane, precision);
		}
		public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1e-06)
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			if (plane.IsValid == false)
			{
				throw new InvalidSurfaceException("The parameter plane is not valid!");
			}

			// Reverse is called only when the orientation seen from the given plane differs from
			// the one requested.
			if (GetOrientation(plane, precision) != orientation)
			{
				this.Reverse();
			}
		}
		public CurveOrientationType Orientation
		{
			get { return _orientation; }
			set { _orientation = value; }
		}
		public void SwitchOrientation()
		{
			if (IsValid == false)
			{
				throw new InvalidCurveException();
			}
			// Only the flag changes; the points stay put, and Domain then takes the two angles in
			// the other order.
			if (_orientation == CurveOrientationType.Trigonometric)
			{
				_orientation = CurveOrientationType.Clockwise;
			}
			else
			{
				_orientation = CurveOrientationType.Trigonometric;
			}
		}

		public object Clone()
		{
			// The copy constructor clones the plane, both points and the metadata.
			return new Arc(this);
		}

		public bool Equals(Arc? other)
		{
			return (Equals(other, 1.0e-6));
		}
	}
}
