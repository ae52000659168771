/*
 * A building element subtype that only sets its geometry type and relies on BuildingElement for
 * all data and copying.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Beam : BuildingElement
    {
        public Beam() : base()
        {
            cadType = CadGeometryType.IfcBeam;
        }

        public Beam(Beam clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new Beam(this);
        }
    }
}
