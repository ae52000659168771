// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A surface entity.</summary>
    public abstract partial class Surface : Entity
    {
        /// <summary>The region that bounds the surface.</summary>
        public abstract Region ConvertToRegion();

        /// <summary>True when the surface is a plane; the plane is given back.</summary>
        public bool IsPlanar(double tolerance, out devDept.Geometry.Plane plane)
        {
            plane = (this as PlanarSurface)?.Plane;
            return plane != null;
        }

        /// <summary>The surface as a planar surface, when it is one.</summary>
        public bool TryGetPlanar(out PlanarSurface planarSurface)
        {
            planarSurface = this as PlanarSurface;
            return planarSurface != null;
        }

        /// <summary>The surface as a revolved surface, when it is one.</summary>
        public bool TryGetRevolved(out RevolvedSurface revolvedSurface)
        {
            revolvedSurface = this as RevolvedSurface;
            return revolvedSurface != null;
        }

        /// <summary>Surface-plane intersection belongs to the modelling kernel: the stand-in finds no curves.</summary>
        public ICurve[] IntersectWith(devDept.Geometry.Plane plane, double tolerance)
        {
            return new ICurve[0];
        }

        /// <summary>Curve-surface intersection belongs to the modelling kernel: the stand-in finds no points.</summary>
        public devDept.Geometry.Point3D[] IntersectWith(ICurve curve, double tolerance)
        {
            return new devDept.Geometry.Point3D[0];
        }

        /// <summary>Surface-surface intersection belongs to the modelling kernel: the stand-in finds no curves.</summary>
        public ICurve[] IntersectWith(Surface other, double tolerance)
        {
            return new ICurve[0];
        }

        /// <summary>Surface-surface intersection belongs to the modelling kernel: the stand-in finds no curves.</summary>
        public ssiFailureType IntersectWith(Surface other, double tolerance, out ICurve[] curves)
        {
            curves = IntersectWith(other, tolerance);
            return curves.Length > 0 ? ssiFailureType.Success : ssiFailureType.Failed;
        }
    }
}
