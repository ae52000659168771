using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Model
{
    public class SphereSolid : PrimitiveSolid, ICloneable
    {
        private double radius;
        /// <summary>
        /// Sphere radius value.
        /// </summary>
        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }
        /// <summary>
        /// Represents the point Sphere with minimum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Sphere: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Min
        {
            // The sphere's box is centred on location and reaches the full radius in all three
            // axes. With radius 4 at the origin, the box runs from (-4, -4, -4) to (4, 4, 4).
            get { return new Point3D(-radius + this.location.X, 
                -radius + this.location.Y, -radius + this.location.Z); }
        }
        /// <summary>
        /// Represents the point Sphere with maximum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Sphere: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Max
        {
            get { return new Point3D(radius + this.location.X, 
                radius + this.location.Y, radius + this.location.Z); }
        }
        /// <summary>
        /// SphereSolid default constructor.
        /// </summary>
        public SphereSolid()
        {
            this.primitive = PrimitiveType.Sphere;
            this.radius = 0.0;
        }
        /// <summary>
        /// SphereSolid constructor.
        /// </summary>
        public SphereSolid(GeometryType geometry, int id = -1, string guid = "") 
            : base(geometry, id, guid)
        {
            this.primitive = PrimitiveType.Sphere;
            this.radius = 0.0;
        }
        /// <summary>
        /// SphereSolid constructor.
        /// </summary>
        /// <param name="radius">Sphere radius value.</param>
        /// <param name="location">Set sphere location to other location than origo.</param>
        public SphereSolid(double radius, Point3D location = null) : this()
        {
            this.radius = radius;
            if (location != null) { this.location = location; }
        }

        /// <summary>
        /// A null source leaves the radius at zero.
        /// </summary>
        public SphereSolid(SphereSolid sphere) : base(sphere)
        {
            if (sphere != null)
            {
                this.radius = sphere.Radius;
            }
        }

        /// <summary>
        /// Returns a new SphereSolid with its own copy of location and direction.
        /// </summary>
        public override object Clone()
        {
            return new SphereSolid(this);
        }
    }
}
