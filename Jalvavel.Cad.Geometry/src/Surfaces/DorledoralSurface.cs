/*
 * A surface built on CylindricalSurface that keeps the base class's storage and construction, and
 * changes only its reported type, the type its clones have, and its equality. Each constructor
 * passes its arguments unchanged to the matching base constructor. Both equality operators and
 * both Equals overloads end in the precision overload, which compares plane, radius and metadata
 * with a default tolerance of 1e-06.
 */
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib;
using Jalvavel.Cad.Lib.Enums.Geometry;
using System;

namespace Jalvavel.Cad.Geometry.Surfaces;

public class DorledoralSurface
    : CylindricalSurface, ISurface, ICloneable, IEquatable<DorledoralSurface>
{
    #region Ctors & Dtor

    public DorledoralSurface()
        : base()
    {
    }

    public DorledoralSurface(PlanarSurface plane, double radius)
        : base(plane, radius)
    {

    }
    public DorledoralSurface(Point3D originPoint, Vector3D normal, Vector3D refDir, double radius)
        : base(originPoint, normal, refDir, radius)
    {

    }
    public DorledoralSurface(DorledoralSurface surface)
        : base(surface)
    {
    }

    #endregion

    #region Operators

    public static bool operator ==(DorledoralSurface left, DorledoralSurface right)
    {
        if (left is null && right is null) return true;
        if (left is null || right is null) return false;

        return left.Equals(right);
    }
    public static bool operator !=(DorledoralSurface left, DorledoralSurface right)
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

        // An argument of any other type becomes null through as, so it compares unequal.
        return Equals(other as DorledoralSurface, 1e-06);
    }

    public bool Equals(DorledoralSurface? other, double precision)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The radii must differ by strictly less than the precision. For example, 5 and 5.0000005
        // differ by 5e-7 and match at the default 1e-06, while a difference of exactly 1e-06 does
        // not match.
        return (plane.Equals(other.Plane, precision)
                && Math.Abs((Radius - other.Radius)) < precision
                && Metadata == other.Metadata);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    #endregion

    #region ISurface Implementation

    /// <summary>
    /// Because new hides the base property rather than overriding it, code holding a
    /// CylindricalSurface reference reads the base value. Listing ISurface again on this class maps
    /// the interface property to this one.
    /// </summary>
    public new SurfaceType SurfaceType
    {
        get { return SurfaceType.Dorledoral; }
    }
    /// <summary>
    /// Overrides Clone so the copy keeps the DorledoralSurface type instead of its base type.
    /// </summary>
    public override object Clone()
    {
        return new DorledoralSurface(this);
    }

    #endregion

    #region IEquatable<DorledoralSurface> Implementation

    public bool Equals(DorledoralSurface? other)
    {
        return Equals(other, 1e-06);
    }

    #endregion
}
