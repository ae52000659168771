using System.Collections.Generic;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Graphics.Modeling;
using Xunit;

namespace CadGeometryTests
{
    public class ModelingTests
    {
        [Fact]
        public void CopiedBRep_OwnsItsEdges_WhoseSegmentsRunBetweenTheCopiedVertices()
        {
            var source = new BRep(new List<Point3D> { new Point3D(0, 0, 0), new Point3D(1, 0, 0) }, new List<BRep.Edge>(), new List<BRep.Face>());
            source.Edges.Add(new BRep.Edge(source, 0, 1));

            var copy = (BRep)source.Clone();
            source.Vertices[1].X = 5;

            Assert.Same(copy, copy.Edges[0].BRep);
            Assert.Equal(new Point3D(1, 0, 0), copy.Edges[0].Curve.EndPoint);
            Assert.Equal(ModelingType.Brep, copy.ModelingType);
        }
    }
}
