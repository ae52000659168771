/*
 * Abstract base for 3D CAD objects read from IFC data. Its default constructor tags each new
 * object with CadSource.IFC, and XmlInclude lets the serializer write the Ifc2x3 subtype.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc
{
    [XmlRoot(Namespace = "Cad.Ifc")]
    [XmlInclude(typeof(Ifc2x3.IfcCad3D))]
    public abstract class IfcCad3D : Cad3D, ICloneable
    {
        public IfcCad3D() : base()
        {
            this.source = CadSource.IFC;
        }

        public IfcCad3D(IfcCad3D clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return null;
        }
    }
}
