/*
 * Models a cone as a cylindrical surface plus a half-angle, keeping the base class's placement
 * plane and radius and adding only the angle. The constructors and Clone carry all three values,
 * and SurfaceType reports the conical kind.
 */
using ValvoNia.Cad.Geometry;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class ConicalSurface : CylindricalSurface, ICloneable, ISurface3D
    {
        protected double halfAngle;

        public double HalfAngle { get => halfAngle; set => halfAngle = value; }

        #region Constructors
        public ConicalSurface() : base()
        {
            // The default half-angle of π/2 is set after the base default constructor has run.
            this.halfAngle = Math.PI / 2.0;
        }

        public ConicalSurface(PlanarSurface plane, double radius, double halfAngle) : base(plane, radius)
        {
            this.halfAngle = halfAngle;
        }

        public ConicalSurface(Point3D originPoint, Vector3D normal, Vector3D refDir, double radius, double halfAngle)
           : base(originPoint, normal, refDir, radius)
        {
            this.halfAngle = halfAngle;
        }

        // copy constructor
        public ConicalSurface(ConicalSurface clone)
        {
            // The base parameterless constructor runs first; these assignments then overwrite its
            // plane and radius, taking a clone of the source plane rather than its reference.
            plane = clone.Plane.Clone() as PlanarSurface;
            radius = clone.Radius;
            halfAngle = clone.HalfAngle;
        }
        #endregion

        #region ICloneable
        public override object Clone()
        {
            // Unlike the copy constructor, this assigns through the Plane and Radius properties,
            // so any setter logic runs.
            return new ConicalSurface()
            {
                Plane = (PlanarSurface)plane.Clone(),
                Radius = this.radius,
                HalfAngle = this.halfAngle
            };
        }
        #endregion

        #region ISurface
        /// <summary>
        /// Because this is declared with new rather than override, code reading SurfaceType through
        /// a base-class reference does not get this value.
        /// </summary>
        [XmlIgnore]
        public new SurfaceType SurfaceType => SurfaceType.Conical;

        #endregion ISurface
    }
}
