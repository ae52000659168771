/*
 * The base for curves with finite ends, carrying no data of its own. Its XmlInclude attributes let
 * the serializer write a PolyLine, CompositeCurve, TrimmedCurve or BSplineCurve wherever a
 * BoundedCurve is expected.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.PolyLine))]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.CompositeCurve))]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.TrimmedCurve))]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.BSplineCurve))]
    public class BoundedCurve : Curve
    {
        public BoundedCurve() : base()
        {
            cadType = CadGeometryType.IfcBoundedCurve;
        }

        public BoundedCurve(BoundedCurve clone) : base(clone)
        {
        }

        /// <summary>
        /// Subtypes override Clone, so this override yields a plain BoundedCurve only when the
        /// object is exactly that type.
        /// </summary>
        public override object Clone()
        {
            return new BoundedCurve(this);
        }
    }
}
