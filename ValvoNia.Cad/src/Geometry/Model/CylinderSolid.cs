using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Model
{
    public class CylinderSolid : PrimitiveSolid, ICloneable
    {
        private double radius;
        /// <summary>
        /// Cylinder radius value.
        /// </summary>
        public double Radius
        {
            get { return this.radius; }
            set { this.radius = value; }
        }
        private double height;
        /// <summary>
        /// Cylinder height value.
        /// </summary>
        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }
        /// <summary>
        /// Represents the point Cylinder with minimum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Cylinder: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Min
        {
            // The radius is used as the extent from the axis. With radius 6
            // at (1, 1, 0), Min is (-5, -5, 0).
            get { return new Point3D((-radius) + this.location.X, 
                (-radius) + this.location.Y, this.location.Z); }
        }
        /// <summary>
        /// Represents the point Cylinder with maximum values of X, Y, Z coordinates,
        /// it can be used to define the dimensions of Cylinder: 
        ///     [Min:Max] in all 3 dimensions x, y and z. 
        /// </summary>
        public override Point3D Max
        {
            // Z runs from location.Z up to location.Z + height, so a negative height makes Max.Z
            // less than Min.Z.
            get { return new Point3D(radius + this.location.X, 
                radius + this.location.Y, height + this.location.Z); }
        }
        /// <summary>
        /// CylinderSolid default constructor.
        /// </summary>
        public CylinderSolid()
        {
            this.primitive = PrimitiveType.Cylinder;
            this.radius = 0.0;
            this.height = 0.0;
        }
        /// <summary>
        /// CylinderSolid constructor.
        /// </summary>
        public CylinderSolid(GeometryType geometry, int id = -1, string guid = "")
            : base(geometry, id, guid)
        {
            this.primitive = PrimitiveType.Cylinder;
            this.radius = 0.0;
            this.height = 0.0;
        }
        /// <summary>
        /// CylinderSolid constructor.
        /// </summary>
        /// <param name="radius">Cylinder radius value.</param>
        /// <param name="height">Cylinder height value.</param>
        /// <param name="location">Set cylinder location to other location than origo.</param>
        public CylinderSolid(double radius, double height, Point3D location = null)
            : this()
        {
            this.radius = radius;
            this.height = height;
            if (location != null) { this.location = location; }
        }

        /// <summary>
        /// A null source leaves radius and height at zero.
        /// </summary>
        public CylinderSolid(CylinderSolid cylinder) : base(cylinder)
        {
            if (cylinder != null) { 
                this.radius = cylinder.Radius;
                this.height = cylinder.Height;
            }
        }

        public override object Clone()
        {
            return new CylinderSolid(this);
        }
    }
}
