using System;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Geometry.Surfaces
{
    /// <summary>
    /// Defines the properties and methods an object needs to implement
    /// to be considered a surface.
    /// </summary>
    public interface ISurface : ICloneable
    {
        /// <summary>
        /// Exposes the kind of surface so callers can branch on it without type tests.
        /// </summary>
        SurfaceType SurfaceType { get; }
        bool IsValid { get; }
        Metadata Metadata { get; set; }
        /// <summary>
        /// Applies the transformation in place to this surface.
        /// </summary>
        void TransformBy(Transformation transformation);
    }
}
