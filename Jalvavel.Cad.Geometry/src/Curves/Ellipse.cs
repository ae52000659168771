using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry.Helpers;
namespace Jalvavel.Cad.Geometry.Curves;

public partial class Ellipse : IUntrimmedCurve, ICurve, ICloneable, IOrientedCurve, ITrimmedCurve<Ellipse>, ITrimmedCurve, IEquatable<Ellipse>
{
	private PlanarSurface _plane;

	private double _radiusX;

	private double _radiusY;

	private CurveOrientationType _orientation;

	private Jalvavel.Cad.Lib.Metadata.Metadata _metadata;

	/// <summary>
	///   Gets or sets the plane containing the ellipse.
	/// </summary>
	/// <value>
	///   Plane containing the ellipse.
	/// </value>
	public PlanarSurface Plane
	{
		get
		{
			return _plane;
		}
		set
		{
			_plane = value;
		}
	}

	/// <summary>
	///   Gets or sets the center of the ellipse.
	/// </summary>
	/// <value>
	///   Center of the ellipse.
	/// </value>
	public Point3D Center
	{
		get
		{
			// Center is the plane's origin, so setting it moves the plane and is visible to anyone
			// holding the same plane object. The Plane setter stores the given instance without
			// copying it.
			return _plane.Origin;
		}
		set
		{
			_plane.Origin = value;
		}
	}

	/// <summary>
	///   Gets or sets the radius of the ellipse in X-direction.
	/// </summary>
	/// <value>
	///   Radius in X-direction.
	/// </value>
	public double RadiusX
	{
		get
		{
			return _radiusX;
		}
		set
		{
			_radiusX = value;
		}
	}

	/// <summary>
	///   Radius of the ellipse in Y-direction.
	/// </summary>
	/// <value>
	///   Radius in Y-direction.
	/// </value>
	public double RadiusY
	{
		get
		{
			return _radiusY;
		}
		set
		{
			_radiusY = value;
		}
	}

	/// <summary>
	///   Initializes a new instance of the <see cref="T:Jalvavel.Cad.Geometry.Curves.Ellipse" /> class.
	/// </summary>
	/// <param name="x">
	///  X-coordinate of the center.
	/// </param>
	/// <param name="y">
	///  Y-coordinate of the center.
	/// </param>
	/// <param name="z">
	///  Z-coordinate of the center.
	/// </param>
	/// <param name="radiusX">
	///  Radius of the ellipse in x-direction.
	/// </param>
	/// <param name="radiusY">
	///  Radius of the ellipse in y-direction.
	/// </param>
	public Ellipse(double x, double y, double z, double radiusX, double radiusY) : this()
	{
		// The Center setter writes into the plane, so this relies on the plane being created by
		// the parameterless constructor.
		Center = new Point3D(x, y, z);
		_radiusX = radiusX;
		_radiusY = radiusY;
	}

	/// <summary>
	///   Initializes a new instance of the <see cref="T:Jalvavel.Cad.Geometry.Curves.Ellipse" /> class.
	/// </summary>
	/// <param name="center">
	///  Center of the ellipse.
	/// </param>
	/// <param name="radiusX">
	///  Radius of the ellipse in x-direction.
	/// </param>
	/// <param name="radiusY">
	///  Radius of the ellipse in y-direction.
	/// </param>
	public Ellipse(Point3D center, double radiusX, double radiusY) : this()
	{
		Center = (Point3D)center.Clone();
		_radiusX = radiusX;
		_radiusY = radiusY;
	}

	/// <summary>
	///   Initializes a new instance of the <see cref="T:Jalvavel.Cad.Geometry.Curves.Ellipse" /> class.
	/// </summary>
	/// <param name="plane">
	///   Plane containing the center.
	/// </param>
	/// <param name="center">
	///   Center of the ellipse.
	/// </param>
	/// <param name="radiusX">
	///  Radius of the ellipse in x-direction.
	/// </param>
	/// <param name="radiusY">
	///  Radius of the ellipse in y-direction.
	/// </param>
	public Ellipse(PlanarSurface plane, Point3D center, double radiusX, double radiusY) : this()
	{
		// The plane is copied first and then its origin is replaced, so the given center overrides
		// the plane's own origin and the caller's plane is not changed.
		_plane = (PlanarSurface)plane.Clone();
		Center = (Point3D)center.Clone();
		_radiusX = radiusX;
		_radiusY = radiusY;
	}

