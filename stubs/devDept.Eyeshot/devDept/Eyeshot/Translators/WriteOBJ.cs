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
    /// <summary>Writes the workspace's meshes as a Wavefront OBJ text.</summary>
    public class WriteOBJ : WorkUnit
    {
        private readonly WriteParamsWithUnits data;

        private readonly Stream stream;

        public WriteOBJ(WriteParamsWithUnits data, Stream stream)
        {
            this.data = data;
            this.stream = stream;
        }

        public override void DoWork()
        {
            var inv = CultureInfo.InvariantCulture;
            var text = new StringBuilder();
            int offset = 1;
            foreach (Mesh mesh in Meshes(data))
            {
                text.AppendLine("o mesh" + offset);
                foreach (Point3D p in mesh.Vertices)
                    text.AppendLine(string.Format(inv, "v {0} {1} {2}", p.X, p.Y, p.Z));
                foreach (IndexTriangle t in mesh.Triangles)
                    text.AppendLine(string.Format(inv, "f {0} {1} {2}", t.V1 + offset, t.V2 + offset, t.V3 + offset));
                offset += mesh.Vertices.Length;
            }
            byte[] bytes = Encoding.ASCII.GetBytes(text.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>The meshes of the workspace's entities (solids and breps are meshed, other entities left out).</summary>
        internal static IEnumerable<Mesh> Meshes(WriteParamsWithUnits data)
        {
            IEnumerable<Entity> entities = data.Workspace == null ? new Entity[0] : (IEnumerable<Entity>)data.Workspace.Entities;
            foreach (Entity entity in entities)
            {
                Mesh mesh = entity is Brep brep ? brep.ConvertToMesh(0, 0, Mesh.natureType.Plain, false)
                    : entity is Solid solid ? solid.ConvertToMesh()
                    : entity as Mesh;
                if (mesh != null && mesh.Triangles.Length > 0)
                    yield return mesh;
            }
        }
    }
}
