/*
 * A closed profile with holes. The outer curve comes from the base class and the holes are kept as
 * a list of inner curves. Copying deep-copies both, so a copy shares no curve objects with its
 * source.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ArbitraryProfileDefWithVoids : ArbitraryClosedProfileDef
    {
        private List<Curve> innerCurves;

        public List<Curve> InnerCurves
        {
            get { return innerCurves; }
            set { innerCurves = value; }
        }

        public ArbitraryProfileDefWithVoids() : base()
        {
            cadType = CadGeometryType.IfcArbitraryClosedProfileDef;
            innerCurves = new List<Curve>();
        }

        public ArbitraryProfileDefWithVoids(ArbitraryProfileDefWithVoids clone) : base(clone)
        {
            // A null source list leaves the copy's list null, while an empty source list gives a
            // new empty list.
            if (clone.InnerCurves != null)
            {
                innerCurves = new List<Curve>();

                // Each hole is cloned on its own, so editing a copied curve never changes the
                // source. A null entry in the list would throw at bc.Clone().
                foreach (Curve bc in clone.InnerCurves)
                {
                    innerCurves.Add((Curve)bc.Clone());
                }
            }
        }

        public override object Clone()
        {
            return new ArbitraryProfileDefWithVoids(this);
        }
    }
}
