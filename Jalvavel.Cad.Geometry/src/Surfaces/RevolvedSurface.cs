/*
 * Describes a surface defined by a trimmed curve, called the generatrix, and a plane whose normal
 * the surface exposes, along with metadata. The constructors clone their inputs, so the surface
 * holds its own curve and plane. Equality checks the plane within a tolerance, the curve through
 * its own equality, and the metadata. TransformBy moves the plane and the curve together, and
 * validity needs both parts present and valid.
 */
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Helpers;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Geometry.Surfaces;

public partial class RevolvedSurface
    : ISurface, ICloneable, IEquatable<RevolvedSurface>
{
    /// <summary>
    /// ToString and TransformBy check this field for null before using it, and IsValid requires it
    /// to be set.
    /// </summary>
    private ITrimmedCurve generatrix;
    private PlanarSurface plane;
    private Metadata metadata;

    #region Properties

    public ITrimmedCurve Generatrix
    {
        get { return generatrix; }
        set { generatrix = value; }
    }
    public PlanarSurface Plane
    {
        get { return plane; }
        set { plane = value; }
    }
    public Vector3D Normal
    {
        // This value is read through the plane, so it throws NullReferenceException when no plane
        // is set.
        get { return plane.Normal; }
    }

    #endregion

    #region Ctors & Dtor

    public RevolvedSurface(ITrimmedCurve generatrix, PlanarSurface plane)
        : this()
    {
        // Both arguments are cloned, so later changes by the caller do not reach this surface. A
        // null argument throws at the Clone call.
        this.generatrix = (ITrimmedCurve)generatrix.Clone();
        this.plane = (PlanarSurface)plane.Clone();
    }
    public RevolvedSurface(RevolvedSurface surface)
        : this()
    {
        if (surface is not null)
        {
            // Parts missing on the source are skipped and keep whatever the parameterless
            // constructor gave them.
            if (surface.Plane is not null)
            {
                plane = (PlanarSurface)surface.Plane.Clone();
            }
            if (surface.Generatrix is not null)
            {
                generatrix = (ITrimmedCurve)surface.Generatrix.Clone();
            }
            if (surface.Metadata is not null)
            {
                Metadata = (Metadata)surface.Metadata.Clone();
            }
        }
    }


    #endregion

    #region Operators

    public static bool operator ==(RevolvedSurface left, RevolvedSurface right)
    {
        if (left is null && right is null) return true;
        if (left is null || right is null) return false;

        return left.Equals(right);
    }
    public static bool operator !=(RevolvedSurface left, RevolvedSurface right)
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

        return Equals(other as RevolvedSurface, 1e-06);
    }
    public override int GetHashCode()
    {
        // Equality is tolerance based, so only the surface type is hashed.
        return SurfaceType.GetHashCode();
    }
    public override string ToString()
    {
        // The generatrix is printed under the label Axis Line and is empty when null. Plane is
        // used without a null check.
        return $"Axis Line : {(Generatrix is not null ? Generatrix.ToString() : string.Empty)}\r\nPlane : {Plane.ToString()}";
    }

    #endregion

    #region Methods

    /// <summary>
    /// Only the plane comparison receives the precision. object.Equals counts two null curves as
    /// equal and otherwise calls the curve's own Equals, which gets no tolerance.
    /// </summary>
    public bool Equals(RevolvedSurface? other, double precision)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The generatrix is compared through its own Equals implementation.
        return (Plane.Equals(other.Plane, precision)
                && object.Equals(Generatrix, other.Generatrix)
                && Metadata == other.Metadata);
    }

    #endregion

    #region ISurface Implementation

    public SurfaceType SurfaceType
    {
        get { return SurfaceType.Revolved; }
    }
    public bool IsValid
    {
        get
        {
            // All four conditions must hold, so a surface copied from a source with missing parts
            // is invalid.
            return (plane is not null
                    && plane.IsValid
                    && generatrix is not null
                    && generatrix.IsValid);
        }
    }
    public Metadata Metadata
    {
        get { return metadata; }
        set { metadata = value; }
    }

    public void TransformBy(Transformation transformation)
    {
        // The plane is transformed unconditionally, while the curve is skipped when null, so a
        // surface without a plane throws here.
        plane.TransformBy(transformation);
        if (generatrix is not null)
        {
            generatrix.TransformBy(transformation);
        }
    }

    #endregion

    #region ICloneable Implementation

    public object Clone()
    {
        // Produces a deep copy through the copy constructor, keeping the RevolvedSurface type.
        return new RevolvedSurface(this);
    }

    #endregion

    #region IEquatable<RevolvedSurface> Implementation

    public bool Equals(RevolvedSurface? other)
    {
        return Equals(other, 1e-06);
    }

    #endregion
}
