using System;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Abstract class to define a <see cref="Solid3D"/> based on a closed region in space.
    /// </summary>
    public abstract class BaseSolid : Model3D, ICloneable
    {
        /// <summary>
        /// Every solid built through this constructor is tagged as Solid. Subclasses may change
        /// that type afterwards.
        /// </summary>
        public BaseSolid() : base()
        {
            this.model3DType = Model3DType.Solid;
        }

        public BaseSolid(GeometryType geometry, int id = -1, string guid = "") : base(geometry, id, guid)
        {
            this.model3DType = Model3DType.Solid;
        }

        public BaseSolid(BaseSolid solid)
        {
        }

        public override object Clone()
        {
            return null;
        }
    }
}
