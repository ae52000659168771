/*
 * Models a planar region as a plane, an outline path, an optional list of inline paths and
 * optional metadata. Both non-default constructors deep-copy their inputs through Clone, while the
 * property setters store references exactly as given. TransformBy then changes these owned copies
 * in place. Equality compares plane, outline, metadata and inlines, with a 1e-6 tolerance unless a
 * precision is passed.
 */
using Jalvavel.Cad.Geometry.Curves;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Metadata;
using System;
using System.Collections.Generic;

namespace Jalvavel.Cad.Geometry;

public partial class Region : ICloneable, IEquatable<Region>
{
    private PlanarSurface plane;
    private Path outline;
    private List<Path> inlines;
    private Metadata? metadata;
    public PlanarSurface Plane
    {
        get => plane;
        set => plane = value;
    }
    public Path Outline
    {
        get => outline;
        set => outline = value;
    }
    public List<Path> Inlines
    {
        get => inlines;
        set => inlines = value;
    }
    public Metadata? Metadata
    {
        get => metadata;
        set => metadata = value;
    }

    public Vector3D Normal { get => plane.Normal; }

    /// <summary>
    /// True only when the plane is valid and the outline exists, has at least one curve and passes
    /// IsClosed(1e-6); the outline's own IsValid is not consulted. A null or empty Inlines list
    /// passes. Otherwise each inline must be valid and closed, and the loop stops at the first
    /// failure because result is part of its condition.
    /// </summary>
    public bool IsValid
    {
        get
        {
            bool result = plane.IsValid;
            if (result && outline is not null && outline.CurveList.Count > 0)
            {
                result &= outline.IsClosed(1e-6);
                if (result && inlines is not null && inlines.Count > 0)
                {
                    for (int i = 0; result && i < inlines.Count; i++)
                        result &= inlines[i].IsValid && inlines[i].IsClosed(1e-6);
                }
            }
            else
                result = false;
            return result;
        }
    }
    /// <summary>
    /// Plane and outline are cloned unconditionally, so passing null for either throws
    /// NullReferenceException. A null inlines leaves the field as the parameterless constructor set
    /// it, and no metadata is taken.
    /// </summary>
    public Region(PlanarSurface plane, Path outline, List<Path>? inlines) : this()
    {
        this.plane = (PlanarSurface)plane.Clone();
        this.outline = (Path)outline.Clone();
        if (inlines is not null)
        {
            this.inlines = [];
            if (inlines.Count > 0)
            {
                foreach (Path inline in inlines)
                    this.inlines.Add((Path)inline.Clone());
            }
        }
    }
    /// <summary>
    /// New default plane and outline come first, so a null source, or one with null parts, still
    /// gives non-null members; inlines and metadata are cloned only when present.
    /// </summary>
    public Region(Region region):this()
    {
        plane = new PlanarSurface();
        outline = new Path();
        if(region is not null)
        {
            if (region.Plane is not null)
                plane = (PlanarSurface)region.Plane.Clone();
            if (region.Outline is not null)
                outline = (Path)region.Outline.Clone();
            if(region.Inlines is not null)
            {
                inlines = [];
                if(region.Inlines is not null && region.Inlines.Count > 0)
                {
                    foreach (Path inline in region.Inlines)
                        inlines.Add((Path)inline.Clone());
                }
            }
            if(region.Metadata is not null)
                metadata = (Metadata)region.Metadata.Clone();
        }
    }

    /// <summary>
    /// Mutates plane, outline and every inline in place, skipping null parts; metadata is
    /// untouched.
    /// </summary>
    public void TransformBy(Transformation tr)
    {
        if (tr is null)
            throw new ArgumentNullException($"{nameof(tr)}");
        if (plane is not null)
            plane.TransformBy(tr);
        if (outline is not null)
            outline.TransformBy(tr);
        if (inlines is not null && inlines.Count > 0)
        {
            foreach (Path inline in inlines)
                inline.TransformBy(tr);
        }
    }

    /// <summary>
    /// Inlines are matched by index, so the same paths in a different order compare unequal. Both
    /// lists null counts as equal and exactly one null as unequal.
    /// </summary>
    public bool Equals(Region? other, double precision) 
    {
        if (this == other)
            return true;
        if (other is null)
            return false;
        if (plane.Equals(other.Plane, precision)
            && outline.Equals(other.Outline, precision)
            && Metadata == other.Metadata)
        {
            if (inlines is null && other.inlines is null)
                return true;

            if ((inlines is null) ^ (other.inlines is null))
                return false;

            if (inlines?.Count != other.inlines?.Count)
                return false;

            for (int i = 0; i < inlines?.Count; i++)
            {
                if (!inlines[i].Equals(other.inlines?[i], precision))
                    return false;
            }
            return true;
        }
        return false;
    }
    public object Clone() => new Region(this);

    public bool Equals(Region? other)
    {
        return Equals(other,1e-6);
    }
}