	/// <summary>
	///   Initializes a new instance of the <see cref="T:Jalvavel.Cad.Geometry.Curves.Ellipse" /> class.
	/// </summary>
	/// <param name="curve">
	///   The curve to be copied.
	/// </param>
	public Ellipse(Ellipse curve) : this()
	{
		// A null source leaves the state set up by the parameterless constructor. Plane and
		// metadata are cloned so the copy shares no mutable state with the source.
		if (curve != null)
		{
			if (curve.Plane != null)
			{
				_plane = (PlanarSurface)curve.Plane.Clone();
			}
			_radiusX = curve.RadiusX;
			_radiusY = curve.RadiusY;
			_orientation = curve.Orientation;
			if (curve.Metadata != null)
			{
				_metadata = (Jalvavel.Cad.Lib.Metadata.Metadata)curve.Metadata.Clone();
			}
		}
	}

	/// <summary>
	///   Equals operator.
	/// </summary>
	/// <param name="left">
	///   A left ellipse.
	/// </param>
	/// <param name="right">
	///   A right ellipse.
	/// </param>
	/// <returns>
	///   True if left and right ellipses are equal else false.
	/// </returns>
	public static bool operator ==(Ellipse left, Ellipse right)
	{
		// The casts to object compare references, so the null checks do not call this operator
		// again.
		if ((object)left == null)
		{
			if ((object)right == null)
			{
				return true;
			}
			return false;
		}
		if ((object)right == null)
		{
			return false;
		}
		return left.Equals(right);
	}

	/// <summary>
	///   Not equals operator.
	/// </summary>
	/// <param name="left">
	///   A left ellipse.
	/// </param>
	/// <param name="right">
	///   A right ellipse.
	/// </param>
	/// <returns>
	///   True if left and right ellipses are not equal else false.
	/// </returns>
	public static bool operator !=(Ellipse left, Ellipse right)
	{
		return !(left == right);
	}

	/// <summary>
	///   Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.
	/// </summary>
	/// <param name="other">
	///   The point object to be compared to this instance.
	/// </param>
	/// <returns>
	///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <c>false</c>.
	/// </returns>
	public override bool Equals(object other)
	{
		if (other == null)
		{
			return false;
		}
		if (!(other is Ellipse))
		{
			return false;
		}
		// Value comparison uses a fixed tolerance of 1E-06.
		return Equals(other as Ellipse, 1E-06);
	}

	/// <summary>
	///   Returns a hash code for this instance.
	/// </summary>
	/// <returns>
	///   A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
	/// </returns>
	public override int GetHashCode()
	{
		// Equality is tolerance-based, so no field value can be hashed consistently with it. All
		// ellipses therefore share one hash code and hash-based collections fall back to Equals.
		return 0;
	}

	/// <summary>
	///   Returns a <see cref="T:System.String" /> that represents this instance.
	/// </summary>
	/// <returns>
	///   A <see cref="T:System.String" /> that represents this instance.
	/// </returns>
	public override string ToString()
	{
		return "Ellipse:C" + Center.ToString() + ",Rx:" + _radiusX.ToString("G4") + ",Ry:" + _radiusY.ToString("G4");
	}

	/// <summary>
	///   Gets CurveType. It is Ellipse3D for this class.
	/// </summary>
	/// <value>
	///   CurveType.
	/// </value>
	public Jalvavel.Cad.Lib.Enums.Geometry.CurveType CurveType
	{
		get
		{
			return Jalvavel.Cad.Lib.Enums.Geometry.CurveType.Ellipsis;
		}
	}

	/// <summary>
	///   Indicates whether this curve is valid or not.
	/// </summary>
	/// <value>
	///   True if valid else false.
	/// </value>
	public bool IsValid
	{
		get
		{
			// An ellipse is valid only with a plane and both radii strictly positive; a zero
			// radius, which would give a line segment, is rejected. Most members throw
			// InvalidCurveException when this is false.
			if (_plane != null && _radiusX > 0.0)
			{
				return _radiusY > 0.0;
			}
			return false;
		}
	}

	/// <summary>
	/// Indicates whether it is a curved curve or not.
	/// </summary>
	/// <value>
	/// True if curve is curved else false.
	/// </value>
	public bool IsCurved
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	///   Metadata property where you can store curve based information.
	/// </summary>
	/// <value>
	///   A <see cref="T:Jalvavel.Cad.Lib.Metadata.Metadata" /> class.
	/// </value>
	public Jalvavel.Cad.Lib.Metadata.Metadata Metadata
	{
		get
		{
			return _metadata;
		}
		set
		{
			_metadata = value;
		}
	}

