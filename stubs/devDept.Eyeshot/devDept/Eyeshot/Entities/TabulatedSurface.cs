// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>The surface a directrix curve sweeps when moved along a vector.</summary>
    public class TabulatedSurface : Surface
    {
        public TabulatedSurface(ICurve directrix, Vector3D direction)
        {
            Directrix = directrix;
            Direction = direction;
        }

        public ICurve Directrix { get; private set; }

        public Vector3D Direction { get; private set; }

        /// <summary>A swept surface bounds no planar region.</summary>
        public override Region ConvertToRegion()
        {
            throw new NotSupportedException("A tabulated surface bounds no planar region.");
        }

        /// <summary>The box of the directrix and of its copy moved along the direction.</summary>
        public override void Regen(double chordalErr)
        {
            if (!(Directrix is Entity curve))
                return;
            curve.Regen(chordalErr);
            if (curve.BoxMin == null || curve.BoxMax == null)
                return;
            Point3D min = curve.BoxMin, max = curve.BoxMax;
            BoxMin = new Point3D(Math.Min(min.X, min.X + Direction.X), Math.Min(min.Y, min.Y + Direction.Y), Math.Min(min.Z, min.Z + Direction.Z));
            BoxMax = new Point3D(Math.Max(max.X, max.X + Direction.X), Math.Max(max.Y, max.Y + Direction.Y), Math.Max(max.Z, max.Z + Direction.Z));
        }
    }
}
