using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Base for the shape classes. The bounds here collapse to the single point at location until a
    /// subclass overrides them.
    /// </summary>
    public abstract class PrimitiveSolid : BaseSolid, ICloneable
    {
        protected PrimitiveType primitive;
        /// <summary>
        /// %Geometry primitive type.
        /// </summary>
        public PrimitiveType Primitive
        {
            get { return this.primitive; }
        }
        protected Point3D location;
        /// <summary>
        /// Location point of primitive.
        /// </summary>
        public Point3D Location
        {
            get { return this.location; }
            // Null is ignored, so the current location is kept and the bounds getters can read
            // location without failing.
            set { if (value != null) { this.location = value; } }
        }
        protected Vector3D direction;
        /// <summary>
        /// Move direction of primitive.
        /// </summary>
        public Vector3D Direction
        {
            get { return this.direction; }
            // Null is ignored in the same way as for location.
            set { if (value != null) { this.direction = value; } }
        }
        /// <summary>
        /// Represents the point Primitive with minimum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Primitive: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public virtual Point3D Min
        {
            // A new point is returned each time, so changing the result does not move the
            // primitive.
            get { return new Point3D(this.location); }
        }
        /// <summary>
        /// Represents the point Primitive with maximum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Primitive: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public virtual Point3D Max
        {
            get { return new Point3D(this.location); }
        }
        /// <summary>
        /// Base primitive solid type.
        /// </summary>
        public PrimitiveSolid()
        {
            this.model3DType = Model3DType.PrimitiveSolid;
            this.location = new Point3D(0, 0, 0);
            this.direction = Vector3D.AxisZ;
            this.primitive = PrimitiveType.Unknown;
        }
        /// <summary>
        /// Base primitive solid constructor.
        /// </summary>
        public PrimitiveSolid(GeometryType geometry, int id = -1, string guid = "") 
            : base(geometry, id, guid)
        {
            this.model3DType = Model3DType.PrimitiveSolid;
            this.location = new Point3D(0, 0, 0);
            this.direction = Vector3D.AxisZ;
            this.primitive = PrimitiveType.Unknown;
        }
        /// <summary>
        /// Copy constructor of primitive.
        /// </summary>
        /// <param name="primitive">Primitive to copy.</param>
        public PrimitiveSolid(PrimitiveSolid primitive) : base(primitive)
        {
            if (primitive != null)
            {
                this.primitive = primitive.Primitive;
                // Cloned so that the copy and the source do not share a point or vector.
                if (primitive.Location != null) { this.location = (Point3D)primitive.Location.Clone(); }
                if (primitive.Direction != null) { this.direction = (Vector3D)primitive.Direction.Clone(); }
            }
        }

        public override object Clone()
        {
            // Returns null, so each subclass overrides this to return a real copy.
            return null;
        }
    }
}
