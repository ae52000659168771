using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;
using System;
using System.Drawing;

namespace Jalvavel.Cad.Geometry.Surfaces;

/// <summary>
/// Presents Toroidal surface.
/// </summary>
public partial class ToroidalSurface : ISurface, ICloneable, IEquatable<ToroidalSurface>
{
    #region Fields

    /// <summary>
    /// Toroidal local coordinate plane.
    /// </summary>
    private PlanarSurface _plane;

    /// <summary>
    /// Toroidal major radius.
    /// </summary>
    private double _majorRadius;

    /// <summary>
    /// Toroidal minor radius.
    /// </summary>
    private double _minorRadius;

    /// <summary>
    /// Defines metadata instance.
    /// </summary>
    private Metadata _metadata;
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets associated point (origin of the toroidal local coordinate plane).
    /// </summary>
    public Point3D Point
    {
        get
        {
            return _plane.Origin;
        }
        set
        {
            // Writes into the plane object itself, so the change is also seen through Plane and by
            // anything else holding that plane reference.
            _plane.Origin = value;
        }
    }

    /// <summary>
    /// Gets or sets toroidal local coordinate plane.
    /// </summary>
    public PlanarSurface Plane
    {
        get
        {
            return _plane;
        }
        set
        {
            // The setter stores the given reference without cloning, unlike the constructors, so
            // the caller and this surface share that plane afterwards.
            _plane = value;
        }
    }

    /// <summary>
    /// Gets or sets toroidal major radius.
    /// </summary>
    public double MajorRadius
    {
        get
        {
            return _majorRadius;
        }
        set
        {
            _majorRadius = value;
        }
    }
    /// <summary>
    /// Gets or sets toroidal minor radius.
    /// </summary>
    public double MinorRadius
    {
        get
        {
            return _minorRadius;
        }
        set
        {
            _minorRadius = value;
        }
    }
    #endregion

    #region Constructors

    /// <summary>
    /// Constructs a new instance of the <see cref="ToroidalSurface"/> class from a plane and two radii.
    /// </summary>
    /// <param name="plane">
    /// The toroidal local coordinate plane.
    /// </param>
    /// <param name="majorRadius">
    /// The toroidal major radius.
    /// </param>
    /// <param name="minorRadius">
    /// The toroidal minor radius.
    /// </param>
    public ToroidalSurface(PlanarSurface plane, double majorRadius, double minorRadius) : this()
    {
        // The plane is cloned so later changes to the caller's plane do not move this surface. A
        // null plane fails here rather than being stored.
        _plane = (PlanarSurface)plane.Clone();
        _majorRadius = majorRadius;
        _minorRadius = minorRadius;
    }

    /// <summary>
    /// Constructs a new instance of the <see cref="ToroidalSurface"/> class from the <see cref="ToroidalSurface"/>.
    /// </summary>
    /// <param name="surface">
    /// A source <see cref="ToroidalSurface"/>.
    /// </param>
    public ToroidalSurface(ToroidalSurface surface) : this()
    {
        // A null source leaves the instance in the state set by the parameterless constructor,
        // with nothing copied.
        if (surface != null)
        {
            // When the source has no plane, _plane keeps whatever the parameterless constructor
            // gave it.
            if (surface.Plane is not null)
            {
                _plane = (PlanarSurface)surface.Plane.Clone();
            }
            _majorRadius = surface.MajorRadius;
            _minorRadius = surface.MinorRadius;
            if (surface.Metadata is not null)
            {
                // Metadata is cloned rather than shared, so edits to the copy's metadata do not
                // reach the source.
                _metadata = (Metadata)surface.Metadata.Clone();
            }
        }
    }

    #endregion

