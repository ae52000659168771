/*
 * A BSplineCurve subtype with no data of its own. It sets only its geometry type, and its
 * XmlInclude lets the rational Bezier subtype be serialized.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(RationalBezierCurve))]
    public class BezierCurve : BSplineCurve
    {
        public BezierCurve() : base()
        {
            cadType = CadGeometryType.IfcBezierCurve;
        }

        public BezierCurve(BezierCurve clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new BezierCurve(this);
        }
    }
}
