/*
 * A closed profile bounded by a single outer curve, and also the base of the profile with voids. A
 * new instance starts with an empty Curve, and the copy constructor deep-copies the outline.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(ArbitraryProfileDefWithVoids))]
    public class ArbitraryClosedProfileDef : ProfileDef
    {
        private Curve outline;

        public Curve OuterCurve
        {
            get { return outline; }
            set { outline = value; }
        }

        public ArbitraryClosedProfileDef() : base()
        {
            cadType = CadGeometryType.IfcArbitraryClosedProfileDef;
            outline = new Curve();
        }

        public ArbitraryClosedProfileDef(ArbitraryClosedProfileDef clone) : base(clone)
        {
            // If the source outline is null, the copy's outline stays null, because this
            // constructor does not run the default one.
            if (clone.OuterCurve != null) { outline = (Curve)clone.OuterCurve.Clone(); }
        }

        public override object Clone()
        {
            return new ArbitraryClosedProfileDef(this);
        }
    }
}
