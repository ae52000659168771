/*
 * Describes a cylinder by a placement plane and a radius. Point and Normal read through to that
 * plane, with the plane's local Z axis taken as the cylinder's Normal, so moving the plane moves
 * the cylinder. Only Plane and Radius are serialized; the derived members are XmlIgnore so the
 * same data is not written twice.
 */
using System;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class CylindricalSurface : ICloneable, ISurface3D
    {

        /// <summary>
        /// Every position and direction query reads from this plane, so it must not be null.
        /// </summary>
        protected PlanarSurface plane;
        protected double radius;

        [XmlIgnore]
        public Point3D Point
        {
            get
            {
                return plane.Point;
            }
            set
            {
                plane.Point = value;
            }
        }

        [XmlIgnore]
        public Vector3D Normal
        {
            get
            {
                return plane.CS.AxisZ;
            }
        }

        public PlanarSurface Plane
        {
            get
            {
                return plane;
            }
            set
            {
                plane = value;
                // The equation is refreshed on assignment; the constructors store their plane
                // without this call.
                plane.UpdateEquation();
            }
        }

        public double Radius
        {
            get
            {
                return radius;
            }
            set
            {
                radius = value;
            }
        }

        [XmlIgnore]
        public SurfaceType SurfaceType
        {
            get
            {
                return SurfaceType.Cylindrical;
            }
        }

        public CylindricalSurface()
        {
            this.plane = PlanarSurface.XY;
            this.radius = 0;
        }

        public CylindricalSurface(PlanarSurface plane, double radius)
        {
            this.plane = plane;
            this.radius = radius;
        }

        public CylindricalSurface(Point3D originPoint, Vector3D normal, Vector3D refDir, double radius)
        {
            // This axis is perpendicular to both normal and refDir, so the plane is spanned by
            // refDir and this cross product.
            Vector3D ax = Vector3D.Cross(normal, refDir);
            this.plane = new PlanarSurface(originPoint, refDir, ax);
            this.radius = radius;
        }

        public CylindricalSurface(CylindricalSurface clone)
        {
            // Cloning the plane lets the copy move independently; this path does not call
            // UpdateEquation, while Clone does through the Plane setter.
            this.plane = clone.Plane.Clone() as PlanarSurface;
            this.radius = clone.Radius;
        }


        public virtual object Clone()
        {
            CylindricalSurface clone = new CylindricalSurface()
            {
                Plane = (PlanarSurface)plane.Clone(),
                radius = this.radius
            };

            return clone;
        }
    }
}