    #region Operators
    /// <summary>
    /// Operator == Determines whether two specified instances of <see cref="ToroidalSurface"/> are equal. 
    /// </summary>
    /// <param name="left">
    /// The first instance of <see cref="ToroidalSurface"/>.
    /// </param>
    /// <param name="right">
    /// The second instance of <see cref="ToroidalSurface"/>.
    /// </param>
    /// <returns>
    /// [true] if left and right are equal; otherwise, [false].
    /// </returns>
    public static bool operator ==(ToroidalSurface left, ToroidalSurface right)
    {
        // Equality is checked only when both sides are non-null. Two nulls count as equal, and one
        // null against a non-null is never equal.
        if (left is not null && right is not null)
        {
            return left.Equals(right);
        }
        else
        {
            if (left is null && right is null)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Operator != Determines whether two specified instances of <see cref="ToroidalSurface"/> are not equal. 
    /// </summary>
    /// <param name="left">
    /// The first instance of <see cref="ToroidalSurface"/>.
    /// </param>
    /// <param name="right">
    /// The second instance of <see cref="ToroidalSurface"/>.
    /// </param>
    /// <returns>
    /// [true] if left and right are not equal; otherwise, [false].
    /// </returns>
    public static bool operator !=(ToroidalSurface left, ToroidalSurface right)
    {
        // Defined through == so both operators always give opposite answers, null cases included.
        return !(left == right);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Determines whether the specified <see cref="object"/>, is equal to this instance.
    /// </summary>
    /// <param name="other">
    /// The <see cref="object"/> to compare with this instance.
    /// </param>
    /// <returns>
    ///   <c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals(object other)
    {
        // Rejects null and other types before the cast, so the tolerance comparison below always
        // receives a non-null ToroidalSurface.
        if (other is null || !(other is ToroidalSurface))
        {
            return false;
        }
        // Uses a fixed tolerance of 1e-06, the same one IEquatable.Equals uses, so both overloads
        // agree.
        return Equals(other as ToroidalSurface, 1e-06);
    }
    /// <summary>
    /// Returns a hash code for this instance.
    /// </summary>
    /// <returns>
    /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
    /// </returns>
    public override int GetHashCode()
    {
        // Equality is tolerance based, so only a value shared by all toroidal surfaces is consistent with it.
        return SurfaceType.GetHashCode();
    }
    /// <summary>
    /// Returns a <see cref="string"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
        // "#.##" rounds to two decimals and drops leading and trailing zeros. For example, 2.346
        // gives "2.35", 0.5 gives ".5" and 0 gives an empty string. A null plane throws here.
        return "Toroidal Surface{" + Plane.ToString() + ",MajorRadius:" + MajorRadius.ToString("#.##") 
            + ",MinorRadius:" + MinorRadius.ToString("#.##") + "}";
    }
    #endregion

    #region Implementation of ISurface

    /// <summary>
    ///     Gets Surface type.
    /// </summary>
    public SurfaceType SurfaceType => SurfaceType.Toroidal;
    /// <summary>
    /// Gets the validity of the Toroidal surface.
    /// </summary>
    public bool IsValid
    {
        get
        {
            // Both radii must be strictly greater than zero, so a zero radius makes the surface
            // invalid. The plane must be present and valid itself.
            if (_plane is not null
                && _plane.IsValid == true
                && _majorRadius > 0.0
                && _minorRadius > 0.0)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Gets or sets an instance of <see cref="Metadata"/>.
    /// </summary>
    public Metadata Metadata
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
    /// Transforms this Toroidal surface.
    /// </summary>
    /// <param name="transformation">
    /// Transformation to be applied to this Toroidal surface.
    /// </param>
    public void TransformBy(Transformation transformation)
    {
        // Only the plane is transformed. The radii stay the same, so the origin and axes move
        // while the size of the torus is unchanged.
        _plane.TransformBy(transformation);
    }

    /// <summary>
    /// Creates a new <see cref="ToroidalSurface"/> that is a copy of this <see cref="ToroidalSurface"/>.
    /// </summary>
    /// <returns>
    /// A Clone <see cref="ToroidalSurface"/>.
    /// </returns>
    public object Clone()
    {
        // Goes through the copy constructor, so the clone gets its own plane and metadata copies.
        return new ToroidalSurface(this);
    }
    #endregion

    #region Implementation of IEquatable<Toroidal>
    /// <summary>
    /// Determines if the current <see cref="ToroidalSurface"/>, is equal to other <see cref="ToroidalSurface"/>.
    /// </summary>
    /// <param name="other">
    /// Other <see cref="ToroidalSurface"/> with which to compare.
    /// </param>
    /// <returns>
    /// [true] if current <see cref="ToroidalSurface"/> is equal to other <see cref="ToroidalSurface"/>; otherwise, [false].
    /// </returns>
    public bool Equals(ToroidalSurface other)
    {
        // Same 1e-06 tolerance as Equals(object).
        return Equals(other, 1e-06);
    }
    #endregion
}
