// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Translators), which no registry serves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    /// <summary>Writes the workspace's meshes as an STL file, binary or text.</summary>
    public class WriteSTL : WorkUnit
    {
        private readonly WriteParamsWithUnits data;

        private readonly Stream stream;

        private readonly bool ascii;

        public WriteSTL(WriteParamsWithUnits data, Stream stream, bool ascii)
        {
            this.data = data;
            this.stream = stream;
            this.ascii = ascii;
        }

        public override void DoWork()
        {
            var triangles = new List<Point3D[]>();
            foreach (Mesh mesh in WriteOBJ.Meshes(data))
                foreach (IndexTriangle t in mesh.Triangles)
                    triangles.Add(new[] { mesh.Vertices[t.V1], mesh.Vertices[t.V2], mesh.Vertices[t.V3] });
            if (ascii)
            {
                var inv = CultureInfo.InvariantCulture;
                var text = new StringBuilder("solid eyeshot\n");
                foreach (Point3D[] t in triangles)
                {
                    text.Append("facet normal 0 0 0\nouter loop\n");
                    foreach (Point3D p in t)
                        text.Append(string.Format(inv, "vertex {0} {1} {2}\n", p.X, p.Y, p.Z));
                    text.Append("endloop\nendfacet\n");
                }
                text.Append("endsolid eyeshot\n");
                byte[] bytes = Encoding.ASCII.GetBytes(text.ToString());
                stream.Write(bytes, 0, bytes.Length);
                return;
            }
            var writer = new BinaryWriter(stream, Encoding.ASCII, true);
            writer.Write(new byte[80]);
            writer.Write((uint)triangles.Count);
            foreach (Point3D[] t in triangles)
            {
                for (int i = 0; i < 3; i++)
                    writer.Write(0f);
                foreach (Point3D p in t)
                {
                    writer.Write((float)p.X);
                    writer.Write((float)p.Y);
                    writer.Write((float)p.Z);
                }
                writer.Write((ushort)0);
            }
            writer.Flush();
        }
    }
}