	/// <summary>
	///   Determines whether the curve is planar or not within the specified precision.
	/// </summary>
	/// <param name="plane">
	///   The concerned and created plane if curve is planar.
	/// </param>
	/// <param name="precision">
	///   The precision to be used for the evaluation.
	/// </param>
	/// <returns>
	///   True if curve is planar else false. Additionally, a PlanarSurface gets created representing the plane where the curve is contained.
	/// </returns>
	public bool IsPlanar(out PlanarSurface plane, double precision = 1E-06)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		// An ellipse always lies in its own plane, so the precision argument is unused and a copy
		// of the plane is returned, not the plane itself.
		plane = (PlanarSurface)_plane.Clone();
		return true;
	}

	/// <summary>
	///   Determines whether the curve is contained in the plane within the specified precision.
	/// </summary>
	/// <param name="plane">
	///   The concerned plane.
	/// </param>
	/// <param name="precision">
	///   The precision to be used for the evaluation.
	/// </param>
	/// <returns>
	///   True if ellipse is in the given plane else false.
	/// </returns>
	public bool IsInPlane(PlanarSurface plane, double precision = 1E-06)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		if (!plane.IsValid)
		{
			throw new InvalidSurfaceException("Plane");
		}
		// IsPlanar has already returned true for a valid ellipse, so the check against the given
		// plane falls to SurfaceHelper.AreCoincident.
		if (IsPlanar(out PlanarSurface plane2, precision))
		{
			if (plane2 != null)
			{
				return SurfaceHelper.AreCoincident(plane2, plane, precision);
			}
			return false;
		}
		return false;
	}

	/// <summary>
	///  Translate method implementation for the ellipse.
	/// </summary>
	/// <param name="translation">The translation vector.</param>
	public void Translate(Vector3D translation)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		TransformBy(new Translation(translation));
	}

	/// <summary>
	///  Translate method implementation for the ellipse.
	/// </summary>
	/// <param name="translation">The translation vector.</param>
	public void Translate(Translation translation)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		if (!translation.IsValid())
		{
			throw new InvalidTransformationException("The translation was invalid.");
		}
		TransformBy(translation);
	}

	/// <summary>
	///  Rotate method implementation for the ellipse.
	/// </summary>
	/// <param name="angle">The rotation angle.</param>
	/// <param name="axis">The rotation axis.</param>
	public void Rotate(double angle, Vector3D axis)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		TransformBy(new Rotation(axis, angle));
	}

	/// <summary>
	///  Rotate method implementation for the ellipse.
	/// </summary>
	/// <param name="rotation">The rotation.</param>
	public void Rotate(Rotation rotation)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		if (!rotation.IsValid())
		{
			throw new InvalidTransformationException("The rotation was invalid.");
		}
		TransformBy(rotation);
	}

	/// <summary>
	///  Scale method implementation for the ellipse.
	/// </summary>
	/// <param name="fixedPoint">The Scaling fixedPoint.</param>
	/// <param name="factor">The Scaling factor.</param>
	public void Scale(Point3D fixedPoint, double factor)
	{
		if (!IsValid)
		{
			throw new InvalidTransformationException("The scale was invalid.");
		}
		TransformBy(new Scale(factor, fixedPoint));
	}

	/// <summary>
	///  Scale method implementation for the ellipse.
	/// </summary>
	/// <param name="scale">The Scaling.</param>
	public void Scale(Scale scale)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		if (!scale.IsValid())
		{
			throw new InvalidTransformationException("The scale was invalid.");
		}
		TransformBy(scale);
	}

	/// <summary>
	/// Defines the implementation of ITransformable.TransformBy for the ellipse.
	/// </summary>
	/// <param name="transformation">
	/// The transformation can be any kind of Transformation, Rigid transformations are Translation, Mirror and Rotation.
	/// A "Rigid" body transformation causes only changes in the location and orientation of a body, not in shape or size.
	/// The rigid transformations are the most used transformations in geometric modeling.
	/// An additional two transformations are importantly for changing shape and size, Stretch and Scale.
	/// A Stretch transformation will change the shape while a Scale transformation will change size.
	/// </param>
	public void TransformBy(Transformation transformation)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		// Only the plane is transformed; the radii are left unchanged. Translations and rotations
		// move the curve exactly, but any size change must come from how the plane handles the
		// transformation.
		_plane.TransformBy(transformation);
	}

	/// <summary>
	/// Gets a value indicating whether this instance is multi curve.
	/// </summary>
	/// <value>
	///   <c>true</c> if this instance is multi curve; otherwise, <c>false</c>.
	/// </value>
	public bool IsMultiCurve
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// Gets the curve list.
	/// </summary>
	/// <value>
	/// The curve list.
	/// Usually returns exactly one curve of the same curve class. For CompositeCurve instances it represents the sub curves.
	/// </value>
	public List<ITrimmedCurve> CurveList
	{
		get
		{
			// A new list is built on each call, so adding to it does not change the curve.
			return new List<ITrimmedCurve> { this };
		}
	}

	/// <summary>
	/// Gets the start point.
	/// </summary>
	/// <value>
	/// The evaluation t parameter is 0.
	/// </value>
	public Point3D StartPoint
	{
		get
		{
			// Same mapping as PointAt with the angle fixed at zero, so the offset is RadiusX along
			// the plane's X axis and nothing along Y. Unlike PointAt there is no validity check,
			// so a null plane fails here with a null reference.
			Matrix matrix = new Matrix(3, 3);
			matrix[0, 0] = _plane.CS.AxisX.X;
			matrix[1, 0] = _plane.CS.AxisX.Y;
			matrix[2, 0] = _plane.CS.AxisX.Z;
			matrix[0, 1] = _plane.CS.AxisY.X;
			matrix[1, 1] = _plane.CS.AxisY.Y;
			matrix[2, 1] = _plane.CS.AxisY.Z;
			matrix[0, 2] = _plane.CS.AxisZ.X;
			matrix[1, 2] = _plane.CS.AxisZ.Y;
			matrix[2, 2] = _plane.CS.AxisZ.Z;
			Vector vector = new Vector(3);
			vector[0] = _radiusX * Math.Cos(0.0);
			vector[1] = _radiusY * Math.Sin(0.0);
			Vector vector2 = matrix * vector;
			Point3D point3D = (Point3D)Center.Clone();
			point3D.X += vector2[0];
			point3D.Y += vector2[1];
			point3D.Z += vector2[2];
			return point3D;
		}
		// Assignments are ignored; the point is always derived from the plane and radii.
		set
		{
		}
	}

	/// <summary>
	/// Gets the end point.
	/// </summary>
	/// <value>
	/// The end point with the evaluation t parameter 1.
	/// </value>
	public Point3D EndPoint
	{
		get
		{
			// The ellipse is closed, so the end at t = 1 is the same point as the start at t = 0.
			return StartPoint;
		}
		set
		{
		}
	}

	/// <summary>
	/// Gets the mid point.
	/// </summary>
	/// <value>
	/// The mid point with the evaluation t parameter 0.5.
	/// </value>
	public Point3D MidPoint
	{
		get
		{
			return PointAt(0.5);
		}
	}

	/// <summary>
	/// Length of the ellipse.
	/// </summary>
	/// <value>
	/// The length.
	/// </value>
	public double Length
	{
		get
		{
			// Ramanujan's first approximation of the ellipse perimeter, so the value is close but
			// not exact. Example: RadiusX 3, RadiusY 1 gives PI * (12 - Sqrt(10 * 6)) = PI * (12 -
			// 7.746) ≈ 13.36. With equal radii r it reduces to PI * (6r - 4r) = 2 * PI * r, the
			// circle circumference. No validity check is made, so a zero or negative radius still
			// yields a number.
			return (Math.PI * (3.0 * (_radiusX + _radiusY) - Math.Sqrt((3.0 * _radiusX + _radiusY) * (_radiusX + 3.0 * _radiusY))));
		}
	}

	/// <summary>
	/// Radius of the circle when converted.
	/// </summary>
	/// <value>
	/// The circle radius.
	/// </value>
	public double CircleRadius
	{
		get
		{
			// The larger of the two radii is used, so the resulting circle encloses the ellipse.
			// With equal radii either one is returned.
			if (_radiusX > _radiusY)
			{
				return _radiusX;
			}
			return _radiusY;
		}
	}

	/// <summary>
	/// Gets the basis curve of normalized parameter space of this curve.
	/// </summary>
	/// <value>
	/// A curve.
	/// </value>
	public Ellipse BasisCurve
	{
		get
		{
			// Returns an independent copy, so changing it does not affect this instance.
			return (Ellipse)Clone();
		}
	}

	/// <summary>
	/// Gets the value at given evaluation parameter t.
	/// </summary>
	/// <param name="t">The evaluation parameter.</param>
	/// <returns>
	/// Point at t.
	/// </returns>
	public Point3D PointAt(double t)
	{
		// The range check runs before the validity check, so an out-of-range t throws
		// ArgumentOutOfRangeException even on an invalid ellipse.
		if (t < 0.0 || t > 1.0)
		{
			throw new ArgumentOutOfRangeException("t", "Evaluation parameter t is not within 0-1.");
		}
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		// The whole 0-1 range maps to one full turn, so t = 0 and t = 1 give the same point and t
		// = 0.5 lands on the opposite side of the X axis.
		double num = t * 2.0 * Math.PI;
		// The columns are the plane's X, Y and Z axes, so multiplying by the local vector (RadiusX
		// cos, RadiusY sin, 0) turns an in-plane offset into a world offset. Axis order matters:
		// swapping columns would swap which radius follows which axis.
		Matrix matrix = new Matrix(3, 3);
		matrix[0, 0] = Plane.CS.AxisX.X;
		matrix[1, 0] = Plane.CS.AxisX.Y;
		matrix[2, 0] = Plane.CS.AxisX.Z;
		matrix[0, 1] = Plane.CS.AxisY.X;
		matrix[1, 1] = Plane.CS.AxisY.Y;
		matrix[2, 1] = Plane.CS.AxisY.Z;
		matrix[0, 2] = Plane.CS.AxisZ.X;
		matrix[1, 2] = Plane.CS.AxisZ.Y;
		matrix[2, 2] = Plane.CS.AxisZ.Z;
		Vector vector = new Vector(3);
		vector[0] = RadiusX * Math.Cos(num);
		vector[1] = RadiusY * Math.Sin(num);
		// The third component of the local vector stays zero, so the Z axis column never adds to
		// the result and the point stays in the plane.
		Vector vector2 = matrix * vector;
		return new Point3D(Center.X, Center.Y, Center.Z)
		{
			X = ((Point3D)Center.Clone()).X + vector2[0],
			Y = ((Point3D)Center.Clone()).Y + vector2[1],
			Z = ((Point3D)Center.Clone()).Z + vector2[2]
		};
	}

	/// <summary>
	/// Reverses this instance.
	/// </summary>
	public void Reverse()
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		SwitchOrientation();
	}

	/// <summary>
	/// Determines whether this curve instance is closed within the precision.
	/// </summary>
	/// <param name="precision">The precision.</param>
	public bool IsClosed(double precision = 1E-06)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		return true;
	}

	/// <summary>
	/// Gets the orientation.
	/// </summary>
	/// <param name="plane">The plane.</param>
	/// <param name="precision">The precision.</param>
	/// <returns>
	/// Orientation of curve within the given plane.
	/// </returns>
	public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1E-06)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		if (!plane.IsValid)
		{
			throw new InvalidSurfaceException("IOrientedCurve.GetOrientation(): plane is not valid.");
		}

		return CurveHelper.GetOrientation(this, plane, precision);
	}

	/// <summary>
	/// Sets the orientation within the given precision.
	/// Flips the curve if the orientation is different from the evaluated one.
	/// </summary>
	/// <param name="plane">The plane.</param>
	/// <param name="orientation">The orientation.</param>
	/// <param name="precision">The precision.</param>
	public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1E-06)
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		if (!plane.IsValid)
		{
			throw new InvalidSurfaceException("IOrientedCurve.SetOrientation(): plane is not valid.");
		}
		// Reverse only toggles the stored orientation flag and leaves the plane and the points
		// unchanged, so the next evaluation may still report the same orientation.
		if (GetOrientation(plane, precision) != orientation)
		{
			Reverse();
		}
	}

	/// <summary>
	/// Gets or sets the orientation type.
	/// In and not in use property. May be needed for further use.
	/// Cannot be evaluated from data due to the nature of curve description.
	/// </summary>
	/// <value>
	/// The orientation.
	/// </value>
	public CurveOrientationType Orientation
	{
		get
		{
			return _orientation;
		}
		set
		{
			_orientation = value;
		}
	}

	/// <summary>
	/// Switches the orientation in the same plane.
	/// </summary>
	public void SwitchOrientation()
	{
		if (!IsValid)
		{
			throw new InvalidCurveException();
		}
		// Any value other than ClockWise becomes ClockWise, so an unset orientation flips to
		// ClockWise on the first call.
		if (_orientation == CurveOrientationType.Clockwise)
		{
			_orientation = CurveOrientationType.Trigonometric;
		}
		else
		{
			_orientation = CurveOrientationType.Clockwise;
		}
	}

	/// <summary>
	/// Clones this instance.
	/// </summary>
	/// <returns>
	/// Clone as object.
	/// </returns>
	public object Clone()
	{
		return new Ellipse(this);
	}

	/// <summary>
	/// Determines whether the specified ellipse is equal to this instance.
	/// </summary>
	/// <param name="other">The ellipse to compare with.</param>
	/// <returns>
	/// True if equal else false.
	/// </returns>
	public bool Equals(Ellipse other)
	{
		return Equals(other, 1E-06);
	}
}
