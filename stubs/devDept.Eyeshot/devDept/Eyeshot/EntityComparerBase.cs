// Stand-in for the devDept Eyeshot library (devDept.Eyeshot), which no registry serves.
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot
{
    /// <summary>
    /// Orders entities for drawing: entities that pass the subclass's test come first, and among equals the one
    /// farther from the reference point comes first.
    /// </summary>
    public abstract class EntityComparerBase : IComparer<Entity>
    {
        internal readonly Point3D gol;

        internal readonly LayerKeyedCollection gom;

        internal readonly MaterialKeyedCollection gon;

        protected EntityComparerBase(Point3D point, LayerKeyedCollection layers, MaterialKeyedCollection materials)
        {
            gol = point;
            gom = layers;
            gon = materials;
        }

        public abstract int Compare(Entity x, Entity y);

        internal int goo(Entity x, Entity y, bool xFlag, bool yFlag)
        {
            if (xFlag != yFlag)
                return xFlag ? -1 : 1;
            return Distance(y).CompareTo(Distance(x));
        }

        /// <summary>The distance from the reference point to the center of the entity's box (0 before Regen).</summary>
        private double Distance(Entity entity)
        {
            if (gol == null || entity.BoxMin == null || entity.BoxMax == null)
                return 0.0;
            var center = new Point3D((entity.BoxMin.X + entity.BoxMax.X) / 2.0, (entity.BoxMin.Y + entity.BoxMax.Y) / 2.0, (entity.BoxMin.Z + entity.BoxMax.Z) / 2.0);
            return gol.DistanceTo(center);
        }
    }
}
