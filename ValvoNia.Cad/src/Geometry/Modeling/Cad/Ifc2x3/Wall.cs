/*
 * Building element tagged as IfcWall with no state of its own; copying relies wholly on the
 * BuildingElement copy constructor.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Wall : BuildingElement
    {
        public Wall()
        {
            cadType = CadGeometryType.IfcWall;
        }

        public Wall(Wall clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new Wall(this);
        }
    }
}
