using System;
using System.ComponentModel.DataAnnotations;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Geometry.Curves;

/// <summary>
/// Represents a line in 3D space.
/// </summary>
public partial class Line : IUntrimmedCurve, IEquatable<Line>
{
    private Point3D cv;
    private Vector3D cw;
    private Metadata cx;

    /// <summary>
    /// Gets or sets the point in 3D space through which the line passes.
    /// </summary>
    public Point3D Point
    {
        get => cv;
        set => cv = value;
    }

    /// <summary>
    /// Gets or sets the direction vector of the line in 3D space.
    /// </summary>
    public Vector3D Direction
    {
        get => cw;
        set => cw = value;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Line"/> class with default values.
    /// </summary>
    public Line()
        : this(new Point3D(), new Vector3D())
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Line"/> class with specified points.
    /// </summary>
    /// <param name="p0">The starting point of the line.</param>
    /// <param name="p1">The ending point of the line.</param>
    public Line(Point3D p0, Point3D p1)
        : this(p0, new Vector3D(p0, p1))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Line"/> class by copying another line.
    /// </summary>
    /// <param name="curve">The line to copy.</param>
    public Line(Line curve)
        : this()
    {
        // A null source leaves the zero-direction default from this(), so the copy is invalid.
        if (curve != null)
        {
            if (curve.Point != null)
            {
                // Each part is cloned so the copy shares no mutable point, vector or metadata with
                // the source. A null part stays at the default value, or at null for metadata.
                this.cv = (Point3D) curve.Point.Clone();
            }

            if (curve.Direction != null)
            {
                this.cw = (Vector3D) curve.Direction.Clone();
            }

            if (curve.Metadata != null)
            {
                this.cx = (Metadata) curve.Metadata.Clone();
            }
        }
    }

    /// <summary>
    /// Determines whether two lines are equal.
    /// </summary>
    public static bool operator ==(Line left, Line right)
    {
        // Two null references count as equal. Exactly one null counts as unequal, and Equals is
        // never called on null.
        if (left is null && right is null)
        {
            return true;
        }

        if (left is null || right is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    /// <summary>
    /// Determines whether two lines are not equal.
    /// </summary>
    public static bool operator !=(Line left, Line right)
    {
        // Defined through == so the null rules stay the same for both operators.
        return !(left == right);
    }

    /// <summary>
    /// Determines whether this instance and a specified object, which must also be a <see cref="Line"/> object, have the same value.
    /// </summary>
    public override bool Equals(object other)
    {
        // Objects that are not lines are never equal to a line, even when their values match.
        if (other == null || !(other is Line))
        {
            return false;
        }

        // Defers to the typed overload, which uses the default precision of 1e-06.
        return Equals(other as Line);
    }

    /// <summary>
    /// Returns the hash code for this instance.
    /// </summary>
    public override int GetHashCode()
    {
        // Equality is tolerance-based, so only a value shared by all lines keeps equal lines on equal hash codes.
        return this.CurveType.GetHashCode();
    }

    /// <summary>
    /// Returns a string representation of the line.
    /// </summary>
    public override string ToString()
    {
        // Translated label text comes before the point and before the direction.
        return Jalvavel.Cad.Lib.Logging.Logger.Translate(390) + this.cv.ToString() + Jalvavel.Cad.Lib.Logging.Logger.Translate(383) + this.cw.ToString();
    }

    /// <summary>
    /// Determines whether the specified line is equal to the current line within a certain precision.
    /// </summary>
    public bool Equals(Line other, double precision)
    {
        if (other == null)
        {
            return false;
        }

        // The same instance is equal to itself whatever the precision.
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The tolerance applies to the direction and to the point separately. Metadata is compared
        // with == and gets no tolerance.
        if (this.Direction.Equals(other.Direction, precision) && this.Point.Equals(other.Point, precision))
        {
            return this.Metadata == other.Metadata;
        }

        return false;
    }

    /// <summary>
    /// Determines whether two lines are coincident within a specified tolerance.
    /// </summary>
    public static bool AreCoincident(Line line, Line otherLine, double precision = 1e-06)
    {
        if (line == null)
        {
            throw new ArgumentNullException(@"line");
        }

        if (otherLine == null)
        {
            throw new ArgumentNullException(@"otherLine");
        }

        Vector3D lineDir = line.Direction;
        Vector3D otherDir = otherLine.Direction;

        // Only the directions are passed, so the points do not enter this test.
        return Vector3D.AreCoincident(lineDir, otherDir, precision);
    }

    /// <summary>
    /// Determines whether two lines are parallel to each other within a certain precision.
    /// </summary>
    public static bool AreParallel(Line line, Line otherLine, double precision = 1e-06)
    {
        if (line == null)
        {
            throw new ArgumentNullException(@"line");
        }

        if (otherLine == null)
        {
            throw new ArgumentNullException(@"otherLine");
        }

        Vector3D lineDir = line.Direction;
        Vector3D otherDir = otherLine.Direction;

        // Directions that are colinear within the precision make the lines parallel.
        return Vector3D.AreColinear(lineDir, otherDir, precision);
    }

    /// <summary>
    /// Gets the type of the curve.
    /// </summary>
    public Jalvavel.Cad.Lib.Enums.Geometry.CurveType CurveType => Jalvavel.Cad.Lib.Enums.Geometry.CurveType.Line;

    /// <summary>
    /// Gets a value indicating whether the line is valid.
    /// </summary>
    public bool IsValid
    {
        get
        {
            // A line is usable only when both parts are set and the direction is non-zero. A
            // default-built line, with a zero direction, is therefore invalid.
            if (this.cv != null && this.cw != null)
            {
                return !this.cw.IsZero;
            }

            return false;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the line is curved.
    /// </summary>
    public bool IsCurved => false;

    /// <summary>
    /// Gets or sets the metadata associated with the line.
    /// </summary>
    public Metadata Metadata
    {
        get => cx;
        set => cx = value;
    }

    /// <summary>
    /// Determines if the line is planar and returns the plane containing the line.
    /// </summary>
    public virtual bool IsPlanar(out PlanarSurface plane, double precision = 1e-06)
    {
        // A zero direction would give a segment of zero length, so an invalid line throws here
        // instead of returning false.
        if (!this.IsValid)
        {
            throw new InvalidCurveException();
        }

        // The segment runs from the point to point plus direction, so its length equals the
        // direction's length. A line always lies in some plane, so this method returns true
        // whenever it does not throw.
        plane = new PlanarSurface(new Segment(this.cv, this.cv + this.cw));

        return true;
    }

    /// <summary>
    /// Determines if the line is in a plane.
    /// </summary>
    public virtual bool IsInPlane(PlanarSurface plane, double precision = 1e-06)
    {
        if (plane == null)
        {
            throw new ArgumentNullException(@"plane");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException();
        }

        // Define the line segment
        Segment lineSegment = new Segment(cv, cv + cw);

        // Check if the line segment is in the plane
        return lineSegment.IsInPlane(plane, precision);
    }

    /// <summary>
    /// Rounds the point coordinates to a specified number of decimal places.
    /// </summary>
    public void Round(int d)
    {
        // Zero is allowed and rounds to whole numbers.
        if (d < 0)
        {
            throw new ArgumentOutOfRangeException(@"d", @"can not be negative");
        }

        if (!this.IsValid)
        {
            throw new InvalidCurveException();
        }

        // Only the point is rounded; the direction keeps its full precision.
        this.cv.Round(d);
    }

    /// <summary>
    /// Translates the line by the specified vector.
    /// </summary>
    public void Translate(Vector3D translation)
    {
        if (translation == null)
        {
            throw new ArgumentNullException(@"translation");
        }

        // The vector is wrapped in a Translation so that the validity check in TransformBy also
        // applies here.
        this.TransformBy(new Jalvavel.Cad.Geometry.Transformations.Translation(translation));
    }

    /// <summary>
    /// Moves the line according to the specified translation.
    /// </summary>
    public void Translate(Jalvavel.Cad.Geometry.Transformations.Translation translation)
    {
        if (translation == null)
        {
            throw new ArgumentNullException(@"translation");
        }

        this.TransformBy(translation);
    }

    /// <summary>
    /// Rotates the line around a specified axis by a given angle.
    /// </summary>
    public void Rotate(double angle, Vector3D axis)
    {
        if (axis == null)
        {
            throw new ArgumentNullException(@"axis");
        }

        // Rotation takes the axis first and the angle second, the reverse of this method's
        // parameters.
        this.TransformBy(new Jalvavel.Cad.Geometry.Transformations.Rotation(axis, angle));
    }

    /// <summary>
    /// Rotates the line according to the specified rotation.
    /// </summary>
    public void Rotate(Jalvavel.Cad.Geometry.Transformations.Rotation rotation)
    {
        if (rotation == null)
        {
            throw new ArgumentNullException(@"rotation");
        }

        this.TransformBy(rotation);
    }

    /// <summary>
    /// Scales the line by a specified factor relative to a fixed point.
    /// </summary>
    public void Scale(Point3D fixedPoint, double factor)
    {
        if (fixedPoint == null)
        {
            throw new ArgumentNullException(@"fixedPoint");
        }

        // Scale takes the factor first and the fixed point second.
        this.TransformBy(new Jalvavel.Cad.Geometry.Transformations.Scale(factor, fixedPoint));
    }

    /// <summary>
    /// Scales the line according to the specified scale.
    /// </summary>
    public void Scale(Jalvavel.Cad.Geometry.Transformations.Scale scale)
    {
        if (scale == null)
        {
            throw new ArgumentNullException(@"scale");
        }

        this.TransformBy(scale);
    }

    /// <summary>
    /// Transforms the line by applying a given transformation.
    /// </summary>
    public void TransformBy(Transformation transformation)
    {
        if (transformation == null)
        {
            throw new ArgumentNullException(@"transformation");
        }

        // The check runs before either field is touched, so an invalid line throws without being
        // half transformed.
        if (!this.IsValid)
        {
            throw new InvalidCurveException();
        }

        // The point and the direction get the same transformation, so the line keeps passing
        // through the moved point along the moved direction. Both are changed in place, so other
        // holders of these instances see the change too.
        this.cv.TransformBy(transformation);
        this.cw.TransformBy(transformation);
    }

    /// <summary>
    /// Creates a new instance of the line as a deep copy.
    /// </summary>
    public object Clone() => new Line(this);

    /// <summary>
    /// Determines whether the specified line is equal to the current line within the default precision.
    /// </summary>
    public bool Equals(Line other) => this.Equals(other, 1e-06);
}
