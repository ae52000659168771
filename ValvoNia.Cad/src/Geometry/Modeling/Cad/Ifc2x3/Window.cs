/*
 * Building element tagged as IfcWindow and holding no fields; Clone builds its copy entirely
 * through the BuildingElement copy constructor.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Window : BuildingElement
    {
        public Window()
        {
            cadType = CadGeometryType.IfcWindow;
        }

        public Window(Window clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new Window(this);
        }
    }
}
