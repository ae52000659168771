/*
 * An open profile built on one BoundedCurve, and also the base of the centre-line profile. A new
 * instance starts with an empty BoundedCurve, and copies clone that curve.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(CenterLineProfileDef))]
    public class ArbitraryOpenProfileDef : ProfileDef
    {
        private BoundedCurve curve;

        public BoundedCurve Curve
        {
            get { return curve; }
            set { curve = value; }
        }

        public ArbitraryOpenProfileDef() : base()
        {
            cadType = CadGeometryType.IfcArbitraryOpenProfileDef;
            curve = new BoundedCurve();
        }

        public ArbitraryOpenProfileDef(ArbitraryOpenProfileDef clone) : base(clone)
        {
            // The cast holds because the clone comes from the curve's own Clone override. A null
            // source curve leaves the copy's curve null rather than empty.
            if (clone.Curve != null) { curve = (BoundedCurve)clone.Curve.Clone(); }
        }

        public override object Clone()
        {
            return new ArbitraryOpenProfileDef(this);
        }
    }
}
