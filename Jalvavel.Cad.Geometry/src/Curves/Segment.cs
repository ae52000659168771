/*
 * Models a straight curve between two 3D points and fills the general curve contract for it:
 * validity, planarity, projection, transforms, length, bounding box, tangent and orientation. The
 * start point, end point and optional metadata are the only state. Transforms, projection and
 * rounding change this segment's own points rather than returning a new segment, so callers who
 * need the old shape should call Clone first. Most operations first check IsValid and throw
 * InvalidCurveException when it fails. Equality compares points within a tolerance and then
 * compares metadata.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry.Exceptions;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Geometry.Curves;

public partial class Segment : ITrimmedCurve<Line>, ITrimmedCurve, ICurve, ICloneable, IEquatable<Segment>
{
    private Point3D startPoint;

    private Point3D endPoint;

    private Jalvavel.Cad.Lib.Metadata.Metadata metadata;

    /// <summary>
    /// Built fresh on each read from the two current points, so it always reflects later point
    /// changes.
    /// </summary>
    public Vector3D AsVector
    {
        get
        {
            return new Vector3D(StartPoint, EndPoint);
        }
    }

    /// <summary>
    /// Stores clones of p0 and p1 rather than the caller's instances, after chaining to the
    /// parameterless constructor.
    /// </summary>
    public Segment(Point3D p0, Point3D p1) : this()
    {
        startPoint = (Point3D)p0.Clone();
        endPoint = (Point3D)p1.Clone();
    }

    /// <summary>
    /// This is the two-dimensional form: both points get z = 0, so (1,2)-&gt;(3,4) becomes
    /// (1,2,0)-&gt;(3,4,0).
    /// </summary>
    public Segment(double x0, double y0, double x1, double y1) : this(x0, y0, 0, x1, y1, 0)
    {
    }

    public Segment(double x0, double y0, double z0, double x1, double y1, double z1) : this()
    {
        startPoint = new Point3D(x0, y0, z0);
        endPoint = new Point3D(x1, y1, z1);
    }

    /// <summary>
    /// Copy constructor used by Clone. A null source, or a null point or metadata on it, leaves the
    /// matching field as the parameterless constructor set it.
    /// </summary>
    public Segment(Segment curve) : this()
    {
        if ((object)curve != null)
        {
            if (curve.StartPoint != null)
            {
                startPoint = (Point3D)curve.StartPoint.Clone();
            }

            if (curve.EndPoint != null)
            {
                endPoint = (Point3D)curve.EndPoint.Clone();
            }

            if (curve.Metadata != null)
            {
                metadata = (Jalvavel.Cad.Lib.Metadata.Metadata)curve.Metadata.Clone();
            }
        }
    }

    /// <summary>
    /// Tests nulls by reference first, casting to object so this operator is not re-entered, then
    /// defers to the tolerance-based Equals(Segment).
    /// </summary>
    public static bool operator ==(Segment left, Segment right)
    {
        if ((object)left == null && (object)right == null)
        {
            return true;
        }

        if ((object)left == null)
        {
            return false;
        }

        if ((object)right == null)
        {
            return false;
        }

        return left.Equals(right);
    }

    public static bool operator !=(Segment left, Segment right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Null or non-segment objects are never equal; segments go through the 1e-6 tolerance
    /// comparison.
    /// </summary>
    public override bool Equals(object other)
    {
        if (other == null || !(other is Segment))
        {
            return false;
        }

        return Equals(other as Segment);
    }

    public override int GetHashCode()
    {
        // Equality allows a tolerance and the points can change, so no point-based hash can stay
        // consistent with Equals; all segments share one hash code.
        return 0;
    }

    public override string ToString()
    {
        return StartPoint.ToString() + "->" + EndPoint.ToString();
    }

    /// <summary>
    /// Compares points pairwise in order, so A-&gt;B and B-&gt;A are not equal. Metadata is checked
    /// last with ==, so two geometrically identical segments still differ when their metadata
    /// compares unequal.
    /// </summary>
    public bool Equals(Segment other, double precision)
    {
        if ((object)other == null)
        {
            return false;
        }

        if ((object)this == (object)other)
        {
            return true;
        }

        if (!StartPoint.Equals(other.StartPoint, precision))
        {
            return false;
        }

        if (!EndPoint.Equals(other.EndPoint, precision))
        {
            return false;
        }

        return Metadata == other.Metadata;
    }

    #region ICurve

    public CurveType CurveType
    {
        get
        {
            return CurveType.Segment;
        }
    }

    /// <summary>
    /// Null points or a zero direction vector make the segment invalid, so a segment whose start
    /// and end coincide is rejected by every method here that checks IsValid.
    /// </summary>
    public bool IsValid
    {
        get
        {
            if (startPoint == null)
            {
                return false;
            }

            if (endPoint == null)
            {
                return false;
            }

            if ((object)AsVector == null)
            {
                return false;
            }

            return !AsVector.IsZero;
        }
    }

    public bool IsCurved
    {
        get
        {
            return false;
        }
    }

    public Jalvavel.Cad.Lib.Metadata.Metadata Metadata
    {
        get
        {
            return metadata;
        }

        set
        {
            metadata = value;
        }
    }

    /// <summary>
    /// A straight segment always lies in some plane, so a valid segment always returns true here,
    /// with the plane built from the segment itself.
    /// </summary>
    public bool IsPlanar(out PlanarSurface plane, double precision = 1e-6)
    {
        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        plane = new PlanarSurface(this);

        return true;
    }

    public bool IsInPlane(PlanarSurface plane, double precision = 1e-6)
    {
        if (plane == null)
        {
            throw new ArgumentNullException("plane");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        // Having both endpoints on the plane is enough, because a straight segment cannot leave a
        // plane between two points that lie on it.
        return StartPoint.IsOn(plane, precision) && EndPoint.IsOn(plane, precision);
    }

    public void ProjectTo(PlanarSurface plane, double precision = 1e-6)
    {
        if (plane == null)
        {
            throw new ArgumentNullException("plane");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        // Each endpoint is projected separately, and the returned points replace the fields.
        startPoint = startPoint.ProjectTo(plane, precision);

        endPoint = endPoint.ProjectTo(plane, precision);
    }

    /// <summary>
    /// d is passed unchanged to each point's Round. Negative values are rejected before validity is
    /// checked.
    /// </summary>
    public void Round(int d)
    {
        if (d < 0)
        {
            throw new ArgumentOutOfRangeException("d", "opnieuw");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        startPoint.Round(d);

        endPoint.Round(d);
    }

    /// <summary>
    /// Every Translate, Rotate and Scale overload ends in TransformBy, so its null and validity
    /// checks apply to each of them.
    /// </summary>
    public void Translate(Vector3D translation)
    {
        if (translation == null)
        {
            throw new ArgumentNullException("translation");
        }

        TransformBy(new Translation(translation));
    }

    public void Translate(Translation translation)
    {
        if (translation == null)
        {
            throw new ArgumentNullException("translation");
        }

        TransformBy(translation);
    }

    public void Rotate(double angle, Vector3D axis)
    {
        if (axis == null)
        {
            throw new ArgumentNullException("axis");
        }

        // Rotation takes the axis first and the angle second, the reverse of this method's
        // parameter order.
        TransformBy(new Rotation(axis, angle));
    }

    public void Rotate(Rotation rotation)
    {
        if (rotation == null)
        {
            throw new ArgumentNullException("rotation");
        }

        TransformBy(rotation);
    }

    public void Scale(Point3D fixedPoint, double factor)
    {
        if (fixedPoint == null)
        {
            throw new ArgumentNullException("fixedPoint");
        }

        // Scale takes the factor first and the fixed point second.
        TransformBy(new Scale(factor, fixedPoint));
    }

    public void Scale(Scale scale)
    {
        if (scale == null)
        {
            throw new ArgumentNullException("scale");
        }

        TransformBy(scale);
    }

    public void TransformBy(Transformation transformation)
    {
        if (transformation == null)
        {
            throw new ArgumentNullException("transformation");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        // Goes through the public properties, so it acts on whatever point instances are currently
        // assigned to them.
        StartPoint.TransformBy(transformation);

        EndPoint.TransformBy(transformation);
    }

    #endregion

    #region Multicurve

    public bool IsMultiCurve
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// A single segment reports itself as a one-element list, so callers can treat simple curves
    /// and multi-curves alike; a new list is built on each read.
    /// </summary>
    public List<ITrimmedCurve> CurveList
    {
        get
        {
            return new List<ITrimmedCurve>()
            {
                this
            };
        }
    }

    #endregion

    #region ITrimmedCurve

    /// <summary>
    /// These setters store the given instance as it is, unlike the constructors, which clone.
    /// Assigning null makes IsValid false.
    /// </summary>
    public Point3D StartPoint
    {
        get
        {
            return startPoint;
        }

        set
        {
            startPoint = value;
        }
    }

    public Point3D EndPoint
    {
        get
        {
            return endPoint;
        }

        set
        {
            endPoint = value;
        }
    }

    /// <summary>
    /// Evaluated through PointAt at parameter 0.5.
    /// </summary>
    public Point3D MidPoint
    {
        get
        {
            return PointAt(0.5);
        }
    }

    public double Length
    {
        get
        {
            return startPoint.DistanceTo(endPoint);
        }
    }

    public BoundingBox BoundingBox
    {
        get
        {
            return new BoundingBox(startPoint, endPoint);
        }
    }

    /// <summary>
    /// Half the length, so a segment of length 10 gives 5.
    /// </summary>
    public double CircleRadius
    {
        get
        {
            return Length / 2;
        }
    }

    /// <summary>
    /// The line receives clones of the endpoints rather than the segment's own instances.
    /// </summary>
    public Line BasisCurve
    {
        get
        {
            return new Line((Point3D)StartPoint.Clone(), (Point3D)EndPoint.Clone());
        }
    }

    /// <summary>
    /// The tangent is the same for every t in [0, 1], so t only has to be in range. Normalizing
    /// makes the result unit length.
    /// </summary>
    public Vector3D TangentAt(double t)
    {
        if (t < 0 || t > 1)
        {
            throw new ArgumentOutOfRangeException("t", "valueMayNotBeNegative");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        Vector3D v = new Vector3D(StartPoint, EndPoint);

        v.Normalize();

        return v;
    }

    /// <summary>
    /// A valid segment has distinct endpoints and so is never closed. An invalid segment throws
    /// instead of returning.
    /// </summary>
    public bool IsClosed(double precision = 1e-6)
    {
        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        return false;
    }

    /// <summary>
    /// A segment is already straight, so it is returned unchanged as its own approximation whatever
    /// the non-negative chordalError is.
    /// </summary>
    public List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-6)
    {
        if (chordalError < 0)
        {
            throw new ArgumentOutOfRangeException("chordalError", "valueMayNotBeNegative");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }

        return new List<ITrimmedCurve>()
        {
            this
        };
    }

    /// <summary>
    /// The plane's validity is checked before the segment's, and the orientation itself is computed
    /// by CurveHelper.
    /// </summary>
    public CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1e-6)
    {
        if (plane == null)
        {
            throw new ArgumentNullException("plane");
        }

        if (!plane.IsValid)
        {
            throw new InvalidCurveException("plane");
        }

        if (!IsValid)
        {
            throw new InvalidCurveException(null);
        }


        return CurveHelper.GetOrientation(this, plane, precision);
    }

    /// <summary>
    /// Calls Reverse only when the current orientation differs from the requested one. A null or
    /// invalid plane throws from GetOrientation.
    /// </summary>
    public void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1e-6)
    {
        if (IsValid)
        {
            if (GetOrientation(plane, precision) != orientation)
            {
                Reverse();
            }
        }
        else
        {
            throw new InvalidCurveException(null);
        }
    }

    #endregion

    #region IClonable

    /// <summary>
    /// Goes through the copy constructor, so the new segment holds clones of the points and
    /// metadata.
    /// </summary>
    public object Clone()
    {
        return new Segment(this);
    }

    #endregion

    #region IEquatable

    /// <summary>
    /// Uses the fixed tolerance 1e-6, the same value as the default precision used elsewhere in
    /// this class.
    /// </summary>
    public bool Equals(Segment other)
    {
        return Equals(other, 1e-6);
    }

    #endregion

}
