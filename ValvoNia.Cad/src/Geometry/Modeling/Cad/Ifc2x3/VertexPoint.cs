/*
 * Vertex bound to a point geometry, created with an empty Point and copied by cloning that point
 * when present.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class VertexPoint : Vertex
    {
        private Point vertexGeometry;

        public Point VertexGeometry
        {
            get => vertexGeometry;
            set => vertexGeometry = value;
        }

        public VertexPoint()
        {
            // The Vertex constructor runs first and sets IfcVertex; this line then replaces it
            // with IfcVertexPoint.
            cadType = CadGeometryType.IfcVertexPoint;
            this.vertexGeometry = new Point();
        }

        public VertexPoint(VertexPoint clone) : base(clone)
        {
            if (clone.VertexGeometry != null)
                this.VertexGeometry = (Point) (clone.VertexGeometry.Clone());
        }

        public override object Clone()
        {
            return new VertexPoint(this);
        }
    }
}
