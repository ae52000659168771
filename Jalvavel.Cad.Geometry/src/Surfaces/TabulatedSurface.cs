/*
 * Describes a surface given by a trimmed curve, called the directrix, and a vector, called the
 * generatrix, along with metadata. The constructors clone both parts so the surface holds its own
 * copies, and the copy constructor skips any part that is null on the source. Equality compares
 * the curve through its own equality, the vector within a tolerance of 1e-06 by default, and the
 * metadata. TransformBy applies one transformation to both parts.
 */
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;

namespace Jalvavel.Cad.Geometry.Surfaces;

public partial class TabulatedSurface
    : ISurface, ICloneable, IEquatable<TabulatedSurface>
{
    private ITrimmedCurve directrix;
    /// <summary>
    /// This field must be non-null and non-zero for IsValid. ToString and TransformBy use it
    /// without a null check.
    /// </summary>
    private Vector3D generatrix;
    private Metadata metadata;

    #region Properties

    public ITrimmedCurve Directrix
    {
        get { return directrix; }
        set { directrix = value; }
    }
    public Vector3D Generatrix
    {
        get { return generatrix; }
        set { generatrix = value; }
    }

    #endregion

    #region Ctors & Dtor

    public TabulatedSurface(ITrimmedCurve directrix, Vector3D generatrix)
        : this()
    {
        // Cloning keeps the caller's curve and vector separate from this surface. A null argument
        // throws at the Clone call.
        this.directrix = (ITrimmedCurve)directrix.Clone();
        this.generatrix = (Vector3D)generatrix.Clone();
    }
    public TabulatedSurface(TabulatedSurface surface)
        : this()
    {
        if (surface is not null)
        {
            // Parts that are null on the source are skipped and keep whatever the parameterless
            // constructor set.
            if (surface.Directrix is not null)
            {
                directrix = (ITrimmedCurve)surface.Directrix.Clone();
            }
            if (surface.Generatrix is not null)
            {
                generatrix = (Vector3D)surface.Generatrix.Clone();
            }
            if (surface.Metadata is not null)
            {
                Metadata = (Metadata)surface.Metadata.Clone();
            }
        }
    }


    #endregion

    #region Operators

    /// <summary>
    /// Two nulls are equal and a single null is unequal, so Equals is never called on null. Every
    /// other case uses the default 1e-06 tolerance.
    /// </summary>
    public static bool operator ==(TabulatedSurface left, TabulatedSurface right)
    {
        if (left is null && right is null) return true;
        if (left is null || right is null) return false;

        return left.Equals(right);
    }
    public static bool operator !=(TabulatedSurface left, TabulatedSurface right)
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

        return Equals(other as TabulatedSurface, 1e-06);
    }
    public override int GetHashCode()
    {
        // Equality is tolerance based, so only the surface type is hashed.
        return SurfaceType.GetHashCode();
    }
    public override string ToString()
    {
        // An empty directrix prints as an empty string, but the generatrix is formatted unchecked.
        return $"Directrix : {(Directrix is not null ? Directrix.ToString() : string.Empty)}\r\nGeneratrix : {Generatrix.ToString()}";
    }

    #endregion

    #region Methods

    /// <summary>
    /// Only the vector comparison receives the precision. object.Equals treats two null directrices
    /// as equal.
    /// </summary>
    public bool Equals(TabulatedSurface? other, double precision)
    {
        if (other is null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        // The directrix is compared by value through its own equality.
        return (object.Equals(Directrix, other.Directrix) 
                && Generatrix.Equals(other.Generatrix, precision)
                && Metadata == other.Metadata);
    }

    #endregion

    #region ISurface Implementation

    public SurfaceType SurfaceType
    {
        get { return SurfaceType.Tabulated; }
    }
    public bool IsValid
    {
        get 
        {
            // A zero-length generatrix fails validity even when the curve is valid.
            return (directrix is not null
                    && directrix.IsValid
                    && generatrix is not null
                    && generatrix.IsZero is false);
        }
    }
    public Metadata Metadata
    {
        get { return metadata; }
        set { metadata = value; }
    }

    public void TransformBy(Transformation transformation)
    { 
        // The vector is transformed unconditionally, and the curve only when present.
        generatrix.TransformBy(transformation);
        if (directrix is not null)
        {
            directrix.TransformBy(transformation);
        }
    }

    #endregion

    #region ICloneable Implementation

    /// <summary>
    /// Declared virtual so a derived class can override it to return its own type. This version
    /// always produces a TabulatedSurface.
    /// </summary>
    public virtual object Clone()
    {
        return new TabulatedSurface(this);
    }

    #endregion

    #region IEquatable<TabulatedSurface> Implementation

    public bool Equals(TabulatedSurface? other)
    {
        return Equals(other, 1e-06);
    }

    #endregion
}
