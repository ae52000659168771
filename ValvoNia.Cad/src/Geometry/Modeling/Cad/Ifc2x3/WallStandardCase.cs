/*
 * A Wall subtype that differs only in its geometry type tag; Clone returns a WallStandardCase
 * built through the Wall copy chain.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class WallStandardCase : Wall
    {
        public WallStandardCase()
        {
            // Wall() has already set IfcWall by this point; this assignment overrides it.
            cadType = CadGeometryType.IfcWallStandardCase;
        }

        public WallStandardCase(WallStandardCase clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new WallStandardCase(this);
        }
    }
}
