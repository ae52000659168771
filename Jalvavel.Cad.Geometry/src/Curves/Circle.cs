using System;
using System.Collections.Generic;

using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Lib.Metadata;
using CircleIntersectionType = Jalvavel.Cad.Lib.Enums.Geometry.CircleIntersectionType;
using CurveOrientationType = Jalvavel.Cad.Lib.Enums.Geometry.CurveOrientationType;
using CurveType = Jalvavel.Cad.Lib.Enums.Geometry.CurveType;
using MathHelper = Jalvavel.Cad.Lib.Helpers.MathHelper;
using CurveHelper = Jalvavel.Cad.Geometry.Helpers.CurveHelper;
using SurfaceHelper = Jalvavel.Cad.Geometry.Helpers.SurfaceHelper;

namespace Jalvavel.Cad.Geometry.Curves;

/// <summary>
/// Represents a circle in 3D space.
/// </summary>
public partial class Circle : IUntrimmedCurve, ICurve, ICloneable, IOrientedCurve, ITrimmedCurve<Circle>, ITrimmedCurve, IEquatable<Circle>
{
    private double _radius;
    
    /// <summary>
    /// The plane carries the circle's centre (its Origin) and its coordinate system. There is no
    /// separate centre field, so replacing the plane also replaces the centre.
    /// </summary>
    private PlanarSurface _circlePlane;
    
    private Metadata _metadata;
    
    private CurveOrientationType _orientation;
    
    /// <summary>
    /// Gets or sets the plane of this circle.
    /// </summary>
    public PlanarSurface Plane
    {
        get => _circlePlane;
        set => _circlePlane = value;
    }
    
    #region Circle Points

    /// <summary>
    /// Gets or sets the center point of this circle.
    /// </summary>
    public Point3D Center
    {
        // The centre is the plane's Origin itself. Writing Center moves the plane, and anything
        // done to the returned point acts on the plane's origin.
        get => _circlePlane.Origin;
        set => _circlePlane.Origin = value;
    } 
    
    #endregion
    
    #region Circle Radius

    /// <summary>
    /// Gets or sets the radius of this circle.
    /// </summary>
    public double Radius
    {
        get => _radius;
        set => _radius = value;
    }

    /// <summary>
    /// Gets the diameter of this circle.
    /// </summary>
    public double Diameter => _radius * 2;

    #endregion
    
    #region Constructors

    /// <summary>
    /// Initializes a circle in the x-y plane.
    /// </summary>
    public Circle() : 
        this(PlanarSurface.XY, 0)
    {
    }
    
    /// <summary>
    /// Initializes a circle with the given point and radius.
    /// </summary>
    /// <param name="x"> X coordinate of the center point of the circle. </param>
    /// <param name="y"> Y coordinate of the center point of the circle. </param>
    /// <param name="radius"> Radius of the circle. </param>
    public Circle(double x, double y, double radius) : 
        this()
    {
        // The plane from the parameterless constructor is thrown away below. Only the origin is
        // set here, so the axes are whatever a default PlanarSurface has.
        _radius = radius;
        _circlePlane = new PlanarSurface()
        {
            Origin = new Point3D(x, y, 0)
        };
    }
    
    /// <summary>
    /// Initializes a circle with the given point and radius.
    /// </summary>
    /// <param name="x"> X coordinate of the center point of the circle. </param>
    /// <param name="y"> Y coordinate of the center point of the circle. </param>
    /// <param name="z"> Z coordinate of the center point of the circle. </param>
    /// <param name="radius"> Radius of the circle. </param>
    public Circle(double x, double y, double z, double radius) :
        this()
    {
        _radius = radius;
        _circlePlane = new PlanarSurface()
        {
            Origin = new Point3D(x, y, z)
        };
    }
    
    /// <summary>
    /// Initializes a circle with the given point and radius.
    /// </summary>
    /// <param name="center"> Center point of the circle. </param>
    /// <param name="radius"> Radius of the circle. </param>
    public Circle(Point3D center, double radius) :
        this(center.X, center.Y, center.Z, radius)
    {
    }
    
    /// <summary>
    /// Initializes a circle with the given point and radius.
    /// </summary>
    /// <param name="circlePlane"> Plane of the circle. </param>
    /// <param name="center"> Center point of the circle. </param>
    /// <param name="radius"> Radius of the circle. </param>
    public Circle(PlanarSurface circlePlane, Point3D center, double radius) :
        this(circlePlane, radius)
    {
        // Cloning keeps the caller's point from becoming the plane's origin, so later edits to
        // either one do not affect the other.
        Center = (Point3D)center.Clone();
    }
    
