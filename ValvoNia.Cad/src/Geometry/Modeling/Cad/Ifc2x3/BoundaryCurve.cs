/*
 * A CompositeCurveOnSurface subtype with no data of its own. It sets only its geometry type, and
 * its XmlInclude lets the outer boundary subtype be serialized.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.OuterBoundaryCurve))]
    public class BoundaryCurve : CompositeCurveOnSurface
    {
        public BoundaryCurve() : base()
        {
            cadType = CadGeometryType.IfcBoundaryCurve;
        }

        public BoundaryCurve(BoundaryCurve clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new BoundaryCurve(this);
        }
    }
}
