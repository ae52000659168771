/*
 * Models a loop made of a single vertex; the default constructor supplies an empty Vertex, and
 * Clone copies that vertex through its own Clone.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class VertexLoop : Loop
    {
        private Vertex loopVertex;

        public Vertex LoopVertex
        {
            get => loopVertex;
            set => loopVertex = value;
        }

        public VertexLoop()
        {
            cadType = CadGeometryType.IfcVertexLoop;
            this.loopVertex = new Vertex();
        }

        public VertexLoop(VertexLoop clone) : base(clone)
        {
            // On a null source vertex LoopVertex stays null in the copy, because the default
            // constructor's new Vertex is not run here.
            if (clone.LoopVertex != null)
                this.LoopVertex = (Vertex) (clone.LoopVertex.Clone());
        }

        public override object Clone()
        {
            return new VertexLoop(this);
        }
    }
}