    /// <summary>
    /// Initializes a circle as a copy of another circle.
    /// </summary>
    /// <param name="curve"> Circle that this circle should be a copy of. </param>
    public Circle(Circle curve) : 
        this()
    {
        // A null source leaves the XY plane with radius 0 from this(), so the result is not valid
        // (IsValid needs radius > 0).
        if (curve != null)
        {
            // A source with a null plane keeps the XY plane from this() rather than copying the
            // null.
            if (curve.Plane != null)
            {
                // The plane is cloned, so transforming the copy never moves the source circle.
                _circlePlane = (PlanarSurface)curve.Plane.Clone();
            }

            _radius = curve.Radius;
            // The field is copied directly, so an orientation that was never set is carried over
            // unchanged.
            _orientation = curve._orientation;

            if (curve.Metadata != null)
            {
                // Metadata is cloned, not shared. Equals compares Metadata with ==, so whether a
                // clone equals its source depends on how Metadata defines ==.
                _metadata = (Metadata)curve.Metadata.Clone();
            }
        }
    }
    
    #endregion
    
    #region Operators [Equals, ToString, GetHashCode]
    
    /// <summary>
    /// Returns the boolean value of the equation if the two circles are equal.
    /// </summary>
    /// <param name="left"> The left circle to be checked. </param>
    /// <param name="right"> The right circle to be checked. </param>
    /// <returns> 
    /// True if these circles are equal; otherwise, false. 
    /// </returns>
    public static bool operator ==(Circle left, Circle right)
    {
        // Null is only equal to null. This early return also lets Equals(Circle, double) test
        // other == null without recursing back into Equals.
        if (left is null || right is null)
        {
            // if both are null, return true, else return false
            return left is null && right is null;
        }

        // The operator compares with the default tolerance of 1e-6, not exactly.
        return left.Equals(right);
    }
    
    /// <summary>
    /// Returns the boolean value of the equation if the two circles are not equal.
    /// </summary>
    /// <param name="left"> The left circle to be checked. </param>
    /// <param name="right"> The right circle to be checked. </param>
    /// <returns>
    /// True if these circles are unequal; otherwise, false.
    /// </returns>
    public static bool operator !=(Circle left, Circle right)
    {
        return !(left == right);
    }
    
    /// <summary>
    /// Determines whether the specified object is equal to the current object.
    /// </summary>
    /// <param name="other"> The object to compare with the current object. </param>
    /// <returns>
    /// True if the specified object is equal to the current object; otherwise, false.
    /// </returns>
    public override bool Equals(object other)
    {
        // Anything that is not a Circle, including null, is unequal.
        return other is Circle && Equals(other as Circle);
    }
    
    /// <summary>
    /// Serves as the default hash function.
    /// </summary>
    /// <returns> A hash code for the current object. </returns>
    public override int GetHashCode()
    {
        // Only the orientation is compared exactly in Equals; the other members use a tolerance.
        return _orientation.GetHashCode();
    }
    
    /// <summary>
    /// Gets a string representation for this circle.
    /// </summary>
    /// <returns>
    /// String representation for this circle.
    /// </returns>
    public override string ToString()
    {
        // The radius is printed with six decimals, the same scale as the default tolerance of
        // 1e-6.
        return $"Center: {Center}, Radius: {_radius:F6}";
    }
    
    #endregion
    
    #region Comparison Method

    /// <summary>
    /// Compares precisely to the other circle with the given precision.
    /// </summary>
    /// <param name="other"> Circle to compare with. </param>
    /// <param name="precision"> Precision that should be used. </param>
    /// <returns> 
    /// True if both circles are the same; otherwise, false. 
    /// </returns>
    public bool Equals(Circle other, double precision)
    {
        // With other null, operator == returns false before calling Equals, so this check does not
        // recurse.
        if (other == null) return false;

        if (ReferenceEquals(this, other)) return true;

        // Centre distance and radius difference are each allowed up to precision. This makes
        // equality non-transitive. For example, radii 1, 1.0000008 and 1.0000016 give A==B and
        // B==C but A!=C at 1e-6. Orientation must match exactly, and Metadata is compared with its
        // == operator.
        return Center.DistanceTo(other.Center) <= precision &&
               Math.Abs(Radius - other.Radius) <= precision &&
               SurfaceHelper.AreCoincident(Plane, other.Plane, precision) &&
               Orientation == other.Orientation &&
               Metadata == other.Metadata;
    }
    
