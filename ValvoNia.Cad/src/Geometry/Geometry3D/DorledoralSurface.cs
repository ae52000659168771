/*
 * Reuses the cylinder's plane-and-radius geometry unchanged and differs only in the surface type
 * it reports; each constructor forwards straight to the matching CylindricalSurface one.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Geometry.Geometry3D
{
    [Serializable]
    public class DorledoralSurface : CylindricalSurface, ICloneable, ISurface3D
    {

        [XmlIgnore]
        public new SurfaceType SurfaceType
        {
            get
            {
                return SurfaceType.Dorledoral;
            }
        }
        public DorledoralSurface() : base()
        {

        }

        public DorledoralSurface(PlanarSurface plane, double radius) : base(plane, radius)
        {

        }


        public DorledoralSurface(Point3D originPoint, Vector3D normal, Vector3D refDir, double radius) : base(originPoint, normal, refDir, radius)
        {

        }

        public DorledoralSurface(DorledoralSurface clone) : base(clone)
        {

        }
    }
}
