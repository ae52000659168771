/*
 * A BooleanResult subtype with no extra data. It sets only its geometry type, and operator and
 * operands are handled by BooleanResult.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class BooleanClippingResult : BooleanResult
    {
        public BooleanClippingResult() : base()
        {
            cadType = CadGeometryType.IfcBooleanClippingResult;
        }

        public BooleanClippingResult(BooleanClippingResult clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new BooleanClippingResult(this);
        }
    }
}