    #endregion

    #region Intersection Methods
    
    /// <summary>
    /// Calculates the intersection points of two circles.
    /// </summary>
    /// <param name="circle"> Second circle. </param>
    /// <param name="p1"> First intersection point. </param>
    /// <param name="p2"> Second intersection point. </param>
    /// <param name="precision"> Precision to check for equality. </param>
    /// <returns>
    /// Circle intersection type.
    /// </returns>
    public CircleIntersectionType IntersectWith(Circle circle, out Point3D p1, out Point3D p2, double precision = 1e-06)
    {
        // check if circle is valid
        if (!IsValid)
        {
            throw new InvalidCurveException();
        }

        // A null circle argument throws NullReferenceException here, not InvalidCurveException.
        if (!circle.IsValid)
        {
            throw new InvalidCurveException("Circle is not valid.");
        }

        // p1 and p2 are assigned by the helper. The returned type says which of them carry
        // meaning.
        return Geometry.Helpers.CurveHelper.Intersection(this, circle, out p1, out p2, precision);
    }

    /// <summary>
    /// Calculates the intersection points of this circle and a given line.
    /// </summary>
    /// <param name="line"> Line to intersect with. </param>
    /// <param name="p1"> First intersection point. </param>
    /// <param name="p2"> Second intersection point. </param>
    /// <param name="precision"> Precision to check for equality. </param>
    /// <returns> 
    /// Circle intersection type. 
    /// </returns>
    public Lib.Enums.Geometry.CircleLineIntersectionType IntersectWith(Line line, out Point3D p1, out Point3D p2, double precision = 1e-06)
    {
        // check if circle is valid
        if (!IsValid)
        {
            throw new InvalidCurveException();
        }

        // A null line argument throws NullReferenceException here.
        if (!line.IsValid)
        {
            throw new InvalidCurveException("Line is not valid.");
        }

        return Geometry.Helpers.CurveHelper.Intersection(this, line, out p1, out p2, precision);
    }

    #endregion

    #region ICurve Interface

    #region Properties

    /// <summary>
    /// Gets the specific <see cref="CurveType"/> of this curve.
    /// </summary>
    public CurveType CurveType => CurveType.Circle;

    /// <summary>
    /// Checks if this curve is valid within its current design.
    /// </summary>
    /// <returns> True, if this curve is valid; otherwise false. </returns>
    public bool IsValid
    {
        get
        {
            if (_circlePlane is null)
            {
                return false;
            }
            
            if (_circlePlane.IsValid is false)
            {
                return false;
            }

            // A zero or negative radius makes the circle invalid, and with it every method that
            // checks IsValid.
            return _radius > 0;
        }
    }

    /// <summary>
    /// Gets if the current curve is curved.
    /// </summary>
    public bool IsCurved => true;
    
    /// <summary>
    /// Gets the length of the curve as double.
    /// </summary>
    public double Length => 2 * Math.PI * _radius;
    
    /// <summary>
    /// Gets or sets the metadata of this curve.
    /// </summary>
    public Metadata Metadata
    {
        get => _metadata;
        set => _metadata = value;
    }
    
    #endregion

    #region Methods

    /// <summary>
    /// Determines if the given curve is planar.
    /// </summary>
    /// <param name="plane"> Plane of the curve when it is planar. </param>
    /// <param name="precision"> Precision that should be used. </param>
    /// <returns> 
    /// True, if this curve is planar; otherwise false. 
    /// </returns>
    public virtual bool IsPlanar(out PlanarSurface plane, double precision = 1e-06)
    {
        if (!IsValid)
        {
            throw new InvalidCurveException();
        }

        // A clone is handed out so callers cannot move this circle through the returned plane.
        plane = (PlanarSurface)_circlePlane.Clone();

        return true;
    }
    
