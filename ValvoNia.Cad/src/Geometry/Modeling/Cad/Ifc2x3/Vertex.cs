/*
 * Base topological vertex without fields of its own; copying is left entirely to the base copy
 * constructor.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    /// Lets XmlSerializer read and write VertexPoint instances where a Vertex is declared.
    /// </summary>
    [XmlInclude(typeof(VertexPoint))]
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Vertex : TopologicalRepresentationItem
    {
        public Vertex()
        {
            cadType = CadGeometryType.IfcVertex;
        }

        public Vertex(Vertex clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new Vertex(this);
        }
    }
}
