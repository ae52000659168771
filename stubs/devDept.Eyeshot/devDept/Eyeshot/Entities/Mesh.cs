// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A triangle mesh: vertices and the triangles that index them.</summary>
    public partial class Mesh : Entity, IFace
    {
        public override void TransformBy(Transformation transformation)
        {
            for (int i = 0; i < Vertices.Length; i++)
                Vertices[i] = transformation.TransformPoint(Vertices[i]);
        }

        public override object Clone()
        {
            var copy = (Mesh)base.Clone();
            copy.Vertices = Array.ConvertAll(Vertices, v => (Point3D)v.Clone());
            copy.Triangles = Array.ConvertAll(Triangles, t => new IndexTriangle(t.V1, t.V2, t.V3));
            return copy;
        }

        /// <summary>How the mesh is shaded and what it carries per vertex.</summary>
        public enum natureType
        {
            Plain,
            Smooth,
            RichPlain,
            RichSmooth,
            ColorPlain,
            ColorSmooth,
            MulticolorPlain,
            MulticolorSmooth,
            SmoothPlusMesh,
        }

        /// <summary>Which edges of a mesh are drawn.</summary>
        public enum edgeStyleType
        {
            None,
            Free,
            Sharp,
            Boundaries,
        }

        public Mesh()
            : this(new Point3D[0], new IndexTriangle[0])
        {
        }

        public Mesh(Point3D[] vertices, IndexTriangle[] triangles)
        {
            Vertices = vertices;
            Triangles = triangles;
        }

        public Point3D[] Vertices { get; set; }

        public IndexTriangle[] Triangles { get; set; }

        /// <summary>How the mesh is shaded and what its triangles carry.</summary>
        public natureType MeshNature { get; set; } = natureType.Plain;

        /// <summary>Which edges of the mesh are drawn.</summary>
        public edgeStyleType EdgeStyle { get; set; } = edgeStyleType.Sharp;

        /// <summary>The texture coordinates of the rich triangles, or null.</summary>
        public System.Drawing.PointF[] TextureCoords { get; set; }

        /// <summary>The total area of the triangles, with the area-weighted centroid.</summary>
        public double GetArea(out Point3D centroid)
        {
            double area = 0.0, cx = 0.0, cy = 0.0, cz = 0.0;
            foreach (IndexTriangle t in Triangles)
            {
                Point3D a = Vertices[t.V1], b = Vertices[t.V2], c = Vertices[t.V3];
                double triangle = Vector3D.Cross(b - a, c - a).Length / 2.0;
                area += triangle;
                cx += triangle * (a.X + b.X + c.X) / 3.0;
                cy += triangle * (a.Y + b.Y + c.Y) / 3.0;
                cz += triangle * (a.Z + b.Z + c.Z) / 3.0;
            }
            centroid = area > 0.0 ? new Point3D(cx / area, cy / area, cz / area) : new Point3D(0, 0, 0);
            return area;
        }

        /// <summary>Fills the bounding box from the vertices.</summary>
        public override void Regen(double chordalErr)
        {
            if (Vertices == null || Vertices.Length == 0)
                return;
            double minX = double.MaxValue, minY = double.MaxValue, minZ = double.MaxValue;
            double maxX = double.MinValue, maxY = double.MinValue, maxZ = double.MinValue;
            foreach (Point3D p in Vertices)
            {
                minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y); minZ = Math.Min(minZ, p.Z);
                maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y); maxZ = Math.Max(maxZ, p.Z);
            }
            BoxMin = new Point3D(minX, minY, minZ);
            BoxMax = new Point3D(maxX, maxY, maxZ);
        }
    }
}
