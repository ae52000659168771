/*
 * Represents a surface swept by revolving a generatrix curve, paired with a plane that supplies
 * the surface normal. The same curve is exposed twice: as ICurve3D for code, and as object so the
 * XML serializer, which cannot handle interface-typed properties, can still write and read it.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class RevolvedSurface : System.ICloneable, ISurface3D
    {
        protected ICurve3D generatrix;
        protected PlanarSurface plane;

        [XmlIgnore]
        public ICurve3D Generatrix
        {
            get { return generatrix; }
            set { generatrix = value; }
        }

        public object GeneratrixObject
        {
            get { return generatrix; }
            // Assigning a value that is not an ICurve3D leaves the generatrix null instead of
            // throwing.
            set { generatrix = value as ICurve3D; }
        }

        public PlanarSurface Plane
        {
            set { plane = value;}
            get { return plane; }
        }

        [XmlIgnore]
        public SurfaceType SurfaceType
        {
            get { return SurfaceType.Revolved; }
        }

        [XmlIgnore]
        public Vector3D Normal { get { return plane.Normal; } }

        public RevolvedSurface()
        {
        }

        public RevolvedSurface(ICurve3D generatrix, PlanarSurface plane)
        {
            this.generatrix = generatrix;
            this.plane = plane;
        }

        public virtual object Clone()
        {
            // Both the curve and the plane are cloned, so the copy does not share them with this
            // surface.
            return new RevolvedSurface()
            {
                Generatrix = (ICurve3D)generatrix.Clone(),
                Plane = plane.Clone() as PlanarSurface,
            };
        }
    }
}
