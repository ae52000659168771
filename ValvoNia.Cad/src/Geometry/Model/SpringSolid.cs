using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Model
{
    public class SpringSolid : PrimitiveSolid, ICloneable
    {
        private double radius;
        /// <summary>
        /// Spring radius value.
        /// </summary>
        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }
        private double wireRadius;
        /// <summary>
        /// Wire radius value.
        /// </summary>
        public double WireRadius
        {
            get { return this.wireRadius; }
            set { this.wireRadius = value; }
        }
        private double height;
        /// <summary>
        /// Spring height value.
        /// </summary>
        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
        private double pitch;
        /// <summary>
        /// Pitch value.
        /// </summary>
        public double Pitch
        {
            get { return this.pitch; }
            set { this.pitch = value; }
        }
        /// <summary>
        /// Represents the point Spring with minimum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Spring: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Min
        {
            // The wire radius widens the X and Y extent but does not change Z, and pitch plays no
            // part in the bounds. With radius 10 and wireRadius 2 at the origin, Min is (-12, -12,
            // 0).
            get { return new Point3D((-radius) - wireRadius + this.location.X,
                (-radius) - wireRadius + this.location.Y, this.location.Z); }
        }
        /// <summary>
        /// Represents the point Spring with maximum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Spring: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Max
        {
            // The top is location.Z + height; the wire thickness is not added above or below.
            get { return new Point3D(radius + wireRadius + this.location.X,
                radius + wireRadius + this.location.Y, this.height + this.location.Z); }
        }
        /// <summary>
        /// SpringSolid default constructor.
        /// </summary>
        public SpringSolid()
        {
            this.primitive = PrimitiveType.Spring;
            this.radius = 0.0;
            this.wireRadius = 0.0;
            this.height = 0.0;
            this.pitch = 0.0;
        }
        /// <summary>
        /// SpringSolid constructor.
        /// </summary>
        public SpringSolid(GeometryType geometry, int id = -1, string guid = "") 
            : base(geometry, id, guid)
        {
            this.primitive = PrimitiveType.Spring;
            this.radius = 0.0;
            this.wireRadius = 0.0;
            this.height = 0.0;
            this.pitch = 0.0;
        }
        /// <summary>
        /// SpringSolid constructor.
        /// </summary>
        /// <param name="radius">Spring radius value.</param>
        /// <param name="wireRadius">Wire radius value.</param>
        /// <param name="height">Spring height value.</param>
        /// <param name="pitch">Spring pitch value.</param>
        /// <param name="location">Set spring location to other location than origo.</param>
        public SpringSolid(double radius, double wireRadius, double height, double pitch, Point3D location = null) : this()
        {
            this.radius = radius;
            this.wireRadius = wireRadius;
            this.height = height;
            this.pitch = pitch;
            if (location != null) { this.location = location; }
        }

        /// <summary>
        /// A null source leaves all four dimensions at zero.
        /// </summary>
        public SpringSolid(SpringSolid spring) : base(spring)
        {
            if (spring != null)
            {
                this.radius = spring.Radius;
                this.wireRadius = spring.WireRadius;
                this.height = spring.Height;
                this.pitch = spring.Pitch;
            }
        }

        /// <summary>
        /// Returns a new SpringSolid with its own copy of location and direction.
        /// </summary>
        public override object Clone()
        {
            return new SpringSolid(this);
        }
    }
}