    /// <summary>
    /// Determines if the curve is in the given plane.
    /// </summary>
    /// <param name="plane"> Surface to check. </param>
    /// <param name="precision"> Precision to use. </param>
    /// <returns> 
    /// True, if the curve is in the given plane; otherwise false. 
    /// </returns>
    public virtual bool IsInPlane(PlanarSurface plane, double precision = 1e-06)
    {
        if (!IsValid)
        {
            throw new InvalidCurveException();
        }

        // if this circle is planar
        if (IsPlanar(out var currentPlane, precision) && currentPlane is not null)
        {
            // both surface planes should be the same
            return SurfaceHelper.AreCoincident(currentPlane, plane, precision);
        }

        // For a valid circle IsPlanar here always returns true, so this line is reached only when
        // an override reports non-planar.
        return false;
    }

    #endregion

    #endregion

    #region IGeometricEntity interface

    #region Methods

    /// <summary>
    /// Rounds this circle to the given decimal digits.
    /// </summary>
    /// <param name="d"> Decimals to round to. </param>
    public void Round(int d)
    {
        // Negative digit counts are rejected before the validity check, so this exception takes
        // precedence.
        if (d < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(d), $"Rounding '{d}' must not be less than zero.");
        }

        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // This rounds the plane's origin, because Center returns it. The plane's axes are not
        // rounded.
        Center.Round(d);
        _radius = MathHelper.Round(_radius, d);
    }

    /// <summary>
    /// Translates this circle with the given value.
    /// </summary>
    /// <param name="translation"> Translation value used to translate this circle. </param>
    public void Translate(Vector3D translation)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // IsValid is checked again in the overload. The check here only makes an invalid circle
        // fail before a Translation is built.
        Translate(new Translation(translation));
    }

    /// <summary>
    /// Translates this circle with the given translation.
    /// </summary>
    /// <param name="translation"> Translation against which this circle is translated. </param>
    /// <exception cref="InvalidTransformationException"> Will be thrown if the given translation is invalid. </exception>
    public void Translate(Translation translation)
    {
        // The transformation is checked before the circle, so an invalid transformation is
        // reported even when the circle is also invalid. Rotate and Scale follow the same order.
        if (translation.IsValid() is false)
        {
            throw new InvalidTransformationException("Circle");
        }

        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }
        
        TransformBy(translation);
    }
    
    /// <summary>
    /// Rotates this circle with the given angle and axis.
    /// </summary>
    /// <param name="angle"> Angle of the rotation. </param>
    /// <param name="axis"> Axis of the rotation. </param>
    public void Rotate(double angle, Vector3D axis)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // The Rotation constructor takes axis first, then angle, the reverse of this method's
        // parameter order.
        Rotate(new Rotation(axis, angle));
    }
    
    /// <summary>
    /// Rotates this circle with the given rotation instruction.
    /// </summary>
    /// <param name="rotation"> Rotation instruction for this circle. </param>
    public void Rotate(Rotation rotation)
    {
        if (rotation.IsValid() is false)
        {
            throw new InvalidTransformationException("Circle");
        }

        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }
        
        TransformBy(rotation);
    }
    
    /// <summary>
    /// Scales this circle with the given factor using the given fixed point uniformly.
    /// </summary>
    /// <param name="fixedPoint"> Fixed point, on which the scaling factor will applied on. </param>
    /// <param name="factor"> Scaling factor. </param>
    public void Scale(Point3D fixedPoint, double factor)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // The Scale constructor takes factor first, then fixed point.
        Scale(new Scale(factor, fixedPoint));
    }
    
    /// <summary>
    /// Scales this circle with the given scaling instruction.
    /// </summary>
    /// <param name="scale"> Scaling instruction used to scale this circle. </param>
    public void Scale(Scale scale)
    {
        if (scale.IsValid() is false)
        {
            throw new InvalidTransformationException("Circle");
        }

        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }
        
        TransformBy(scale);
    }
    
    /// <summary>
    /// Transforms this curve depending on the given transformation.
    /// </summary>
    /// <param name="transformation"> Direction for the transformation. </param>
    public void TransformBy(Transformation transformation)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // Only the plane is transformed. The centre and axes move with it because the centre is
        // the plane's origin.
        _circlePlane.TransformBy(transformation);
    }

    #endregion

    #endregion

    #region ITrimmedCurve interface

    #region Properties

    /// <summary>
    /// Gets if this trimmed curve is a multi curve.
    /// </summary>
    public bool IsMultiCurve => false;
    
    /// <summary>
    /// Gets the list of the curves that represent this trimmed curve.
    /// </summary>
    public List<ITrimmedCurve> CurveList => new List<ITrimmedCurve> { this };

    /// <summary>
    /// Gets or sets the start point of this trimmed curve.
    /// </summary>
    public Point3D StartPoint
    {
        get
        {
            // The plane's axes are placed as columns, so a local vector (a, b, c) maps to a·AxisX
            // + b·AxisY + c·AxisZ.
            Matrix matrix = new Matrix(3, 3);

            matrix[0, 0] = _circlePlane.CS.AxisX.X;
            matrix[1, 0] = _circlePlane.CS.AxisX.Y;
            matrix[2, 0] = _circlePlane.CS.AxisX.Z;
            matrix[0, 1] = _circlePlane.CS.AxisY.X;
            matrix[1, 1] = _circlePlane.CS.AxisY.Y;
            matrix[2, 1] = _circlePlane.CS.AxisY.Z;
            matrix[0, 2] = _circlePlane.CS.AxisZ.X;
            matrix[1, 2] = _circlePlane.CS.AxisZ.Y;
            matrix[2, 2] = _circlePlane.CS.AxisZ.Z;
            
            // Create circle in origin.
            Vector circleVec = new Vector(3);
            // At angle 0 the local point is (r, 0, 0), so the start point is Center + r·AxisX. For
            // example, AxisX = (0,1,0), r = 2 and centre (1,1,1) give (1,3,1).
            circleVec[0] = _radius * Math.Cos(0);
            circleVec[1] = _radius * Math.Sin(0);
            
            Vector finalPoint = matrix * circleVec;

            // This getter does not check IsValid. A null plane throws NullReferenceException.
            return new Point3D(Center.X, Center.Y, Center.Z)
            {
                X = Center.X + finalPoint[0],
                Y = Center.Y + finalPoint[1],
                Z = Center.Z + finalPoint[2]
            };
        }
        set { }
    }
    
    /// <summary>
    /// Gets or sets the end point of this trimmed curve.
    /// </summary>
    public Point3D EndPoint
    {
        // A full circle starts and ends at the same point, so EndPoint always equals StartPoint.
        get => StartPoint; // Circles: start point and end point are equal
        set
        {
        }
    }
    
    /// <summary>
    /// Gets the mid point of this trimmed curve.
    /// </summary>
    public Point3D MidPoint => PointAt(0.5); // half way around the circle

    /// <summary>
    /// Gets a 3D bounding box for this circle.
    /// </summary>
    /// <returns> 3D bounding box for this circle. </returns>
    public BoundingBox BoundingBox
    {
        get
        {
            // These points are the circle's points along ±AxisX and ±AxisY from the centre, each r
            // away.
            Point3D x1 = new Point3D(Center.X + (_radius * _circlePlane.CS.AxisX.X), Center.Y + (_radius * _circlePlane.CS.AxisX.Y), Center.Z + (_radius * _circlePlane.CS.AxisX.Z));
            Point3D x2 = new Point3D(Center.X - (_radius * _circlePlane.CS.AxisX.X), Center.Y - (_radius * _circlePlane.CS.AxisX.Y), Center.Z - (_radius * _circlePlane.CS.AxisX.Z));
            
            Point3D y1 = new Point3D(Center.X + (_radius * _circlePlane.CS.AxisY.X), Center.Y + (_radius * _circlePlane.CS.AxisY.Y), Center.Z + (_radius * _circlePlane.CS.AxisY.Z));
            Point3D y2 = new Point3D(Center.X - (_radius * _circlePlane.CS.AxisY.X), Center.Y - (_radius * _circlePlane.CS.AxisY.Y), Center.Z - (_radius * _circlePlane.CS.AxisY.Z));

            // The box spans the circle's full extent along each world axis, r·sqrt(AxisX.i² + AxisY.i²).
            double ex = _radius * Math.Sqrt((_circlePlane.CS.AxisX.X * _circlePlane.CS.AxisX.X) + (_circlePlane.CS.AxisY.X * _circlePlane.CS.AxisY.X));
            double ey = _radius * Math.Sqrt((_circlePlane.CS.AxisX.Y * _circlePlane.CS.AxisX.Y) + (_circlePlane.CS.AxisY.Y * _circlePlane.CS.AxisY.Y));
            double ez = _radius * Math.Sqrt((_circlePlane.CS.AxisX.Z * _circlePlane.CS.AxisX.Z) + (_circlePlane.CS.AxisY.Z * _circlePlane.CS.AxisY.Z));

            double xMin = Math.Min(Math.Min(x1.X, x2.X), Math.Min(Math.Min(y1.X, y2.X), Center.X - ex));
            double yMin = Math.Min(Math.Min(x1.Y, x2.Y), Math.Min(Math.Min(y1.Y, y2.Y), Center.Y - ey));
            double zMin = Math.Min(Math.Min(x1.Z, x2.Z), Math.Min(Math.Min(y1.Z, y2.Z), Center.Z - ez));
            
            double xMax = Math.Max(Math.Max(x1.X, x2.X), Math.Max(Math.Max(y1.X, y2.X), Center.X + ex));
            double yMax = Math.Max(Math.Max(x1.Y, x2.Y), Math.Max(Math.Max(y1.Y, y2.Y), Center.Y + ey));
            double zMax = Math.Max(Math.Max(x1.Z, x2.Z), Math.Max(Math.Max(y1.Z, y2.Z), Center.Z + ez));

            return new BoundingBox(new Point3D(xMin, yMin, zMin),new Point3D(xMax, yMax, zMax));
        }
    }

    /// <summary>
    /// Gets the radius of this circle.
    /// </summary>
    public double CircleRadius => _radius;

    /// <summary>
    /// Gets the corresponding basis curve for this trimmed curve.
    /// </summary>
    public Circle BasisCurve => (Circle)Clone();

    #endregion

    #region Methods

    /// <summary>
    /// Calculates the point on this trimmed curve at the given parameter.
    /// </summary>
    /// <param name="t"> Parameter to calculate. </param>
    /// <returns> 
    /// Point on this trimmed curve. 
    /// </returns>
    public Point3D PointAt(double t)
    {
        // throw exception if the parameter is not in range
        if (t is < 0 or > 1)
        {
            // t covers one full turn over [0, 1]. t = 0 and t = 1 give the same point up to
            // rounding.
            throw new ArgumentOutOfRangeException(nameof(t), $"The parameter t is not in the range of [0, 1]: {t}");
        }

        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // Angle of the parameter t
        double angle = t * 2 * Math.PI;
        
        // The matrix is built as in StartPoint: columns are the plane's X, Y and Z axes.
        Matrix matrix = new Matrix(3, 3);

        matrix[0, 0] = _circlePlane.CS.AxisX.X;
        matrix[1, 0] = _circlePlane.CS.AxisX.Y;
        matrix[2, 0] = _circlePlane.CS.AxisX.Z;
        matrix[0, 1] = _circlePlane.CS.AxisY.X;
        matrix[1, 1] = _circlePlane.CS.AxisY.Y;
        matrix[2, 1] = _circlePlane.CS.AxisY.Z;
        matrix[0, 2] = _circlePlane.CS.AxisZ.X;
        matrix[1, 2] = _circlePlane.CS.AxisZ.Y;
        matrix[2, 2] = _circlePlane.CS.AxisZ.Z;

        // Create circle in origin.
        Vector circleVec = new Vector(3);
        // t = 0.25 gives angle π/2 and the local point (0, r), so the result is Center + r·AxisY.
        // The parameter always runs from AxisX toward AxisY; Orientation is not used here.
        circleVec[0] = _radius * Math.Cos(angle);
        circleVec[1] = _radius * Math.Sin(angle);
        
        Vector finalPoint = matrix * circleVec;

        // Working on a clone keeps the plane's origin from being shifted by the additions below.
        Point3D result = (Point3D)Center.Clone();
        result.X += finalPoint[0];
        result.Y += finalPoint[1];
        result.Z += finalPoint[2];

        return result;
    }
    
    /// <summary>
    /// Calculates the tangent on this trimmed curve at the given parameter.
    /// </summary>
    /// <param name="t"> Parameter to calculate. </param>
    /// <returns> 
    /// Tangent on this trimmed curve. 
    /// </returns>
    public Vector3D TangentAt(double t)
    {
        // throw exception if the parameter is not in range
        if (t is < 0 or > 1)
        {
            throw new ArgumentOutOfRangeException(nameof(t), "Parameter t is not in range [0, 1].");
        }

        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        Point3D p = PointAt(t);

        // This is the radial direction between p and the centre. It is normalised so it can serve
        // as a plane normal.
        Vector3D v = new Vector3D(p, Center);
        v.Normalize();

        // This plane passes through p and is perpendicular to the radius. It meets the circle's
        // plane in the tangent line at p.
        PlanarSurface s = new PlanarSurface(p, v);

        // The tangent's sign comes from the helper's line direction, not from t or Orientation.
        if (SurfaceHelper.Intersection(Plane, s, out Line l, 1e-06) == Lib.Enums.Geometry.PlaneIntersectionType.UniqueLine)
        {
            if (l is not null)
            {
                return l.Direction;
            }
        }

        // Reached when the helper reports anything other than a single line, or returns no line.
        throw new InvalidOperationException(); // this should never happen
    }
    
    /// <summary>
    /// Reverses this trimmed curve.
    /// </summary>
    public void Reverse()
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // Reversing only flips the orientation flag. PointAt, StartPoint and TangentAt are not
        // affected.
        SwitchOrientation();
    }

    /// <summary>
    /// Determines if the curve is closed.
    /// </summary>
    /// <param name="precision"> Precision that should be used. </param>
    /// <returns>True, if the curve is closed; otherwise false. </returns>
    public bool IsClosed(double precision = 1e-06)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // A valid circle is always closed, so precision has no effect.
        return true; // circle is always closed
    }

    #endregion
    
    #endregion

    #region IOrientedCurve Interface

    #region Properties

    /// <summary>
    /// Orientation of this oriented curve.
    /// </summary>
    public CurveOrientationType Orientation
    {
        get => _orientation;
        set => _orientation = value;
    } 
    
    #endregion
    
    #region Methods

    /// <summary>
    /// Gets the orientation information of this oriented curve.
    /// </summary>
    /// <param name="plane"> Surface on which the this oriented curve lays on. </param>
    /// <param name="precision"> Precision that should be used. </param>
    /// <returns>
    /// Orientation of this curve.
    /// </returns>
    public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1e-06)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }
        
        if (plane.IsValid is false)
        {
            throw new InvalidSurfaceException("Plane is not valid.");
        }

        // Unlike the Orientation property, this is computed against the given plane rather than
        // read from the stored field.
        return CurveHelper.GetOrientation(this, plane, precision);
    }
    
    /// <summary>
    /// Sets the orientation of this oriented curve. If the given orientation
    /// differs from the one that is calculated, the curve is switched by itself.
    /// </summary>
    /// <param name="plane"> Surface on which the this oriented curve lays on. </param>
    /// <param name="orientation"> Orientation that should be ensured. </param>
    /// <param name="precision"> Precision that should be used. </param>
    public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1e-06)
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        if (plane.IsValid is false)
        {
            throw new InvalidSurfaceException("Plane is not valid.");
        }

        // The orientation is computed, not read from the field, so the flag is flipped only when
        // the geometry relative to the plane disagrees with the request.
        if (GetOrientation(plane, precision) != orientation)
        {
            // the curves have different orientation -> switch
            Reverse();
        }
    }

    /// <summary>
    /// Switches the orientation of this oriented curve.
    /// </summary>
    public void SwitchOrientation()
    {
        if (IsValid is false)
        {
            throw new InvalidCurveException();
        }

        // Any value other than CCW, including an unset default, becomes CCW.
        _orientation = _orientation == CurveOrientationType.Trigonometric
            ? CurveOrientationType.Clockwise
            : CurveOrientationType.Trigonometric;
    } 
    #endregion

    #endregion

    #region ICloneable Interface

    /// <summary>
    /// Creates a copy of this circle.
    /// </summary>
    /// <returns> 
    /// Copy of this circle. 
    /// </returns>
    public object Clone()
    {
        // Deep copy through the copy constructor: plane and metadata are cloned, radius and
        // orientation are copied.
        return new Circle(this);
    }

    #endregion
    
    #region IEquatable interface

    /// <summary>
    /// Compares precisely to the other circle.
    /// </summary>
    /// <param name="other"> Circle to compare with. </param>
    /// <returns> 
    /// True if both circles are the same; otherwise, false. 
    /// </returns>
    public bool Equals(Circle other)
    {
        // This uses the same default tolerance as the other methods, so Equals(object), == and !=
        // all compare within 1e-6.
        return Equals(other, 1e-06);
    }
    
    #endregion
}
