/*
 * Declares only contracts and no behaviour. ICurve is the base for every curve: type, validity,
 * metadata, planarity tests against a PlanarSurface, and in-place transforms. IOrientedCurve adds
 * an orientation that can be switched. ITrimmedCurve adds endpoints, length, bounding box,
 * sampling at a parameter, reversal and splitting into segments. The generic form also exposes the
 * IUntrimmedCurve it is based on.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Cad.Geometry.Surfaces;
using Jalvavel.Cad.Geometry.Transformations;
using Jalvavel.Cad.Lib.Enums.Geometry;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Geometry.Curves
{
    /// <summary>
    /// Defines the properties and methods an object needs to implement
    /// to be considered a curve.
    /// </summary>
    public interface ICurve : ICloneable
    {
        CurveType CurveType { get; }
        bool IsValid { get; }
        bool IsCurved { get; }
        Metadata Metadata { get; set; }
        /// <summary>
        /// Hands back through the out parameter a plane that may be null; every precision parameter
        /// in these interfaces defaults to 1e-06.
        /// </summary>
        bool IsPlanar(out PlanarSurface? plane, double precision = 1e-06);
        bool IsInPlane(PlanarSurface plane, double precision = 1e-06);
        void ProjectTo(PlanarSurface plane, double precision = 1e-06);
        void Round(int d);
        void Translate(Vector3D translation);
        void Translate(Translation translation);
        void Rotate(double angle, Vector3D axis);
        void Rotate(Rotation rotation);
        void Scale(Point3D fixedPoint, double factor);
        void Scale(Scale scale);
        void TransformBy(Transformation transformation);
    }

    public interface IOrientedCurve : ICurve, ICloneable
    {
        CurveOrientationType Orientation { get; }
        void SwitchOrientation();
    }

    public interface ITrimmedCurve : ICurve, ICloneable
    {
        bool IsMultiCurve { get; }
        /// <summary>
        /// Its elements are themselves ITrimmedCurve, so the type allows a curve made of other
        /// trimmed curves.
        /// </summary>
        List<ITrimmedCurve> CurveList { get; }
        Point3D StartPoint { get; set; }
        Point3D EndPoint { get; set; }
        Point3D MidPoint { get; }
        double Length { get; }
        BoundingBox BoundingBox { get; }
        double CircleRadius { get; }
        Point3D PointAt(double t);
        Vector3D TangentAt(double t);
        void Reverse();
        bool IsClosed(double precision = 1e-06);
        /// <summary>
        /// Takes a chordal error besides the precision tolerance and returns the pieces as trimmed
        /// curves.
        /// </summary>
        List<ITrimmedCurve> AsSegments(double chordalError, double precision = 1e-06);
        CurveOrientationType GetOrientation(PlanarSurface plane, double precision = 1e-06);
        void SetOrientation(PlanarSurface plane, CurveOrientationType orientation, double precision = 1e-06);
    }

    /// <summary>
    /// The constraint lets callers reach BasisCurve as its concrete IUntrimmedCurve type without a
    /// cast.
    /// </summary>
    public interface ITrimmedCurve<T> : ITrimmedCurve, ICurve, ICloneable where T : IUntrimmedCurve
    {
        T BasisCurve { get; }
    }
}
