// Written to fill the constructors that the modeling objects chain to and their lost pieces had
// held.
using System.Collections.Generic;
using Jalvavel.Cad.Geometry;
using Jalvavel.Cad.Lib.Metadata;

namespace Jalvavel.Cad.Graphics.Modeling
{
    public abstract partial class PrimitiveSolid
    {
        /// <summary>
        /// At the origin, pointing along Z, with empty metadata.
        /// </summary>
        protected PrimitiveSolid()
        {
            location = new Point3D();
            direction = Vector3D.AxisZ;
            metadata = new Metadata();
        }
    }

    public partial class BoxSolid
    {
        public BoxSolid() { }

        /// <summary>
        /// A null source leaves all sizes at zero.
        /// </summary>
        public BoxSolid(BoxSolid solid) : base(solid)
        {
            if (solid != null)
            {
                boxWidth = solid.Width;
                boxDepth = solid.Depth;
                boxHeight = solid.Height;
            }
        }
    }

    public partial class ConeSolid
    {
        public ConeSolid() { }

        /// <summary>
        /// A null source leaves all sizes at zero.
        /// </summary>
        public ConeSolid(ConeSolid solid) : base(solid)
        {
            if (solid != null)
            {
                BaseRadius = solid.BaseRadius;
                BaseInnerRadius = solid.BaseInnerRadius;
                TopRadius = solid.TopRadius;
                TopInnerRadius = solid.TopInnerRadius;
                Height = solid.Height;
                Distance = solid.Distance;
            }
        }
    }

    public partial class SpringSolid
    {
        public SpringSolid() { }

        /// <summary>
        /// A null source leaves all sizes at zero.
        /// </summary>
        public SpringSolid(SpringSolid solid) : base(solid)
        {
            if (solid != null)
            {
                Radius = solid.Radius;
                WireRadius = solid.WireRadius;
                Height = solid.Height;
                Pitch = solid.Pitch;
            }
        }
    }

    public partial class BRep
    {
        /// <summary>
        /// Empty lists and empty metadata.
        /// </summary>
        public BRep()
        {
            vertexList = new List<Point3D>();
            edgeList = new List<Edge>();
            faceList = new List<Face>();
            metadata = new Metadata();
        }

        public partial class Edge
        {
            /// <summary>
            /// An edge of the BRep, which resolves its vertex indices.
            /// </summary>
            public Edge(BRep brep)
            {
                owner = brep;
            }
        }

        public partial class Face
        {
            /// <summary>
            /// A face of the BRep with no inner loops.
            /// </summary>
            public Face(BRep brep)
            {
                owner = brep;
                innerLoops = new List<Loop>();
            }
        }

        public partial class Loop
        {
            /// <summary>
            /// An empty loop of the BRep, in the same sense as its edges.
            /// </summary>
            public Loop(BRep brep)
            {
                owner = brep;
                orientedEdges = new List<OrientedEdge>();
                orientation = true;
            }
        }
    }

    public partial class ExtrudedFace
    {
        public ExtrudedFace()
        {
            metadata = new Metadata();
        }
    }

    public partial class Mesh
    {
        public Mesh()
        {
            vertexList = new List<Point3D>();
            triangleList = new List<int[]>();
            metadata = new Metadata();
        }
    }

    public partial class PlanarCurve
    {
        public PlanarCurve()
        {
            metadata = new Metadata();
        }
    }

    public partial class SweptFace
    {
        public SweptFace()
        {
            metadata = new Metadata();
        }
    }

    public partial class Text
    {
        /// <summary>
        /// Leaves everything unset.
        /// </summary>
        public Text() { }
    }
}
