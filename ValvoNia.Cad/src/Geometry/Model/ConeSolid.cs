using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// A cone standing on its base at location and extending up to location.Z + height. A zero
    /// inner radius gives a solid cone, and a zero top radius a pointed one.
    /// </summary>
    public class ConeSolid : PrimitiveSolid, ICloneable
    {
        private double baseRadius;
        /// <summary>
        /// Cone base radius value.
        /// </summary>
        public double BaseRadius
        {
            get { return this.baseRadius; }
            set { this.baseRadius = value; }
        }
        private double baseInnerRadius;
        /// <summary>
        /// Cone base inner radius value.
        /// </summary>
        public double BaseInnerRadius
        {
            get { return this.baseInnerRadius; }
            set { this.baseInnerRadius = value; }
        }
        private double topRadius;
        /// <summary>
        /// Cone top radius value.
        /// </summary>
        public double TopRadius
        {
            get { return this.topRadius; }
            set { this.topRadius = value; }
        }
        private double topInnerRadius;
        /// <summary>
        /// Cone top inner radius value.
        /// </summary>
        public double TopInnerRadius
        {
            get { return this.topInnerRadius; }
            set { this.topInnerRadius = value; }
        }
        private double height;
        /// <summary>
        /// Cone height value.
        /// </summary>
        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
        private double distance;
        /// <summary>
        /// Distance between cone cut base plane and it top cut plane.
        ///     Cone is %cutted from +z-axis to -z-axis.
        /// </summary>
        public double Distance
        {
            get { return this.distance; }
            set { this.distance = value; }
        }
        /// <summary>
        /// Represents the point Cone with minimum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Cone: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Min
        {
            // The box takes baseRadius as the X and Y extent, and it ignores the inner radii. With
            // baseRadius 10 at the origin, Min is (-10, -10, 0).
            get { return new Point3D((-baseRadius) + this.location.X,
                (-baseRadius) + this.location.Y, this.location.Z); }
        }
        /// <summary>
        /// Represents the point Cone with maximum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Cone: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Max
        {
            // The X maximum is shifted by distance, so an offset top widens the box along +X only;
            // Y ignores distance. With topRadius 4, distance 3 and location at origin, Max.X is 7
            // and Max.Y is 4.
            get { return new Point3D(topRadius + this.location.X + this.distance,
                topRadius + this.location.Y, height + this.location.Z); }
        }
        /// <summary>
        /// ConeSolid default constructor.
        /// </summary>
        public ConeSolid()
        {
            this.primitive = PrimitiveType.Cone;
            this.baseRadius = 0.0;
            this.baseInnerRadius = 0.0;
            this.topRadius = 0.0;
            this.topInnerRadius = 0.0;
            this.height = 0.0;
            this.distance = 0.0;
        }
        /// <summary>
        /// ConeSolid constructor.
        /// </summary>
        public ConeSolid(GeometryType geometry, int id = -1, string guid = "")
            : base(geometry, id, guid)
        {
            this.primitive = PrimitiveType.Cone;
            this.baseRadius = 0.0;
            this.baseInnerRadius = 0.0;
            this.topRadius = 0.0;
            this.topInnerRadius = 0.0;
            this.height = 0.0;
            this.distance = 0.0;
        }
        /// <summary>
        /// ConeSolid constructor.
        /// </summary>
        /// <param name="baseRadius">Cone base radius value.</param>
        /// <param name="height">Cone height value.</param>
        /// <param name="location">Set cone location to other location than origo.</param>
        public ConeSolid(double baseRadius, double height, Point3D location = null)
            : this()
        {
            this.baseRadius = baseRadius;
            this.height = height;
            if (location != null) { this.location = location; }
        }
        /// <summary>
        /// ConeSolid constructor.
        /// </summary>
        /// <param name="baseRadius">Cone base radius value.</param>
        /// <param name="topRadius">Cone top radius value.</param>
        /// <param name="height">Cone height value.</param>
        /// <param name="location">Set cone location to other location than origo.</param>
        public ConeSolid(double baseRadius, double topRadius, double height, Point3D location = null) : this(baseRadius, height, location)
        {
            this.topRadius = topRadius;
        }
        /// <summary>
        /// ConeSolid constructor.
        /// </summary>
        /// <param name="baseRadius">Cone base radius value.</param>
        /// <param name="baseInnerRadius">Cone base inner radius value.</param>
        /// <param name="topRadius">Cone top radius value.</param>
        /// <param name="topInnerRadius">Cone top inner radius value.</param>
        /// <param name="height">Cone height value.</param>
        /// <param name="location">Set cone location to other location than origo.</param>
        public ConeSolid(double baseRadius, double baseInnerRadius, double topRadius, 
            double topInnerRadius, double height, Point3D location = null) : this(baseRadius, topRadius, height, location)
        {
            this.baseInnerRadius = baseInnerRadius;
            this.topInnerRadius = topInnerRadius;
        }
        /// <summary>
        /// ConeSolid constructor.
        /// </summary>
        /// <param name="baseRadius">Cone base radius value.</param>
        /// <param name="baseInnerRadius">Cone base inner radius value.</param>
        /// <param name="topRadius">Cone top radius value.</param>
        /// <param name="topInnerRadius">Cone top inner radius value.</param>
        /// <param name="height">Cone height value.</param>
        /// <param name="distance">Cone cut distance.
        ///         Cone is %cutted from +z-axis to -z-axis.</param>
        /// <param name="location">Set cone location to other location than origo.</param>
        public ConeSolid(double baseRadius, double baseInnerRadius, double topRadius, 
            double topInnerRadius, double height, double distance, 
            Point3D location = null) : this(baseRadius, baseInnerRadius, topRadius, topInnerRadius, 
                height, location)
        {
            this.distance = distance;
        }

        /// <summary>
        /// A null cone leaves every dimension at its default of zero. Location and direction are
        /// cloned by the base copy constructor.
        /// </summary>
        public ConeSolid(ConeSolid cone) : base(cone)
        {
            if (cone != null)
            {
                this.baseRadius = cone.BaseRadius;
                this.topRadius = cone.topRadius;
                this.baseInnerRadius = cone.baseInnerRadius;
                this.topInnerRadius = cone.topInnerRadius;
                this.height = cone.Height;
                this.distance = cone.Distance;
            }
        }

        /// <summary>
        /// Returns a ConeSolid with its own copy of location and direction.
        /// </summary>
        public override object Clone()
        {
            return new ConeSolid(this);
        }
    }
}
