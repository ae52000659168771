/*
 * Describes a torus by a placement plane and two radii, the major radius and the minor radius. The
 * torus position is the plane's point and its axis is the plane's local Z axis, so every placement
 * query goes through the plane.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class ToroidalSurface : System.ICloneable, ISurface3D
    {
        protected PlanarSurface plane;
        protected double majorRadius;
        protected double minorRadius;

        [XmlIgnore]
        public Point3D Point { get { return plane.Point; } set { plane.Point = value; } }

        /// <summary>
        /// The axis is taken from the plane's coordinate system's Z axis rather than from a stored
        /// normal.
        /// </summary>
        [XmlIgnore]
        public Vector3D Normal { get { return plane.CS.AxisZ; } }

        public PlanarSurface Plane
        {
            // The plane's equation is refreshed right after assignment. The three-argument
            // constructor stores its plane without this call.
            set { plane = value; plane.UpdateEquation(); }
            get { return plane; }
        }

        public double MajorRadius
        {
            // The radii are stored as given, with no check of sign or of how they relate to each
            // other.
            set { majorRadius = value; }
            get { return majorRadius; }
        }
        public double MinorRadius
        {
            set { minorRadius = value; }
            get { return minorRadius; }
        }

        [XmlIgnore]
        public SurfaceType SurfaceType
        {
            get { return SurfaceType.Toroidal; }
        }

        public ToroidalSurface()
        {
            // The default torus sits on PlanarSurface.XY with both radii zero.
            plane = PlanarSurface.XY;
            majorRadius = 0.0;
            minorRadius = 0.0;
        }

        public ToroidalSurface(PlanarSurface plane, double majorRadius, double minorRadius)
        {
            this.plane = plane;
            this.majorRadius = majorRadius;
            this.minorRadius = minorRadius;
        }

        public virtual object Clone()
        {
            // Object initializer sets the fields directly, bypassing the Plane setter; the plane is
            // copied so that moving Point on either surface leaves the other in place.
            return new ToroidalSurface()
            {
                plane = plane == null ? null : (PlanarSurface)plane.Clone(),
                majorRadius = majorRadius,
                minorRadius = minorRadius,
            };
        }
    }
}
