/*
 * Models an infinite plane as a coordinate system whose Z axis is the normal, together with
 * metadata. The constructors derive that system from a segment, an origin and a normal, explicit X
 * and Y axes, three points, or plane coefficients. Several of them pick the in-plane X axis from a
 * line found by intersecting with a reference plane through SurfaceHelper.Intersection. Every
 * constructor first runs the parameterless one, so both fields start with fresh instances.
 * Equality compares the coordinate systems within a tolerance, and the orientation checks test the
 * normal against signed world axes.
 */
using Jalvavel.Cad.Geometry.Analytics;
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Geometry.Surfaces;

public class PlanarSurface
    : ISurface, ICloneable, IEquatable<PlanarSurface>
{
    /// <summary>
    /// Holds the plane's frame, from which the origin, normal and in-plane axes are all read. The
    /// constructors and the CS setter replace it as a whole.
    /// </summary>
    private CoordinateSystem cs;
    private Metadata metadata;

    #region Properties

    public Point3D Origin
    {
        get
        {
            return cs.Origin;
        }
        set
        {
            cs.Origin = value;
        }
    }

    public Vector3D Normal
    {
        get
        {
            return cs.AxisZ;
        }
        set
        {
            // Normalize runs after the Z axis is replaced here and in the CS setter, but not when
            // Origin is set.
            cs.AxisZ = value;
            cs.Normalize();
        }
    }

    public CoordinateSystem CS
    {
        get
        {
            return cs;
        }
        set
        {
            cs = value;
            // A null value is stored as given. IsValid then returns false, and members that read
            // cs throw NullReferenceException.
            if (value is not null)
            {
                cs.Normalize();
            }
        }
    }

    public PlaneEquation Equation
    {
        get
        {
            // A new equation is built on each read from the current origin and Z axis.
            return new(cs.Origin, cs.AxisZ);
        }
    }

    /// <summary>
    /// Each preset builds a new instance, so changing a returned plane never alters later ones. XY
    /// uses the default coordinate system. The others use a default-constructed origin and pass the
    /// X and Y axes in the order the name gives them.
    /// </summary>
    public static PlanarSurface XY
    {
        get { return new(); }
    }
    public static PlanarSurface YX
    {
        get { return new(new(), Vector3D.AxisY, Vector3D.AxisX); }
    }
    public static PlanarSurface YZ
    {
        get { return new(new(), Vector3D.AxisY, Vector3D.AxisZ); }
    }
    public static PlanarSurface ZY
    {
        get { return new(new(), Vector3D.AxisZ, Vector3D.AxisY); }
    }
    public static PlanarSurface ZX
    {
        get { return new(new(), Vector3D.AxisZ, Vector3D.AxisX); }
    }
    public static PlanarSurface XZ
    {
        get { return new(new(), Vector3D.AxisX, Vector3D.AxisZ); }
    }

    #endregion

    #region Ctors & Dtor

    public PlanarSurface()
    {
        cs = new();
        metadata = new();
    }
    public PlanarSurface(CoordinateSystem cs)
        : this()
    {
        // The argument is cloned so that later changes by the caller do not reach this plane. This
        // assignment bypasses the CS setter, so Normalize is not called.
        this.cs = (CoordinateSystem)cs.Clone();
    }
    public PlanarSurface(Segment segment)
        : this()
    {
        // The segment's direction becomes the normal of a helper plane through the start point. A
        // zero-length segment gives a zero vector here.
        Vector3D normal = new(segment.StartPoint, segment.EndPoint);

        PlanarSurface surf = new(segment.StartPoint, normal);

        Line? line = null;
        PlanarSurface? plane = new();

        // The line where the helper plane meets XY lies in a plane perpendicular to the segment.
        // Crossing the segment direction with that line's direction therefore gives a normal whose
        // plane through the start point contains the segment.
        var res = SurfaceHelper.Intersection(surf, PlanarSurface.XY, out line, 1e-06);

        // Disjoint or Coincide means the helper plane is parallel to XY, so ZX is tried instead.
        // If that also fails, plane keeps the default instance it was initialised with.
        if (res == PlaneIntersectionType.Disjoint || res == PlaneIntersectionType.Coincide)
        {
            if (SurfaceHelper.Intersection(surf, PlanarSurface.ZX, out line, 1e-06) == PlaneIntersectionType.UniqueLine)
            {
                if (line is not null)
                {
                    plane = new(segment.StartPoint, Vector3D.Cross(normal, line.Direction));
                }
            }
        }
        else if (res == PlaneIntersectionType.UniqueLine)
        {
            if (line is not null)
            {
                plane = new(segment.StartPoint, Vector3D.Cross(normal, line.Direction));
            }
        }

        if (plane is not null)
        {
            // The local plane's frame is adopted directly. plane cannot be null here because it
            // starts as a new instance and is only ever reassigned to new instances.
            this.cs = plane.cs;
        }
    }
    public PlanarSurface(Point3D origin, Vector3D axisZ)
        : this()
    {
        Vector3D axisX = Vector3D.AxisX;
        Vector3D axisY = Vector3D.AxisY;

        if (SurfaceHelper.Intersection(PlanarSurface.ZX, this, out Line? line, 1e-06) == PlaneIntersectionType.UniqueLine)
        {
            if (line is not null)
            {
                axisX = (Vector3D)line.Direction.Clone();
            }
        }
        // Y comes from Z cross X. For example, Z = (0,0,1) and X = (1,0,0) give Y = (0,1,0).
        axisY = Vector3D.Cross(axisZ, axisX);
        cs = new(origin, axisX, axisY);
    }
    public PlanarSurface(Point3D origin, Vector3D axisX, Vector3D axisY)
        : this()
    {
        cs = new(origin, axisX, axisY);
    }
    /// <summary>
    /// The normal is the cross product of PQ and PR. For example, p=(0,0,0), q=(1,0,0) and
    /// r=(0,1,0) give (0,0,1), while collinear points give a zero normal.
    /// </summary>
    public PlanarSurface(Point3D p, Point3D q, Point3D r)
        : this(p, Vector3D.Cross(new(p, q), new(p, r)))
    {
    }
    public PlanarSurface(double a, double b, double c, double d)
        : this()
    {
        Vector3D axisX = Vector3D.AxisX;
        Vector3D axisY = Vector3D.AxisY;

        Vector3D axisZ = new(a, b, c);

        switch (SurfaceHelper.Intersection(this, PlanarSurface.XY, out Line? line, 1e-06))
        {
            case PlaneIntersectionType.UniqueLine:
                if (line is not null)
                {
                    // Origin writes into the default frame created by this(). The final cs
                    // assignment reads it back before replacing that frame, so these writes must
                    // come first.
                    Origin = line.Point;
                    axisX = line.Direction;
                }
                break;
            case PlaneIntersectionType.Disjoint:
                // The point (0, 0, -d/c) lies on ax+by+cz+d=0. For example, c=2 and d=-4 give
                // (0,0,2).
                Origin = new(0, 0, -1 * d / c);
                break;
            case PlaneIntersectionType.Coincide:
                Origin = new();
                break;
            default:
                break;
        }

        axisY = Vector3D.Cross(axisZ, axisX);

        cs = new(Origin, axisX, axisY);
    }
    public PlanarSurface(PlaneEquation equation)
        : this(equation.A, equation.B, equation.C, equation.D)
    {
    }
    /// <summary>
    /// Going through the CS and Metadata setters means the cloned frame is normalized. A null
    /// surface or null parts leave the fresh defaults from this().
    /// </summary>
    public PlanarSurface(PlanarSurface surface)
        : this()
    {
        if (surface is not null)
        {
            if (surface.CS is not null)
            {
                CS = (CoordinateSystem)surface.CS.Clone();
            }
            if (surface.Metadata is not null)
            {
                Metadata = (Metadata)surface.Metadata.Clone();
            }
        }
    }

    #endregion

    #region Operators

    public static bool operator ==(PlanarSurface left, PlanarSurface right)
    {
        if (left is null && right is null) return true;
        if (left is null || right is null) return false;

        return left.Equals(right);
    }
    public static bool operator !=(PlanarSurface left, PlanarSurface right)
    {
        return !(left == right);
    }

    #endregion

    #region Overrides

    public override bool Equals(object? other)
    {
        if (other is null)
        {
            return false;
        }

        return Equals(other as PlanarSurface, 1e-06);
    }
    public override int GetHashCode()
    {
        // Equality is tolerance based, so only the surface type is hashed.
        return SurfaceType.GetHashCode();
    }
    public override string ToString()
    {
        return $"Origin : {Origin.ToString()}\r\nNormal : {Normal.ToString()}\r\nEquation : {Equation.ToString()}";
    }

    #endregion

    #region Methods

    public bool Equals(PlanarSurface? other, double precision)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The precision is passed only to CS.Equals. Metadata is compared with its own ==
        // operator, which receives no precision.
        return (CS.Equals(other.CS, precision)
                && Metadata == other.Metadata);
    }

    public bool IsXY()
    {
        // Each orientation check passes when the normal is colinear with one signed world axis
        // within 1e-06, as decided by AreColinear.
        return Vector3D.AreColinear(Normal, Vector3D.AxisZ, 1e-06);
    }
    public bool IsYX()
    {
        return Vector3D.AreColinear(Normal, Vector3D.NegativeAxisZ, 1e-06);
    }
    public bool IsXZ()
    {
        return Vector3D.AreColinear(Normal, Vector3D.AxisY, 1e-06);
    }
    public bool IsZX()
    {
        return Vector3D.AreColinear(Normal,Vector3D.NegativeAxisY, 1e-06);
    }
    public bool IsYZ()
    {
        return Vector3D.AreColinear(Normal, Vector3D.AxisX, 1e-06);
    }
    public bool IsZY()
    {
        return Vector3D.AreColinear(Normal, Vector3D.NegativeAxisX, 1e-06);
    }

    #endregion

    #region ISurface Implementation

    public SurfaceType SurfaceType
    {
        get { return SurfaceType.Planar; }
    }
    public bool IsValid
    {
        get
        {
            // Only presence and non-zero length are checked. The axes are not tested for being
            // perpendicular.
            return ( cs is not null
                    && cs.Origin is not null 
                    && cs.AxisX is not null 
                    && cs.AxisY is not null 
                    && cs.AxisZ is not null
                    && cs.AxisX.IsZero is false
                    && cs.AxisY.IsZero is false
                    && cs.AxisZ.IsZero is false );
        }
    }
    public Metadata Metadata
    {
        get { return metadata; }
        set { metadata = value; }
    }

    public void TransformBy(Transformation transformation)
    {
        // The transformation is applied to the frame, which carries the origin and all axes.
        cs.TransformBy(transformation);
    }

    #endregion

    #region ICloneable Implementation

    public object Clone()
    {
        // Cloning goes through the copy constructor, so the frame and metadata are cloned rather
        // than shared.
        return new PlanarSurface(this);
    }

    #endregion

    #region IEquatable<PlanarSurface> Implementation

    public bool Equals(PlanarSurface? other)
    {
        return Equals(other, 1e-06);
    }

    #endregion
}
